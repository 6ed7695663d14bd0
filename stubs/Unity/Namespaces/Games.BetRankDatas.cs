// Stand-in for the namespace Games.BetRankDatas, which files import and never use.
namespace Games.BetRankDatas
{
	public static class BetRankDatasNamespace
	{
	}
}
