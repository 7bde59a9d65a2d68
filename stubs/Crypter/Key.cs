// Stand-in for Crypter.dll, the licence-key checker of the geometry program (ZENNODORGeometry),
// which can't be had. It refuses every key and gives no usable install date.
using System;

namespace Crypter
{
	public class Key
	{
		public bool CheckKey(string key)
		{
			return false;
		}

		// A date in the future: Registry then shows its own message and records nothing.
		public DateTime GetInstallDate(string key)
		{
			return DateTime.MaxValue;
		}
	}
}
