/// <summary>
/// Where the reel symbols and their win boxes are drawn.
/// </summary>
public class SymbolPositionManager : MonoSingleton<SymbolPositionManager>
{
	/// <summary>The camera space the win boxes are drawn in; None when the machine has none.</summary>
	public CameraSpace winboxCameraSpace;

	public CameraSpace GetWinboxCameraSpace()
	{
		return winboxCameraSpace;
	}
}
