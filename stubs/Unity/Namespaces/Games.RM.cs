// Stand-in for the namespace Games.RM, which files import and never use.
namespace Games.RM
{
	public static class RMNamespace
	{
	}
}
