using System;
using UnityEngine;
using Xunit;

// The VIP window's month card tab (YueKaTag, sub-panel 200 + 5, YueKaPanel): a role without a card sees the open button
// and FB_YueKa's days; opening asks the second password's state (CG_Level2PwdShow 25), then the confirm box, then
// CG_YueKa_Ask 1; the server's answer with the card's first day (mission data 257, today) shows the card open: the
// opening reward and day 1 can be claimed (CG_YueKa_Ask 2, tip 38100, the day shows taken), day 2 tells how long to wait.
[Collection("network")]
public class P5MonthCardTests
{
	const string Page = "VIPMainPanel/PanelContainer/YueKaPanel/";

	static GameObject Day(string name)
	{
		Transform grid = World.Find(Page + "ScrollView/Grid").transform;
		for (int i = 0; i < grid.childCount; i++)
			if (grid.GetChild(i).gameObject.activeSelf && World.Label(grid.GetChild(i).gameObject, "Label") == name) return grid.GetChild(i).gameObject;
		return null;
	}

	[Fact]
	public void TheMonthCardIsOpenedAndItsFirstDayClaimed()
	{
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Vip");
		try
		{
			World.WaitUI(UIInfo.VIPMainPanel);
			World.Click("VIPMainPanel/Right/TabBtns/RightTabBtns/YueKaTag/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Page + "ScrollView/Grid") != null && Day("第3天") != null, 5));
			Assert.Equal("1000", World.Label(Page + "Top/YuanBao"));
			Assert.Equal("300", World.Label(Day("开通奖励"), "MoneyNum"));
			Assert.Null(World.Find(Page + "NoActiveYueKa"));

			World.Click(Page + "CanActiveYueKa/Bg");
			Assert.Contains("\"type\":25", World.Sent("CG_Level2PwdShow"));
			Assert.True(World.RunUntil(() => World.Find("MessageBox/OKBtn") != null, 5));
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"AskType\":1", World.Sent("CG_YueKa_Ask"));
			// the server's answer: the card starts today
			DateTime today = DateTime.Now;
			World.Send("GC_Sync_MD {\"m_nIdx\":257,\"m_nData\":" + ((today.Year - 2000) * 10000 + today.Month * 100 + today.Day) + "}");
			World.Send("GC_YueKa_Ret {\"RetType\":1,\"YueKaStage\":0}");
			Assert.True(World.RunUntil(() => World.Find(Page + "NoActiveYueKa") != null && World.Find(Page + "CanActiveYueKa") == null, 5));
			Assert.True(Day("开通奖励").transform.Find("CanOpen").gameObject.activeSelf);

			World.Click(Day("第1天"), "CanOpen");
			Assert.Contains("\"nTimes\":1", World.Sent("CG_YueKa_Ask"));
			Assert.True(World.TipShown(38100));
			Assert.True(World.RunUntil(() => Day("第1天").transform.Find("Opened").gameObject.activeSelf, 5));
			// day 2 is tomorrow's
			World.Click(Day("第2天"), "NoOpen");
			Assert.True(World.TipShown((int)Shark.ETipStrID.YUEKA_HAS_LEFT, 1));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":257,\"m_nData\":0}");
			World.Send("GC_YueKa_Ret {\"RetType\":1,\"YueKaStage\":0}");
			UIManager.CloseUI(UIInfo.MessageBox);
			UIManager.CloseUI(UIInfo.VIPMainPanel);
		}
	}
}
