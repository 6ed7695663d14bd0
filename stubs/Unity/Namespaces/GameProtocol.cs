// Stand-in for the namespace GameProtocol, which files import and never use.
namespace GameProtocol
{
	public static class GameProtocolNamespace
	{
	}
}
