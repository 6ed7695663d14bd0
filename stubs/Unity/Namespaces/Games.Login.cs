// Stand-in for the namespace Games.Login, which files import and never use.
namespace Games.Login
{
	public static class LoginNamespace
	{
	}
}
