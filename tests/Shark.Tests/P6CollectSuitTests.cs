/*
 * Checks the collected-suits window opened from the HUD menu. Open is shared setup: it sends base
 * data for suits 1 and 2 with SuitID -1, opens the window, asserts the first suit at 1/1 looks and
 * the second at 0/1, and returns the suit grid. One test activates the first suit and expects the
 * ask, the owned mark, a tip and a coloured attribute. The other expects only a tip.
 */
using Shark;
using UnityEngine;
using Xunit;

// Collected suits (668) from the bottom-right menu: the suits of FB_TaoZhuangBase with the role's unlocked looks (the
// login's avatar 1001 unlocks 青衫套装), their tiers, and the activation (CG_ActiveSuit_Ask -> GC_ActiveSuit_Ret).
[Collection("network")]
public class P6CollectSuitTests
{
	const string Root = "CollectSuitUILogic";

	static Transform Open()
	{
		World.Enter();
		World.Send("GC_UserBaseData {\"FanLiFuData\":{\"Suits\":[{\"BaseID\":1,\"SuitID\":-1},{\"BaseID\":2,\"SuitID\":-1}]}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/CollectSuit/Close/Open/Btn");
		World.WaitUI(UIInfo.CollectSuitUILogic);
		Transform suits = World.Find(Root + "/Left/ScrollView/Grid").transform;
		Assert.Equal("青衫套装", World.Label(suits.GetChild(0).gameObject, "Name"));
		Assert.Equal("（1/1）", World.Label(suits.GetChild(0).gameObject, "Num"));
		Assert.Equal("（0/1）", World.Label(suits.GetChild(1).gameObject, "Num"));
		return suits;
	}

	[Fact]
	public void TheMenusCollectSuitActivatesTheFirstSuit()
	{
		Open();
		try
		{
			Assert.Equal("集齐1件", World.Label(Root + "/Attr/0/Name"));
			World.Click(Root + "/WearBtn");
			Assert.Contains("\"Id\":101", World.Sent("CG_ActiveSuit_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Root + "/AlreadyGet") != null));
			Assert.True(World.TipShown(2000151));
			Assert.StartsWith("[5FFFB9]", World.Label(Root + "/Attr/0/Name"));
		}
		finally
		{
			World.Click(Root + "/UICommonTitle/Close");
			Assert.Null(World.UI(UIInfo.CollectSuitUILogic));
		}
	}

	[Fact]
	public void ASuitWithoutItsLooksIsTipped()
	{
		Transform suits = Open();
		try
		{
			// An empty path clicks the row itself, selecting the second suit, which has none of
			// its looks.
			World.Click(suits.GetChild(1).gameObject, "");
			World.Click(Root + "/WearBtn");
			// For 0.3 seconds nothing may go out: the missing look gives the tip instead of the
			// ask.
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_ActiveSuit_Ask "));
			Assert.True(World.TipShown(2000152));
		}
		finally
		{
			World.Click(Root + "/UICommonTitle/Close");
		}
	}
}
