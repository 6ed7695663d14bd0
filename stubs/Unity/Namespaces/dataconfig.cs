// Stand-in for the namespace dataconfig, which files import and never use.
namespace dataconfig
{
	public static class dataconfigNamespace
	{
	}
}
