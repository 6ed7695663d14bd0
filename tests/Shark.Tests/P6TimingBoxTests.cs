/*
 * Each test moves the server's clock to an hour of today with a faked pong, opens the welfare hall
 * on the timed-chest page, and checks the night chest's state. Close then puts the clock back to
 * the current time, and each test calls it in its finally.
 */
using System;
using Shark;
using Xunit;

// The welfare hall's timed chests (DingShiBaoXiangPanel, page 100 + 7): the night chest (FB_TimingBox 1) is claimed
// between 19:00 and 22:00 by the server's clock (CG_TimingBox -> GC_TimingBox, its rewards tipped); outside it tips.
[Collection("network")]
public class P6TimingBoxTests
{
	const string Page = "FuLiPanel/MainPanelInfo/DingShiBaoXiangPanel/Night";

	static void OpenAt(int hour)
	{
		World.Enter();
		// The pong time is today's midnight plus the given hour, in milliseconds. For example, 20
		// gives 20:00 today, which the page then takes as the server's time.
		World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + DateTime.Now.Date.AddHours(hour).Ticks / TimeSpan.TicksPerMillisecond + "}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/FuLi");
		World.WaitUI(UIInfo.FuLiPanel);
		World.Click("FuLiPanel/Scrollview/Grid/DingShiBaoXiang/UnActive");
		Assert.True(World.RunUntil(() => World.Find(Page + "/Items/1") != null));
	}

	static void Close()
	{
		World.Click("FuLiPanel/Panel/Close");
		// Resets the pong to the current time, so later tests do not run at the faked hour.
		World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond + "}");
	}

	[Fact]
	public void TheNightChestIsClaimedInItsHours()
	{
		OpenAt(20);
		try
		{
			Assert.Equal("可以领取", World.Label(Page + "/Desc"));
			World.Click(Page + "/LingQuBtn");
			Assert.Contains("\"TagId\":1", World.Sent("CG_TimingBox"));
			Assert.True(World.TextShown("强化石"));
		}
		finally
		{
			Close();
		}
	}

	[Fact]
	public void OutsideItsHoursTheChestTips()
	{
		// 10:00 lies outside the 19:00-22:00 window.
		OpenAt(10);
		try
		{
			Assert.Equal("每晚19:00-22:00可领取", World.Label(Page + "/Desc"));
			World.Click(Page + "/CanNotGetBtn");
			Assert.True(World.TipShown(12005005));
		}
		finally
		{
			Close();
		}
	}
}
