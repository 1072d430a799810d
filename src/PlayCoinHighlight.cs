/*
 * In Awake, finds the object tagged CoinDestinationParticle and keeps its ParticleSystem so Play
 * can start it. A missing object or component is logged as a warning, and Play then only logs a
 * message.
 */
using UnityEngine;

public class PlayCoinHighlight : MonoBehaviour
{
	ParticleSystem coinHighlight;
	
	#region Unity Api
	void Awake()
	{
        GameObject coinDestination = GameObject.FindGameObjectWithTag("CoinDestinationParticle");
		
		if (coinDestination)
		{
			coinHighlight = coinDestination.GetComponent<ParticleSystem>();
			if (coinHighlight == null)
				Debug.LogWarning("CoinDestinationParticle <ParticleSystem> not found", coinDestination);
		}
		else
        {
			Debug.LogWarning("CoinDestinationParticle object not found, no object with tag?", this.gameObject);
        }
    }
    #endregion

    #region Public method
    public void Play()
    {
        if (coinHighlight)
        {
			coinHighlight.Play();
        }
        else
        {
            Debug.Log("ain't no particle", this.gameObject);
        }
		
    }
    #endregion
}
