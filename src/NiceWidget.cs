using GameColorTheme;
using UnityEngine;

/// <summary>
/// A themed UI element built on a background sprite: on creation it takes the colour theme and its
/// overlay and fits its collider to the background (NGUI 2 sizes a sprite by its scale).
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public abstract class NiceWidget : MonoBehaviour
{
	public ColorThemeApplier backgroundApplyColorTheme;
	public ColorThemeApplier labelApplyColorTheme;
	public UISprite overlay;

	public abstract UISprite background { get; }

	protected BoxCollider boxCollider
	{
		get { return GetComponent<BoxCollider>(); }
	}

	protected void Start()
	{
		OnCreated();
	}

	protected virtual void OnCreated()
	{
		UpdateColorTheme();
		UpdateOverlay();
		OnSizeChange();
	}

	public abstract void UpdateColorTheme();

	public virtual void OnSizeChange()
	{
	}

	public virtual void UpdateOverlay()
	{
	}

	protected abstract UISprite GetBackground();

	/// <summary>Fits the collider to the background: its centre and its size, flat.</summary>
	protected void UpdateCollider()
	{
		Transform t = background.transform;
		boxCollider.center = new Vector3(t.localPosition.x, t.localPosition.y, 0f);
		boxCollider.size = new Vector3(t.localScale.x, t.localScale.y, 0f);
	}

	protected void SetOverlayTheme(UISprite sprite, Color color)
	{
		sprite.color = color;
	}

	public void SetColor(Color color)
	{
		background.color = color;
	}

	/// <summary>A "Background" sprite child of the given depth and size.</summary>
	protected GameObject MakeDefaultSprite(int depth, float width, float height)
	{
		GameObject go = new GameObject("Background");
		go.layer = gameObject.layer;
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = new Vector3(width, height, 1f);
		go.AddComponent<UISprite>().depth = depth;
		return go;
	}
}
