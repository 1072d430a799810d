// Replacement for NGUI 2.x written for this project: stands in for NGUI's UITweener, the base of the
// Tween* components. Each frame it moves its factor from 0 to 1 (forward) or 1 to 0 (reverse) over
// `duration` seconds, once `delay` seconds have passed since it was played (or since it was enabled or
// rewound), and has the subclass set its value linearly between `from` and `to`. At the end it disables
// itself and sends `callWhenFinished` to `eventReceiver`.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public GameObject eventReceiver;
	public string callWhenFinished;

	[NonSerialized] float mDuration;
	[NonSerialized] float mAmountPerDelta = 1000f;
	[NonSerialized] float mFactor;
	[NonSerialized] bool mStarted;
	[NonSerialized] float mStartTime;

	/// <summary>Factor change per second; its sign is the direction (negative plays in reverse).</summary>
	public float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
			}
			return mAmountPerDelta;
		}
	}

	float Now { get { return ignoreTimeScale ? Time.unscaledTime : Time.time; } }

	float Delta { get { return ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime; } }

	void Update()
	{
		float now = Now;
		if (!mStarted)
		{
			// The first frame since it was enabled or rewound: the delay counts from that frame's start.
			mStarted = true;
			mStartTime = now - Delta + delay;
		}
		if (now <= mStartTime) return;
		float delta = Mathf.Min(Delta, now - mStartTime);
		mFactor += amountPerDelta * delta;
		// A small tolerance, so that summing frame times does not leave the end for one more frame.
		if (amountPerDelta > 0f ? mFactor < 0.9999f : mFactor > 0.0001f)
		{
			OnUpdate(mFactor, false);
			return;
		}
		mFactor = amountPerDelta > 0f ? 1f : 0f;
		OnUpdate(mFactor, true);
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Plays on from where the tween is, towards `to` (forward) or `from`, after the delay.</summary>
	public void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		mStarted = true;
		mStartTime = Now + delay;
		enabled = true;
	}

	/// <summary>Rewinds to the start of the current direction; the delay counts again when it next runs.</summary>
	public void Reset()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		OnUpdate(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
