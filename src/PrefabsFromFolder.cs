/*
 * Adds nothing to PrefabsFromSlots and behaves exactly as its base.
 */
using UnityEngine;

public class PrefabsFromFolder : PrefabsFromSlots
{
}
