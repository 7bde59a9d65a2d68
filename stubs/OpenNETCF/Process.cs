// Stand-in for OpenNETCF.Diagnostics.Process (OpenNETCF Smart Device Framework):
// opens a file or program through System.Diagnostics.Process with the shell.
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
			StartInfo.UseShellExecute = true;
			return System.Diagnostics.Process.Start(StartInfo) != null;
		}
	}
}
