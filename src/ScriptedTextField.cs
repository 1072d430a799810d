using UnityEngine;

/// <summary>A text box of a scripted UI; its label holds what was typed.</summary>
public class ScriptedTextField : MonoBehaviour
{
	public UILabel Label;
}
