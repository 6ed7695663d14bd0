// Stand-in for the namespace Xft, which files import and never use.
namespace Xft
{
	public static class XftNamespace
	{
	}
}
