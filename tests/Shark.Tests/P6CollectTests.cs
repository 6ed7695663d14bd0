using Shark;
using UnityEngine;
using Xunit;

// 开服集字 (the welfare hall's server-open word collection, sub-panel 105), open while the server's collection time runs:
// each exchange of FB_CollectActivity with the bag's counts of its items; one with all its items sends
// CG_ExchangeGift_Req and the server's answer (the items taken) shows the counts left. The items are given back after.
// The hall is reached from the top-right activity list (ActivityPanel 312), its collection tag.
[Collection("network")]
public class P6CollectTests
{
	const string Grid = "FuLiPanel/MainPanelInfo/CollectLogic/TagList/ScrollView/Grid";

	static string Num(Transform row, int i)
	{
		return World.Label(row.Find("ItemList/ScrollView/Grid").GetChild(i).gameObject, "Num");
	}

	[Fact]
	public void TheCollectionTabExchangesTheWordsHeld()
	{
		World.Enter();
		bool taken = false;
		// the top-right row of the activity list (312): its collection tag (FB_AllActivity 2), red while an exchange is
		// ready, opens the welfare hall
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/KaiFuHuoDong");
		World.WaitUI(UIInfo.ActivityPanel);
		Assert.Equal("集字活动", World.Label("ActivityPanel/PanelAll/TagList/2/Label"));
		Assert.NotNull(World.Find("ActivityPanel/PanelAll/TagList/2/RedPoint"));
		World.Click("ActivityPanel/PanelAll/TagList/2");
		World.WaitUI(UIInfo.FuLiPanel);
		Assert.Null(World.UI(UIInfo.ActivityPanel));
		try
		{
			World.Click("FuLiPanel/Scrollview/Grid/KaiFuJiZi/UnActive");
			Assert.True(World.RunUntil(() => World.Find(Grid) != null && World.Find(Grid).transform.childCount == 2));
			Transform first = World.Find(Grid).transform.GetChild(0);
			Transform second = World.Find(Grid).transform.GetChild(1);
			// exchange 1: 2 exp pills and 1 medicine (5 held), then its prize; exchange 2 lacks its gem
			Assert.Equal(3, first.Find("ItemList/ScrollView/Grid").childCount);
			// (an earlier test of this process may have used an exp pill)
			int pills = int.Parse(Num(first, 0));
			Assert.True(pills >= 2);
			Assert.Equal("5", Num(first, 1));
			Assert.True(first.Find("btn").gameObject.activeSelf);
			Assert.False(second.Find("btn").gameObject.activeSelf);
			Assert.True(second.Find("no").gameObject.activeSelf);

			World.Click(first.gameObject, "btn");
			Assert.Equal("CG_ExchangeGift_Req {\"ExchangeIndex\":1}", World.Sent("CG_ExchangeGift_Req"));
			taken = true;
			// the items taken: too few exp pills left for another exchange
			Assert.True(World.RunUntil(() => Num(first, 1) == "4"));
			Assert.Equal((pills - 2).ToString(), Num(first, 0));
			Assert.False(first.Find("btn").gameObject.activeSelf);
		}
		finally
		{
			World.Click("FuLiPanel/Panel/Close");
			if (taken)
			{
				World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000003,\"ItemId\":101000003,\"ItemCount\":2},{\"ItemGuid\":3000002,\"ItemId\":101000002,\"ItemCount\":1}],\"IsNoTip\":true}");
			}
		}
		Assert.Null(World.UI(UIInfo.FuLiPanel));
	}
}
