using Shark;
using Xunit;

// 贺卡 (582), the writing page's reward for three cards sent: too few sent tips 30007044; with three sent (mission data
// 370) its GetBtn sends CG_GetGreetingCardReward 2, the server's flag 49 marks it taken, and a second click tips 30007045.
[Collection("network")]
public class P6GreetingCardRewardTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/GreetingCard";
	const string Page = "GreetingCardUIRoot/MainPanel/GreetingCardPanel";

	[Fact]
	public void TheRewardForThreeCardsIsTakenOnce()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		var missions = GameManager.gameManager.MissionManager.Missions;
		int sent = missions.GetMissionDataById(EMissionDataId.MDID_SendCardTotalCount);
		World.Click(Item);
		World.WaitUI(UIInfo.GreetingCardUIRoot);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Page + "/Reward2/GetBtn") != null));
			World.Click(Page + "/Reward2/GetBtn");
			Assert.True(World.TipShown(30007044));
			World.Send("GC_Sync_MD {\"m_nIdx\":370,\"m_nData\":3}");
			Assert.True(World.RunUntil(() => missions.GetMissionDataById(EMissionDataId.MDID_SendCardTotalCount) == 3));
			World.Click(Page + "/Reward2/GetBtn");
			Assert.Contains("\"type\":2", World.Sent("CG_GetGreetingCardReward"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/Reward2/HasGot") != null));
			World.Click(Page + "/Reward2/GetBtn");
			Assert.True(World.TipShown(30007045));
		}
		finally
		{
			World.Click("GreetingCardUIRoot/UICommonTitle/Close");
			World.Send("GC_Sync_MD {\"m_nIdx\":370,\"m_nData\":" + sent + "}");
			World.Send("GC_Sync_MF {\"m_nIdx\":49,\"m_bFlag\":false}");
		}
	}
}
