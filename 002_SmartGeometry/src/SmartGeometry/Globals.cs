/*
 * Shares en-US number and date formats so that parsing and formatting do not depend on the
 * machine's culture.
 */
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using System.Globalization;

namespace SmartGeometry
{
	public class Globals
	{

		public Globals()
		{

		}

		private static CultureInfo ci = new CultureInfo("en-US");
		public static NumberFormatInfo NFI = ci.NumberFormat;
		public static DateTimeFormatInfo DFI = ci.DateTimeFormat;
	}
}
