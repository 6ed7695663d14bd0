// Stand-in for the namespace CatLib, which files import and never use.
namespace CatLib
{
	public static class CatLibNamespace
	{
	}
}
