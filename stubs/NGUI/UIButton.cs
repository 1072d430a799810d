// Replacement for NGUI 2.x written for this project: stands in for NGUI's UIButton. Its enabled state
// is its collider's (a disabled collider takes no clicks); without a collider the state is kept here.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	bool mIsEnabled = true;

	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return col != null ? col.enabled : mIsEnabled;
		}
		set
		{
			mIsEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
		}
	}
}
