/// <summary>
/// The data one cell of a profile screen's grid shows.
/// </summary>
public interface IProfileCellData
{
}
