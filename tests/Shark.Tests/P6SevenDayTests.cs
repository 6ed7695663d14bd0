using Shark;
using Xunit;

// 七日礼包 (UI_NewSevenDayPanel 2027, SevenGiftPanel): the top-right menu's row 12 opens it on the first day not claimed
// (day 2 of the three logged in: its model name, its items); the claim sends CG_RewardType 5 (the seven-day gift) and the
// server's claimed days (mission data 156) move it to day 3.
[Collection("network")]
public class P6SevenDayTests
{
	const string Root = "UI_NewSevenDayPanel";

	[Fact]
	public void TheSevenDayGiftClaimsTheDayAndMovesToTheNext()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/SevenDay");
		World.WaitUI(EUIID.UI_NewSevenDayPanel);
		try
		{
			Assert.Equal("第2天·神兵", World.Label(Root + "/ModelName"));
			Assert.Equal(2, World.Find(Root + "/ItemList").transform.childCount);
			World.Drain();
			World.Click(Root + "/CanOpen/Bg");
			Assert.Equal("CG_RewardType {\"Type\":5,\"nParam1\":1}", World.Sent("CG_RewardType"));
			Assert.True(World.RunUntil(() => World.Label(Root + "/ModelName") == "第3天·坐骑"));
			Assert.NotNull(World.Find(Root + "/TagScrollView/TagList/1/Opened"));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":156,\"m_nData\":1}");
			World.Click(Root + "/CloseBtn");
		}
		Assert.Null(World.UI(EUIID.UI_NewSevenDayPanel));
	}
}
