// Stand-in for the namespace SDK, which files import and never use.
namespace SDK
{
	public static class SDKNamespace
	{
	}
}
