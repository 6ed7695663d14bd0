// Stand-in for the namespace SummonerMobileClient.GamePlayer.Data, which files import and never use.
namespace SummonerMobileClient.GamePlayer.Data
{
	public static class DataNamespace
	{
	}
}
