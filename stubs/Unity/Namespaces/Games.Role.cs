// Stand-in for the namespace Games.Role, which files import and never use.
namespace Games.Role
{
	public static class RoleNamespace
	{
	}
}
