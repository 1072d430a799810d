/*
 * Tracks a miss streak on the buffalo machine as a row of X marks in the primary win label, and
 * plays a cash-back effect. On a spin end with numMisses above zero, it hides the top status bar
 * and slides the message in once. It also restarts the cash-back group when minigameHitCreditValue
 * is positive and redraws the marks. A spin end with no misses slides the message out and restores
 * the status bar. firstLoss records whether the message is currently in.
 */
using UnityEngine;
using System.Text;

public class ThunderBuffaloCashBackUI : MonoBehaviour 
{

	[SerializeField] private TweenPosition topMessageGroup;
	[SerializeField] private GameObject cashBackGroup;
	[SerializeField] private Color xTextColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	
	private static string SPACES = "    ";
	private static int MAX_X = 5;
	
	private ThunderBuffaloSlotMachine thunderBuffaloMachine;
	private bool firstLoss = false;
			
	// Use this for initialization
	void Start () 
	{
		thunderBuffaloMachine = SlotsEngine.Instance.machine as ThunderBuffaloSlotMachine;
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinEnded");
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinStarted");
		Reset();
	}
	
	private void Reset()
	{
		topMessageGroup.enabled = false;
		NGUITools.SetActive(cashBackGroup, false);
	}
	
	private void OnSpinStarted()
	{
		if (thunderBuffaloMachine.numMisses > 0)
		{
			
		}
	}
	
	private void OnSpinEnded()
	{
		if (thunderBuffaloMachine.numMisses > 0)
		{
			if (!firstLoss)
			{
				MonoSingleton<GameControlUI>.Instance.HideStatusBar(ToggleStatusBarPosition.ControlsType.TopStatusBar);
				topMessageGroup.Play(true);
				firstLoss = true;
			}
			if (thunderBuffaloMachine.minigameHitCreditValue > 0)
			{
				NGUITools.SetActive(cashBackGroup, false);
				// Hiding and cancelling first lets a new hit restart the group and the 2-second
				// timer instead of running two timers.
				CancelInvoke("AnimationEnd");
				NGUITools.SetActive(cashBackGroup, true);
				Invoke("AnimationEnd", 2.0f);
			}
			SetWinText();
		}
		else if (firstLoss)
		{
			topMessageGroup.Play(false);
			MonoSingleton<GameControlUI>.Instance.ShowStatusBar(ToggleStatusBarPosition.ControlsType.TopStatusBar);
			firstLoss = false;
		}
	}
	
	private void AnimationEnd()
	{
		// After the effect, coin stacks at the BASE_COIN_STACK_SPAWNS positions cash out toward
		// CoinDestination, and the marks are redrawn.
		Transform[] stackLocations = MonoSingleton<TransformPositionManager>.Instance.GetPositions("BASE_COIN_STACK_SPAWNS");
		MonoSingleton<CoinStackManager>.Instance.CashOutStacks(stackLocations, MonoSingleton<TransformPositionManager>.Instance.GetPosition("CoinDestination"));	
		NGUITools.SetActive(cashBackGroup, false);
		SetWinText();
	}
	
	private void SetWinText()
	{
		StringBuilder stringBuilder = new StringBuilder();
		// Builds MAX_X slots: an X for each miss and two spaces otherwise, with SPACES between
		// slots and one space after the last. For example, 2 misses give two X slots then three
		// blank ones, and more than 5 misses still show five X marks.
		for (int i = 0; i < MAX_X; i++)
		{
			if (i < thunderBuffaloMachine.numMisses)
			{
				stringBuilder.Append("X");
			}
			else
			{
				stringBuilder.Append("  ");
			}
			
			if (i < MAX_X - 1)
			{
				stringBuilder.Append(SPACES);
			}
			else
			{
				stringBuilder.Append(" ");
			}			
		}
		
		MonoSingleton<WinValueDisplay>.Instance.UpdateWinLabelText(WinValueDisplay.E_LABEL_TYPE.PRIMARY, stringBuilder.ToString(), xTextColor);
	}
}
