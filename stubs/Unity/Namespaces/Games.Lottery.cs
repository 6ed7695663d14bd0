// Stand-in for the namespace Games.Lottery, which files import and never use.
namespace Games.Lottery
{
	public static class LotteryNamespace
	{
	}
}
