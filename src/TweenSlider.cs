using System;
using UnityEngine;

/// <summary>
/// Moves the UISlider on its object from one value to another over a time, a frame at a time, then
/// raises OnTweenComplete (a handler may start the next slide).
/// </summary>
[RequireComponent(typeof(UISlider))]
public class TweenSlider : MonoBehaviour
{
	public Action OnTweenComplete;

	private float from;
	private float to;
	private float duration;
	private float elapsed;
	private bool sliding;

	public void DoTweenSlider(float from, float to, float duration)
	{
		this.from = from;
		this.to = to;
		this.duration = duration;
		elapsed = 0f;
		sliding = true;
		GetComponent<UISlider>().sliderValue = from;
	}

	void Update()
	{
		if (!sliding)
		{
			return;
		}
		elapsed += Time.deltaTime;
		float factor = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		GetComponent<UISlider>().sliderValue = Mathf.Lerp(from, to, factor);
		if (factor < 1f)
		{
			return;
		}
		sliding = false;
		if (OnTweenComplete != null)
		{
			OnTweenComplete();
		}
	}
}
