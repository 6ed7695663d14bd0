// Stand-in for the namespace hotfix.object_, which files import and never use.
namespace hotfix.object_
{
	public static class object_Namespace
	{
	}
}
