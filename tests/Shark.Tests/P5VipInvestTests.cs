using System;
using UnityEngine;
using Xunit;

// The VIP window's VIP investment tab (VIPInvestTag, sub-panel 200 + 8, VIPInvestUILogic): without an investment its
// days (FB_VIPInvestReward) and the open button; opening asks the second password's state (CG_Level2PwdShow 8): below
// VIP 4 its tip; at VIP 4 the confirm box sends CG_VIPInvest_Ask 0, the server's answer (its first day, today) shows
// the investment and its days left; day 1's reward claimed (CG_VIPInvest_Ask 1) shows taken.
[Collection("network")]
public class P5VipInvestTests
{
	const string Page = "VIPMainPanel/PanelContainer/VIPInvestUILogic/";

	static GameObject Day(int index)
	{
		return World.Find(Page + "ScrollView/Grid").transform.GetChild(index).gameObject;
	}

	[Fact]
	public void TheInvestmentIsOpenedFromVip4AndItsFirstDayClaimed()
	{
		World.Enter();
		int vip = GameManager.gameManager.PlayerDataPool.VipLvl;
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Vip");
		try
		{
			World.WaitUI(UIInfo.VIPMainPanel);
			World.Click("VIPMainPanel/Right/TabBtns/RightTabBtns/VIPInvestTag/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Page + "ScrollView/Grid") != null && World.Find(Page + "ScrollView/Grid").transform.childCount == 3, 5));
			Assert.Equal("未开通", World.Label(Page + "ResidueDays"));
			Assert.Equal("第1天", World.Label(Day(0), "DayIndex"));
			Assert.True(Day(1).transform.Find("Gifts/Item1").gameObject.activeSelf);
			Assert.False(Day(2).transform.Find("Gifts/Item1").gameObject.activeSelf);
			World.Click(Day(1), "NoOpenBtn");
			Assert.True(World.TipShown((int)Shark.ETipStrID.VIP_INVEST_NEED_OPEN));

			World.Click(Page + "KaiTongBtn");
			Assert.Contains("\"type\":8", World.Sent("CG_Level2PwdShow"));
			Assert.True(World.TipShown(1662468));
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":4,\"VIPExp\":0,\"VIPTime\":0}}");
			World.Click(Page + "KaiTongBtn");
			Assert.True(World.RunUntil(() => World.Find("MessageBox/OKBtn") != null, 5));
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"OptType\":0", World.Sent("CG_VIPInvest_Ask"));
			// the server's answer: the investment starts today
			DateTime today = DateTime.Now;
			World.Send("GC_VIPInvest_Ret {\"OptType\":0,\"VIPInvestStartTime\":" + (today.Year * 10000 + today.Month * 100 + today.Day) + ",\"VIPInvestType\":0,\"InvestTags\":0,\"RefreshType\":1,\"ResidueInvestDays\":28}");
			Assert.True(World.RunUntil(() => World.Find(Page + "DoneBtn") != null && World.Find(Page + "KaiTongBtn") == null, 5));
			Assert.Equal("28天", World.Label(Page + "ResidueDays"));

			World.Click(Day(0), "GetBtn");
			Assert.Contains("\"OptType\":1", World.Sent("CG_VIPInvest_Ask"));
			Assert.True(World.RunUntil(() => Day(0).transform.Find("DoneBtn").gameObject.activeSelf, 5));
			Assert.Equal("27天", World.Label(Page + "ResidueDays"));
		}
		finally
		{
			World.Send("GC_VIPInvest_Ret {\"OptType\":2,\"VIPInvestStartTime\":0,\"VIPInvestType\":0,\"InvestTags\":0,\"RefreshType\":0,\"ResidueInvestDays\":0}");
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":" + vip + ",\"VIPExp\":0,\"VIPTime\":0}}");
			UIManager.CloseUI(UIInfo.MessageBox);
			UIManager.CloseUI(UIInfo.VIPMainPanel);
		}
	}
}
