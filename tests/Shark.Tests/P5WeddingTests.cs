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
}
