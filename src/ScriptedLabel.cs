using UnityEngine;

/// <summary>A text of a scripted UI.</summary>
public class ScriptedLabel : MonoBehaviour
{
	public UILabel Label;
}
