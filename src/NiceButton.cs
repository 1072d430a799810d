using UnityEngine;

/// <summary>A button of a scripted UI: a coloured background sprite with a text label.</summary>
public class NiceButton : MonoBehaviour
{
	public UILabel label;
	public UISprite background;

	public void SetColor(Color color)
	{
		background.color = color;
	}
}
