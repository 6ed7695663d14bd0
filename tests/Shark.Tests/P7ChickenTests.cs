using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// 小鸡快跑 (ChickenLittle), as the player reaches it: in the event's time (the server's config) the top-right activity
// menu holds it; it opens ChickenLittleUI (3029) with the tries, level, time and description, and asks
// CG_OpenChickenLittleUI for the daily missions; the missions tab (530) lists them, a done one's claim sends
// CG_RewardChickenLittleMission and the server's answer marks it claimed.
[Collection("network")]
public class P7ChickenTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot";

	// the menu's item that holds the event (a recycled item keeps its last name, parked off screen without data)
	static void Open()
	{
		Transform menu = World.Find(Menu).transform;
		GameObject item = Enumerable.Range(0, menu.childCount).Select(i => menu.GetChild(i).gameObject)
			.First(go => go.name == "ChickenLittle" && go.GetComponent<ActivityMenuItem>().ActivityData != null);
		item.SendMessage("OnClick");
		Assert.NotNull(World.WaitUI(UIInfo.ChickenLittleUI));
	}

	static GameObject Mission(string name)
	{
		Transform grid = World.Find("ChickenLittleDailyMission/Grid").transform;
		return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).gameObject)
			.FirstOrDefault(go => go.activeSelf && World.Label(go, "Name") == name);
	}

	[Fact]
	public void TheActivityMenuOpensTheEventAndADoneMissionIsClaimed()
	{
		World.Enter();
		Open();
		try
		{
			World.Sent("CG_OpenChickenLittleUI");
			Assert.Equal("[5FFFB9]3/3", World.Label("ChickenLittleUI/Info/JoinCount"));
			Assert.Equal("[5FFFB9]40级", World.Label("ChickenLittleUI/Info/Level"));
			Assert.Equal("每日19:30-20:00", World.Label("ChickenLittleUI/Info/OpenTime"));

			World.Click("ChickenLittleUI/DailyBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ChickenLittleDailyMission));
			GameObject done = Mission("百战小鸡");
			Assert.Equal("3/3", World.Label(done, "Progress"));
			Assert.Equal("2/5", World.Label(Mission("金蛋猎手"), "Progress"));
			Assert.True(done.transform.Find("LingQuBtn").gameObject.activeSelf);

			World.Click(done, "LingQuBtn");
			Assert.Contains("\"RewardLevel\":2", World.Sent("CG_RewardChickenLittleMission"));
			Assert.True(World.RunUntil(() => Mission("百战小鸡").transform.Find("AlreadyGet").gameObject.activeSelf));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ChickenLittleDailyMission);
			World.Click("ChickenLittleUI/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ChickenLittleUI) == null));
		}
	}

	// The mystery gift tab (87): the server's points (150) against FB_ActivityChickenGift's three gifts: the first claimed,
	// the second reached (its claim sends CG_RewardChickenLittleGift and the server's answer marks it), the third not.
	[Fact]
	public void TheGiftTabShowsThePointsAndAReachedGiftIsClaimed()
	{
		const string Gifts = "ChickenLittleMysteriousGift/Gifts/";
		World.Enter();
		Open();
		try
		{
			World.Sent("CG_OpenChickenLittleUI");
			World.Click("ChickenLittleUI/GiftBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ChickenLittleMysteriousGift));
			Assert.Equal("150", World.Label("ChickenLittleMysteriousGift/Score"));
			Assert.Equal("100", World.Label(Gifts + "2/Score"));
			Assert.NotNull(World.Find(Gifts + "1/Btns/AlreadyGet"));
			Assert.NotNull(World.Find(Gifts + "3/Btns/NotReach"));
			World.Drain();
			World.Click(Gifts + "2/Btns/LingQuBtn");
			Assert.Contains("\"RewardLevel\":2", World.Sent("CG_RewardChickenLittleGift"));
			Assert.True(World.RunUntil(() => World.Find(Gifts + "2/Btns/AlreadyGet") != null && World.Find(Gifts + "2/Btns/LingQuBtn") == null));
			World.Click("ChickenLittleMysteriousGift/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ChickenLittleMysteriousGift) == null));
			// the help tab (ChickenLittleHelpTips) lists the eagle's skills and closes itself under its panel's name
			World.Click("ChickenLittleUI/HowToPlayBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ChickenLittleHelpTips));
			Assert.Equal("利爪", World.Label("ChickenLittleHelpTips/EaglePanel/Skills/Skill0/Name"));
			World.Click("ChickenLittleHelpTips/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ChickenLittleHelpTips) == null));
		}
		finally
		{
			World.Send("GC_RewardChickenLittleGift {\"ChickenLittleGiftData\":{\"MysteryGiftPoint\":150,\"MysteryGiftRewardStatus\":[1,0,0]}}");
			UIManager.CloseUI(UIInfo.ChickenLittleMysteriousGift);
			UIManager.CloseUI(UIInfo.ChickenLittleHelpTips);
			World.Click("ChickenLittleUI/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ChickenLittleUI) == null));
		}
	}

	[Fact]
	public void BelowTheEventsLevelTheMatchShowsItsTipAndAsksNothing()
	{
		World.Enter();
		try
		{
			Open();
			World.Drain();
			World.Click("ChickenLittleUI/PvpBtn");
			Assert.True(World.TipShown(1135));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestKuaFuActivityMach"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ChickenLittleUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ChickenLittleUI) == null));
		}
	}
	// At level 40 the match is sent; the server moves the role into scene 1350, where, the game not started, the main
	// player's start opens the wait room (EUIID.UI_NpcTalk); the server's room sync shows the players in it; the
	// server's end list opens the end rank, whose exit leaves (CG_OptOnCSEnd) back to town.
	[Fact]
	public void TheMatchTakesTheRoleIntoTheWaitRoom()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		int level = pool.AttrData.Level;
		try
		{
			pool.AttrData.Level = 40;
			Open();
			World.Click("ChickenLittleUI/PvpBtn");
			World.Sent("CG_RequestKuaFuActivityMach");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1350 && World.UI(UIInfo.LoadingWindow) == null, 30));
			// the role as the server creates it there: the main player's start opens the wait room
			World.Send("GC_CREATE_PLAYER {\"serverId\":1,\"guid\":100001,\"sceneInst\":6,\"sceneClass\":1350,\"dataId\":1,\"posX\":10.0,\"posZ\":20.0,\"name\":\"Lanxi\",\"nMenPai\":20,\"nLevel\":40}");
			Assert.NotNull(World.WaitUI(EUIID.UI_NpcTalk));
			World.Send("GC_ChickLittleSynchronization {\"PlayerNum\":6,\"MaxNum\":10,\"MatchTime\":0,\"IsOverTime\":false,\"IsMatchSuccess\":false}");
			Assert.True(World.RunUntil(() => World.Label("UI_NpcTalk/RoomCount") == "房间人数：6/10"));
			// the game's end: the server's list opens the end rank with the role's camp (the chickens), the longest alive first
			World.Send("GC_ChickenLittlePlayerList {\"ChickenMatchStatus\":2,\"PlayerGuid\":[100001,100002,100003],\"PlayerName\":[\"Lanxi\",\"Mobai\",\"Qingfeng\"],\"PlayerKillNum\":[0,0,3],\"PlayerIsDie\":[false,true,false],\"PlayerLiveTime\":[300,125,300],\"PlayerIntegral\":[80,40,90],\"PlayerIdentity\":[1,1,0],\"Playerhurt\":[500,200,0]}");
			Assert.NotNull(World.WaitUI(UIInfo.ChickenLittleEndRankPanel));
			Transform grid = World.Find("ChickenLittleEndRankPanel/Scroll/Grid").transform;
			Assert.Equal(2, grid.childCount);
			Assert.Equal("Lanxi", World.Label(grid.GetChild(0).gameObject, "Name"));
			Assert.Equal("500", World.Label(grid.GetChild(0).gameObject, "KillNum"));
			Assert.Equal("02：05", World.Label(grid.GetChild(1).gameObject, "LiveTime"));
			Assert.True(World.Find("ChickenLittleEndRankPanel/Win/Chicken").activeSelf);
			World.Click("ChickenLittleEndRankPanel/ExitBtn");
			Assert.Contains("\"OptRequest\":0", World.Sent("CG_OptOnCSEnd"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			pool.AttrData.Level = level;
			UIManager.CloseUI(UIInfo.ChickenLittleUI);
			UIManager.CloseUI(EUIID.UI_NpcTalk);
			UIManager.CloseUI(UIInfo.ChickenLittleEndRankPanel);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}
}
