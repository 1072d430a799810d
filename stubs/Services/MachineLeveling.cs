// Stands in for the machines' own levels (each machine levels up with play). It registers with the
// InstantiatorManager under "MachineLeveling" in the game; here a test registers it. It keeps the levels.
using System.Collections.Generic;
using UnityEngine;

public class MachineLeveling : MonoBehaviour
{
	public Dictionary<string, int> machineLevels = new Dictionary<string, int>();

	public void resetAllMachines()
	{
		machineLevels.Clear();
	}
}
