using UnityEngine;

/// <summary>A checkbox of a scripted UI; clicking it toggles Checkbox, which calls its onStateChange.</summary>
public class ScriptedCheckbox : MonoBehaviour
{
	public UICheckbox Checkbox;
}
