/*
 * Collects every ParticleSystem on this object and its descendants once at Start, then clears
 * their live particles whenever this component is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

//////Used to destroy lingering effects when such a prefab is disabled. keeps the particles from floating around

public class OnDisableDestroyParticles : MonoBehaviour 
{
	public List<ParticleSystem> particleSystems = new List<ParticleSystem>();
			
	void Start () 
	{
		// Clearing first drops any entries serialized from the inspector, so none are listed
		// twice.
		particleSystems.Clear();
		GrabAllParticleSystemRecursively(this.transform);
	}

	void OnDisable () 
	{
		DestroyParticles();
	}

	public void DestroyParticles()
	{
		// Systems added after Start are not in the list and are left alone.
		if(null != particleSystems && particleSystems.Count > 0)
		{
			for(int i=0; i< particleSystems.Count; i++)
			{
				if(null != particleSystems[i] )
				{
					// The true argument also clears child systems; children already in the list
					// get cleared again.
					particleSystems[i].Clear(true);
				}
			}
		}
	}

	private void GrabAllParticleSystemRecursively( Transform t)
	{
		ParticleSystem p = t.GetComponent<ParticleSystem>();
		
		if(null != p)
		{
			particleSystems.Add(p);
		}
		
		if( t.childCount > 0)
		{
			foreach( Transform trans in t)
			{
				this.GrabAllParticleSystemRecursively(trans);
			}
		}
	}
}
