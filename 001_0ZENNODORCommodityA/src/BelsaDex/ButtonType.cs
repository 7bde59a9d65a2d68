namespace BelsaDex
{
	/// <summary>
	/// Kinds of ImageButton, as ImageButton.Type takes them.
	/// </summary>
	public class ButtonType
	{
		/// <summary>
		/// Kept as a const, so its value is compiled into every caller, and changing it needs those
		/// callers rebuilt.
		/// </summary>
		public const int Custom = 1;
	}
}
