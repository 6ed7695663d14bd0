// Stand-in for the namespace Games.AnimProxy, which files import and never use.
namespace Games.AnimProxy
{
	public static class AnimProxyNamespace
	{
	}
}
