/*
 * Holds a serialized list of jackpot level entries as a Unity asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class JackpotLevelConfig : ScriptableObject
{
	public List<JackpotLevelInfo> jackpotLevelList;
}
