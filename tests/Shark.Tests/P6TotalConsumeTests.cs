using Shark;
using Xunit;

// 累计消费: while GC_ServerConfig's TotalConsume times run, the festival window (340) shows the total consume tab
// (sub-panel 1621, RechargeAndConsumePanel 104): the term's tiers (FB_SYHRechargeAndConsumeReward 2: 200 reached with 300
// spent, 1000 not); claiming the 200 tier sends CG_RechargeAndConsumeActivity_Ask 104 and the server's bit marks it.
[Collection("network")]
public class P6TotalConsumeTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/TotalConsume";

	[Fact]
	public void TheTotalConsumeTabClaimsAReachedTier()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		int claimed = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_YXJB_TOTAL_PAY_RECORD);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/TotalConsume");
			Assert.True(World.RunUntil(() => World.Find(Page + "/ScrollView/Grid") != null));
			Assert.Equal("300", World.Label(Page + "/LabelInfo/Num"));
			var tiers = World.Find(Page + "/ScrollView/Grid").transform;
			Assert.Equal(2, tiers.childCount);
			Assert.Equal("累计消费200元宝", World.Label(tiers.GetChild(0).gameObject, "Gold"));
			Assert.Equal("去消费", World.Label(tiers.GetChild(1).gameObject, "NoOpen/Label"));
			World.Drain();
			World.Click(tiers.GetChild(0).gameObject, "CanOpen");
			Assert.Contains("\"BaseId\":104", World.Sent("CG_RechargeAndConsumeActivity_Ask"));
			// the claimed tier goes after the unreached one
			Assert.True(World.RunUntil(() => tiers.GetChild(1).Find("Opened").gameObject.activeSelf));
			Assert.Equal("累计消费200元宝", World.Label(tiers.GetChild(1).gameObject, "Gold"));
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
			World.Send("GC_Sync_MD {\"m_nIdx\":177,\"m_nData\":" + claimed + "}");
		}
	}
}
