/*
 * Shares one en-US culture's number and date formats so that parsing and date parts elsewhere
 * don't follow the device's own culture.
 */
using System.Data.SqlServerCe;
using System.Windows.Forms; 
using System.Globalization;
  
namespace CalcFormula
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
