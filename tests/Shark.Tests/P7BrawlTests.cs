using Shark;
using UnityEngine;
using Xunit;

// The brawl (乱斗战场): the activity hall's time-limited 乱斗战场 (FB_ActivityBase 9, its UIID 63) opens BrawlCSUI with
// the activity's time, tries (FB_CopySceneLimit 60, mission data 207), level, description and three rewards; the reward
// button claims the participation reward (CG_GetBrawlReward) and the reply takes its effect off; the enter button sends
// CG_EnterBrawlCS and the server moves the role into the brawl (scene 54). With today's tries used: a tip, nothing sent.
[Collection("network")]
public class P7BrawlTests
{
	static void OpenBrawl()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
		Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		for (int i = 0; i < items.childCount; i++)
		{
			if (World.Label(items.GetChild(i).gameObject, "Name") == "乱斗战场")
			{
				World.Click(items.GetChild(i).gameObject, "CanJoinBtn");
			}
		}
		World.WaitUI(UIInfo.BrawlCSUI);
	}

	[Fact]
	public void TheHallOpensTheBrawlItsRewardIsClaimedAndItsEnterGoesIn()
	{
		World.Enter();
		OpenBrawl();
		try
		{
			Assert.Equal("全天开放", World.Label("BrawlCSUI/Info/Time"));
			Assert.Equal("[CCD5E5]2/2[-]", World.Label("BrawlCSUI/Info/Count"));
			Assert.Equal("30", World.Label("BrawlCSUI/Info/Level"));
			Assert.Equal("经验丹", World.Label("BrawlCSUI/Reward/Item3/Name"));
			Assert.NotNull(World.Find("BrawlCSUI/RewardBtn/Effect"));
			World.Drain();
			World.Click("BrawlCSUI/RewardBtn");
			World.Sent("CG_GetBrawlReward");
			Assert.True(World.RunUntil(() => World.Find("BrawlCSUI/RewardBtn/Effect") == null));
			World.Click("BrawlCSUI/EnterBtn");
			World.Sent("CG_EnterBrawlCS");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 54 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BrawlCSUI);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	[Fact]
	public void WithTodaysTriesUsedTheEnterShowsItsTipAndSendsNothing()
	{
		World.Enter();
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		World.Send("GC_Sync_MD {\"m_nIdx\":207,\"m_nData\":" + (today * 100 + 2) + "}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(207) == today * 100 + 2));
		try
		{
			OpenBrawl();
			Assert.Equal("[FF0A0A]0[-][CCD5E5]/2[-]", World.Label("BrawlCSUI/Info/Count"));
			World.Drain();
			World.Click("BrawlCSUI/EnterBtn");
			Assert.True(World.TipShown(42004));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_EnterBrawlCS"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BrawlCSUI);
			World.Send("GC_Sync_MD {\"m_nIdx\":207,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(207) == 0));
			World.Enter();
		}
	}
}
