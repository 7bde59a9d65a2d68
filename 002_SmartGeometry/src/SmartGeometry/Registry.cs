/*
 * Keeps the program's trial and registration state as values under one subkey of the local-machine
 * registry, and exposes it through a mix of static flags and instance methods. RegProgram is the
 * entry point: it creates the subkey with trial values on first run, or stores a supplied key and
 * runs CheckPeriod, which sorts the stored state into trial-day bands or key validation and may
 * open the registration dialog. AddNewValues writes the version, install date and key. The getters
 * read those values back. The static flags carry the outcome to other code. A small item struct
 * holding a name, a float and a validity flag sits alongside.
 */
using System;
using OpenNETCF.Win32;
using System.Windows.Forms;

namespace SmartGeometry
{
    public class Registry
    {
        /// <summary>
        /// Static, so shared across all instances; RegProgram sets it true on first creation or
        /// when CheckPeriod succeeds, and CheckPeriod returns it after the registration dialog
        /// closes.
        /// </summary>
        public static bool REGISTERED = false;
        /// <summary>
        /// Set only by CheckPeriod, when the stored trial install date lies after the device clock;
        /// nothing here clears it.
        /// </summary>
        public static bool HARMFULL = false;
        /// <summary>
        /// Starts true and is cleared by RegProgram only when CheckPeriod returns true.
        /// </summary>
        public static bool ValidKey = true;
        /// <summary>
        /// Set true when a stored non-trial key passes CheckKey, and set false just before the
        /// registration dialog opens.
        /// </summary>
        public static bool IsRegistered = false;
        public static bool IsTrial = true;
        /// <summary>
        /// Every method opens the program subkey from this root by its full path string, with the
        /// writable flag only where values are set.
        /// </summary>
        RegistryKey myReg = OpenNETCF.Win32.Registry.LocalMachine;

        public const string progName = "BelreRia";
        const string progCode = "SNNCRY";
        public string GetLanguage()
        {
            string result = "";
            try
            {
                // A missing value gives "English" through the null-coalescing operator; any
                // exception, such as a non-string value or a failed open, is caught and also gives
                // "English".
                result = (string)myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Language") ?? "English";
            }
            catch
            {
                result = "English";
            }
            return result;
        }

        /// <summary>
        /// Changes only the in-memory Config setting; no registry value is written.
        /// </summary>
        public void SetLanguage(string language) 
        {
            Config.currentLanguage = language;
        }

        public bool CheckStartDate(DateTime today)
        {
            if ((myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Start Year") == null)) 
            {
                myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Start Year", today.Year);
                myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Start Month", today.Month);
                myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Start Day", today.Day);
                return true;
            }
            // Reaching here means "Start Year" exists; the month and day values are unboxed as int
            // and must also be present.
            int startYear, startMonth, startDay;
            startYear = (int)myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Start Year");
            startMonth = (int)myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Start Month");
            startDay = (int)myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Start Day");
            DateTime startDate = new DateTime(startYear, startMonth, startDay);
            // Returns false without touching the stored date when the clock is behind it. For
            // example, a stored date one day after today gives TotalDays -1. Otherwise the date is
            // overwritten with today, so it tracks the latest accepted check rather than the
            // first.
            if ((today - startDate).TotalDays < 0) return false;                                                    
            else
            {
                myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Start Year", today.Year);
                myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Start Month", today.Month);
                myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Start Day", today.Day);
                return true;
            }
        }

        /// <summary>
        /// For a non-"TRIAL" key the install date comes from the key itself via Crypter.Key. For
        /// "TRIAL" it is the current time. Both branches write the same five values.
        /// </summary>
        void AddNewValues(RegistryKey regKey, string key)
        {
            if (key != "TRIAL")
            {
                Crypter.Key InstallDate = new Crypter.Key();
                DateTime id = InstallDate.GetInstallDate(key);
                // Days truncates toward zero, so an install date up to just under a full day ahead
                // still counts as 0 and is accepted; for example 12 hours ahead gives -0.5 days,
                // which becomes 0.
                if ((DateTime.Now - id).Days < 0)
                {
                    MessageBox.Show(Config.GetExternalValue("67", "System", Config.currentLanguage));
                }
                else
                {
                    // Creating the path first lets the writable opens below succeed even when the
                    // subkey is new.
                    regKey.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia");
                    regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true);
                    regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Version", "1.0");
                    regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Install Year",id.Year);
                    regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Install Month", id.Month);
                    regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Install Day", id.Day);
                    regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("KEY", key);
                }
            }

            else
            {
                DateTime installDate = DateTime.Now;
                regKey.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia");
                regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true);
                regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia",true).SetValue("Version", "1.0");
                regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Install Year", installDate.Year);
                regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Install Month", installDate.Month);
                regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("Install Day", installDate.Day);
                regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("KEY", key);
            }
        }

        /// <summary>
        /// Rebuilds the date from the three integers AddNewValues stored; unboxing throws if any of
        /// them is missing.
        /// </summary>
        public DateTime GetInstallDate()
        {
            int year, month, day;
            year = (int)myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Install Year");
            month = (int)myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Install Month");
            day = (int)myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Install Day");
            DateTime result = new DateTime(year, month, day);
            return result;
        }

        public string GetKey()
        {
            string result = (string)myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("KEY");
            return result;            
        }

        /// <summary>
        /// Reads the stored key and decides whether the program may run. "TRIAL" is checked by days
        /// since install. Any other key is checked by Crypter.Key.CheckKey. A missing key fails
        /// outright.
        /// </summary>
        bool CheckPeriod(RegistryKey regKey)
        {
            string result = (string)regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("KEY");
            if (result != null)
                if (result == "TRIAL")
                {
                    int year, month, day;
                    year = (int)regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Install Year");
                    month = (int)regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Install Month");
                    day = (int)regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia").GetValue("Install Day");
                    DateTime installDate = new DateTime(year, month, day);
                    DateTime today = DateTime.Now;
                    // The install date has a midnight time while today includes the current time,
                    // so the span is fractional and Days holds whole days only.
                    TimeSpan timeSpan = today - installDate;
                    if (timeSpan.TotalDays < 0)
                    {
                        MessageBox.Show("Incorrect date and time in device!");
                        HARMFULL = true;
                        return false;
                    }
                    // Day bands: 0 to 2 return true silently (via the final else), 3 to 5 warn and
                    // return true, 6 or more ask to register. For example, an install 4 days ago
                    // shows the warning and returns true.
                    if ((timeSpan.Days > 2) && (timeSpan.Days < 6))
                    {
                        MessageBox.Show("Trial almost expired!");
                        return true;
                    }
                    if (timeSpan.Days > 5)
                    {
                        DialogResult dialogResult = MessageBox.Show("Trial period has expired!\r\nDo you want to register?", "Register", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dialogResult == DialogResult.Yes)
                        {
                            IsRegistered = false;
                            RegisterForm regform = new RegisterForm();
                            // After the dialog closes, control falls through to the REGISTERED
                            // test at the end, so the result depends on that flag at that moment.
                            regform.ShowDialog();
                        }
                        else return false;
                    }
                    else return true;
                }
                else
                {
                    // Any stored value other than "TRIAL" is treated as a registration key; on
                    // failure the user gets the same expired prompt as the trial path.
                    Crypter.Key validationKey = new Crypter.Key();
                    if (validationKey.CheckKey(result))
                    {
                        IsRegistered = true;
                        return true;
                    }
                    else
                    {
                        DialogResult dialogResult = MessageBox.Show("Trial period has expired!\r\nDo you want to register?", "Register", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dialogResult == DialogResult.Yes)
                        {
                            IsRegistered = false;
                            RegisterForm regform = new RegisterForm();
                            regform.ShowDialog();
                        }
                        else
                            return false;
                    }
                }
            else
            {
                // Reached when the subkey exists but has no "KEY" value.
                MessageBox.Show("Reinstall product!", "Fatal error");
                return false;
            }
            if (REGISTERED)
                return true;
            return false;
        }

        /// <summary>
        /// Three cases: no vendor key (create both keys and trial values), vendor key but no
        /// program subkey (add trial values), or both present (optionally store the given key, then
        /// run CheckPeriod).
        /// </summary>
        public void RegProgram(string key)
        {
            if ((myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR") != null))
                if ((myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia") == null))
                {
                    AddNewValues(myReg, "TRIAL");
                    // Reapplies the current language; SetLanguage writes nothing to the registry.
                    SetLanguage(Config.currentLanguage);
                    REGISTERED = true;
                }
                else
                {
                    // The new key is written before CheckPeriod runs, so CheckPeriod reads and
                    // validates it; passing "TRIAL" keeps whatever key is already stored.
                    if (key != "TRIAL")
                        myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia", true).SetValue("KEY", key);
                    if (CheckPeriod(myReg))
                    {
                        ValidKey = false;
                        REGISTERED = true;
                    }
                    else REGISTERED = false;
                }
            else
            {
                myReg.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR");
                myReg.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia");
                AddNewValues(myReg, "TRIAL");
                SetLanguage(Config.currentLanguage);
                REGISTERED = true;
            }
        }
    }

    /// <summary>
    /// Value type, so a default instance has a null name, a value of 0 and isValid false until the
    /// properties are set.
    /// </summary>
    public struct item
    {
        string name;
        float val;
        bool valid;

        public float iValue
        {
            get { return val; }
            set { val = value; }
        }

        public string iName
        {
            get { return name; }
            set { name = value; }
        }

        public bool isValid
        {
            get { return valid; }
            set { valid = value; }
        }
    }
}
