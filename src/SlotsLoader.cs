/*
 * Waits 0.1 seconds after Start, then logs an error if no SlotsSoundsLoader instance exists yet.
 */
using UnityEngine;
using System.Collections;

public class SlotsLoader : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        // Scaled game time, so this check is delayed while Time.timeScale is zero.
        yield return new WaitForSeconds(0.1f);

        if (SlotsSoundsLoader.Instance == null)
        {
            Debug.LogError("SlotsSounds not created");
        }
    }
}
