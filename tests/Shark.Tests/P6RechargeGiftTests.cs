using Shark;
using Xunit;

// 神奖即领: while GC_ServerConfig's ActivityRecharge times run, the festival window (340) shows the recharge gift tab
// (sub-panel 1617, ReChargeActLogic): the gift of the config's award index (FB_SYHXianYuShengHuiAward 11 ->
// FB_SYHBonusByStage 5), claimable by mission data 178; claiming sends CG_TimeLimitActivity_Ask 1 and the server's 2
// marks the rewards claimed.
[Collection("network")]
public class P6RechargeGiftTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/ReChargeActLogic";

	[Fact]
	public void TheRechargeGiftTabClaimsItsGift()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		int state = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ZhuanJiaOnceLingQu);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/Recharge");
			Assert.True(World.RunUntil(() => World.Find(Page + "/Rewards/Grid") != null));
			var rewards = World.Find(Page + "/Rewards/Grid").transform;
			Assert.Equal(2, rewards.childCount);
			Assert.False(rewards.GetChild(0).Find("YiLingQu").gameObject.activeSelf);
			World.Drain();
			World.Click(Page + "/LingQuBtn");
			string sent;
			do sent = World.Sent("CG_TimeLimitActivity_Ask"); while (!sent.Contains("\"TimeLimitActivityId\":1"));
			Assert.True(World.RunUntil(() => rewards.GetChild(0).Find("YiLingQu").gameObject.activeSelf));
			Assert.Null(World.Find(Page + "/LingQuBtn"));
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
			World.Send("GC_Sync_MD {\"m_nIdx\":178,\"m_nData\":" + state + "}");
		}
	}
}
