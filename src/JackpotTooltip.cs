/*
 * Shows one of three jackpot tooltip objects on click, choosing it from the current slot machine's
 * type.
 */
using UnityEngine;

public class JackpotTooltip : MonoBehaviour
{
	private void OnClick()
	{
		// Pits opens the 2X tooltip, MeltyReels and FortunateWheel open 3X, and every other type
		// opens 5X.
		if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.type == SlotMachine.MachineType.Pits)
		{
			// If the chosen field is unassigned, nothing opens; the chain does not fall back to
			// another tooltip.
			if (this.Progressive_2X_JackpotTooltip)
			{
				NGUITools.SetActive(this.Progressive_2X_JackpotTooltip, true);
				return;
			}
		}
		else if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.type == SlotMachine.MachineType.MeltyReels || MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.type == SlotMachine.MachineType.FortunateWheel)
		{
			if (this.Progressive_3X_JackpotTooltip)
			{
				NGUITools.SetActive(this.Progressive_3X_JackpotTooltip, true);
				return;
			}
		}
		else if (this.Progressive_5X_JackpotTooltip)
		{
			NGUITools.SetActive(this.Progressive_5X_JackpotTooltip, true);
		}
	}

	/// <summary>
	/// Set in the Inspector.
	/// </summary>
	[SerializeField]
	private GameObject Progressive_5X_JackpotTooltip;

	[SerializeField]
	private GameObject Progressive_3X_JackpotTooltip;

	[SerializeField]
	private GameObject Progressive_2X_JackpotTooltip;
}
