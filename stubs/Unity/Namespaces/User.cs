// Stand-in for the namespace User, which files import and never use.
namespace User
{
	public static class UserNamespace
	{
	}
}
