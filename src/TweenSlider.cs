using System;
using UnityEngine;

/// <summary>
/// Moves the slider on its object from one value to another over a duration, then raises OnTweenComplete.
/// </summary>
[RequireComponent(typeof(UISlider))]
public class TweenSlider : MonoBehaviour
{
	public Action OnTweenComplete;

	private float from;
	private float to;
	private float duration;
	private float elapsed;
	private bool running;

	public void DoTweenSlider(float from, float to, float duration)
	{
		this.from = from;
		this.to = to;
		this.duration = duration;
		elapsed = 0f;
		running = true;
		GetComponent<UISlider>().sliderValue = from;
	}

	void Update()
	{
		if (!running)
			return;
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		GetComponent<UISlider>().sliderValue = Mathf.Lerp(from, to, t);
		if (t < 1f)
			return;
		running = false;
		if (OnTweenComplete != null)
			OnTweenComplete();
	}
}
