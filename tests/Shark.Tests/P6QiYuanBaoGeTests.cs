using Shark;
using Xunit;

// 奇缘宝阁 (652) from the activity menu while the server's QiYuanBaoGe activity (20) runs: the window asks for its
// records and shows FB_SYHQiYuanBaoGe's period (its name, big prize, shown items) and the qi-yuan value; the day's free
// draw sends CG_QiYuanBaoGe_Ask 0 and the server's result opens the result window (653) on the item drawn; ten draws
// without the 祈福灯 ask to pay, and with too little YuanBao the OK tips.
[Collection("network")]
public class P6QiYuanBaoGeTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/QiYuanBaoGe";

	[Fact]
	public void TheActivityMenusQiYuanBaoGeDrawsFreeAndTipsTheTenDraws()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.QiYuanBaoGeUI);
		try
		{
			World.Sent("CG_OpenQiYuanBaoGe_Ask");
			Assert.Equal("青鸾神谱", World.Label("QiYuanBaoGeUI/RoleName"));
			Assert.Equal("30/100", World.Label("QiYuanBaoGeUI/Progress/Label"));
			Assert.NotNull(World.Find("QiYuanBaoGeUI/ShowGrid/1"));
			Assert.Null(World.Find("QiYuanBaoGeUI/ShowGrid/2"));
			Assert.True(World.RunUntil(() => World.Find("QiYuanBaoGeUI/OneBtn/Free") != null));

			World.Click("QiYuanBaoGeUI/OneBtn");
			Assert.Contains("\"RequestType\":0", World.Sent("CG_QiYuanBaoGe_Ask"));
			World.WaitUI(UIInfo.QiYuanResultUI);
			Assert.True(World.RunUntil(() => World.Find("QiYuanResultUI/ScrollView/Grid") != null
				&& World.Find("QiYuanResultUI/ScrollView/Grid").transform.childCount == 1 && World.Find("QiYuanResultUI/Main") != null));
			Assert.Equal("再祈愿一次", World.Label("QiYuanResultUI/Main/AgainBtn/Label"));
			World.Click("QiYuanResultUI/Main/OKBtn");
			Assert.Null(World.UI(UIInfo.QiYuanResultUI));
			// the big prizes drawn lately (the window's ask answered before the draw)
			World.Click("QiYuanBaoGeUI/RecordBtn");
			var records = World.Find("QiYuanBaoGeUI/AwardRecordPanel/ScrollView/Table").transform;
			Assert.Equal(2, records.childCount);
			Assert.Equal("Mobai获得了经验丹*1 ", records.GetChild(0).GetComponent<UILabel>().text);
			World.Click("QiYuanBaoGeUI/AwardRecordPanel/CloseBtn");

			// twenty 祈福灯 missing: 1200 YuanBao asked, more than the role's 1000
			World.Click("QiYuanBaoGeUI/TenBtn");
			World.WaitUI(UIInfo.MessageBox);
			Assert.Equal("祈福灯不足，是否花费1200元宝寻宝20次？", World.Label("MessageBox/Content"));
			World.Click("MessageBox/OKBtn");
			Assert.True(World.TipShown(4757));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_QiYuanBaoGe_Ask "));
		}
		finally
		{
			if (World.UI(UIInfo.QiYuanResultUI) != null)
				World.Click("QiYuanResultUI/Main/OKBtn");
			World.Click("QiYuanBaoGeUI/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.QiYuanBaoGeUI));
	}
}
