using UnityEngine;

/// <summary>
/// The popup that offers the purchase that removes ads.
/// </summary>
public class NoAdsPopup : MonoBehaviour
{
}
