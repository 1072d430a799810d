// Replacement for NGUI 2.x written for this project: stands in for NGUI's UIAtlas, the list of named
// sprites cut from one texture. It keeps the sprite list and finds sprites by name.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect outer;
		public Rect inner;
		public bool rotated;
		public float paddingLeft;
		public float paddingRight;
		public float paddingTop;
		public float paddingBottom;
	}

	[SerializeField] List<Sprite> sprites = new List<Sprite>();

	public List<Sprite> spriteList
	{
		get { return sprites; }
		set { sprites = value; }
	}

	/// <summary>The sprite of that name, or null.</summary>
	public Sprite GetSprite(string name)
	{
		foreach (Sprite s in sprites) if (s.name == name) return s;
		return null;
	}

	public List<string> GetListOfSprites()
	{
		List<string> names = new List<string>();
		foreach (Sprite s in sprites) names.Add(s.name);
		return names;
	}
}
