using UnityEngine;

/// <summary>
/// A label that counts from the amount it shows up to the amount it is given, over duration seconds.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class CountUpLabel : MonoBehaviour
{
	public float duration = 1f;
	public string format = "N0";

	private decimal shown;
	private decimal from;
	private decimal target;
	private float startTime;

	public void SetText(decimal amount)
	{
		from = shown;
		target = amount;
		startTime = Time.time;
		// An amount already held is shown at once, so a new label set to 0 shows it too.
		if (duration <= 0f || amount == shown)
		{
			Show(target);
		}
	}

	void Update()
	{
		if (shown == target)
		{
			return;
		}
		float t = Mathf.Clamp01((Time.time - startTime) / duration);
		Show(t >= 1f ? target : from + (target - from) * (decimal)t);
	}

	private void Show(decimal amount)
	{
		shown = amount;
		GetComponent<UILabel>().text = decimal.Round(amount).ToString(format);
	}
}
