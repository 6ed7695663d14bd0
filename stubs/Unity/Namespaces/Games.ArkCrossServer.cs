// Stand-in for the namespace Games.ArkCrossServer, which files import and never use.
namespace Games.ArkCrossServer
{
	public static class ArkCrossServerNamespace
	{
	}
}
