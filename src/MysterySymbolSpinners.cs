/*
 * Reveals a row of mystery symbol sprites one at a time, then clears them with a particle burst. A
 * caller invokes the static startSpinning delegate with a completion action, and every enabled
 * instance handles it in onStartSpinning. That handler hides the sprites and particles, stores the
 * action and starts the reveal coroutine. After a short delay the coroutine shows each sprite in
 * turn, taking its name from the machine's mysterySymbols array, then onStopSpinning runs the
 * stored action and schedules poof.
 */
using UnityEngine;
using System.Collections;

public class MysterySymbolSpinners : MonoBehaviour 
{
	public GameObject effectRoot;
	private System.Action finishedMysterySpinCallback;
	public UISprite[] spinnerTargets;
	public UITexture[] mysteryTexture;
	public ParticleSystem[] poofParticles;	
	private MysteryStacksSlotMachine msMachine;
	private float spinTime = 0.02f;
	private float timeBetweenSymbols = 0.1f;
	private float poofTime = 0.25f;
	
	/// <summary>
	/// Defaults to an empty lambda, so invoking it with no subscribers does nothing instead of
	/// throwing.
	/// </summary>
	public static System.Action<System.Action> startSpinning = (a) => {};
	public void showEffect()
	{
		effectRoot.SetActive(true);
	}
	
	public void Awake()
	{
		msMachine = SlotsEngine.Instance.machine as MysteryStacksSlotMachine;
		foreach (ParticleSystem ps in poofParticles)
		{
			ps.gameObject.SetActive(false);
		}
		
		foreach (UISprite target in spinnerTargets)
		{
			// Each sprite is shown and hidden through its parent object, not the sprite itself.
			target.transform.parent.gameObject.SetActive(false);
		}
		
		foreach (UITexture mystery in mysteryTexture)
		{
			mystery.enabled = false;
		}
		
	}
	
	// Subscribed while enabled, so a disabled object misses startSpinning until it is enabled again.
	public void OnEnable()
	{
		startSpinning += onStartSpinning;
	}
	
	public void OnDisable()
	{
		startSpinning -= onStartSpinning;
		
	}
	
	public void onStartSpinning(System.Action finishedCallback)
	{
		finishedMysterySpinCallback = finishedCallback;
		
		foreach (UISprite target in spinnerTargets)
		{
			target.transform.parent.gameObject.SetActive(false);
		}
		
		foreach (ParticleSystem ps in poofParticles)
		{
			ps.gameObject.SetActive(false);
		}
		
		StartCoroutine(doStartSpin());	
	}
	
	private IEnumerator doStartSpin()
	{
		yield return new WaitForSeconds(poofTime);
		foreach (UITexture mystery in mysteryTexture)
		{
			mystery.enabled = false;
		}
		float startTime = Time.time;
		// Runs until the last sprite's reveal time. With the defaults and 3 targets that is 0.02 +
		// 0.1 * 3 = 0.32 seconds after startTime.
		while ( (Time.time - (startTime + spinTime + (timeBetweenSymbols*spinnerTargets.Length))) < 0.0f)
		{
			for (int i=0;i<spinnerTargets.Length;i++)
			{
				// Sprite i appears once spinTime + i * timeBetweenSymbols has passed, which is
				// 0.02, 0.12 and 0.22 seconds for the first three. Sprites already shown are set
				// again every frame. Because i also indexes msMachine.mysterySymbols, that array
				// needs at least as many entries as spinnerTargets.
				if ( (Time.time - (startTime + spinTime + (timeBetweenSymbols*i))) >= 0.0f)
				{
					spinnerTargets[i].transform.parent.gameObject.SetActive(true);
					spinnerTargets[i].spriteName = msMachine.mysterySymbols[i];
				}
			}
			yield return null;
		}

		onStopSpinning();
	}
	
	public void onStopSpinning()
	{
		// The stored action runs before the coroutines stop, and poofTime (0.25 s by default)
		// before the particles play.
		finishedMysterySpinCallback();
		StopAllCoroutines();
		Invoke("poof", poofTime);
	}
	
	public void poof()
	{
		foreach (ParticleSystem ps in poofParticles)
		{
			ps.gameObject.SetActive(true);
			ps.Play();
		}
		
		foreach (UISprite target in spinnerTargets)
		{
			target.transform.parent.gameObject.SetActive(false);
		}
	}
	
}
