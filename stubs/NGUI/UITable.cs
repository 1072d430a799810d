// Replacement for NGUI 2.x written for this project: stands in for NGUI's UITable, which lays its active
// children out in a table of `columns` columns (0: one row), each column as wide and each row as tall as
// its largest child plus `padding` on both sides, rows going Down or Up from the table's origin; sorted
// by name when `sorted`. A child's size is the box of the widgets under it, each widget covering its
// local scale around its position (NGUI 2.x sizes widgets by scale; no font measures a label's text).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }

	public int columns;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;
	public bool sorted;
	public bool repositionNow;

	void Start()
	{
		Reposition();
	}

	void LateUpdate()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> children = transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
		if (sorted) children = children.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();
		int count = children.Count;
		if (count == 0) return;
		int cols = columns > 0 ? columns : count;
		int rows = (count + cols - 1) / cols;
		Vector3[] min = new Vector3[count], max = new Vector3[count];
		float[] colStart = new float[cols + 1], rowStart = new float[rows + 1];
		float[] width = new float[cols], height = new float[rows];
		for (int i = 0; i < count; i++)
		{
			Measure(children[i], out min[i], out max[i]);
			width[i % cols] = Mathf.Max(width[i % cols], max[i].x - min[i].x);
			height[i / cols] = Mathf.Max(height[i / cols], max[i].y - min[i].y);
		}
		for (int c = 0; c < cols; c++) colStart[c + 1] = colStart[c] + width[c] + 2f * padding.x;
		for (int r = 0; r < rows; r++) rowStart[r + 1] = rowStart[r] + height[r] + 2f * padding.y;
		for (int i = 0; i < count; i++)
		{
			float x = colStart[i % cols] + padding.x - min[i].x;
			float top = rowStart[i / cols] + padding.y;
			float y = direction == Direction.Down ? -top - max[i].y : top - min[i].y;
			children[i].localPosition = new Vector3(x, y, children[i].localPosition.z);
		}
	}

	/// <summary>The box of the widgets under the child, in the table's space, relative to the child's position.</summary>
	void Measure(Transform child, out Vector3 min, out Vector3 max)
	{
		min = max = Vector3.zero;
		bool any = false;
		foreach (UIWidget w in child.GetComponentsInChildren<UIWidget>(true))
		{
			if (!ShownUnder(w.transform, child)) continue;
			for (int corner = 0; corner < 4; corner++)
			{
				Vector3 local = new Vector3(corner % 2 == 0 ? -0.5f : 0.5f, corner < 2 ? -0.5f : 0.5f, 0f);
				Vector3 p = transform.InverseTransformPoint(w.transform.TransformPoint(local)) - child.localPosition;
				min = any ? new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), 0f) : p;
				max = any ? new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), 0f) : p;
				any = true;
			}
		}
	}

	/// <summary>Active itself and up to the child (the table may measure while its own parents are hidden).</summary>
	static bool ShownUnder(Transform t, Transform child)
	{
		for (; t != child; t = t.parent) if (!t.gameObject.activeSelf) return false;
		return true;
	}
}
