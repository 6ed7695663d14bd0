// Stand-in for the namespace Games.Package, which files import and never use.
namespace Games.Package
{
	public static class PackageNamespace
	{
	}
}
