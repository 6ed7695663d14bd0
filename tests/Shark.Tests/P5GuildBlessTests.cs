using Xunit;

// The guild window's blessing tab (sub-panel 1505, GuildBlessPanel): last season's champion (the server's
// GC_RequestGuildBlessInfo: 沙城盟, 3 wins, Lanxi) and its gift (FB_GuildBlessBase 1); the champion guild's member claims
// the day's gift (CG_RequestChampionReward); once the server records the claim (mission data 241, today) its answer
// shows the gift taken. Its truce panel shows the bonus and reward of the champion's wins (FB_GuildBlessBase 103) and
// the server level's (FB_ActivityBonus); its victory button opens the win-streak rewards (303), the chief gives one.
[Collection("network")]
public class P5GuildBlessTests
{
	const string Page = "GuildMain/MainPanel/GuildBlessPanel/";

	[Fact]
	public void TheChampionGuildsMemberClaimsTheBlessing()
	{
		World.Enter();
		World.Send("GC_SyncAttr {\"ServerLevel\":69}");
		try
		{
			if (World.Find("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Guild/Close/Open/Btn") == null) World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Guild/Close/Open/Btn");
			World.WaitUI(UIInfo.GuildListPanel);
			World.Click("GuildListPanel/Btns/CreateGuildBtn");
			World.WaitUI(UIInfo.CreatGuildPanel);
			World.RunFrames(2);
			World.Type("CreatGuildPanel/NameInput", "沙城盟");
			World.Click("CreatGuildPanel/CreateBtn");
			World.WaitUI(UIInfo.GuildMain);
			World.Sent("CG_RequestGuildBlessInfo");
			World.SentDuring(0.3);
			Assert.True(World.RunUntil(() => World.Find("GuildMain/Bg1") == null));
			World.Find("GuildMain/Tabs/Grid").transform.GetChild(4).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find(Page + "GuildName") != null));
			Assert.Equal("沙城盟", World.Label(Page + "GuildName"));
			Assert.Equal("3连胜", World.Label(Page + "Victory"));
			Assert.Equal("Lanxi", World.Label(Page + "LeaderName"));
			Assert.Equal(2, World.Find(Page + "GiftScrollView/Grid").transform.childCount);
			// the truce panel: the champion's 3 wins give FB_GuildBlessBase 103's bonus and reward
			World.Click(Page + "ShutDownBtn");
			Assert.True(World.RunUntil(() => World.Find(Page + "ShutDownPanel") != null));
			Assert.Equal("三连胜：全体成员经验加成10%", World.Label(Page + "ShutDownPanel/Buff"));
			Assert.Equal("已连胜3场", World.Label(Page + "ShutDownPanel/WinInfo"));
			// and the server level's rewards (FB_ActivityBonus 69)
			Assert.Equal(3, World.Find(Page + "ShutDownPanel/ScrollView/Grid").transform.childCount);
			World.Click(Page + "ShutDownPanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.Find(Page + "ShutDownPanel") == null));

			// the victory button (its red point: the chief has rewards to give) opens the win-streak rewards (303)
			Assert.NotNull(World.Find(Page + "VictoryBtn/RedPoint"));
			World.Click(Page + "VictoryBtn");
			World.WaitUI(UIInfo.GuildBattleWSUI);
			Assert.Equal("本帮当前3连胜", World.Label("GuildBattleWSUI/WSLabel"));
			Assert.Equal(29, World.Find("GuildBattleWSUI/ScrollView/Grid").transform.childCount);
			World.Click("GuildBattleWSUI/RewardOp/AssignBtn");
			Assert.Equal("玫瑰花", World.Label("GuildBattleWSUI/RewardAssign/Reward1/Label"));
			var members = World.Find("GuildBattleWSUI/RewardAssign/ScrollView/Grid").transform;
			for (int i = 0; i < members.childCount; i++)
				if (World.Label(members.GetChild(i).gameObject, "Name") == "Qingfeng") UICamera.Click(members.GetChild(i).gameObject);
			World.Click("GuildBattleWSUI/RewardAssign/AssignBtn");
			Assert.Equal("CG_AssignGuildBattleReward {\"ItemId\":103050001,\"CharGuid\":100011}", World.Sent("CG_AssignGuildBattleReward"));
			Assert.True(World.RunUntil(() => World.TipShown(14037, "玫瑰花", "Qingfeng")));
			Assert.Null(World.Find("GuildBattleWSUI/RewardAssign/Reward2"));
			World.Click("GuildBattleWSUI/UICommonTitle/Close");
			Assert.True(World.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.GuildBattleWSUI) == null));

			World.Click(Page + "LingquBtn");
			World.Sent("CG_RequestChampionReward");
			// the server records the day's claim and answers again: the gift shows taken
			World.Send("GC_Sync_MD {\"m_nIdx\":241,\"m_nData\":" + Shark.TimeCheckHelp.CheckRefreshTime(0, Shark.ERefreshType.ERT_PerDay) + "}");
			World.Send("GC_RequestChampionReward {\"ReqType\":0}");
			Assert.True(World.RunUntil(() => World.Find(Page + "NoLingqu") != null && World.Find(Page + "LingquBtn") == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CreatGuildPanel);
			UIManager.CloseUI(UIInfo.GuildListPanel);
			UIManager.CloseUI(UIInfo.GuildBattleWSUI);
			UIManager.CloseUI(UIInfo.GuildMain);
			World.Send("GC_SyncAttr {\"ServerLevel\":0}");
			World.SentDuring(0.3);
			World.Send("GC_Sync_MD {\"m_nIdx\":241,\"m_nData\":0}");
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}
}
