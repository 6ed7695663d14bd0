using Shark;
using UnityEngine;
using Xunit;

// 聚宝福袋 (3309) from the activity menu while the server's JuBaoFuDai runs: the bowl page shows the pool and the
// server's records, buying all after one tier is tipped; the bag page draws once from the six-item pool and shows the
// records; the warehouse page lists the bag and sends the take-all.
[Collection("network")]
public class P6JuBaoBagTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/JuBao";

	static void Tab(GameObject win, int n)
	{
		win.transform.Find("Tabs/Grid").GetChild(n).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.RunFrames(5);
	}

	[Fact]
	public void TheLuckyBagShowsItsPagesDrawsAndEmptiesTheWarehouse()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		GameObject win = World.WaitUI(UIInfo.JuBaoMainUILogic);
		try
		{
			const string Pen = "JuBaoMainUILogic/MainPanel/JuBaoPenLogic/";
			Assert.Contains("\"ActivityId\":37", World.Sent("CG_JuBaoFuDai_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Pen + "Msg/Grid/MsgItem") != null && World.Label(Pen + "Pool") == "12800"));
			Assert.Equal("30元激活", World.Label(Pen + "OneBtn/Cost"));
			Assert.True(World.TextShown("逍遥子获得了300元宝", 0));
			World.Click(Pen + "AllBtn");
			Assert.True(World.TipShown(156207));

			const string Bag = "JuBaoMainUILogic/MainPanel/JuBaoFuDaiLogic/";
			Tab(win, 1);
			Assert.True(World.RunUntil(() => World.Find(Bag + "DrawBtn/Label") != null && World.Label(Bag + "DrawBtn/Label") == "抽奖"));
			Assert.NotNull(World.Find(Bag + "Left/Slot6/SquareItemSmall"));
			World.Click(Bag + "DrawBtn");
			Assert.Contains(World.SentDuring(1), l => l.StartsWith("CG_JuBaoFuDaiLottery_Ask ") && l.Contains("\"Action\":2"));
			Assert.True(World.RunUntil(() => World.Label(Bag + "DrawBtn/Label") == "充值抽奖"));
			World.Click(Bag + "RecordBtn");
			Assert.True(World.TextShown("云游客抽中了经验丹"));

			const string Store = "JuBaoMainUILogic/MainPanel/JuBaoWarehouseLogic/";
			Tab(win, 2);
			Assert.True(World.RunUntil(() => World.Find(Store + "ScrollView/Content/2/Cell") != null));
			World.Click(Store + "GetAllBtn");
			Assert.Contains(World.SentDuring(1), l => l.StartsWith("CG_JuBaoFuDaiLottery_Ask ") && l.Contains("\"Action\":5"));
			Assert.True(World.RunUntil(() => World.Find(Store + "ScrollView/Content/0/Cell") == null));
		}
		finally
		{
			World.Click("JuBaoMainUILogic/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.JuBaoMainUILogic));
	}
}
