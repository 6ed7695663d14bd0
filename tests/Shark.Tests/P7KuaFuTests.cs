using Shark;
using Xunit;

// KuaFu (跨服): the top-right menu's KuaFu item opens the cross-server window (385) on its servers tab (sub-panel
// 5001): the role's world (the server's list sent on entering) with its rank and the next match time, and the other
// worlds. Going to WanMoDao asks level 351: the role (35) gets its tip and nothing is sent.
[Collection("network")]
public class P7KuaFuTests
{
	const string Tab = "WorldServerUI/MainPanel/WorldServerUILogic/";

	[Fact]
	public void TheMenuOpensTheWorldsAndWanMoDaoAsksItsLevel()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/KuaFu");
		World.WaitUI(UIInfo.WorldServerUI);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Tab + "DaoBtn") != null));
			Assert.Equal("Shark一服", World.Label(Tab + "MyRank/Name"));
			Assert.Null(World.Find(Tab + "MyNoRank"));
			Assert.Equal("Shark二服", World.Label(Tab + "Servers/0/Name"));
			Assert.Equal("Shark三服", World.Label(Tab + "Servers/1/Name"));
			Assert.Equal("02天20时3000", World.Label(Tab + "NextMatchTime"));
			World.Drain();
			World.Click(Tab + "DaoBtn");
			Assert.True(World.TipShown(1));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_GoToWanMoDao"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.WorldServerUI);
		}
	}
}
