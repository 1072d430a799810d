using UnityEngine;

/// <summary>
/// The particle effect that runs along an experience slider.
/// </summary>
public class SliderParticleEffect : MonoBehaviour
{
}
