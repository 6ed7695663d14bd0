/*
 * Opens the card window's 融炼 tab, the tab grid's sixth child, and checks its first two grades. 融炼
 * with nothing put in must give the tip and send nothing. The test then adds three 玄武魂将 in one
 * stack, waits for the bag to hold them, and puts them in with 一键放入. It then melts them and checks
 * the request and the new soul's name.
 */
using Shark;
using Xunit;

// The star-soul book's 融炼 tab (sub-panel 2206): the grades of FB_HunJiangRongLian, 融炼 with empty places shows 5721 and sends
// nothing; 一键放入 puts the bag's three 玄武魂将 in, 融炼 sends CG_HunJiangRongLian_Ask, the reply names the 白虎魂将 got.
[Collection("network")]
public class P4StarSoulRongLianTests
{
	const string R = "CardTreasureHuntPanel/StarSoulRongLianPanel/";

	[Fact]
	public void ThreeSoulsPutInMeltIntoANewOne()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingPu/Close/Open/Btn");
		World.WaitUI(UIInfo.CardTreasureHuntPanel);
		try
		{
			// GetChild(5) is the sixth tab, counted from 0.
			World.Find("CardTreasureHuntPanel/Tabs/Grid").transform.GetChild(5).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(R + "Left/Grid/1") != null));
			Assert.Equal("良品魂将", World.Label(R + "Left/Grid/1/ActivityBtn/ActivityTxt"));
			Assert.Equal("精品魂将", World.Label(R + "Left/Grid/2/InactiveBtn/InactiveTxt"));
			World.Drain();
			World.Click(R + "Bottom/RongLianBtn");
			Assert.True(World.TipShown(5721));
			// No melt request may be sent within 0.2 seconds of the refused click.
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_HunJiangRongLian_Ask"));

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000021,\"ItemId\":103056001,\"ItemCount\":3}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103056001) == 3));
			World.Click(R + "Bottom/PutInBtn");
			Assert.NotNull(World.Find(R + "Right/Slot3/Item"));
			World.Click(R + "Bottom/RongLianBtn");
			// ItemIdList repeats the id once per filled place (three here), and ItemCountList is
			// sent empty.
			Assert.Equal("CG_HunJiangRongLian_Ask {\"ItemIdList\":[103056001,103056001,103056001],\"ItemCountList\":[],\"Type\":1,\"IsPatch\":false}", World.Sent("CG_HunJiangRongLian_Ask"));
			// Right after the request, the first place is shown empty again.
			Assert.NotNull(World.Find(R + "Right/Slot1/Empty"));
			Assert.True(World.TextShown("白虎魂将"));
		}
		finally
		{
			World.Click("CardTreasureHuntPanel/UICommonTitle/Close");
		}
	}
}
