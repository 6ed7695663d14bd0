using Shark;
using Xunit;

// 单笔消费: while GC_ServerConfig's OneConsume times run, the festival window (340) shows the single consume tab
// (sub-panel 1614, RechargeAndConsumePanel 102): the term's tiers (FB_SYHRechargeAndConsumeReward 3: 100 reached by the biggest
// single spending, 150; 500 not); claiming the 100 tier sends CG_RechargeAndConsumeActivity_Ask 102 and the server's bit marks it.
[Collection("network")]
public class P6OneConsumeTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/OneConsume";

	[Fact]
	public void TheSingleConsumeTabClaimsAReachedTier()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		int claimed = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_YXJB_ONE_PAY_RECORD);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/OneConsume");
			Assert.True(World.RunUntil(() => World.Find(Page + "/ScrollView/Grid") != null));
			Assert.Equal("150", World.Label(Page + "/LabelInfo/Num"));
			var tiers = World.Find(Page + "/ScrollView/Grid").transform;
			Assert.Equal(2, tiers.childCount);
			Assert.Equal("单笔消费100元宝", World.Label(tiers.GetChild(0).gameObject, "Gold"));
			Assert.Equal("去消费", World.Label(tiers.GetChild(1).gameObject, "NoOpen/Label"));
			World.Drain();
			World.Click(tiers.GetChild(0).gameObject, "CanOpen");
			Assert.Contains("\"BaseId\":102", World.Sent("CG_RechargeAndConsumeActivity_Ask"));
			// the claimed tier goes after the unreached one
			Assert.True(World.RunUntil(() => tiers.GetChild(1).Find("Opened").gameObject.activeSelf));
			Assert.Equal("单笔消费100元宝", World.Label(tiers.GetChild(1).gameObject, "Gold"));
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
			World.Send("GC_Sync_MD {\"m_nIdx\":175,\"m_nData\":" + claimed + "}");
		}
	}
}
