// Stands in for the machines' own levels (each machine levels up with play). It registers itself with
// the InstantiatorManager under "MachineLeveling" when it starts, and keeps the levels.
using System.Collections.Generic;
using UnityEngine;

public class MachineLeveling : MonoBehaviour
{
	public Dictionary<string, int> machineLevels = new Dictionary<string, int>();

	void Start()
	{
		InstantiatorManager.RegisterInstance("MachineLeveling", this);
	}

	public void resetAllMachines()
	{
		machineLevels.Clear();
	}
}
