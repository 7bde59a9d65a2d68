/*
 * Enforces a trial period and registration for one program of a bundle, keeping its state in keys
 * under SOFTWARE in the device registry through OpenNETCF. progResgister is the entry point. On
 * first run it creates the root and bundle keys, stores the device ID as the bundle's Client,
 * seeds the program key and returns false. On later runs it accepts a Licenced value of -1 or runs
 * the trial checks in isBundleLicenced. Those checks parse the month/day/year strings written by
 * AddRegisterValues, refuse a clock that has been set back, and offer the register dialog.
 * KeyValidation marks the program licensed when a key matches its RegKey.
 */
using System;
using CalcFormula;
using System.Windows.Forms;
using OpenNETCF.Win32;

namespace reg_test
{
	public class zennodor_reg
	{
		public OpenNETCF.Win32.RegistryKey myReg;
		string progName;
		string progCode;
		string bundleCode;
		TextBox tb;
		
		DrateRia.Kripter m_kripter;
		
		//Start strings - Reg
		string mesB1 = "The trial period of ";
		string mesB1_1 = " has expired. Do you want to register now?";
		
		/// <summary>
		/// These are static so KeyValidation can use them; ChangeLanguage in any instance
		/// overwrites them for every caller.
		/// </summary>
		static string mesB3 = "You have successfully registerred ";
		static string mesB3_1 = ". Thank you for choosing our Products.";
		
		string mesB2 = "Date has been Changed. Please set the Date right.";
		static string mesB4 = "The enterred key is not valid.";
		
		string mesB5 = "The trial period of ";
		string mesB5_1 = " expires in ";
		string mesB5_2 = ". Do you want to register now?";
		//End strings - Reg
		
		public zennodor_reg(string progName, string bundleCode, string progCode)
		{
			this.progName = progName;
			this.progCode = progCode;
			this.bundleCode = bundleCode;
			m_kripter = new DrateRia.Kripter();
			ChangeLanguage();
		}
		
		public bool progResgister()
		{
			RegistryKey lm = Registry.LocalMachine;

    		if(lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR") != null)
    		{
    			if(lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName) == null)
    			{
    				AddRegisterValues(lm);
    			}
				// A missing Licenced value reads as the default 1, so only an explicit -1 on the
				// bundle key skips the per-program checks.
				if(lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ZENNODORBundle") != null)
					if(lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ZENNODORBundle").GetValue("Licenced", 1).ToString() == "-1")
						return true;
       			if(isBundleLicenced(lm))
       			{
    				return true;
    			}
    			
    			// Reached when the trial checks fail or the user declines to register; the method
    			// still goes on to return false after asking the application to exit.
    			Application.Exit();
    		}
    		else
    		{
    			lm.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR");
    			lm.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ZENNODORBundle");
    			// On first run the bundle starts unlicensed and records the device ID that
    			// ProgramCode later appends to program codes.
    			lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ZENNODORBundle", true).SetValue("Licenced", "1");
    			lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ZENNODORBundle", true).SetValue("RegKey", "BN1");
    			string client=DevID.devid.GetDeviceID();
    			lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ZENNODORBundle", true).SetValue("Client", client);
    			
    			AddRegisterValues(lm);
    			return false;
    		}
    		
    		return false;			
		}
		
		private void AddRegisterValues(RegistryKey regKey)
		{
			regKey.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName);
    		regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true);
    		regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true).SetValue("Version", "1.0");
    		// Dates are stored as month/day/year with no leading zeros and a four-digit year,
    		// which is the layout isBundleLicenced parses back.
    		string day = Globals.DFI.Calendar.GetDayOfMonth(DateTime.Now).ToString();
    		string mon = Globals.DFI.Calendar.GetMonth(DateTime.Now).ToString();
    		string year = Globals.DFI.Calendar.GetYear(DateTime.Now).ToString();
    		string dat = mon + "/" + day + "/" + year;
    		regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true).SetValue("Install Date", dat);
			
			
    		// The trial ends 15 days after install, and Last Date starts out equal to Install
    		// Date.
    		string dayend = DateTime.Now.AddDays(15).Day.ToString();
    		string monend = DateTime.Now.AddDays(15).Month.ToString();
    		string yearend = DateTime.Now.AddDays(15).Year.ToString();
    		string datend = monend + "/" + dayend + "/" + yearend;
    		regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true).SetValue("Exp Date", datend);
			
			regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true).SetValue("Last Date", dat);
    		regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true).SetValue("RegKey", progCode);
    		regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true).SetValue("Licenced", "1");    	
		}
		
		private bool isBundleLicenced(RegistryKey regKey)
		{
			DateTime todayDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, 0);
			// Reads the program key, not the bundle key; a value of -1 there marks the program as
			// registered.
			if(regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName).GetValue("Licenced", 1).ToString() == "-1")
				return true;
			
			// Check ExpDate! If Exp date is expired goto registration window with a Message Box!?
			int x = 0;
			string strExpDate = regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName).GetValue("Exp Date", 1).ToString();
			// Month runs up to the first slash, day up to the second, and the year is the four
			// characters after that; a missing slash or a shorter year throws here.
			string monthExp = strExpDate.Substring(x,strExpDate.IndexOf("/",x) - x);
			x = strExpDate.IndexOf("/",x) + 1;
			string dayExp = strExpDate.Substring(x,strExpDate.IndexOf("/",x) - x);
			x = strExpDate.IndexOf("/",x + 1);
			string yearExp = strExpDate.Substring(x + 1,4);
			DateTime dtExpDate = new DateTime(int.Parse(yearExp), int.Parse(monthExp), int.Parse(dayExp), 0, 0, 0);

			// The expiry date is at midnight and is compared with the current time, so the trial
			// counts as expired from the start of the day 15 days after install.
			if(dtExpDate < DateTime.Now)
			{
				MessageBox.Show(todayDate.ToString());
				regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true).SetValue("Last Date", DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/" + DateTime.Now.Year.ToString());
					
				if(DialogResult.Yes == MessageBox.Show(mesB1 + progName + mesB1_1, "Info", MessageBoxButtons.YesNo , MessageBoxIcon.Information, MessageBoxDefaultButton.Button1))
				{
		   			register reg_form = new register(progName, progCode, bundleCode);
			   		reg_form.ShowDialog();
					reg_form.Dispose();
		   			
       				// After the dialog closes the whole check runs again, so a user still without
       				// a valid key is asked again until they register or answer No.
       				if(isBundleLicenced(regKey))
       					return true;
       				else
       					return false;
				}	
				else
					return false;
			}
			
			x = 0;
			string lastUseDate = regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName).GetValue("Last Date", 1).ToString();
			string lastMon = lastUseDate.Substring(x,lastUseDate.IndexOf("/",x) - x);
			x = lastUseDate.IndexOf("/",x) + 1;
			string lastDay = lastUseDate.Substring(x,lastUseDate.IndexOf("/",x) - x);
			x = lastUseDate.IndexOf("/",x + 1);
			string lastYear = lastUseDate.Substring(x + 1,4);
			DateTime lastL = new DateTime(int.Parse(lastYear), int.Parse(lastMon), int.Parse(lastDay), 0, 0, 0);
			
			// A stored last-use date later than today means the clock was set back, so the program
			// is refused.
			if(lastL > todayDate)
			{
				MessageBox.Show(mesB2, "System Info #1", MessageBoxButtons.OK , MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return false;
			}
			
			// Saved only after the rollback check, so the comparison with the install date below
			// still uses the previous last-use date.
			regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true).SetValue("Last Date", DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/" + DateTime.Now.Year.ToString());

			x = 0;
			string strInstDate = regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName).GetValue("Install Date", 1).ToString();
			string monthInst = strInstDate.Substring(x,strInstDate.IndexOf("/",x) - x);
			x = strInstDate.IndexOf("/",x) + 1;
			string dayInst = strInstDate.Substring(x,strInstDate.IndexOf("/",x) - x);
			x = strInstDate.IndexOf("/",x + 1);
			string yearInst = strInstDate.Substring(x + 1,4);
			DateTime dtInstDate = new DateTime(int.Parse(yearInst), int.Parse(monthInst), int.Parse(dayInst), 0, 0, 0);
			
			// A previous last-use date before the install date is refused with the same message as
			// a clock set back.
			if(lastL < dtInstDate)
			{
				MessageBox.Show(mesB2, "System Info #2", MessageBoxButtons.OK , MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return false;
			}
			else
			{
				// The user is still inside the trial here: registration is offered, and true comes
				// back whatever they answer.
				if(DialogResult.Yes == MessageBox.Show(mesB5 + progName + mesB5_1 + dtExpDate + mesB5_2, "Info", MessageBoxButtons.YesNo , MessageBoxIcon.Information, MessageBoxDefaultButton.Button1))
				{
					register reg_form = new register(progName, progCode, bundleCode);
					reg_form.ShowDialog();
					reg_form.Dispose();
				}
				return true;				
			}
		}
		
		public static bool KeyValidation(string clientKey, string progName)
		{
			OpenNETCF.Win32.RegistryKey lm = OpenNETCF.Win32.Registry.LocalMachine;
			DrateRia.Kripter k = new DrateRia.Kripter();
			
			// The entered key goes through getDeCiptedString before it is compared with the
			// program's stored RegKey.
			clientKey = k.getDeCiptedString(clientKey);
			
			if(lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName).GetValue("RegKey", 1).ToString() == clientKey)
			{
				// Sets -1, the value that progResgister and isBundleLicenced accept as registered.
				lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName, true).SetValue("Licenced", "-1");
				MessageBox.Show(mesB3+progName+mesB3_1, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return true;
			}
			else
			{
				MessageBox.Show(mesB4, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return false;
			}
		}
		
		public static bool isBundleInst()
		{
			string strExePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			strExePath = System.IO.Path.GetDirectoryName(strExePath);
			
			// Returns true only when all five sibling executables exist in their folders next to
			// this executable's own folder.
			System.IO.FileInfo fiGraph = new System.IO.FileInfo(strExePath+"\\ZENNODORGraph\\ZENNODORGraph.exe");
			System.IO.FileInfo fiGeo = new System.IO.FileInfo(strExePath+"\\ZENNODORGeometry\\ZENNODORGeometry.exe");
			System.IO.FileInfo fiCalc = new System.IO.FileInfo(strExePath+"\\ZENNODORCalc\\ZENNODORCalc.exe");
			System.IO.FileInfo fiFormula = new System.IO.FileInfo(strExePath+"\\PelviVan\\PelviVan.exe");
			System.IO.FileInfo fiConvert = new System.IO.FileInfo(strExePath+"\\ZENNODORConvert\\ZENNODORConvert.exe");
			
			if(!fiGraph.Exists)
				return false;
			else if(!fiGeo.Exists)
				return false;
			else if(!fiCalc.Exists)
				return false;
			else if(!fiFormula.Exists)
				return false;
			else if(!fiConvert.Exists)
				return false;
			else
				return true;
		}
		
    	public static string ProgramCode(string progCode)
    	{
    		OpenNETCF.Win32.RegistryKey lm = OpenNETCF.Win32.Registry.LocalMachine;
    		// Appends the device ID that progResgister stored as Client on first run; if that
    		// value is missing the default 1 is appended, so code ABC gives ABC1.
    		string client=(lm.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ZENNODORBundle").GetValue("Client", 1)).ToString();
    		progCode += client;
    		return progCode;
    	}
    	
		private void ChangeLanguage()
		{
			string strExePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			strExePath = System.IO.Path.GetDirectoryName(strExePath);
			string filePath = strExePath+"\\Languages\\";
			// Keys are prefixed REG-1-. Three of the strings set here are static, so this call
			// also changes the messages KeyValidation shows.
			string formKey = "REG-1-";
			
			mesB1 = Languages.GetFromStringTable(filePath, formKey + "mesB1");
			mesB1_1 = Languages.GetFromStringTable(filePath, formKey + "mesB1_1");
			mesB2 = Languages.GetFromStringTable(filePath, formKey + "mesB2");
			mesB3 = Languages.GetFromStringTable(filePath, formKey + "mesB3");
			mesB3_1 = Languages.GetFromStringTable(filePath, formKey + "mesB3_1");
			mesB4 = Languages.GetFromStringTable(filePath, formKey + "mesB4");
			mesB5 = Languages.GetFromStringTable(filePath, formKey + "mesB5");
			mesB5_1 = Languages.GetFromStringTable(filePath, formKey + "mesB5_1");
			mesB5_2 = Languages.GetFromStringTable(filePath, formKey + "mesB5_2");
		}
	}
}
