// Stand-in for the namespace GUIPackage, which files import and never use.
namespace GUIPackage
{
	public static class GUIPackageNamespace
	{
	}
}
