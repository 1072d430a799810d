/*
 * Converts an atlas's sprite list to and from a JSON string with MiniJSON. Each sprite becomes a
 * dictionary holding its name, rotation flag, four paddings and its outer and inner rects, and
 * each rect is a nested dictionary with x, y, w and h keys. Reading back uses the same keys,
 * turning each value into text and parsing it, so every key must be present in each entry.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;



public class UIAtlasSerialization {
	public static string GetSerializedSpriteData( UIAtlas atlas ) {
		return Json.Serialize(GetSerializedSpriteList( atlas.spriteList ));
	}


	// we only support the spriteList since the others are mostly set externally.
	public static void SetSpriteDataFromSerializedData( UIAtlas atlas, string json ) {
		var list = Json.Deserialize(json) as List<object>;
		var spriteList = GetDeserializedSpriteList( list );

		// The parsed list replaces the atlas's existing list outright, so earlier sprites are
		// dropped rather than merged.
		atlas.spriteList = spriteList;
	}


	static List<Dictionary<string, object>> GetSerializedSpriteList( List<UIAtlas.Sprite> spriteList ) {
		var retList = new List<Dictionary<string, object>>();

		foreach( var sprite in spriteList ) {
			var dict = new Dictionary<string, object>();
			dict.Add( "name", sprite.name );
			dict.Add( "outer", GetSerializedRect( sprite.outer ) );
			dict.Add( "inner", GetSerializedRect( sprite.inner ) );
			dict.Add( "rotated", sprite.rotated );
			dict.Add( "paddingLeft", sprite.paddingLeft );
			dict.Add( "paddingRight", sprite.paddingRight );
			dict.Add( "paddingTop", sprite.paddingTop );
			dict.Add( "paddingBottom", sprite.paddingBottom );
			retList.Add( dict );
		}

		return retList;
	}


	static List<UIAtlas.Sprite> GetDeserializedSpriteList( List<object> spriteList ) {
		var retList = new List<UIAtlas.Sprite>();

		// The foreach casts each element, so an array entry that is not a JSON object throws
		// InvalidCastException.
		foreach( Dictionary<string,object> dict in spriteList ) {
			var sprite = new UIAtlas.Sprite();
			sprite.name = dict["name"].ToString();
			sprite.outer = GetDeserializedRect( dict["outer"] as Dictionary<string, object>  );
			sprite.inner = GetDeserializedRect( dict["inner"] as Dictionary<string, object> );
			sprite.rotated = bool.Parse( dict["rotated"].ToString() );
			sprite.paddingLeft = float.Parse( dict["paddingLeft"].ToString() );
			sprite.paddingRight = float.Parse( dict["paddingRight"].ToString() );
			sprite.paddingTop = float.Parse( dict["paddingTop"].ToString() );
			sprite.paddingBottom = float.Parse( dict["paddingBottom"].ToString() );

			retList.Add( sprite );
		}

		return retList;
	}



	/// <summary>
	/// The short keys w and h must match those that GetDeserializedRect reads back.
	/// </summary>
	static Dictionary<string, float> GetSerializedRect( Rect rect ) {
		Dictionary<string, float> returnVal = new Dictionary<string, float>();
		returnVal.Add( "x", rect.x );
		returnVal.Add( "y", rect.y );
		returnVal.Add( "w", rect.width );
		returnVal.Add( "h", rect.height );

		return returnVal;
	}


	/// <summary>
	/// Each value is parsed from its ToString text, so a missing key throws before the Rect is
	/// returned.
	/// </summary>
	static Rect GetDeserializedRect( Dictionary<string, object> rect ) {
		var r = new Rect();
		r.x = float.Parse( rect["x"].ToString() );
		r.y = float.Parse( rect["y"].ToString() );
		r.width = float.Parse( rect["w"].ToString() );
		r.height = float.Parse( rect["h"].ToString() );
		return r;
	}

}
