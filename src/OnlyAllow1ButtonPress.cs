/*
 * Disables the UIButton when it is clicked and re-enables it each time the object is enabled,
 * allowing one press per activation.
 */
using GameColorTheme;
using UnityEngine;
[RequireComponent(typeof(UIButton))]
public class OnlyAllow1ButtonPress : MonoBehaviour
{
    private UIButton button;

    private void Awake()
    {
        button = gameObject.GetComponent<UIButton>();
    }

    private void OnEnable()
    {
        button.isEnabled = true;
    }

    private void OnClick()
    {
        button.isEnabled = false;
    }
}
