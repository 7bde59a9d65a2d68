// Stand-in for OpenNETCF.Windows.Forms.Clipboard (OpenNETCF Smart Device Framework):
// hands text on to System.Windows.Forms.Clipboard.
namespace OpenNETCF.Windows.Forms
{
	public static class Clipboard
	{
		public static string GetClipboardText()
		{
			return System.Windows.Forms.Clipboard.GetText();
		}

		public static void SetClipboardText(string text)
		{
			System.Windows.Forms.Clipboard.SetText(text);
		}
	}
}
