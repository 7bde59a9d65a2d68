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
			bool _stop=false;
			bool _stop2=false;
			string _tmp=string.Empty;
			int i=0;
			for (;i<_str.Length;i++)
			{
				if (_str.Substring(i,1)==".")
				{
					_stop=true;
				}
				else if ( Char.IsNumber(_str,i) )
				{
					_stop2=true;

				}
				else if (_stop==false&&_stop2!=false)
				{
					_str=_str.Insert(i,".0");
					_stop2=false;
					_stop=false;
					i=i+2;
				}
				else if (_stop)
				{
					_stop2=false;
					_stop=false;
					if (i>=1&&_str.Substring(i-1,1)!="0")
					{
						_str=_str.Insert(i,"0");
						i=i+1;
						
					}
					
				}
			}
			if (_stop==false&&_stop2!=false)
			{
				_str=_str.Insert(i,".0");
			}
			else if (_stop&&i>=1&&_str.Substring(i-1,1)!="0")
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
