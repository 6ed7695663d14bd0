using System;
using Xunit;

// The wedding booking: the marriage steps' 预约 (MarryMainUI, reached from the HongNiang window) needs a partner (tip
// 34505); married, it opens the booking window (MarryYuYuePanel 392), which asks the day's slots (CG_UpdateYuYueList_Ask):
// FB_MarrySceneInfo's times with the server's states (at 10:00 the 08:00 slot is missed, the 12:00 one booked by
// another couple, the 20:00 one free). Without a bought wedding the booking shows tip 34629; with it (mission flag 37)
// a past slot shows tip 34566 and the free one goes out as CG_OrderWedding_Ask: the server's answer opens the booked
// window (24) with the partner and the time; the couple's wedding then shows in the steps' 婚宴 (XinHunDaJi 396): its
// join and enter buttons tell it is their own and not yet begun.
[Collection("network")]
public class P5WeddingTests
{
	const string Book = "MarryYuYuePanel/";

	[Fact]
	public void AMarriedCoupleBooksAWeddingSlot()
	{
		World.Enter();
		DateTime ten = DateTime.Now.Date.AddHours(10);
		World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + ten.Ticks / TimeSpan.TicksPerMillisecond + "}");
		try
		{
			World.Send("GC_ShowQuestionUI {\"UIID\":397}");
			World.WaitUI(UIInfo.HongNiangPanel);
			World.Click("HongNiangPanel/Btn1");
			World.WaitUI(UIInfo.MarryMainUI);
			World.Click("MarryMainUI/YuYueBtn");
			Assert.True(World.TipShown(34505));

			World.Send("GC_MarrySuccess {\"PartnerName\":\"Qingyue\",\"PartnerGuid\":200001,\"PartnerMenPai\":10,\"lParam\":1}");
			World.Click("MarryMainUI/YuYueBtn");
			World.WaitUI(UIInfo.MarryYuYuePanel);
			World.Sent("CG_UpdateYuYueList_Ask");
			Assert.True(World.RunUntil(() => World.Find(Book + "ScrollView/Grid/2") != null, 5));
			Assert.Equal("Lanxi", World.Label(Book + "Name1"));
			Assert.Equal("Qingyue", World.Label(Book + "Name2"));
			Assert.Equal("尚未购买婚礼", World.Label(Book + "Time"));
			Assert.Equal("08:00-09:00", World.Label(Book + "ScrollView/Grid/0/1"));
			Assert.Equal("已错过", World.Label(Book + "ScrollView/Grid/0/2"));
			Assert.Equal("已被预约", World.Label(Book + "ScrollView/Grid/1/2"));
			Assert.Equal("可预约", World.Label(Book + "ScrollView/Grid/2/2"));
			World.Click(Book + "ScrollView/Grid/2");
			Assert.Equal("可预约", World.Label(Book + "ScrollView/Grid/2/Active/2"));
			World.Click(Book + "Btn");
			Assert.True(World.TipShown(34629));

			// the wedding bought (the server's mission flag 37)
			World.Send("GC_Sync_MF {\"m_nIdx\":37,\"m_bFlag\":true}");
			World.Click(Book + "ScrollView/Grid/0");
			World.Click(Book + "Btn");
			Assert.True(World.TipShown(34566));
			World.Click(Book + "ScrollView/Grid/2");
			World.Click(Book + "Btn");
			Assert.Equal("CG_OrderWedding_Ask {\"TimeId\":2}", World.Sent("CG_OrderWedding_Ask"));
			World.WaitUI(UIInfo.ActivityYuYueSuccessPanel);
			Assert.True(World.RunUntil(() => World.Label("ActivityYuYueSuccessPanel/Label1").StartsWith("你与Qingyue的婚礼已预约在"), 5));
			Assert.EndsWith("20:00", World.Label("ActivityYuYueSuccessPanel/Label1"));
			World.Click("ActivityYuYueSuccessPanel/CloseBtn");
			Assert.True(World.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.ActivityYuYueSuccessPanel) == null, 5));

			// the couple's wedding (the server's GC_InitMyHunLiId: the 20:00 slot) in the marriage steps' 婚宴 (396)
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.MyHunLiId == 3, 5));
			World.Click(Book + "CloseBtn");
			World.WaitUI(UIInfo.MarryMainUI);
			World.Click("MarryMainUI/HunYanBtn");
			World.WaitUI(UIInfo.XinHunDaJi);
			Assert.True(World.RunUntil(() => World.Label("XinHunDaJi/Label1") == "Qingyue与Lanxi的婚礼", 5));
			Assert.EndsWith("20:00", World.Label("XinHunDaJi/Time"));
			World.Click("XinHunDaJi/JoinBtn");
			Assert.True(World.TipShown(34528));
			World.Click("XinHunDaJi/EnterBtn");
			Assert.True(World.TipShown(34531));
			World.Click("XinHunDaJi/CloseBtn");
			Assert.True(World.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.XinHunDaJi) == null, 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.XinHunDaJi);
			UIManager.CloseUI(UIInfo.ActivityYuYueSuccessPanel);
			UIManager.CloseUI(UIInfo.MarryYuYuePanel);
			UIManager.CloseUI(UIInfo.MarryMainUI);
			UIManager.CloseUI(UIInfo.HongNiangPanel);
			World.Send("GC_Sync_MF {\"m_nIdx\":37,\"m_bFlag\":false}");
			World.Send("GC_InitMyHunLiId {\"HunLiId\":-1,\"MaxNum\":0,\"BinKeList\":[],\"ApplyList\":[]}");
			World.Send("GC_MarrySuccess {\"PartnerName\":\"\",\"PartnerGuid\":0,\"lParam\":0}");
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + ServerTimeHelper.CurLocalTime + "}");
		}
	}

	// the server's list sent again while the window is open (the 12:00 slot freed): that slot shows free and its booking
	// goes out
	[Fact]
	public void ASlotFreedWhileTheWindowIsOpenCanBeBooked()
	{
		World.Enter();
		DateTime ten = DateTime.Now.Date.AddHours(10);
		World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + ten.Ticks / TimeSpan.TicksPerMillisecond + "}");
		World.Send("GC_MarrySuccess {\"PartnerName\":\"Qingyue\",\"PartnerGuid\":200001,\"PartnerMenPai\":10,\"lParam\":1}");
		World.Send("GC_Sync_MF {\"m_nIdx\":37,\"m_bFlag\":true}");
		try
		{
			World.Send("GC_ShowQuestionUI {\"UIID\":397}");
			World.WaitUI(UIInfo.HongNiangPanel);
			World.Click("HongNiangPanel/Btn1");
			World.WaitUI(UIInfo.MarryMainUI);
			World.Click("MarryMainUI/YuYueBtn");
			World.WaitUI(UIInfo.MarryYuYuePanel);
			Assert.True(World.RunUntil(() => World.Find(Book + "ScrollView/Grid/2") != null, 5));
			Assert.Equal("已被预约", World.Label(Book + "ScrollView/Grid/1/2"));

			string free = "{\"XinRen_1\":{\"Guid\":0,\"Name\":\"\",\"MenPai\":0,\"Sex\":0},\"XinRen_2\":{\"Guid\":0,\"Name\":\"\",\"MenPai\":0,\"Sex\":0},\"Stage\":0,\"MaxNum\":50}";
			World.Send("GC_UpdateYuYueList_Ret {\"vInfo\":[" + free + "," + free + "," + free + "]}");
			Assert.True(World.RunUntil(() => World.Label(Book + "ScrollView/Grid/1/2") == "可预约", 5));
			World.Click(Book + "ScrollView/Grid/1");
			World.Click(Book + "Btn");
			Assert.Equal("CG_OrderWedding_Ask {\"TimeId\":1}", World.Sent("CG_OrderWedding_Ask"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MarryYuYuePanel);
			UIManager.CloseUI(UIInfo.MarryMainUI);
			UIManager.CloseUI(UIInfo.HongNiangPanel);
			World.Send("GC_Sync_MF {\"m_nIdx\":37,\"m_bFlag\":false}");
			World.Send("GC_MarrySuccess {\"PartnerName\":\"\",\"PartnerGuid\":0,\"lParam\":0}");
			World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + ServerTimeHelper.CurLocalTime + "}");
		}
	}

	// in the wedding hall (scene 116, typed on the server with the couple's wedding and its applicant) the HUD's wedding
	// panel shows its buttons; 宾客 opens the guests (BinKeGuanLi 404): the applicant's agree sends CG_BinKeGuanLi_Ask 2
	// and the server's answer takes her in; refusing all with none left: tip 34635
	[Fact]
	public void TheWeddingHallsGuestPanelAgreesAnApplicant()
	{
		World.Enter();
		try
		{
			World.Send("GC_InitMyHunLiId {\"HunLiId\":3,\"MaxNum\":50,\"BinKeList\":[],\"ApplyList\":[{\"Guid\":200006,\"Name\":\"Feiyan\",\"MenPai\":20,\"Sex\":0}]}");
			World.Send("GC_ENTER_SCENE {\"sceneclass\":116,\"sceneinst\":1,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 116 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.RunFrames(10);
			World.Send("GC_HunLiInfo {\"HunLiId\":3,\"MaxNum\":50,\"XinRen_1\":{\"Guid\":100001,\"Name\":\"Lanxi\",\"MenPai\":20,\"Sex\":1},\"XinRen_2\":{\"Guid\":200001,\"Name\":\"Qingyue\",\"MenPai\":10,\"Sex\":0}}");
			World.Send("GC_UpdateMarryXiTangTime {\"Value\":0}");
			Assert.True(World.RunUntil(() => World.Find("UI_MainUI/Bottom/MarryUI/Center/Btns/BinKeBtn") != null, 5));
			World.Click("UI_MainUI/Bottom/MarryUI/Center/Btns/BinKeBtn");
			World.WaitUI(UIInfo.BinKeGuanLi);
			Assert.Equal("Feiyan", World.Label("BinKeGuanLi/ScrollView/Grid/200006/Name"));
			Assert.Equal("50", World.Label("BinKeGuanLi/Num"));
			World.Click("BinKeGuanLi/ScrollView/Grid/200006/Btn_2");
			Assert.Equal("CG_BinKeGuanLi_Ask {\"Type\":2,\"Guid\":200006}", World.Sent("CG_BinKeGuanLi_Ask"));
			Assert.True(World.RunUntil(() => World.Label("BinKeGuanLi/Num") == "49", 5));
			World.Click("BinKeGuanLi/RefuseAllBtn");
			Assert.True(World.TipShown(34635));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BinKeGuanLi);
			World.Send("GC_InitMyHunLiId {\"HunLiId\":-1,\"MaxNum\":0,\"BinKeList\":[],\"ApplyList\":[]}");
			World.Send("GC_HunLiInfo {\"HunLiId\":-1,\"MaxNum\":0}");
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30);
			World.Enter();
		}
	}
}
