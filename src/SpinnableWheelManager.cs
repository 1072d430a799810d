using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A wheel of wedges, one label each, clockwise from the pointer. Spin turns it for spinSeconds until
/// the wedge asked for is under the pointer, punches it, then calls onPunchComplete.
/// </summary>
public class SpinnableWheelManager : MonoBehaviour
{
	public UILabel[] wedgeLabels;
	public float spinSeconds = 3f;
	public float punchSeconds = 0.5f;
	public int fullTurns = 3;
	public Action onPunchComplete;

	private decimal[] wedgeValues = new decimal[0];
	private int lastWedge = -1;

	public void Initialize(decimal[] values, string labelFormat)
	{
		wedgeValues = values;
		for (int i = 0; i < wedgeLabels.Length; i++)
		{
			wedgeLabels[i].text = string.Format(labelFormat, values[i]);
		}
	}

	public void Spin(int wedge)
	{
		StartCoroutine(SpinTo(wedge));
	}

	private IEnumerator SpinTo(int wedge)
	{
		float endAngle = 360f * (fullTurns + (float)wedge / wedgeValues.Length);
		for (float t = 0f; t < spinSeconds; t += Time.deltaTime)
		{
			// Eases out: fast at first, slowing onto the wedge.
			float eased = 1f - (1f - t / spinSeconds) * (1f - t / spinSeconds);
			transform.localRotation = Quaternion.Euler(0f, 0f, endAngle * eased);
			yield return null;
		}
		transform.localRotation = Quaternion.Euler(0f, 0f, endAngle);
		transform.localScale = Vector3.one * 1.1f;
		yield return new WaitForSeconds(punchSeconds);
		transform.localScale = Vector3.one;
		lastWedge = wedge;
		if (onPunchComplete != null)
		{
			onPunchComplete();
		}
	}

	/// <summary>The value of the wedge the last spin landed on; 0 before any spin.</summary>
	public decimal getLastWedgeValue()
	{
		return lastWedge < 0 ? 0m : wedgeValues[lastWedge];
	}
}
