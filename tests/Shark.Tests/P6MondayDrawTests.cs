using System;
using Shark;
using Xunit;

// The Monday draw (MondayLuckDrawPanel 3109) from the top-right menu's row 50 (level 100 and up): its wheel
// (FB_MondayLuckDrawBase), draws left, ticket missions and the players' draws; in its hours (Monday 5:00 to Tuesday
// 5:00 by the server's clock) a draw goes out (CG_MondayLuckDrawRoll_Ask), its prize comes back and the wheel turns to
// it; outside it tips. Ten draws (the check box) open the result window (503) with the prizes summed by kind. The
// big-prize choice (502) sends the prizes chosen and the wheel shows them.
[Collection("network")]
public class P6MondayDrawTests
{
	const string Root = "MondayLuckDrawPanel";

	static void OpenOn(DayOfWeek day)
	{
		World.Enter();
		DateTime monday = DateTime.Now.Date.AddDays(-(((int)DateTime.Now.DayOfWeek + 6) % 7));
		DateTime at = monday.AddDays(((int)day + 6) % 7).AddHours(10);
		World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + at.Ticks / TimeSpan.TicksPerMillisecond + "}");
		World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":100}");
		string item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/MondayLuckDraw";
		Assert.True(World.RunUntil(() => World.Find(item) != null));
		World.Click(item);
		World.WaitUI(UIInfo.MondayLuckDrawPanel);
	}

	static void Close()
	{
		World.Click(Root + "/CloseBtn");
		World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":35}");
		World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond + "}");
	}

	[Fact]
	public void OnMondayADrawBringsItsPrize()
	{
		OpenOn(DayOfWeek.Monday);
		try
		{
			Assert.Equal("剩余抽奖次数：2", World.Label(Root + "/Tickets"));
			Assert.Equal("再抽7次必得大奖", World.Label(Root + "/BaseCount"));
			Assert.Equal(3, World.Find(Root + "/Missions/ScrollView/Grid").transform.childCount);
			Assert.True(World.RunUntil(() => World.Find(Root + "/Notice/ScrollView/Grid").transform.childCount == 2));
			Assert.Contains("在周一抽奖中[FF5D6B]抽中大奖[-]，获得", World.Label(Root + "/Notice/ScrollView/Grid/Notice[2]/Label"));
			World.Click(Root + "/DrawBtn");
			Assert.Equal("CG_MondayLuckDrawRoll_Ask {\"Type\":0}", World.Sent("CG_MondayLuckDrawRoll_Ask"));
			Assert.NotNull(World.Find(Root + "/Mask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_DrwaOpenTimes) == 1));
			Assert.True(World.TextShown("金创药"));
			// the wheel turns to the prize's seat, then asks the record again and lifts the mask
			World.Sent("CG_MondayLuckDrawNotice_Ask");
			Assert.True(World.RunUntil(() => World.Find(Root + "/Mask") == null));
		}
		finally
		{
			Close();
		}
	}

	[Fact]
	public void TenDrawsShowTheirPrizes()
	{
		OpenOn(DayOfWeek.Monday);
		try
		{
			World.Click(Root + "/CheckBox");
			World.Click(Root + "/DrawBtn");
			Assert.Equal("CG_MondayLuckDrawRoll_Ask {\"Type\":1}", World.Sent("CG_MondayLuckDrawRoll_Ask"));
			World.WaitUI(UIInfo.MondayLuckDrawShowPanel);
			Assert.True(World.RunUntil(() => World.Find("MondayLuckDrawShowPanel/Grid").transform.childCount == 3));
			World.Click("MondayLuckDrawShowPanel/OkBtn");
			Assert.Null(World.UI(UIInfo.MondayLuckDrawShowPanel));
			Assert.True(World.RunUntil(() => World.Find(Root + "/Mask") == null));
		}
		finally
		{
			if (World.Find(Root + "/CheckBox/Sprite") != null)
			{
				World.Click(Root + "/CheckBox");
			}
			Close();
		}
	}

	// the mask tapped in the moment between the ten draws' wheel stopping and their result window: nothing is replayed
	// (the record is asked once, the result window opens once)
	[Fact]
	public void TheMaskAfterTenDrawsReplaysNothing()
	{
		OpenOn(DayOfWeek.Monday);
		try
		{
			World.Click(Root + "/CheckBox");
			World.Click(Root + "/DrawBtn");
			Assert.Equal("CG_MondayLuckDrawRoll_Ask {\"Type\":1}", World.Sent("CG_MondayLuckDrawRoll_Ask"));
			// the wheel stops: the record asked again, the mask up till the result window
			World.Sent("CG_MondayLuckDrawNotice_Ask");
			World.Click(Root + "/Mask");
			Assert.DoesNotContain(World.SentDuring(1), line => line.StartsWith("CG_MondayLuckDrawNotice_Ask "));
			World.WaitUI(UIInfo.MondayLuckDrawShowPanel);
			World.Click("MondayLuckDrawShowPanel/OkBtn");
			World.RunFrames(30);
			Assert.Null(World.UI(UIInfo.MondayLuckDrawShowPanel));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MondayLuckDrawShowPanel);
			if (World.Find(Root + "/CheckBox/Sprite") != null)
			{
				World.Click(Root + "/CheckBox");
			}
			Close();
		}
	}

	[Fact]
	public void OutsideItsHoursTheDrawTips()
	{
		OpenOn(DayOfWeek.Wednesday);
		try
		{
			World.Click(Root + "/DrawBtn");
			Assert.True(World.TipShown(2011901));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_MondayLuckDrawRoll_Ask "));

			// the big-prize choice (502): the big prize column holds one, chosen already; another is chosen after it is cleared
			World.Click(Root + "/SelectRewardBtn");
			World.WaitUI(UIInfo.MLDSelectRewardPanel);
			const string Sel = "MondayLuckDrawSelectItemPanel/";
			UnityEngine.Transform grid = World.Find(Sel + "SpecialRoot/ScrollView/Grid").transform;
			Assert.Equal(2, grid.childCount);
			World.Click(grid.GetChild(1).gameObject, "CheckBox");
			Assert.True(World.TipShown(2011927));
			World.Click(grid.GetChild(0).gameObject, "CheckBox");
			World.Click(grid.GetChild(1).gameObject, "CheckBox");
			World.Click(Sel + "ConfirmBtn");
			Assert.Contains("\"specialItemId\":105000002", World.Sent("CG_MondayLuckDrawSetReward_Ask"));
			Assert.Null(World.UI(UIInfo.MLDSelectRewardPanel));
			Assert.True(World.RunUntil(() => World.Find(Root + "/Wheel/Items/0").GetComponent<UIItemCtrl>().Item.ItemId == 105000002));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":1841,\"m_nData\":0}");
			Close();
		}
	}
}
