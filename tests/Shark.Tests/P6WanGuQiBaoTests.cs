using Shark;
using Xunit;

// 万古奇宝 (AcWGQiBaoMainPanel 590; UI_Index.UI_WanGuQiBao is it) from the HUD's top-right activity menu while the server
// config's WnGuQiBaoAct times run (FB_ActivityBase 1900, ServerCfg.AcWGQiBaoBaseId): the menu asks CG_UpdateWanGuData; the
// step-mission page lists the first day's missions, a claimable one sends CG_WanGuMissionDataReward and shows taken; the
// locked day tips its opening day. The level page levels the treasure (CG_UpdateWanGuPropExp) and takes level 1's reward
// (CG_UpdateWanGuPropReward 2). The server's clock stands on the activity's fifth day (2026-12-05; it starts 12-01), the
// second day tab's 15 days not yet reached.
[Collection("network")]
public class P6WanGuQiBaoTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/WanGuQiBao";
	const string Step = "AcWGQiBaoMainPanel/PanelContainer/AcQBStepMissionUI/";
	const string Level = "AcWGQiBaoMainPanel/PanelContainer/AcQBLevelAwUI/";

	static void Clock(long pong)
	{
		long now = System.DateTime.Now.Ticks / 10000;
		World.Send("Msg_Pong {\"send_ping_time\":" + now + ",\"send_pong_time\":" + (pong < 0 ? now : pong) + "}");
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
		World.RunFrames(5);
	}

	[Fact]
	public void AMissionAndALevelRewardAreTaken()
	{
		World.Enter();
		Clock(new System.DateTime(2026, 12, 5, 12, 0, 0).Ticks / 10000);
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.AcWGQiBaoMainPanel);
		try
		{
			Assert.Equal("CG_UpdateWanGuData {}", World.Sent("CG_UpdateWanGuData"));
			Assert.Equal("2/4", World.Label(Step + "Box/Slider/Num"));
			string mission = Step + "Missions/ScrollView/Grid/Mission[1]/";
			Assert.Equal("完成日常任务5次", World.Label(mission + "Name"));
			World.Click(mission + "LingQuBtn");
			Assert.Equal("CG_WanGuMissionDataReward {\"nMissionRewardId\":101}", World.Sent("CG_WanGuMissionDataReward"));
			Assert.True(World.RunUntil(() => World.Find(mission + "YiLingQu") != null));
			World.Click(Step + "Days/Grid/2/Btn/Lock");
			Assert.True(World.TipShown(173032));

			World.Click("AcWGQiBaoMainPanel/RightTabBtns/2/Btn");
			Assert.True(World.RunUntil(() => World.Find(Level + "Exp/Level") != null));
			Assert.Equal("50/100", World.Label(Level + "Exp/Slider/Num"));
			World.Click(Level + "Senior/Locked/ActiveSeniorBtn");
			Assert.True(World.TipShown(3103));
			World.Click(Level + "Exp/DoOptBtn");
			Assert.Contains("\"IsQuick\":true", World.Sent("CG_UpdateWanGuPropExp"));
			Assert.True(World.RunUntil(() => World.Label(Level + "Exp/Level") == "1级"));
			World.Click(Level + "Awards/ScrollView/Grid/Award[1]/GetBtn");
			Assert.Contains("\"nLevelRewardId\":1001", World.Sent("CG_UpdateWanGuPropReward"));
			Assert.True(World.RunUntil(() => World.Find(Level + "Awards/ScrollView/Grid/Award[1]/GetBtn") == null));
		}
		finally
		{
			World.Click("AcWGQiBaoMainPanel/CloseBtn");
			Clock(-1);
			// the items the rewards gave taken back
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100120,\"m_nItemCount\":5}"); World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100121,\"m_nItemCount\":5}"); World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100122,\"m_nItemCount\":10}");
		}
		Assert.Null(World.UI(UIInfo.AcWGQiBaoMainPanel));
	}
}
