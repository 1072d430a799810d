/*
 * Shows free-spin progress for the wealth god machine in place of the normal free-spin UI, which
 * it hides while enabled and shows again when disabled. Spin start and spin end both call
 * updateDisplay. That method sets the spins left, works out the current multiplier from
 * freespinNumber, and lights the matching meter and bar glows. UpdatePlayerStats refreshes the
 * running total win. The background light show plays when the multiplier differs from the one seen
 * at the previous update.
 */
using UnityEngine;

public class WealthGodUI : MonoBehaviour 
{
	public GameObject normalFreeSpinUI;
	public UILabel spinsLeft;
	public CountUpLabel totalWinAmount;
	public GameObject[] bonusesGained;
	public GameObject[] bonusGlows;
	public int[] multiplierValues;
	public GameObject[] multipliers;
	public GameObject[] multiplierGlows;
	public GameObject[] multDisabled;
	public GameObject[] multUsed;

	public LightEffects lights;
	public GameObject backgroundLightEffect;
	
	private decimal prevCreditWinningsMult = 0;
	private WealthGodSlotMachine wealthGodMachine;

	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinStarted");
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinEnded");
		NotificationCenter.DefaultCenter.AddObserver(this, "UpdatePlayerStats");
		wealthGodMachine = SlotsEngine.Instance.machine as WealthGodSlotMachine;
	}
	
	void OnEnable()
	{
		normalFreeSpinUI.SetActive(false);
		// Zero means there is no earlier multiplier, so the first update after enabling never
		// starts the light show.
		prevCreditWinningsMult = 0;
		stopLightShow();
		updateDisplay();
	}
	
	void OnDisable()
	{
		normalFreeSpinUI.SetActive(true);
	}	
	
	private void updateWinnings()
	{
		totalWinAmount.SetText(wealthGodMachine.totalFreespinPayout);
	}

	private void updateDisplay()
	{
		spinsLeft.text = wealthGodMachine.GetTokenCount(SlotMachine.SpinType.FREESPIN).ToString();
		// Integer division of (freespinNumber + 9) by 5, capped at freespinMaxMult and raised to
		// at least 2. For example, spin 6 gives 15 / 5 = 3 and spin 4 gives 13 / 5 = 2.
		int creditWinningsMult = Mathf.Max(Mathf.Min(((wealthGodMachine.freespinNumber + 9) / 5), wealthGodMachine.freespinMaxMult), 2);
		
		if (prevCreditWinningsMult != creditWinningsMult && prevCreditWinningsMult != 0)
		{
			doLightShow();
		}
		else
		{
			stopLightShow();
		}
		prevCreditWinningsMult = creditWinningsMult;

		// toggle the multiplier that matches the current multiplier value
		int length = multiplierGlows.Length;
		// The loop length comes from multiplierGlows, so multipliers, multiplierValues,
		// multDisabled and multUsed need at least as many entries; the last two may hold null
		// slots.
		for (int meter = 0; meter < length; meter++)
		{
			multipliers[meter].SetActive(creditWinningsMult == multiplierValues[meter]);
			multiplierGlows[meter].SetActive(creditWinningsMult == multiplierValues[meter]);
			if (multDisabled[meter] != null)
				multDisabled[meter].SetActive(wealthGodMachine.freespinMaxMult < multiplierValues[meter]);
			// A used marker shows for each value within the cap except the current one.
			if (multUsed[meter] != null)
				multUsed[meter].SetActive(wealthGodMachine.freespinMaxMult >= multiplierValues[meter] && 
				                           creditWinningsMult != multiplierValues[meter]);
		}

		// toggle the bonuses for each bar
		length = bonusGlows.Length;		
		for (int barNumber = 0; barNumber < length; barNumber++)
		{
			// Every bar glows once the multiplier reaches the cap. Otherwise the first
			// (freespinNumber - 1) % 5 + 1 bars glow, so spin 7 lights 2 bars and spin 10 lights
			// 5.
			bonusGlows[barNumber].SetActive(creditWinningsMult >= wealthGodMachine.freespinMaxMult || barNumber < (wealthGodMachine.freespinNumber - 1) % 5 + 1);
		}
	}
	
	void OnSpinStarted()
	{
		updateDisplay();
	}
	
	void OnSpinEnded()
	{
		updateDisplay();
	}
	
	void UpdatePlayerStats()
	{
		updateWinnings();
	}

	private void doLightShow()
	{
		backgroundLightEffect.SetActive(true);
		lights.SetAllLights(true);
		lights.Idle1();
	}

	private void stopLightShow()
	{
		lights.ForceStopAllAnimations();
		lights.SetAllLights(false);
		backgroundLightEffect.SetActive(false);
	}
}
