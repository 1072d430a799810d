using UnityEngine;

/// <summary>
/// The level-up display shown on the experience bar without a popup.
/// </summary>
public class LevelupFrictionless : MonoBehaviour
{
}
