using Shark;
using UnityEngine;
using Xunit;

// The offline competition (离线竞技): the activity hall's time-limited 离线竞技 (FB_ActivityBase 57, its compete kind
// opens its UIID) opens OfflineCompetitionMainUI (845), which asks CG_Arena_Ask {Action 0}: the role's rank, best rank,
// honour, challenges left and four to challenge. A challenge (CG_Arena_Ask {Action 3}) takes the role into scene 57; the
// server's end there opens the end (848), whose button leaves (CG_OptOnCSEnd). A stronger opponent asks first (71418).
[Collection("network")]
public class P7OfflineCompetitionTests
{
	const string Main = "OfflineCompetitionMainUI/";

	static void OpenCompetition()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
		Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		for (int i = 0; i < items.childCount; i++)
		{
			if (World.Label(items.GetChild(i).gameObject, "Name") == "离线竞技")
			{
				World.Click(items.GetChild(i).gameObject, "CanJoinBtn");
			}
		}
		Assert.NotNull(World.WaitUI(UIInfo.OfflineCompetitionMainUI));
		Assert.Contains("\"Action\":0", World.Sent("CG_Arena_Ask"));
		Assert.True(World.RunUntil(() => World.Label(Main + "My/Rank") == "120"));
	}

	[Fact]
	public void TheHallOpensTheCompetitionAChallengeGoesInAndItsEndLeaves()
	{
		World.Enter();
		OpenCompetition();
		try
		{
			Assert.Equal("88", World.Label(Main + "My/TopRank"));
			Assert.Equal("350", World.Label(Main + "My/Honor"));
			Assert.Equal("4/5", World.Label(Main + "My/Count"));
			Assert.Equal("Mobai", World.Label(Main + "Players/Player0/Name"));
			Assert.Equal("第115名", World.Label(Main + "Players/Player2/Rank"));
			// the records (849), the latest first
			World.Click(Main + "RecordBtn");
			Assert.NotNull(World.WaitUI(UIInfo.OfflineCompetitionRecordPanel));
			Transform records = World.Find("OfflineCompetitionRecordPanel/Grid").transform;
			Assert.Equal("Mobai挑战了你，你防守成功（第120名）", records.GetChild(0).GetComponentInChildren<UILabel>().text);
			Assert.Equal("你挑战了Qingfeng，挑战成功，排名上升至第120名", records.GetChild(1).GetComponentInChildren<UILabel>().text);
			UIManager.CloseUI(UIInfo.OfflineCompetitionRecordPanel);


			World.Click(Main + "Players/Player2/PKBtn");
			Assert.Contains("\"Param\":900001", World.Sent("CG_Arena_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 57 && World.UI(UIInfo.LoadingWindow) == null, 30));

			World.Send("GC_CopySceneEnd {\"IsSuccess\":true,\"CopySceneId\":57,\"PingJi\":1,\"CopySceneParam\":100,\"RewardItemId\":[101000001],\"RewardItemCount\":[3]}");
			Assert.NotNull(World.WaitUI(UIInfo.OfflineCompetitionCopySceneEndPanel));
			Assert.True(World.RunUntil(() => World.Label("OfflineCompetitionCopySceneEndPanel/RankUp") == "排名上升至第100名"));
			World.Click("OfflineCompetitionCopySceneEndPanel/OKBtn");
			World.Sent("CG_OptOnCSEnd");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.OfflineCompetitionMainUI);
			UIManager.CloseUI(UIInfo.OfflineCompetitionCopySceneEndPanel);
			if (GameManager.gameManager.RunningScene != 10)
			{
				World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
				Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			}
			World.Enter();
		}
	}

	[Fact]
	public void AStrongerOpponentAsksFirstAndSendsNothing()
	{
		World.Enter();
		OpenCompetition();
		try
		{
			World.Drain();
			World.Click(Main + "Players/Player0/PKBtn");
			Assert.True(World.TextShown(StrDictionary.GetClientDictionaryString(71418)));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_Arena_Ask"));
		}
		finally
		{
			MessageBoxLogic.CloseBox();
			UIManager.CloseUI(UIInfo.OfflineCompetitionMainUI);
		}
	}

	// Buying challenges: the count's add button opens the buy window (847) with the tries left and those to buy; two asked
	// (its plus) send CG_Arena_Ask {Action 2} and the server's data shows the count with them ("6/7").
	[Fact]
	public void TheAddButtonBuysChallenges()
	{
		const string Buy = "BuyOfflineCompetitionCountUI/";
		World.Enter();
		OpenCompetition();
		try
		{
			World.Click(Main + "My/AddBtn");
			Assert.NotNull(World.WaitUI(UIInfo.BuyOfflineCompetitionCountUI));
			Assert.Equal("4/5", World.Label(Buy + "RestCount"));
			Assert.Equal("5", World.Label(Buy + "CanBuy"));
			World.Click(Buy + "PlusBtn");
			Assert.Equal("2", World.Label(Buy + "Num/Label"));
			World.Drain();
			World.Click(Buy + "OKBtn");
			Assert.Contains("\"Param\":2", World.Sent("CG_Arena_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Main + "My/Count") == "6/7"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BuyOfflineCompetitionCountUI);
			UIManager.CloseUI(UIInfo.OfflineCompetitionMainUI);
		}
	}

	// The best-rank rewards (846, its second tab, FB_ArenaReward type 2): the one the role's best rank (88) reaches
	// claims (CG_Arena_Ask {Action 4}) and shows claimed; the one for the best 50 stays unclaimable.
	[Fact]
	public void TheBestRankRewardIsClaimed()
	{
		const string Grid = "OfflineCompetitionRankRewardShowPanel/Grid";
		World.Enter();
		OpenCompetition();
		try
		{
			World.Click(Main + "TopRankRewardBtn");
			Assert.NotNull(World.WaitUI(UIInfo.OfflineCompetitionRankRewardShowPanel));
			Assert.True(World.RunUntil(() => World.Find(Grid) != null && World.Find(Grid).transform.childCount >= 2));
			GameObject best50 = World.Find(Grid).transform.GetChild(0).gameObject;
			GameObject best100 = World.Find(Grid).transform.GetChild(1).gameObject;
			Assert.Equal("最高排名第51-100名", World.Label(best100, "Desc"));
			Assert.False(best50.transform.Find("BtnList/LingQuBtn").GetComponent<UIButton>().isEnabled);
			World.Drain();
			World.Click(best100, "BtnList/LingQuBtn");
			Assert.Contains("\"Param\":51", World.Sent("CG_Arena_Ask"));
			Assert.True(World.RunUntil(() => best100.transform.Find("AlreadyGet").gameObject.activeSelf));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.OfflineCompetitionRankRewardShowPanel);
			UIManager.CloseUI(UIInfo.OfflineCompetitionMainUI);
		}
	}
}
