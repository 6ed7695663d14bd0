using Xunit;

// The guild war's end (GC_GuildBattleEnd from the server) opens its window (GuildBattleEndUILogic, 170): lost or won (by
// the winning guild), the players' ranks (name, kills, deaths, flags, points); its exit sends CG_OptOnCSEnd and closes
// it, and the server's answer brings the role back to the city.
[Collection("network")]
public class P5GuildBattleEndTests
{
	const string List = "GuildBattleEndUILogic/Main/ListPanel/Scroll View/List/";

	[Fact]
	public void TheWarsEndShowsTheRanksAndItsExitLeaves()
	{
		World.Enter();
		try
		{
			World.Send("GC_GuildBattleEnd {\"WinGuildGuid\":5001,\"WinGuildMoney\":500,\"LoseGuildMoney\":200,\"RankData\":[" +
				"{\"Guid\":100011,\"StrParam1\":\"Qingfeng\",\"IntParam1\":120,\"IntParam2\":3,\"IntParam3\":8,\"IntParam4\":1,\"LongParam1\":5001}," +
				"{\"Guid\":100001,\"StrParam1\":\"Lanxi\",\"IntParam1\":80,\"IntParam2\":1,\"IntParam3\":5,\"IntParam4\":2,\"LongParam1\":5003}]}");
			World.WaitUI(UIInfo.GuildBattleEndUILogic);
			Assert.NotNull(World.Find("GuildBattleEndUILogic/Lose"));
			Assert.Equal("Qingfeng", World.Label(List + "0/Name"));
			Assert.Equal("8", World.Label(List + "0/Kill"));
			Assert.Equal("Lanxi", World.Label(List + "1/Name"));
			Assert.NotNull(World.Find(List + "1/Mine"));
			Assert.Null(World.Find(List + "0/Mine"));

			World.Click("GuildBattleEndUILogic/ExitBtn");
			World.Sent("CG_OptOnCSEnd");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.GuildBattleEndUILogic) == null));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuildBattleEndUILogic);
		}
	}
}
