// Stand-in for the namespace ChanSdkIOS, which files import and never use.
namespace ChanSdkIOS
{
	public static class ChanSdkIOSNamespace
	{
	}
}
