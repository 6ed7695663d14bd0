// Stand-in for the namespace StKitV2, which files import and never use.
namespace StKitV2
{
	public static class StKitV2Namespace
	{
	}
}
