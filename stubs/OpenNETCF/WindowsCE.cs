// Stand-in for the namespace OpenNETCF.WindowsCE (OpenNETCF Smart Device Framework):
// the geometry program imports it and calls nothing from it.
namespace OpenNETCF.WindowsCE
{
	internal static class WindowsCE
	{
	}
}
