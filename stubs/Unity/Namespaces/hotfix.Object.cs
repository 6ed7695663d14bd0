// Stand-in for the namespace hotfix.Object, which files import and never use.
namespace hotfix.Object
{
	public static class ObjectNamespace
	{
	}
}
