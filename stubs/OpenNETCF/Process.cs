// Stand-in for OpenNETCF.Diagnostics.Process (OpenNETCF Smart Device Framework):
// opens a file the way the desktop's shell does, through xdg-open (Debian's xdg-utils).
namespace OpenNETCF.Diagnostics
{
	public class Process
	{
		public System.Diagnostics.ProcessStartInfo StartInfo = new System.Diagnostics.ProcessStartInfo();

		public static Process Start(string fileName)
		{
			Process p = new Process();
			p.StartInfo.FileName = fileName;
			p.Start();
			return p;
		}

		public bool Start()
		{
			// the programs give Windows paths; xdg-open takes this machine's
			string file = StartInfo.FileName.Replace('\\', '/');
			return System.Diagnostics.Process.Start("xdg-open", "\"" + file + "\"") != null;
		}
	}
}
