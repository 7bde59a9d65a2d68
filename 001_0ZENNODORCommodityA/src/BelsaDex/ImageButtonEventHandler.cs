using System;

namespace BelsaDex
{
	/// <summary>
	/// Summary description for ImageButtonEventHandler.
	/// </summary>
	public delegate void ImageButtonEventHandler(object sender, EventArgs e);
}
