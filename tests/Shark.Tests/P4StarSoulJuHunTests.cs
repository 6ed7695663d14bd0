/*
 * Two tests open the card window from the HUD menu and go to its 聚魂 tab, the tab grid's fifth
 * child. The first checks the tip with no stone, then adds one stone by GC_Add_ITEM and waits for
 * the bag to hold it. It then picks 玄武, gathers, and waits for the count to fall to zero. The
 * second makes the same setup and gathering, then closes the animation's mask and checks that no
 * second request follows. Each test closes the window in its finally block.
 */
using Shark;
using Xunit;

// The star-soul book's 聚魂 tab (sub-panel 2205): the soul pool of FB_HunJiangJuHun (玄武, 白虎); less than one shows 2001099;
// with a 聚魂石 in the bag 聚魂 sends CG_HunJiangJuHun_Ask after its animation, the reply takes the stone (count "0/1").
[Collection("network")]
public class P4StarSoulJuHunTests
{
	const string R = "CardTreasureHuntPanel/StarSoulJvHunPanel/";

	[Fact]
	public void GatheringSpendsTheStone()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingPu/Close/Open/Btn");
		World.WaitUI(UIInfo.CardTreasureHuntPanel);
		try
		{
			// GetChild(4) is the fifth tab, counted from 0.
			World.Find("CardTreasureHuntPanel/Tabs/Grid").transform.GetChild(4).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(R + "Left/ScrollView/Grid/2") != null));
			Assert.Equal("玄武", World.Label(R + "Left/ScrollView/Grid/1/Name"));
			Assert.Equal("白虎", World.Label(R + "Left/ScrollView/Grid/2/Name"));
			World.Drain();
			World.Click(R + "Right/CountPanel/SubBtn");
			Assert.True(World.TipShown(2001099));

			// One stone, item 103059001 under guid 4000041, arrives as a server message, so the
			// bag only holds it once the message is handled.
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000041,\"ItemId\":103059001,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103059001) == 1));
			// Clicking 玄武 again after the stone arrives makes the right panel show the stone's
			// count "1/1".
			World.Click(R + "Left/ScrollView/Grid/1");
			Assert.Equal("[6BFF6B]1/1[-]", World.Label(R + "Right/CountPanel/Num"));
			Assert.Equal("聚魂石", World.Label(R + "Right/SoulItemPanel/ItemName"));
			World.Click(R + "Right/SoulPoolBtn");
			Assert.Equal("CG_HunJiangJuHun_Ask {\"Have\":false,\"Free\":false,\"Id\":1,\"Count\":1}", World.Sent("CG_HunJiangJuHun_Ask"));
			// Spent, the count shows as "0" in orange and "/1" in green.
			Assert.True(World.RunUntil(() => World.Label(R + "Right/CountPanel/Num") == "[FFA54C]0[-][6BFF6B]/1[-]"));
		}
		finally
		{
			World.Click("CardTreasureHuntPanel/UICommonTitle/Close");
		}
	}

	[Fact]
	public void ClosingTheAnimationAfterTheGatheringSendsNoSecondRequest()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingPu/Close/Open/Btn");
		World.WaitUI(UIInfo.CardTreasureHuntPanel);
		try
		{
			World.Find("CardTreasureHuntPanel/Tabs/Grid").transform.GetChild(4).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(R + "Left/ScrollView/Grid/1") != null));
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000041,\"ItemId\":103059001,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103059001) == 1));
			World.Click(R + "Left/ScrollView/Grid/1");
			World.Drain();
			World.Click(R + "Right/SoulPoolBtn");
			// The gathering's request is read here, before the mask is closed.
			World.Sent("CG_HunJiangJuHun_Ask");
			// the animation's mask stays over the page after the request; closing it asks nothing more
			World.Click(R + "MaskBtn");
			// The trailing space in the prefix matches this request name only, within half a
			// second of the click.
			Assert.DoesNotContain(World.SentDuring(0.5), line => line.StartsWith("CG_HunJiangJuHun_Ask "));
		}
		finally
		{
			World.Click("CardTreasureHuntPanel/UICommonTitle/Close");
		}
	}
}
