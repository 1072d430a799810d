using UnityEngine;

/// <summary>
/// Effects played on a reel. Each kind of effect is a component type placed under every reel.
/// </summary>
public class ReelFX : MonoBehaviour
{
	/// <summary>The particle burst of a streak.</summary>
	public class ReelFXTypeStreakParticleBurst : MonoBehaviour
	{
	}

	public Transform[] reels = new Transform[0];

	/// <summary>Shows the reel's effect of type T and plays its particles.</summary>
	public void Play<T>(int reel) where T : Component
	{
		T effect = reels[reel].GetComponentInChildren<T>(true);
		NGUITools.SetActive(effect.gameObject, true);
		foreach (ParticleSystem particles in effect.GetComponentsInChildren<ParticleSystem>())
		{
			particles.Play();
		}
	}
}
