// Stand-in for the namespace hotfix, which files import and never use.
namespace hotfix
{
	public static class hotfixNamespace
	{
	}
}
