/*
 * Shows a locked-bonus message on the vampire machine with the scatters still needed and the spins
 * left. Start subscribes to spin-end and full-screen notifications only when the machine is a
 * VampireSlotMachine. Each spin end with spinsTilUnlock above zero slides the message in once,
 * hides the top status bar and rewrites the label. The message slides out and the bar returns when
 * the spins run out or no scatters are needed. shown tracks whether the message is in.
 */
using UnityEngine;

public class VampireUI : MonoBehaviour 
{
	private const int SymbolsForBonus = 10;
	private const string ColorFormat = "[FF0500]{0} [fef699]";

	[SerializeField] private TweenPosition vampireLockMessage;
	[SerializeField] private UILabel labelMessage;

	private bool shown = false;
	
	VampireSlotMachine vampireMachine;
			
	// Use this for initialization
	void Start ()
	{
		vampireMachine = SlotsEngine.Instance.machine as VampireSlotMachine;
		if (vampireMachine != null)
		{
			NotificationCenter.DefaultCenter.AddObserver(this,"OnSpinEnded");
			NotificationCenter.DefaultCenter.AddObserver(this,"OnFullScreenToggle");
		}

		vampireLockMessage.enabled = false;
	}
	
	public void OnSpinEnded(Notification n)
	{
		int spinsUntilUnlock = vampireMachine.spinsTilUnlock;
		int scattersNeeded = 0;
		if (spinsUntilUnlock > 0)
		{
			if (!shown)
			{
				vampireLockMessage.Play(true);
				MonoSingleton<GameControlUI>.Instance.HideStatusBar(ToggleStatusBarPosition.ControlsType.TopStatusBar);
				shown = true;
			}
			// GetSymbolsLocked counts the true cells in the two-dimensional symbolsLocked grid, so
			// 7 locked cells give 10 - 7 = 3 needed.
			scattersNeeded = SymbolsForBonus - GetSymbolsLocked();
			// Picks SPIN or SPINS by count. Each number is wrapped in ColorFormat, which colors it
			// and then switches back to the body color.
			string tmplString = (spinsUntilUnlock == 1 ? "STICKY SCATTERS! [fef699]GET {0} IN {1} SPIN" : 
				"STICKY SCATTERS! [fef699]GET {0} IN {1} SPINS");
			labelMessage.text = string.Format(tmplString, 
              string.Format(ColorFormat, scattersNeeded), string.Format(ColorFormat, spinsUntilUnlock));
		}
		
		// scattersNeeded stays 0 when spinsUntilUnlock is 0 or below, so that case also closes the
		// message.
		if (spinsUntilUnlock == 0 || scattersNeeded == 0)
		{
			if (shown)
			{
				vampireLockMessage.Play(false);
				MonoSingleton<GameControlUI>.Instance.ShowStatusBar(ToggleStatusBarPosition.ControlsType.TopStatusBar);
				shown = false;
			}
		}		
	}
	
	private void OnFullScreenToggle(Notification n)
	{
		if (!shown)
		{
			return;
		}
		
		bool isFullScreen = false;
	
		if (n.data != null && n.data.Contains("isFullScreen"))
		{
			isFullScreen = (bool)n.data["isFullScreen"];
		}
		
		// Entering full screen plays the tween in reverse to hide the message, and leaving plays
		// it forward. Missing data counts as not full screen.
		vampireLockMessage.Play(!isFullScreen);	
		MonoSingleton<GameControlUI>.Instance.HideStatusBar(ToggleStatusBarPosition.ControlsType.TopStatusBar);
	}


	private int GetSymbolsLocked()
	{
		int length1 = vampireMachine.symbolsLocked.GetLength(0);
		int length2 = vampireMachine.symbolsLocked.GetLength(1);
		int symbolsLocked = 0;
		for (int i = 0; i < length1; i++)
		{
			for (int j = 0; j < length2; j++)
			{
				if (vampireMachine.symbolsLocked[i,j])
				{
					symbolsLocked++;
				}
			}
		}
		return symbolsLocked;
	}
}
