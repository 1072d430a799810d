using System;
using UnityEngine;

/// <summary>
/// Runs updateLogic once every framesPerTick frames instead of every frame.
/// </summary>
public class FrameSkipper : MonoBehaviour
{
	public Action updateLogic;
	public int framesPerTick = 10;

	private int frames;

	void Update()
	{
		if (++frames < framesPerTick)
		{
			return;
		}
		frames = 0;
		if (updateLogic != null)
		{
			updateLogic();
		}
	}
}
