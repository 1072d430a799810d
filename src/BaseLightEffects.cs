/// <summary>
/// The base of the light drivers; adds nothing to LightEffects.
/// </summary>
public abstract class BaseLightEffects : LightEffects
{
}
