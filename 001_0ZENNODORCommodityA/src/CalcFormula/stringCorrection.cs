/*
 * Normalizes number text so that every number carries a decimal point and a digit after it. Commas
 * first become points, then carets become commas, so a caret ends up separating two numbers. The
 * scan tracks whether the current number has shown a digit and a point. At each other character it
 * inserts ".0" after a bare integer, or "0" after a point-ended number whose last character is not
 * "0". On any exception the method shows the message and returns the input unchanged.
 */
using System;
using System.Windows.Forms;

namespace CalcFormula
{
	/// <summary>
	/// Summary description for stringCorrection.
	/// </summary>
	public class stringCorrection
	{
	
		string str;

		public stringCorrection()
		{
		}
		public string strCorrect(string textStr)
		{
		try
		{
			string _str=textStr;
			_str=_str.Replace(",",".");
			_str=_str.Replace("^",",");
			bool _sawPoint=false;
			bool _sawDigit=false;
			string _tmp=string.Empty;
			int i=0;
			for (;i<_str.Length;i++)
			{
				if (_str.Substring(i,1)==".")
				{
					_sawPoint=true;
				}
				else if ( Char.IsNumber(_str,i) )
				{
					_sawDigit=true;

				}
				else if (_sawPoint==false&&_sawDigit!=false)
				{
					// For "2+3": at '+' the text becomes "2.0+3", and i skips the inserted
					// characters. The check after the loop then gives "2.0+3.0".
					_str=_str.Insert(i,".0");
					_sawDigit=false;
					_sawPoint=false;
					i=i+2;
				}
				else if (_sawPoint)
				{
					_sawDigit=false;
					_sawPoint=false;
					// For "5.+1" this gives "5.0+1". The check looks only at the previous
					// character, so "1.5+2" becomes "1.50+2.0".
					if (i>=1&&_str.Substring(i-1,1)!="0")
					{
						_str=_str.Insert(i,"0");
						i=i+1;
						
					}
					
				}
			}
			// The same rules applied at the end of the text, for a number that was still open when
			// the loop finished.
			if (_sawPoint==false&&_sawDigit!=false)
			{
				_str=_str.Insert(i,".0");
			}
			else if (_sawPoint&&i>=1&&_str.Substring(i-1,1)!="0")
				_str=_str.Insert(i,"0");
			
			return _str;
		}
		catch (Exception err)
		{
			MessageBox.Show(err.Message);
			return textStr;
		}


		}
	}
}
