/// <summary>
/// Inherits the base free-spin effect's show, hide and animation-group behaviour unchanged.
/// </summary>
public class BenHurFreeSpinEffect : BlazingFactoryFreeSpinEffect
{
}
