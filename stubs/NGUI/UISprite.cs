// Replacement for NGUI 2.x written for this project: stands in for NGUI's UISprite, a widget showing
// a sprite of an atlas by name. It keeps the atlas and the name; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
