using Shark;
using Xunit;

// 累计充值: while GC_ServerConfig's TotalRecharge times run, the festival window (340) shows the total recharge tab
// (sub-panel 1622, RechargeAndConsumePanel 103): the term's tiers (FB_SYHRechargeAndConsumeReward 1: 100 reached with 300
// recharged, 500 not); claiming the 100 tier sends CG_RechargeAndConsumeActivity_Ask 103 and the server's bit marks it.
[Collection("network")]
public class P6TotalRechargeTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/TotalRecharge";

	[Fact]
	public void TheTotalRechargeTabClaimsAReachedTier()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		int claimed = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_BUGIFT_TOTAL_RECORD);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/TotalRecharge");
			Assert.True(World.RunUntil(() => World.Find(Page + "/ScrollView/Grid") != null));
			Assert.Equal("300", World.Label(Page + "/LabelInfo/Num"));
			var tiers = World.Find(Page + "/ScrollView/Grid").transform;
			Assert.Equal(2, tiers.childCount);
			Assert.Equal("累计充值100元宝", World.Label(tiers.GetChild(0).gameObject, "Gold"));
			Assert.Equal("去充值", World.Label(tiers.GetChild(1).gameObject, "NoOpen/Label"));
			World.Drain();
			World.Click(tiers.GetChild(0).gameObject, "CanOpen");
			string sent = World.Sent("CG_RechargeAndConsumeActivity_Ask");
			Assert.Contains("\"BaseId\":103", sent);
			// the claimed tier goes after the unreached one
			Assert.True(World.RunUntil(() => tiers.GetChild(1).Find("Opened").gameObject.activeSelf));
			Assert.Equal("累计充值100元宝", World.Label(tiers.GetChild(1).gameObject, "Gold"));
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
			World.Send("GC_Sync_MD {\"m_nIdx\":63,\"m_nData\":" + claimed + "}");
		}
	}
}
