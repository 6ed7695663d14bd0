using Shark;
using Xunit;

// 百万集结 (BaiWanJiJieLogic 841) and its second (BaiWanJiJieUI2 3012): within the server config's BaiWanActivity times (the
// server's clock on 2026-01-03) the activity menu's FB_ActivityBase 4301 / 4302 open them on the day's row (FB_baiwanjijie /
// 2 by day, class and sex): the items gathered (GC_BaiWanJiJieItems, asked by CG_BaiWanJiJieAward_Ask -1) and the prize;
// the first's day is done (mission data 2704 = 1): its claim sends the row and the answer marks it claimed; the second's
// (2714 = 0) is not: its claim stays greyed.
[Collection("network")]
public class P6BaiWanJiJieTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/";

	static void Clock(long pong)
	{
		long now = System.DateTime.Now.Ticks / 10000;
		World.Send("Msg_Pong {\"send_ping_time\":" + now + ",\"send_pong_time\":" + (pong < 0 ? now : pong) + "}");
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
		World.RunFrames(5);
	}

	[Fact]
	public void TheDaysPrizeIsClaimedWhenItsItemsAreGathered()
	{
		World.Enter();
		int sex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
		// 2026-01-03 12:00, in ms from year 1
		Clock(new System.DateTime(2026, 1, 3, 12, 0, 0).Ticks / 10000);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Menu + "BaiWanJiJie") != null));
			World.Drain();
			World.Click(Menu + "BaiWanJiJie");
			World.WaitUI(UIInfo.BaiWanJiJieLogic);
			Assert.Equal("CG_BaiWanJiJieAward_Ask {\"AwardId\":-1}", World.Sent("CG_BaiWanJiJieAward_Ask"));
			Assert.Equal("4/4", World.Label("BaiWanJiJieLogic/Progress"));
			Assert.Equal("15000", World.Label("BaiWanJiJieLogic/Combat"));
			Assert.Equal(4, World.Find("BaiWanJiJieLogic/Grid").transform.childCount);
			Assert.True(World.Find("BaiWanJiJieLogic/Left/GetBtn/RedPoint").activeSelf);
			World.Click("BaiWanJiJieLogic/Left/GetBtn");
			Assert.Equal("CG_BaiWanJiJieAward_Ask {\"AwardId\":" + (30200 + sex) + "}", World.Sent("CG_BaiWanJiJieAward_Ask"));
			Assert.True(World.RunUntil(() => World.Find("BaiWanJiJieLogic/Left/HasGet") != null));
			World.Click("BaiWanJiJieLogic/CloseBtn");

			World.Click(Menu + "BaiWanJiJie2");
			World.WaitUI(UIInfo.BaiWanJiJieUI2);
			Assert.Equal("CG_BaiWanJiJieAward2_Ask {\"AwardId\":-1}", World.Sent("CG_BaiWanJiJieAward2_Ask"));
			Assert.Equal("1/3", World.Label("BaiWanJiJieUI2/Progress"));
			Assert.Null(World.Find("BaiWanJiJieUI2/Grid/3"));
			Assert.False(World.Find("BaiWanJiJieUI2/Left/GetBtn").GetComponent<UIButton>().isEnabled);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BaiWanJiJieLogic);
			UIManager.CloseUI(UIInfo.BaiWanJiJieUI2);
			World.Send("GC_Sync_MD {\"m_nIdx\":2704,\"m_nData\":1}");
			Clock(-1);
		}
	}
}
