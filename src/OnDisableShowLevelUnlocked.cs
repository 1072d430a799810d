/*
 * A MonoBehaviour with only an empty constructor, so attaching it adds no behaviour.
 */
using UnityEngine;

public class OnDisableShowLevelUnlocked : MonoBehaviour
{
    public OnDisableShowLevelUnlocked()
    {
    }
}
