using UnityEngine;

/// <summary>
/// Starts a tween whenever the live particle count drops between frames.
/// </summary>
public class ParticleCollision : MonoBehaviour {
	
	int lastParticleCount;
	public UITweener playTween;
	
	// Update is called once per frame
	public void Update () 
	{
		if (GetComponent<ParticleSystem>().particleCount > 0)
		{
			// decreasing particles is the sign of a collision
			if (GetComponent<ParticleSystem>().particleCount < lastParticleCount) {
				
				if(playTween == null) {
					Debug.LogError(gameObject.name +"'s playTween is null! ", gameObject);
					return;
				}
				
				playTween.Reset();
				playTween.Play(true);
			}
		
			// Only updated while particles exist, so emptying to zero keeps the old count, and the
			// next burst is compared against it.
			lastParticleCount = GetComponent<ParticleSystem>().particleCount;
		}
	}
}
