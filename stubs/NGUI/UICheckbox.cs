// Replacement for NGUI 2.x written for this project: stands in for NGUI's UICheckbox (UIToggle in later
// NGUI). A click toggles it; a change after Start calls onStateChange. Before Start, setting the state
// only sets the state it starts with. Checkboxes under the same radioButtonRoot form a group in which
// checking one unchecks the others and the checked one cannot be unchecked.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public bool startsChecked = true;
	public Transform radioButtonRoot;
	public OnStateChange onStateChange;

	bool mChecked;
	bool mStarted;

	public bool isChecked
	{
		get { return mStarted ? mChecked : startsChecked; }
		set
		{
			if (!mStarted)
			{
				startsChecked = value;
				return;
			}
			if (mChecked == value || (radioButtonRoot != null && !value)) return;
			if (radioButtonRoot != null)
				foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
					if (other != this && other.radioButtonRoot == radioButtonRoot && other.isChecked) other.Uncheck();
			mChecked = value;
			if (onStateChange != null) onStateChange(value);
		}
	}

	void Uncheck()
	{
		if (!mStarted)
		{
			startsChecked = false;
			return;
		}
		mChecked = false;
		if (onStateChange != null) onStateChange(false);
	}

	void Start()
	{
		mChecked = startsChecked;
		mStarted = true;
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}
}
