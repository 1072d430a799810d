// Replacement for NGUI 2.x written for this project: stands in for NGUI's UISlider. It keeps its value,
// from 0 to 1; nothing is drawn.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] float rawValue = 1f;

	public float sliderValue
	{
		get { return rawValue; }
		set { rawValue = Mathf.Clamp01(value); }
	}
}
