// Replacement for NGUI 2.x written for this project: stands in for NGUI's UIEventListener, which hands
// the OnClick message (sent to the object clicked, as NGUI's camera sends it) to its onClick delegate.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	/// <summary>The object's listener, added when it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
