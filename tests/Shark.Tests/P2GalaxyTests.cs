using Xunit;

// The destiny window's star chart (星辰命盘, sub-panel 1003): with every natal chart patch unlocked (the server's level of
// 天府), the galaxy tab shows the patches of FB_DestinyBase class 2 (贪狼 level 1, 巨门 locked); a patch's soul page
// levels it up (CG_LevelUpDestiny) and the answer shows level 2; the next level wants more stones than the bag holds: tip 160021.
[Collection("network")]
public class P2GalaxyTests
{
	const string P = "DestinyUI/Panel/DestinyUI_Galaxy/";

	[Fact]
	public void TheStarChartLevelsUpItsPatch()
	{
		World.Enter();
		World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":102,\"Level\":1}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/DestinyBlood/Close/Open/Btn");
		World.WaitUI(UIInfo.DestinyUI);
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(102) == 1));
			World.Click("DestinyUI/Right/RightTabs/Galaxy");
			Assert.True(World.RunUntil(() => World.Find(P + "Overview/Grid/202") != null));
			Assert.Equal("Lv.1", World.Label(P + "Overview/Grid/201/LvDes"));
			Assert.Equal("未解锁", World.Label(P + "Overview/Grid/202/LvDes"));
			World.Click(P + "Overview/Grid/201");
			Assert.Equal("1", World.Label(P + "Detail/MingHun/AttrList/Level/CurValue"));
			World.Click(P + "Detail/MingHun/BreakOutBtn");
			Assert.Contains("\"tabId\":201", World.Sent("CG_LevelUpDestiny"));
			Assert.True(World.RunUntil(() => World.Label(P + "Detail/MingHun/AttrList/Level/CurValue") == "2"));
			World.Click(P + "Detail/MingHun/BreakOutBtn"); // level 3 wants 99 of the bag's 20 strengthening stones
			Assert.True(World.TipShown(160021));
		}
		finally
		{
			if (World.Find(P + "Detail/BackBtn") != null)
			{
				World.Click(P + "Detail/BackBtn"); // the chart opens on its overview again
			}
			UIManager.CloseUI(UIInfo.DestinyUI);
			UIManager.RemoveCacheUIInfo(); // the page it jumps to when the window opens again
			World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":102,\"Level\":0}}");
		}
	}
}
