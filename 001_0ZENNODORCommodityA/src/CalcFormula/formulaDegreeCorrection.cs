/*
 * Rewrites formula text so trigonometric functions work in degrees, and evaluates expressions by
 * running them as a SQL SELECT on the database given by the connection string. correction wraps
 * each sin, cos, cot or tan argument in a degree-to-radian factor and wraps each a-prefixed call
 * in a radian-to-degree factor, using equation to cut out the balanced parenthesised argument. It
 * then evaluates tan arguments through Calculate and CalculateReal, which fill #name placeholders
 * from the DetailFormula array that correction stores.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace CalcFormula
{
	public class formulaDegreeCorrection
	{
		private DetailFormula[] arrDetails;
			
		private string strCon;
		
		private string mBoxText1 = "Devision by zero.";
		private string mBoxWarning = "Warning";
		
		public formulaDegreeCorrection(string strCon)
		{
			this.strCon = strCon;
			ChangeLanguage();
		}
		
		/// <summary>
		/// converts over functions
		/// </summary>
		public string correction(string strFormula, DetailFormula[] arrDet)
		{
			string strReal = strFormula;
			this.arrDetails = arrDet;
			try
			{
				string str;
				string strlast;
				for(int i = 0; i < strReal.Length; i++)
				{	
					// The scan leaves this loop through the exception Substring throws once fewer
					// than three characters remain. For non-empty input, the already rewritten
					// strReal is therefore returned from a catch block, not from the return below.
					if(strReal.Substring(i, 3) == "sin" || strReal.Substring(i, 3) == "cos" || strReal.Substring(i, 3) == "cot" || strReal.Substring(i, 3) == "tan")
					{
						if(i > 0 && strReal.Substring(i - 1, 1) == "a")
						{
							// Steps back onto the a so the insert lands before the whole inverse
							// call: asin(0.5) becomes ((180/pi())*asin(0.5)), and the result is
							// turned from radians into degrees.
							i--;
							for(int j = 0; j < strReal.Length; j++)
							{
								if(strReal.Substring(i + 4 + j, 1) == "(")
								{
									str = string.Empty;
									strlast = strReal.Substring(i + j + 4, strReal.Length - (i + j + 4));
									str = equation(str, strlast, 0);
									strReal = strReal.Insert(i , "((180/pi())*");
									strReal = strReal.Insert(i + j + 15 + str.Length, ")");
									i = i + j + 15; 									
									break;
								}
								else if(strReal.Substring(i + 4 + j, 1) == " ")
									continue;
								else
									break;
							}
						}
						else
						{
							for(int j = 0; j < strReal.Length; j++)
							{
								if(strReal.Substring(i + 3 + j, 1) == "(")
								{
									str = string.Empty;
									strlast = strReal.Substring(i + j + 3, strReal.Length - (i + j + 3));
									str = equation(str, strlast, 0);
									// sin(30) becomes sin((PI()/180)*(30)), so the degree argument
									// is turned into radians before the function sees it; i then
									// skips past the inserted prefix.
									strReal = strReal.Insert(i + j + 3 , "((PI()/180)*");
									strReal = strReal.Insert(i + j + 14 + str.Length, ")");
									i = i + j + 15;
									break;
								}
								else if(strReal.Substring(i + 3 + j, 1) == " ")
									continue;
								else
									break;
							}
						}
					}
				}
				return strReal;
			}
			catch(Exception)
			{
				try
				{
					for(int i = 0; i < strReal.Length; i++)
					{
						if(strReal.Substring(i, 3) == "tan")
						{
							if(i > 0 && strReal.Substring(i - 1, 1) == "a")
							{
								continue;
							}
							for(int j = 0; j < strReal.Length; j++)
							{
								if(strReal.Substring(i + 3 + j, 1) == "(")
								{
									string str = string.Empty;
									string strlast = strReal.Substring(i + j + 3, strReal.Length - (i + j + 3));
									str = equation(str, strlast, 0);
									// The argument is already wrapped here, e.g.
									// ((PI()/180)*(90)). Dropping the 12-character prefix and the
									// final parenthesis leaves (90), and only a value of exactly
									// 90 shows the warning and replaces the whole formula with
									// "0".
									str = str.Substring(12, str.Length - 13);
									double numdec = double.Parse(Calculate(str), Globals.NFI);
									if(numdec == 90.0)
									{
										MessageBox.Show(mBoxText1, mBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
										return "0";
									}
									else
									{
										break;
									}
								}
								else if(strReal.Substring(i + 3 + j, 1) == " ")
									continue;
								else
									break;
							}
						}
					}
					return strReal;
				}
				catch(Exception)
				{
					return strReal;
				}
				
			}
		}
		
		/// <summary>
		/// calculate the formula (removing # symbol with values)
		/// </summary>
		private string Calculate(string strRealFormulaText)
		{
			try
			{
				if(this.arrDetails != null)
				{
					for(int i = 0; i < this.arrDetails.Length; i++)
						strRealFormulaText = strRealFormulaText.Replace("#"+this.arrDetails[i].sName, this.arrDetails[i].sTxtValue);
				}
				return CalculateReal(strRealFormulaText);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return strRealFormulaText;
			}
		}
		
		public string CalculateReal(string sExpression)
		{
			SqlCeConnection scdrConnection = new SqlCeConnection(strCon);
			SqlCeCommand scdrCommand = new SqlCeCommand();
			// The expression becomes the select list and is computed per calc_table row; only the
			// first row is read, and an empty table gives an empty string.
			scdrCommand.CommandText = "SELECT " + sExpression + " FROM calc_table";
			scdrCommand.Connection = scdrConnection;
			SqlCeDataReader scdrReader = null;
	      	try 
	      	{
				scdrConnection.Open();
				scdrReader = scdrCommand.ExecuteReader();
	        	if (scdrReader.Read())
	        	{
	        		if(scdrReader.GetValue(0) != System.DBNull.Value)
	        		{
	          			// ToString follows the current culture, and turning commas into dots lets
	          			// callers parse the result with the en-US Globals.NFI, as correction does.
	          			return scdrReader.GetValue(0).ToString().Replace(",",".");
	        		}
	        		return string.Empty;
	        	}
	        	return string.Empty;
				
	      	} 
	      	catch (SqlCeException scdrException) 
	      	{
	      		MessageBox.Show(scdrException.Message);
				return string.Empty;
	      	} 
	      	finally 
	      	{
			    scdrConnection.Close();
	      	}
		}

		/// <summary>
		/// Copies characters into left until the parentheses opened at the start of right are
		/// balanced, e.g. (30)+1 yields (30). i stays 0 because right is shortened on each step. If
		/// they never balance, running out of text throws and everything copied so far is returned.
		/// </summary>
		private string equation(string left, string right, int countLeft)
		{
			try
			{
				int i = 0;
				while(true)
				{
					if(right.Substring(i,1) == "(")
					{
						left += right.Substring(i,1);
						right = right.Substring(i + 1, right.Length - (i + 1));
						countLeft ++;
					}
					else if(right.Substring(i,1) == ")")
					{
						countLeft --;
						left += right.Substring(i,1);
						right = right.Substring(1, right.Length - (i + 1));
						
						if(countLeft == 0)
						{
							return left;
						}
					}
					else
					{
						left += right.Substring(i,1);
						right = right.Substring(i + 1, right.Length - (i + 1));
					}
				}
			}
			catch(Exception)
			{
				return left;
			}
		}
		
		/// <summary>
		/// Reads from a Languages folder next to the executable's own folder, under keys prefixed
		/// F-1-1-, and replaces the English defaults above.
		/// </summary>
		private void ChangeLanguage()
		{
			string strExePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			strExePath = System.IO.Path.GetDirectoryName(strExePath);
			string filePath = strExePath+"\\Languages\\";
			string formKey = "F-1-1-";
			
			mBoxText1 = Languages.GetFromStringTable(filePath, formKey + "mBoxText1");
			mBoxWarning = Languages.GetFromStringTable(filePath, formKey + "mBoxWarning");
		}		
	}
}
