// Stand-in for the namespace ProGameCommonLib, which files import and never use.
namespace ProGameCommonLib
{
	public static class ProGameCommonLibNamespace
	{
	}
}
