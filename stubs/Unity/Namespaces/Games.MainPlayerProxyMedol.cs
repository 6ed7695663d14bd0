// Stand-in for the namespace Games.MainPlayerProxyMedol, which files import and never use.
namespace Games.MainPlayerProxyMedol
{
	public static class MainPlayerProxyMedolNamespace
	{
	}
}
