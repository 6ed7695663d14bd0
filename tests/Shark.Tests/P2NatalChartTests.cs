using Xunit;

// The natal chart (destiny tab 1001): from the destiny window its tab lists the chart's patches; the first (level 1)
// opens its details, whose soul page levels it up (CG_LevelUpDestiny); the next level's 99 stones show the tip.
[Collection("network")]
public class P2NatalChartTests
{
	const string P = "DestinyUI/Panel/DestinyUI_NatalChart/";

	[Fact]
	public void TheSoulPageLevelsUpThePatch()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/DestinyBlood/Close/Open/Btn");
		World.WaitUI(UIInfo.DestinyUI);
		try
		{
			World.Click("DestinyUI/Right/RightTabs/NatalChart");
			Assert.True(World.RunUntil(() => World.Find(P + "Overview/Grid/102") != null));
			Assert.Equal("Lv.1", World.Label(P + "Overview/Grid/101/LvDes"));
			Assert.Equal("未解锁", World.Label(P + "Overview/Grid/102/LvDes"));
			World.Click(P + "Overview/Grid/101");
			Assert.Equal("1", World.Label(P + "Detail/MingHun/AttrList/Level/CurValue"));
			World.Click(P + "Detail/MingHun/BreakOutBtn");
			Assert.Contains("\"tabId\":101", World.Sent("CG_LevelUpDestiny"));
			Assert.True(World.RunUntil(() => World.Label(P + "Detail/MingHun/AttrList/Level/CurValue") == "2"));
			World.Click(P + "Detail/MingHun/BreakOutBtn");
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
			World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":101,\"Level\":1,\"TotalCount\":5,\"DestinyTemperList\":[2500,1200,0,0,0]}}");
		}
	}
}
