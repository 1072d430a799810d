using UnityEngine;

/// <summary>
/// The QA debug panel: a toggle button that shows or hides the tweak panel, and the content
/// (ScriptedDebugPanelContent) that it generates there once. The statics keep the panel's settings
/// for the panel of the next scene.
/// </summary>
public class ScriptedDebugPanel : MonoBehaviour
{
	public static bool showFPSPanel;
	public static bool showMemoryPanel;
	public static bool showPauseButton;
	public static ScriptedDebugPanel Instance;

	/// <summary>On this object or a child; its Start fills labels that generate() makes here in Awake.</summary>
	public ScriptedDebugPanelContent content;
	/// <summary>Holds the generated sections (the content's `contents`), not the content itself, whose coroutines and HUD updates run while the tweak panel is hidden.</summary>
	public GameObject tweakPanel;
	/// <summary>Shows or hides the tweak panel; its colour tells whether this device is tracked as whitelisted.</summary>
	public NiceButton toggleButton;
	/// <summary>The reel symbols, which the reel cheat buttons show.</summary>
	public UIAtlas symbolsAtlas;

	private Vector3 tweakPanelStart;

	void Awake()
	{
		Instance = this;
		tweakPanelStart = tweakPanel.transform.localPosition;
		content.generate();
		UIEventListener.Get(toggleButton.gameObject).onClick += OnToggleButton;
		UpdateWhiteListedColor();
	}

	void OnToggleButton(GameObject sender)
	{
		ShowDebugTweakPanel(!tweakPanel.activeSelf);
	}

	public void ShowDebugTweakPanel(bool show)
	{
		NGUITools.SetActive(tweakPanel, show);
	}

	/// <summary>Puts the tweak panel back where it was when the panel woke (the content sends it on "Reset Player").</summary>
	void ResetWindowPosition()
	{
		tweakPanel.transform.localPosition = tweakPanelStart;
	}

	/// <summary>Green while this device is tracked as whitelisted, white otherwise.</summary>
	public void UpdateWhiteListedColor()
	{
		toggleButton.SetColor(AllowedDevices.IsWhiteListed ? Color.green : Color.white);
	}
}
