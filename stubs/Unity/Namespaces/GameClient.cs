// Stand-in for the namespace GameClient, which files import and never use.
namespace GameClient
{
	public static class GameClientNamespace
	{
	}
}
