using Xunit;

// The natal chart's temper page (命源, Detail/MingYuan): patch 101's attributes as tempered on entering (25%); a temper
// (CG_DestinyTemper) and its answer raise them (30%); the next patch, still locked, shows tip 160032.
[Collection("network")]
public class P2DestinyTemperTests
{
	const string P = "DestinyUI/Panel/DestinyUI_NatalChart/Detail/";
	// the destiny data sent on entering (P2.replies)
	const string Entering = "GC_UserBaseData {\"DestinyData\":{\"DestinyMovStatus\":1,\"StarArrayMovStatus\":1,\"YuanShenMovStatus\":1,\"NewBloodData\":[{\"Id\":1,\"Level\":2}],\"DestinyLevelUpData\":[{\"Id\":101,\"Level\":1,\"TotalCount\":5,\"DestinyTemperList\":[2500,1200,0,0,0]},{\"Id\":102,\"Level\":0},{\"Id\":201,\"Level\":1},{\"Id\":202,\"Level\":0},{\"Id\":301,\"Level\":1}]}}";

	[Fact]
	public void TheTemperPageTempersThePatch()
	{
		World.Enter();
		World.Send(Entering);
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/DestinyBlood/Close/Open/Btn");
		World.WaitUI(UIInfo.DestinyUI);
		try
		{
			World.Click("DestinyUI/Right/RightTabs/NatalChart");
			Assert.True(World.RunUntil(() => World.Find("DestinyUI/Panel/DestinyUI_NatalChart/Overview/Grid/101") != null));
			World.Click("DestinyUI/Panel/DestinyUI_NatalChart/Overview/Grid/101");
			World.Click(P + "Tabs/MingYuan");
			Assert.Contains("(25.00%)", World.Label(P + "MingYuan/AttrList/0/NextValue"));
			World.Click(P + "MingYuan/ChuiLianBtn");
			Assert.Contains("\"TemperId\":101", World.Sent("CG_DestinyTemper"));
			Assert.True(World.RunUntil(() => World.Label(P + "MingYuan/AttrList/0/NextValue").Contains("(30.00%)")));
			World.Click(P + "NextBtn");
			World.Click(P + "Tabs/MingYuan"); // 天府 is still locked
			World.Click(P + "MingYuan/ChuiLianBtn");
			Assert.True(World.TipShown(160032, "封印之地·传说"));
		}
		finally
		{
			if (World.Find(P + "BackBtn") != null)
			{
				World.Click(P + "BackBtn"); // the chart opens on its overview again
			}
			UIManager.CloseUI(UIInfo.DestinyUI);
			UIManager.RemoveCacheUIInfo(); // the page it jumps to when the window opens again
			World.Send(Entering);
		}
	}
}
