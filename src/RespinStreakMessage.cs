/*
 * Shows one of three streak banners and hides the bet controls while it is up. Each Set method
 * makes exactly one of the casino, pits or fruit messages active. Show and Hide post
 * OnHideBetControls or OnShowBetControls before toggling this object, and PlayIntialLockedParticle
 * fires a streak burst on the last reel.
 */
using UnityEngine;

public class RespinStreakMessage : MonoBehaviour 
{
	public GameObject casinoMessage;
	public GameObject pitsMessage;
	public GameObject fruitMessage;	

	public ParticleSystem[] reelParticles;

	public void PlayIntialLockedParticle()
	{
		// The reel index is numberOfReels - 1, so 5 reels give index 4.
		ReelsManager.Instance.reelFX.Play<ReelFX.ReelFXTypeStreakParticleBurst>(SlotsEngine.Instance.machine.numberOfReels - 1);
	}
		
	public void SetCasinoMessage()
	{
		NGUITools.SetActive(casinoMessage, true);
		NGUITools.SetActive(pitsMessage, false);
		NGUITools.SetActive(fruitMessage, false);
	}
	
	public void SetPitsMessage()
	{
		NGUITools.SetActive(casinoMessage, false);
		NGUITools.SetActive(pitsMessage, true);
		NGUITools.SetActive(fruitMessage, false);
	}
	
	public void SetFruitMessage()
	{
		NGUITools.SetActive(casinoMessage, false);
		NGUITools.SetActive(pitsMessage, false);
		NGUITools.SetActive(fruitMessage, true);
	}
		
	public void Show()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, "OnHideBetControls");
		NGUITools.SetActive(gameObject, true);
	}
	
	public void Hide()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, "OnShowBetControls");
		NGUITools.SetActive(gameObject, false);
	}
	
}
