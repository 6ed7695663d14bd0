// Stand-in for the namespace WXB, which files import and never use.
namespace WXB
{
	public static class WXBNamespace
	{
	}
}
