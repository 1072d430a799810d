/*
 * Unity component with a single private flag that starts out false.
 */
using UnityEngine;

public class FreeSpinPrefab : MonoBehaviour
{
	private bool preInitialize = false;
}
