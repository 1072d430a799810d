/*
 * Replays a win-box effect on each winning-line color notification, caching the flashing line's
 * win color and optionally applying it to every listed particle system.
 */
using UnityEngine;

public class WinBoxParticleEffect : MonoBehaviour
{
	[Tooltip("Use the current showing winning line color")]
	public bool useColor;

	[SerializeField] private ParticleSystem[] particleSystems;
	[SerializeField] private OnDisableResetTweens resetTweens;
	[SerializeField] private Animation animationToPlay;

	private Color color = Color.white;

	public void Awake ()
	{
		NotificationCenter.DefaultCenter.AddObserver (this, "OnWinningLineColorChange");
	}

	public void OnWinningLineColorChange (Notification notification)
	{
		// Tweens restart only when the color changes; the animation and particles below still
		// replay on every notification.
		if (color != MonoSingleton<LinesManager>.Instance.GetWinColor (MonoSingleton<LinesManager>.Instance.GetCurrentFlashingLine ()))
		{
			color = MonoSingleton<LinesManager>.Instance.GetWinColor (MonoSingleton<LinesManager>.Instance.GetCurrentFlashingLine ());

			if (resetTweens)
			{
				resetTweens.ResetAndPlay ();
			}
		}

		if (animationToPlay)
		{
			animationToPlay.Play ();
		}

		if (useColor && particleSystems.Length > 0)
		{
			for (int i = 0; i < particleSystems.Length; i++)
			{
				// Clearing first removes particles already emitted in the previous color.
				particleSystems [i].Clear ();
				particleSystems [i].startColor = color;
				particleSystems [i].Play ();
			}
		}
	}
}
