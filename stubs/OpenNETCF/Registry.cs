// Stand-in for OpenNETCF.Win32.Registry and RegistryKey (OpenNETCF Smart Device Framework):
// hands the keys on to Microsoft.Win32.Registry.
namespace OpenNETCF.Win32
{
	public static class Registry
	{
		public static readonly RegistryKey LocalMachine = new RegistryKey(Microsoft.Win32.Registry.LocalMachine);
	}

	public class RegistryKey
	{
		private Microsoft.Win32.RegistryKey key;

		internal RegistryKey(Microsoft.Win32.RegistryKey key)
		{
			this.key = key;
		}

		private static RegistryKey Wrap(Microsoft.Win32.RegistryKey key)
		{
			return key == null ? null : new RegistryKey(key);
		}

		public RegistryKey OpenSubKey(string name)
		{
			return Wrap(key.OpenSubKey(name));
		}

		public RegistryKey OpenSubKey(string name, bool writable)
		{
			return Wrap(key.OpenSubKey(name, writable));
		}

		public RegistryKey CreateSubKey(string subkey)
		{
			return Wrap(key.CreateSubKey(subkey));
		}

		public object GetValue(string name)
		{
			return key.GetValue(name);
		}

		public object GetValue(string name, object defaultValue)
		{
			return key.GetValue(name, defaultValue);
		}

		public void SetValue(string name, object value)
		{
			key.SetValue(name, value);
		}
	}

	public class WinAPIException : System.Exception
	{
		public WinAPIException(string message) : base(message)
		{
		}
	}
}
