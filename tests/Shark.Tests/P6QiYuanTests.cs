using Shark;
using Xunit;

// 奇缘 (605) from the menu: the fortune values of the entering data; its 占卜 opens the divination (609), whose re-draw
// (no bound YuanBao: the second-password ask first) sends CG_XingYunExtra_Ask, and the answer's luck and fortune show;
// the next draw asks 2000 YuanBao (XingYunExtractBase row 2), more than the role's 1000: 钻石不足, nothing sent.
[Collection("network")]
public class P6QiYuanTests
{
	const string Item = "UI_MainUI/BottomRight/MenuPanel/Menu/Grid/QiYuan/Close/Open/Btn";

	[Fact]
	public void TheMenusQiYuanDrawsAndTipsTheDrawTheRoleCannotPay()
	{
		World.Enter();
		if (World.Find(Item) == null)
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click(Item);
		World.WaitUI(UIInfo.QiYuanPanel);
		try
		{
			Assert.Equal("60", World.Label("QiYuanPanel/DailyFortune"));
			Assert.Equal("10", World.Label("QiYuanPanel/CurExp"));
			World.Click("QiYuanPanel/ZhanBuBtn");
			World.WaitUI(UIInfo.SelectZhanBu);
			Assert.Equal("今日宜修炼，打怪经验提升", World.Label("SelectZhanBu/Info"));
			World.Click("SelectZhanBu/ReSelectBtn");
			World.Sent("CG_Level2PwdShow");
			Assert.Equal("CG_XingYunExtra_Ask {\"RepleaceGuideEventId\":2}", World.Sent("CG_XingYunExtra_Ask"));
			Assert.True(World.RunUntil(() => World.Label("QiYuanPanel/CurExp") == "20"));

			World.Click("QiYuanPanel/ZhanBuBtn");
			World.WaitUI(UIInfo.SelectZhanBu);
			Assert.Equal("80", World.Label("SelectZhanBu/PingFen"));
			Assert.Equal("2000", World.Label("SelectZhanBu/Cost/Num"));
			World.Click("SelectZhanBu/ReSelectBtn");
			Assert.True(World.TipShown(3103));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_XingYunExtra_Ask "));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.SelectZhanBu);
			UIManager.CloseUI(UIInfo.QiYuanPanel);
		}
	}
}
