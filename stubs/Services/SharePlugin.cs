// Stands in for the native share plugin's clipboard. It keeps the text copied.
namespace pririto.plugins
{
	public static class SharePlugin
	{
		public static string clipboard = string.Empty;

		/// <summary>Copies text; the platform may show message as a toast.</summary>
		public static void CopyToClipBoard(string text, string message)
		{
			clipboard = text;
		}
	}
}
