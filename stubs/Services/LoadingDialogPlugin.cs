// Stands in for the native loading-dialog plugin, which shows the platform's loading overlay. It keeps
// what the overlay would show.
public static class LoadingDialogPlugin
{
	/// <summary>True while the overlay shows only its animation, without text.</summary>
	public static bool showingOnlyLoadAnim;

	public static void ShowOnlyLoadAnim()
	{
		showingOnlyLoadAnim = true;
	}
}
