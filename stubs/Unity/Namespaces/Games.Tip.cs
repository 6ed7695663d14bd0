// Stand-in for the namespace Games.Tip, which files import and never use.
namespace Games.Tip
{
	public static class TipNamespace
	{
	}
}
