using Xunit;

// The star chart's temper page (命源, Detail/MingYuan of sub-panel 1003): patch 201, not yet tempered, shows its attributes
// at 0%; a temper (CG_DestinyTemper) and its answer raise them (30%); the next patch, still locked, shows tip 160057.
[Collection("network")]
public class P2GalaxyTemperTests
{
	const string P = "DestinyUI/Panel/DestinyUI_Galaxy/";

	[Fact]
	public void TheStarChartsTemperPageTempersThePatch()
	{
		World.Enter();
		World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":102,\"Level\":1}}");
		World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":201,\"Level\":1}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/DestinyBlood/Close/Open/Btn");
		World.WaitUI(UIInfo.DestinyUI);
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(102) == 1));
			World.Click("DestinyUI/Right/RightTabs/Galaxy");
			Assert.True(World.RunUntil(() => World.Find(P + "Overview/Grid/201") != null));
			World.Click(P + "Overview/Grid/201");
			World.Click(P + "Detail/Tabs/MingYuan");
			Assert.Contains("(0.00%)", World.Label(P + "Detail/MingYuan/AttrList/0/NextValue"));
			World.Click(P + "Detail/MingYuan/ChuiLianBtn");
			Assert.Contains("\"TemperId\":201", World.Sent("CG_DestinyTemper"));
			Assert.True(World.RunUntil(() => World.Label(P + "Detail/MingYuan/AttrList/0/NextValue").Contains("(30.00%)")));
			World.Click(P + "Detail/NextBtn");
			World.Click(P + "Detail/Tabs/MingYuan"); // 巨门 is still locked
			World.Click(P + "Detail/MingYuan/ChuiLianBtn");
			Assert.True(World.TipShown(160057, "封印之地·传说"));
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
			World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":201,\"Level\":1}}");
		}
	}
}
