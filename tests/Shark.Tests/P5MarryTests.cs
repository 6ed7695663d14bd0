using Xunit;

// Marry: the bottom-right menu's marry item opens the marriage window (519) on its info page (sub-panel 1): the role
// (unmarried) and the empty partner's seat, the marriage days and token level of the unmarried; the page asks for the
// partner's hair (CG_UpdatePartnerHairInfo_Ask); its buttons open the marriage steps (405), the anniversary's rewards (406)
// and the marriage titles (520). Its token tab (sub-panel 2): activating without the token shows its
// tip; with the token (a server's gift) it sends CG_ActiveMarryXinWu_Ask and the active token shows its level-up button.
[Collection("network")]
public class P5MarryTests
{
	const string Page = "MarryInfoUILogic/MainPanel/MarryInfoPanel";

	[Fact]
	public void TheMenusMarryItemShowsTheInfoPage()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Marry/Close/Open/Btn");
			World.WaitUI(UIInfo.MarryInfoUILogic);
			Assert.True(World.RunUntil(() => World.Find(Page + "/Name2") != null, 5));
			Assert.Equal("CG_UpdatePartnerHairInfo_Ask {}", World.Sent("CG_UpdatePartnerHairInfo_Ask"));
			Assert.Equal("Lanxi", World.Label(Page + "/Name2"));
			Assert.Equal("虚位以待", World.Label(Page + "/Name1"));
			Assert.Equal("尚未成婚", World.Label(Page + "/Days"));
			Assert.Equal("信物未激活", World.Label(Page + "/XinWuLevel"));
			Assert.Equal("寻找红娘", World.Label(Page + "/Btn/Label"));
			// the page's 结婚流程 (405), 纪念日 (406) and 称号 (520) windows
			World.Click(Page + "/FlowBtn");
			World.WaitUI(UIInfo.JieHunLiuCheng);
			Assert.Equal("第一步：与心仪之人组队，到红娘处提亲", World.Label("JieHunLiuCheng/Steps/Step1/Label"));
			World.Click("JieHunLiuCheng/CloseBtn");
			World.Click(Page + "/JiNianRiBtn");
			World.WaitUI(UIInfo.MarryJiNianRi);
			Assert.Equal(103050004, World.Find("MarryJiNianRi/Rewards/Item0").GetComponent<UIItemCtrl>().Item.ItemId);
			World.Click("MarryJiNianRi/CloseBtn");
			World.Click(Page + "/TitleBtn");
			World.WaitUI(UIInfo.MarryTitlePanel);
			Assert.Equal("信物阶段：0/2", World.Label("MarryTitlePanel/ScrollView/Grid/Item(Clone)[2]/Step"));
			World.Click("MarryTitlePanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.Find(Page + "/Name2") != null, 5));

			World.Find("MarryInfoUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			const string XinWu = "MarryInfoUILogic/MainPanel/MarryXinWuPanel/LevelUpPanel";
			Assert.True(World.RunUntil(() => World.Find(XinWu + "/UnLockBtn") != null, 5));
			Assert.Null(World.Find(XinWu + "/LevelUpBtn"));
			Assert.Equal("Lv.0", World.Label("MarryInfoUILogic/MainPanel/MarryXinWuPanel/Level"));
			World.Click(XinWu + "/UnLockBtn");
			Assert.True(World.TipShown(2030436));
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000091,\"ItemId\":103050004,\"ItemCount\":1}],\"IsNoTip\":true}");
			World.RunFrames(5);
			World.Click(XinWu + "/UnLockBtn");
			Assert.Equal("CG_ActiveMarryXinWu_Ask {\"Itemid\":103050004}", World.Sent("CG_ActiveMarryXinWu_Ask"));
			Assert.True(World.RunUntil(() => World.Find(XinWu + "/LevelUpBtn") != null, 5));
			Assert.Null(World.Find(XinWu + "/UnLockBtn"));
			Assert.Equal("Lv.1", World.Label("MarryInfoUILogic/MainPanel/MarryXinWuPanel/Level"));
		}
		finally
		{
			World.Click("MarryInfoUILogic/UICommonTitle/Close");
			World.RunFrames(2);
		}
	}

	// a married role (GC_MarrySuccess typed on the server): the info page names the partner and, its gift box (sent on
	// entering in GC_UserBaseData) not bought, shows the gift box hint
	[Fact]
	public void AMarriedRolesInfoPageShowsThePartnerAndTheGiftBoxHint()
	{
		World.Enter();
		World.Send("GC_MarrySuccess {\"PartnerName\":\"Qingyue\",\"PartnerGuid\":200001,\"lParam\":0}");
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Marry/Close/Open/Btn");
			World.WaitUI(UIInfo.MarryInfoUILogic);
			Assert.True(World.RunUntil(() => World.Find(Page + "/GiftBoxInfo") != null, 5));
			Assert.Equal("Qingyue", World.Label(Page + "/Name1"));
		}
		finally
		{
			World.Click("MarryInfoUILogic/UICommonTitle/Close");
			World.Send("GC_MarrySuccess {\"PartnerName\":\"\",\"PartnerGuid\":0,\"lParam\":0}");
			World.RunFrames(2);
		}
	}
	// 完美情人 (524) from the activity menu while the server's LoveCharm activity runs: its charm page (2401) with the rank
	// rewards of FB_CharmLoveRankRewardBase and the role's place in the women's list (CG_RankListAsk 0), the full list (its
	// own row tipped); the romance page (2402): the love points' rewards and the day's missions; a reward taken
	// (CG_ReceiveMarryReward)
	[Fact]
	public void ThePerfectLoverActivityShowsTheCharmRankAndTakesARomanceReward()
	{
		const string P = "MarryLoverActivityPanel/MainPanel/";
		const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/MarryPerfectLover";
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		try
		{
			World.WaitUI(UIInfo.MarryLoverActivityPanel);
			World.Click("MarryLoverActivityPanel/TabList/1/sp1/btn");
			Assert.True(World.RunUntil(() => World.Find(P + "MarryCharmRank/MyRank") != null
				&& World.Label(P + "MarryCharmRank/MyRank") == "2", 5));
			Assert.Equal("CG_RankListAsk {\"Id\":1,\"Group\":0}", World.Sent("CG_RankListAsk"));
			Assert.Equal("CG_RankListAsk {\"Id\":0,\"Group\":0}", World.Sent("CG_RankListAsk"));
			Assert.Equal("300", World.Label(P + "MarryCharmRank/MyCharm"));
			Assert.Equal("第1名", World.Label(P + "MarryCharmRank/RewardGrid/RankReward(Clone)/Label"));
			World.Click(P + "MarryCharmRank/FemaleBtn");
			Assert.True(World.RunUntil(() => World.Find(P + "MarryCharmRank/RankPanel/Grid/RankItem") != null, 5));
			Assert.Equal("Qingyue", World.Label(P + "MarryCharmRank/RankPanel/Grid/RankItem/Name"));
			World.Click(P + "MarryCharmRank/RankPanel/Grid/RankItem[2]");
			Assert.True(World.TipShown(2030201));

			World.Click("MarryLoverActivityPanel/TabList/2/sp1/btn");
			Assert.True(World.RunUntil(() => World.Find(P + "MarryMission/MyPoints") != null, 5));
			Assert.Equal("60", World.Label(P + "MarryMission/MyPoints"));
			Assert.Equal("给伴侣赠送鲜花（1/3）", World.Label(P + "MarryMission/TargetScrollView/Grid/TargetItem(Clone)/Desc"));
			Assert.Equal("浪漫值达到50", World.Label(P + "MarryMission/RewardScrollView/Grid/RewardItem(Clone)/Title"));
			World.Click(P + "MarryMission/RewardScrollView/Grid/RewardItem(Clone)/CanReward");
			Assert.Equal("CG_ReceiveMarryReward {\"RewardType\":2}", World.Sent("CG_ReceiveMarryReward"));
			Assert.True(World.RunUntil(() => World.Find(P + "MarryMission/RewardScrollView/Grid/RewardItem(Clone)/CanReward") == null, 5));
			World.Click("MarryLoverActivityPanel/CloseBtn");
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MarryLoverActivityPanel);
		}
	}

	// the romance page open, the server's new day brings fewer missions (GC_MarryMissionData): the page lists only them
	[Fact]
	public void TheRomancePageDropsTheRowsOfMissionsNoLongerSent()
	{
		const string P = "MarryLoverActivityPanel/MainPanel/MarryMission/TargetScrollView/Grid/";
		const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/MarryPerfectLover";
		const string Data = "GC_MarryMissionData {\"MarryMissionData\":{\"MarryMissionUnits\":[{\"MissionId\":1,\"TargetNum\":3,\"CompTimes\":1,\"DataId\":1}{0}]},"
			+ "\"MarryRewardData\":{\"MarryLovePoints\":60,\"MarryRewardState\":[1,0,0]}}";
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		try
		{
			World.WaitUI(UIInfo.MarryLoverActivityPanel);
			World.Click("MarryLoverActivityPanel/TabList/2/sp1/btn");
			Assert.True(World.RunUntil(() => World.Find(P + "TargetItem(Clone)[2]") != null, 5));
			World.Send(Data.Replace("{0}", ""));
			Assert.Equal("给伴侣赠送鲜花（1/3）", World.Label(P + "TargetItem(Clone)/Desc"));
			Assert.Null(World.Find(P + "TargetItem(Clone)[2]"));
		}
		finally
		{
			World.Send(Data.Replace("{0}", ",{\"MissionId\":2,\"TargetNum\":3,\"CompTimes\":3,\"DataId\":2}"));
			UIManager.CloseUI(UIInfo.MarryLoverActivityPanel);
		}
	}
}
