// Replacement for NGUI 2.x written for this project: stands in for NGUI's UIGrid, which lays its active
// children out in cells of cellWidth by cellHeight, left to right and top to bottom (Horizontal) or top
// to bottom and left to right (Vertical), maxPerLine to a line (0: one line). It keeps the children's
// order, or sorts them by name (sorted) or by customSortingFunction when one is set (the game's addition).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	/// <summary>The game's addition; only Middle is seen in the code.</summary>
	public enum Center { Middle }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;
	public bool repositionNow;
	public CustomUIGridSortingFunction customSortingFunction;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		IEnumerable<Transform> children = transform.Cast<Transform>().Where(t => t.gameObject.activeSelf);
		if (customSortingFunction != null)
			children = children.OrderBy(t => t, Comparer<Transform>.Create((a, b) => customSortingFunction(a, b)));
		else if (sorted) children = children.OrderBy(t => t.name, System.StringComparer.Ordinal);
		int x = 0, y = 0;
		foreach (Transform t in children.ToList())
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
