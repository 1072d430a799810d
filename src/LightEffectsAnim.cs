/*
 * Drives a light rig through named clips on its Animation component, mapping the BaseLightEffects
 * calls for idle, spin, stop and state changes onto clip names. Every play goes through
 * animationPlay, which records the clip name. A watchdog hooked to a FrameSkipper uses that name
 * to tell when the clip's time has stopped advancing, and then restarts the object.
 */
using UnityEngine;

public class LightEffectsAnim : BaseLightEffects
{
	// prevents the animation state from freezing.
	private float lastAnimTime = -1f;
	private string lastPlayedClipName = "none";
	
	private void Awake ()
	{
		// checkAnimPlay runs whenever the added FrameSkipper raises updateLogic.
		gameObject.AddComponent<FrameSkipper>().updateLogic += checkAnimPlay;
	}
	
	private void checkAnimPlay ()
	{
		// If the clip reports playing but its time equals the value stored on the previous check,
		// it is treated as stuck, and toggling the GameObject off and on resets it.
		if (GetComponent<Animation>().isPlaying && GetComponent<Animation>()[lastPlayedClipName].time == lastAnimTime)
		{
			gameObject.SetActive(false);
			gameObject.SetActive(true);
		}
		lastAnimTime = GetComponent<Animation>()[lastPlayedClipName].time;
	}
	
	private void Start ()
	{
		playIdle();
	}
	
	public override void PlayIdleAnimations ()
	{
		playIdle();
	}
	
	public override void PlaySpinAnimation ()
	{
		playTravelingEveryFiveLightClockwise();
	}
	
	public override void ForceStopAllAnimations ()
	{
		playAllOff();
	}
	
	public override void ChangeState(STATE state)
	{
		// Every state first plays allOff, so REWARD ends with the lights off.
		ForceStopAllAnimations();
		
		switch (state)
		{
			case STATE.IDLE:
				playIdle();
				break;
			case STATE.ACTION:
				playTravelingEveryFiveLightClockwise();
				break;
			case STATE.REWARD:
				break;
		}
	}
	
	public override void Idle1 ()
	{
		playIdle();
	}
	
	private void playIdle ()
	{
		animationPlay("idle");
	}
	
	private void playClockWiseSpin ()
	{
		animationPlay("clockWise");
	}
	
	private void playCounterClockWiseSpin ()
	{
		animationPlay("counterClockWise");
	}
	
	private void playAllOn ()
	{
		animationPlay("allOn");
	}
	
	private void playAllOff ()
	{
		animationPlay("allOff");
	}
	
	private void playTravelingWormLightClockwise ()
	{
		// Direction comes from the sign of the clip's speed, with 1 running it forward and -1
		// backward. The speed stays set on the state, so it carries over to later plays of that
		// clip.
		foreach (AnimationState state in GetComponent<Animation>())
		{
			if (state.name == "travelingWorm")
			{
				state.speed = 1;
				break;
			}
		}
		
		animationPlay("travelingWorm");
	}
	
	private void playTravelingWormLightCounterClockwise ()
	{
		foreach (AnimationState state in GetComponent<Animation>())
		{
			if (state.name == "travelingWorm")
			{
				state.speed = -1;
				break;
			}
		}
		
		animationPlay("travelingWorm");
	}

	private void playTravelingEveryFiveLightClockwise ()
	{
		foreach(AnimationState state in GetComponent<Animation>())
		{
			if (state.name == "travelingEveryFive")
			{
				state.speed = 1;
				break;
			}
			
		}
		
		animationPlay("travelingEveryFive");
	}
	
	private void playTravelingEveryFiveLightCounterClockwise ()
	{
		foreach (AnimationState state in GetComponent<Animation>())
		{
			if (state.name == "travelingEveryFive")
			{
				state.speed = -1;
				break;
			}
		}
		
		animationPlay("travelingEveryFive");
	}

	private void animationPlay(string name)
	{
		// The name is recorded before playing so that checkAnimPlay watches the clip just started.
		lastPlayedClipName = name;
		GetComponent<Animation>().Play(name);
	}
}
