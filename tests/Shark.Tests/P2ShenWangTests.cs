using Xunit;

// ShenWang ZhanLing from the top-right menu's 631 item: the days' rewards of both passes (the ShenWang pass, not bought,
// masked), the day's reward and the last day's; a waiting reward's cell sends CG_ZhanLingLibao_Ask and the answer marks
// it taken; the buy button's activation tip (632) buys the WuShuang pass with YuanBao (CG_ZhanLingLibaoBuyTest_Ask). The
// hall (627, the menu's ShenWangDian item): its attribute sources (630), its groups, a group's heroes, a hero's legend
// page, whose button sends CG_Dreamland_Ask and the answer shows the skill learnt; a hero not yet active shows its tip.
[Collection("network")]
public class P2ShenWangTests
{
	[Fact]
	public void AWaitingRewardIsClaimed()
	{
		const string Day1 = "ShenWangZhanLingLogic/ScrollView/Grid/Item/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/XingYu");
		World.WaitUI(UIInfo.ShenWangZhanLingLogic);
		try
		{
			Assert.Equal("第1天", World.Label(Day1 + "Title"));
			Assert.Equal("第3天", World.Label("ShenWangZhanLingLogic/Right/Item/Title"));
			Assert.NotNull(World.Find(Day1 + "2001/Mask"));
			Assert.NotNull(World.Find(Day1 + "1001/Effect"));
			World.Click(Day1 + "1001/SquareItemBig");
			Assert.Contains("\"IdData\":1001", World.Sent("CG_ZhanLingLibao_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Day1 + "1001/Get") != null));
			Assert.Null(World.Find(Day1 + "1001/Effect"));

			// the activation tip, with the WuShuang pass not yet bought (the server's data)
			World.Send("GC_WuShuangLibao_Ret {\"isTakeAdd\":false,\"indexData\":0,\"rewardStatus\":[0,0,0]}");
			World.RunFrames(2);
			World.Click("ShenWangZhanLingLogic/BuyBtn");
			World.WaitUI(UIInfo.ShenWangZhanLingBuyTip);
			Assert.Equal("68元激活", World.Label("ShenWangZhanLingBuyTip/Right/BuyBtn/Label"));
			World.Click("ShenWangZhanLingBuyTip/Left/BuyBtn");
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"IdData\":1001", World.Sent("CG_ZhanLingLibaoBuyTest_Ask"));
			Assert.True(World.RunUntil(() => World.Find("ShenWangZhanLingBuyTip/Left/BuyFinish") != null));
			World.Click("ShenWangZhanLingBuyTip/CloseBtn");
		}
		finally
		{
			World.Click("ShenWangZhanLingLogic/CloseBtn");
		}
	}

	[Fact]
	public void TheHallTeachesAHeroItsLegendSkill()
	{
		const string Hall = "ShenWangDianMainUI/Container/";
		const string Item = Hall + "ShenWangOverviewLogic/Bottom/Grid/ThirdItem";
		const string Legend = Hall + "ShenWangDetailLogic/Container/ShenWangLegendLogic/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenWangDian/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenWangDianMainUI);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Item) != null));
			World.Click(Hall + "ShenWangOverviewLogic/AttrBtn");
			World.WaitUI(UIInfo.ShenWangDianAttrSource);
			// 孟章神君's level attributes (FB_HuanJingLevel; level 1, or 2 once its attribute tab has strengthened it)
			Assert.Matches(@"^生命上限: \[5fffb9ff\]\+1[05]00\[-\]$", World.Label("ShenWangDianAttrSource/ScrollView/Grid/Item"));
			World.Click("ShenWangDianAttrSource/CloseBtn");
			Assert.Equal("白虎殿", World.Label(World.Find(Item).transform.parent.GetChild(1).gameObject, "Name"));
			// a bottom item chosen twice opens its group, then its hero
			for (int i = 0; i < 4; i++)
			{
				World.Click(Item);
				World.RunFrames(3);
			}
			Assert.True(World.RunUntil(() => World.Find(Legend + "Opt/GetSkillBtn") != null));
			Assert.Equal("孟章神君", World.Label(Hall + "ShenWangDetailLogic/Name"));
			Assert.Equal("Lv.0", World.Label(Legend + "Skill/Level"));
			World.Click(Legend + "Opt/GetSkillBtn");
			Assert.Contains("\"TableId\":101", World.Sent("CG_Dreamland_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Legend + "Skill/Level") == "Lv.1"));

			// the next hero of the group is not active yet
			World.Click(Hall + "ShenWangDetailLogic/RightArrow");
			World.Click(Hall + "ShenWangDetailLogic/Tabs/TabLegend/InactiveBtn");
			World.RunFrames(3);
			World.Click(Legend + "Opt/GetSkillBtn");
			Assert.True(World.TipShown(30300010));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShenWangDianMainUI);
		}
	}
}
