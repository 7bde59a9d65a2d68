/*
 * Resolves UI strings for the language named in language.xml. The name read from the file, e.g.
 * "lngEnglish", picks the assembly folder + "lngEnglish.dll", and its strings come from the
 * resource base name "lngEnglish.lngEnglish". The instance form loads the assembly once in its
 * constructor. The static form rereads the XML and reloads the assembly on every call. Both return
 * "!" for a key with no string.
 */
using System;
using System.Reflection;
using System.Resources;

using System.Data;
using System.Windows.Forms;


namespace CalcFormula
{
	public class Languages
	{
		private Assembly m_asm;
		private string m_namespc;
		private string m_tbl;
		private int m_status=-1;
		private string LocationLangDLL;

		public int Status
		{
			get{return m_status;}
		}

		public Languages(string LocationLangDLL)
		{
			this.LocationLangDLL=LocationLangDLL;
			m_namespc=GetLanguageName();  
			try
			{
				// If loading fails, a message is shown and m_asm and m_tbl stay null.
				m_asm = Assembly.LoadFrom(LocationLangDLL + m_namespc + ".dll");
			}
			catch(Exception)
			{
				MessageBox.Show("There was a problem at application startup. Please reinstall.","System Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			m_tbl=m_namespc;
		}
		
		public string GetLanguageName()
		{
			string Tbl="Language";
			DataSet ds=new DataSet();
			try
			{
			ds.ReadXml(LocationLangDLL+"language.xml");
			// If the file is missing or has no "Language" table or row, the catch shows a message
			// and returns "lngEnglish".
			return ds.Tables[Tbl].Rows[0].ItemArray[0].ToString();
			}
			catch(Exception)
			{
				MessageBox.Show("The application file language.xml is missing or is corrupt. Please reinstall the application","System Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return "lngEnglish";

			}
		}

		public string GetFromStringTable(string key)
		{
			ResourceManager m_resMngr = new ResourceManager(m_namespc + "." + m_tbl, m_asm);
			string s = m_resMngr.GetString(key);
			if(s != null)
				return s;
			else
				return "!";
		}
		/// <summary>
		/// Unlike the constructor, this does not catch a failed assembly load, so the exception
		/// reaches the caller.
		/// </summary>
		public static string GetFromStringTable(string LocationLangDLL,string key)
		{
			string namespc;
			Assembly m_asm;
			
			namespc=Languages.GetLanguageName(LocationLangDLL);  
			string m_tbl=namespc;

			m_asm = Assembly.LoadFrom(LocationLangDLL + namespc + ".dll");

			ResourceManager m_resMngr = new ResourceManager(namespc + "." + m_tbl, m_asm);
			string s = m_resMngr.GetString(key);
			if(s != null)
				return s;
			else
				return "!";
		}

		private static string GetLanguageName(string LocationLangDLL)
		{
			string Tbl="Language";
			DataSet ds=new DataSet();
			try
			{
			ds.ReadXml(LocationLangDLL+"language.xml");
			return ds.Tables[Tbl].Rows[0].ItemArray[0].ToString();
			}
			catch(Exception)
			{
				MessageBox.Show("The application file language.xml is missing or is corrupt. Please reinstall the application","System Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return "lngEnglish";

			}
		}

	}
}
