// Stand-in for the namespace Games.TreasureChong, which files import and never use.
namespace Games.TreasureChong
{
	public static class TreasureChongNamespace
	{
	}
}
