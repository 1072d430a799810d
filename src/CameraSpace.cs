/// <summary>
/// The camera a layer of the machine is drawn with: none, or the user interface's.
/// </summary>
public enum CameraSpace
{
	None,
	UI
}
