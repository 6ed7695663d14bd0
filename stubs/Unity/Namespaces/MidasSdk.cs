// Stand-in for the namespace MidasSdk, which files import and never use.
namespace MidasSdk
{
	public static class MidasSdkNamespace
	{
	}
}
