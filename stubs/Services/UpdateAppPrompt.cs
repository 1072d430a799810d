// Stand-in for the native prompt that asks the player to update the app: a message and one button
// that opens the store page at the url. It keeps what it was last asked to show.
public static class UpdateAppPrompt
{
	public static string ShownMessage;
	public static string ShownButton;
	public static string ShownUrl;

	public static void Show(string message, string buttonText, string url = null, bool cancelable = false)
	{
		ShownMessage = message;
		ShownButton = buttonText;
		ShownUrl = url;
	}
}
