// Replacement for NGUI 2.x written for this project: stands in for NGUI's UIWidget, the base of the
// drawn elements. It keeps colour (alpha is the colour's alpha) and depth; nothing is drawn.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mDepth;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>Nothing is drawn, so there are no pixels to snap the widget to.</summary>
	public virtual void MakePixelPerfect() { }
}
