using UnityEngine;

/// <summary>
/// A part of a machine button that MachineDisplayRoot_03 tells about the machine's state: onUpdate
/// redraws it, softUpdate only refreshes what may change without a redraw.
/// </summary>
public class MachineDisplay : MonoBehaviour
{
	public string machineName;

	public virtual void onUpdate(MachineStateManager_03.MachineButtonState state)
	{
	}

	public virtual void softUpdate(MachineStateManager_03.MachineButtonState state)
	{
	}
}
