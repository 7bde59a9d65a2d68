/*
 * Holds process-wide settings and reads resources from DLLs beside the running assembly.
 * GetExternalValue reads a string from the table resource of Languages\Lang<language>.dll;
 * ExtractHTM copies two embedded HTML pages out of GeomRes.dll into a Help folder, overwriting any
 * files already there.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;

namespace SmartGeometry
{
	public class Config
	{
		public static string localPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		public static string currentLanguage = "English";

		public static string GetExternalValue(string key, string table, string language)
		{
			// The DLL is looked up by path on every call; a missing language DLL makes LoadFrom
			// throw, while an absent key makes GetString return null.
			Assembly asm = Assembly.LoadFrom(localPath + "\\Languages\\Lang" + language + ".dll");
			ResourceManager resMngr = new ResourceManager("Lang" + language + "." + table, asm);
			return resMngr.GetString(key);
		}

		public static void ExtractHTM()
		{
			Directory.CreateDirectory(localPath + "\\Help");
			Assembly asm = Assembly.LoadFrom(localPath + "\\GeomRes.dll");
			foreach (string page in new string[] { "About_BelreRia.htm", "How_to.htm" })
			{
				using (Stream stream = asm.GetManifestResourceStream("GeomRes." + page))
				using (FileStream file = File.Create(localPath + "\\Help\\" + page))
					stream.CopyTo(file);
			}
		}
	}
}
