// Stand-in for the namespace Games.UI.Destiny, which files import and never use.
namespace Games.UI.Destiny
{
	public static class DestinyNamespace
	{
	}
}
