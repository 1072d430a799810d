using UnityEngine;

namespace LANLERIX
{
	/// <summary>
	/// A symbol shown on a reel (or in the paytable): a sprite named after the symbol.
	/// </summary>
	[RequireComponent(typeof(UISprite))]
	public class ReelSymbol : MonoBehaviour
	{
		public void SetSprite(string symbol)
		{
			GetComponent<UISprite>().spriteName = symbol;
		}
	}
}
