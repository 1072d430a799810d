/*
 * Shows a hot-streak banner while the fruit machine is in a respin streak and switches between
 * streak and background music. OnSpinEnded, received through the notification center, shows the
 * banner on the first spin with respinTriggered set and hides it once a spin ends without it.
 * Start picks the classic or standard background by game name. HotStreakEffectStart lights the
 * flame and, after HOTSTREAK_EFFECT_END seconds, plays the tween that moves the banner away;
 * HotStreakEnd hides both.
 */
using UnityEngine;

public class TheFruitHotStreakUI : MonoBehaviour 
{

	[SerializeField] private GameObject hotStreakGroup;
	[SerializeField] private TweenPosition hotStreakEffect;
	[SerializeField] private GameObject hotStreakFlameEffect;
	[SerializeField] private GameObject standardBG;
	[SerializeField] private GameObject classicBG;
	
	private TheFruitSlotMachine theFruitMachine;
	private bool firstHotStreak = false;
	
	private static float HOTSTREAK_EFFECT_END = 2.25f;
			
	// Use this for initialization
	void Start () 
	{
		theFruitMachine = SlotsEngine.Instance.machine as TheFruitSlotMachine;
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinEnded");
		NGUITools.SetActive(hotStreakGroup, false);
		NGUITools.SetActive(standardBG, SlotsApp.game != GlobalGameNames.GameNames.mfruitspn);
		NGUITools.SetActive(classicBG, SlotsApp.game == GlobalGameNames.GameNames.mfruitspn);
	}
	
	void OnSpinEnded()
	{
		if (theFruitMachine.respinTriggered)
		{
			if (LevelManager.CurrentLevel.soundSet != null && LevelManager.CurrentLevel.soundSet.freeSpinsMusic != null)
			{
				SoundManager.Play(LevelManager.CurrentLevel.soundSet.freeSpinsMusic, loopSound: true);
			}
			// firstHotStreak limits the banner reset to the first respin of a streak. Later
			// respins still restart the free-spins music.
			if (!firstHotStreak)
			{
				hotStreakEffect.Reset();
				// Rewinds the tween and disables it, so the banner shows at its start position
				// without moving until HotStreakTweenAway plays it.
				hotStreakEffect.enabled = false;
				NGUITools.SetActive(hotStreakEffect.gameObject, true);
				NGUITools.SetActive(hotStreakGroup, true);				
			}
			
			firstHotStreak = true;			
		}
		else if (hotStreakGroup.gameObject.activeSelf)
		{
			// Reached only while the banner is showing, so ordinary spins leave the music alone.
			// With no background music set the track stops; otherwise the background music loops
			// again.
			if (LevelManager.CurrentLevel.soundSet != null && LevelManager.CurrentLevel.soundSet.backgroundMusic == null)
			{
				SoundManager.StopMusic();
			}
			else if (LevelManager.CurrentLevel.soundSet != null && LevelManager.CurrentLevel.soundSet.backgroundMusic != null)
			{
				SoundManager.Play(LevelManager.CurrentLevel.soundSet.backgroundMusic, loopSound: true);
			}
			NGUITools.SetActive(hotStreakGroup, false);
			firstHotStreak = false;
		}				
	}
	
	private void HotStreakEffectStart()
	{
		NGUITools.SetActive(hotStreakFlameEffect, true);
		Invoke("HotStreakTweenAway", HOTSTREAK_EFFECT_END);
	}
	
	private void HotStreakTweenAway()
	{
		hotStreakEffect.Play(true);
	}

	private void HotStreakEnd()
	{
		NGUITools.SetActive(hotStreakEffect.gameObject, false);
		NGUITools.SetActive(hotStreakFlameEffect, false);
	}
}
