// Stand-in for the namespace Role, which files import and never use.
namespace Role
{
	public static class RoleNamespace
	{
	}
}
