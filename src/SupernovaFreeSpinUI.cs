using UnityEngine;

public class SupernovaFreeSpinUI : MonoBehaviour
{
	#region serialized members
	
	[SerializeField] private GameObject root;
	[SerializeField] private SupernovaMultiplierGroup group10x;
	[SerializeField] private SupernovaMultiplierGroup group100x;
	#endregion
	
	#region members
	
	/// <summary>
	/// startingCount holds the regular free spins left; the 10x group counts these down before the
	/// 100x group starts.
	/// </summary>
	private int startingCount;
	private SupernovaSlotMachine supernovaSlotMachine;
	
	#endregion
	
	#region properties
	
	/// <summary>
	/// Looked up lazily, because the machine may not be assigned when Awake runs.
	/// </summary>
	private SupernovaSlotMachine supernovaMachine 
	{
		get
		{
			if (supernovaSlotMachine == null)
			{
				supernovaSlotMachine = SlotsEngine.Instance.machine as SupernovaSlotMachine;
			}
			
			return supernovaSlotMachine;
		}
	}
	
	#endregion
	
	#region class methods
	
	private void Awake()
	{
		//bind to notification center
		NotificationCenter.DefaultCenter.AddObserver(this, "StartFreeSpin");
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinStarted");
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinEnded");
		NotificationCenter.DefaultCenter.AddObserver(this, "OnFreeSpinsEnd");
		//turn off object by default
		SetActiveRoot(false);
	}
	
	//when free spins are triggered, this will get called
	private void StartFreeSpin(Notification n)
	{
		//turn on object
		SetActiveRoot(true);
	}
	
	//when spin starts, this gets called
	private void OnSpinStarted(Notification n)
	{
		// Each free spin uses up one count when it starts, so the label shows the spins remaining
		// after this one.
		if (supernovaMachine.spinType == SlotMachine.SpinType.FREESPIN)
		{
			startingCount--;
		}
		
		UpdateStates();
	}
	
	//when spin ends, this gets called
	private void OnSpinEnded(Notification n)
	{
		// Only on the spin that awards free spins are the groups reset and the count reloaded from
		// the token count.
		if (supernovaMachine.spinType != SlotMachine.SpinType.FREESPIN && 
			supernovaMachine.NextToken() == SlotMachine.SpinType.FREESPIN)
		{
			group10x.Reset();
			group100x.Reset();
			startingCount = supernovaMachine.GetTokenCount(SlotMachine.SpinType.FREESPIN);
		}
		
		UpdateStates();
	}
	
	private void OnFreeSpinsEnd(Notification n)
	{
		//turn off object
		SetActiveRoot(false);
		
	}
	
	private void SetActiveRoot(bool isActive)
	{
		NGUITools.SetActiveSelf(root, isActive);
	}
	
	private void UpdateStates()
	{
		if (supernovaMachine.spinType == SlotMachine.SpinType.FREESPIN)
		{
			//check to see what state we want this widget to be in
			if (startingCount <= 0)
			{
				startingCount = 0;
				group10x.SetState(SupernovaMultiplierGroup.STATE.INACTIVE);
			}
			else
			{
				if (supernovaMachine.finalCreditPayout > 0)
				{
					group10x.PlayWinEffect();
				}
				
				group10x.SetState(SupernovaMultiplierGroup.STATE.RUNNING);
			}
			
			if (supernovaMachine.superFreespinCount > 0)
			{
				// The 100x group stays IDLE until the 10x spins are used up, and only then
				// switches to RUNNING.
				if (startingCount > 0)
				{
					group100x.SetState(SupernovaMultiplierGroup.STATE.IDLE);
				}
				else 
				{
					if (supernovaMachine.finalCreditPayout > 0)
					{
						group100x.PlayWinEffect();
					}
					group100x.SetState(SupernovaMultiplierGroup.STATE.RUNNING);
				}
			}
			else 
			{
				group100x.SetState(SupernovaMultiplierGroup.STATE.INACTIVE);
			}
			
			group100x.SetLabel(supernovaMachine.superFreespinCount);	
			group10x.SetLabel(startingCount);
		}
		//otherwise the assets will be on their own will take care of visuals
	}
	
	#endregion
}
