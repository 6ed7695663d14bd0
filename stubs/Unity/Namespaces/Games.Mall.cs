// Stand-in for the namespace Games.Mall, which files import and never use.
namespace Games.Mall
{
	public static class MallNamespace
	{
	}
}
