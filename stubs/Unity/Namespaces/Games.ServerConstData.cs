// Stand-in for the namespace Games.ServerConstData, which files import and never use.
namespace Games.ServerConstData
{
	public static class ServerConstDataNamespace
	{
	}
}
