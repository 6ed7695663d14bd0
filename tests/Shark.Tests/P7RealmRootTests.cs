using Shark;
using Xunit;

// Realm (境界), as the player reaches it: the menu's Realm item opens RealmRootUI (46) on its realm page: the role's
// realm (FB_AdvancedBase 0, 练气) and the next; the promote button sends CG_RealmPromote_Ask and the server's realm data
// (筑基) updates the page (and the main player's head board); 筑基's promotion asks 99 强化石 of the 20 in the bag: tip.
[Collection("network")]
public class P7RealmRootTests
{
	const string Page = "RealmRootUI/MainPanel/RealmPanel/";

	[Fact]
	public void TheMenuOpensTheRealmAndThePromotionIsAsked()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Realm/Close/Open/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.RealmRootUI));
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Page + "Cur/Name") != null));
			Assert.Equal("[FFFFFF]练气[-]", World.Label(Page + "Cur/Name"));
			Assert.Equal("[5FFFB9]筑基[-]", World.Label(Page + "Next/Name"));
			Assert.Equal("+200", World.Label(Page + "Next/Value1"));
			// the attributes named by their dictionary rows (FB_AdvancedBase's types 3 and 5)
			Assert.Contains("生命", World.Label(Page + "Attr/Name1"));
			Assert.Contains("攻击", World.Label(Page + "Attr/Name2"));

			World.Click(Page + "PromoteBtn");
			World.Sent("CG_RealmPromote_Ask");
			Assert.True(World.RunUntil(() => World.Label(Page + "Cur/Name") == "[5FFFB9]筑基[-]"));
			Assert.Equal("[FFB35F]金丹[-]", World.Label(Page + "Next/Name"));

			World.Click(Page + "PromoteBtn");
			Assert.True(World.TipShown(11727, "强化石"));
			// the other players' boards (GC_CREATE_PLAYER) load too
			Assert.Equal("Mobai", ((Games.LogicObj.Obj_OtherPlayer)ObjManager.Instance.FindObjCharacterInScene(2)).m_playerHeadInfo.m_LabelName.text);
		}
		finally
		{
			World.Send("GC_UpdateRealmData {\"BigLevel\":0,\"SmallLevel\":0,\"Exp\":0,\"AddExp\":0,\"IsInit\":true}");
			Assert.True(World.RunUntil(() => (int)GameManager.gameManager.PlayerDataPool.RealmData.BigLevel == 0));
			UIManager.CloseUI(UIInfo.RealmRootUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.RealmRootUI) == null));
		}
	}

	// The XiuLian tab (the third): the practice the base data gives (1, level 1) with its attributes; the level-up sends
	// CG_RealmPractice and the server's level 2 shows; level 2 asks 99 强化石 of the bag's 20: tip 11734.
	[Fact]
	public void TheXiuLianTabLevelsUpThePractice()
	{
		const string XiuLian = "RealmRootUI/MainPanel/RealmXiuLianPanel/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Realm/Close/Open/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.RealmRootUI));
		try
		{
			World.Find("RealmRootUI/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(XiuLian + "Attr/Level") != null));
			Assert.Equal("1", World.Label(XiuLian + "Attr/Level"));
			Assert.Equal("1", World.Label(XiuLian + "Tags/1/Desc/Level"));
			Assert.Equal("生命上限：", World.Label(XiuLian + "Attr/0/Name"));
			Assert.Equal("+100", World.Label(XiuLian + "Attr/0/Next"));

			World.Click(XiuLian + "Consum/LevelUpBtn");
			Assert.Contains("\"RealmPracticeId\":1", World.Sent("CG_RealmPractice"));
			Assert.True(World.RunUntil(() => World.Label(XiuLian + "Attr/Level") == "2"));

			World.Click(XiuLian + "Consum/LevelUpBtn");
			Assert.True(World.TipShown(11734));
		}
		finally
		{
			GameManager.gameManager.PlayerDataPool.RealmData.UpdateRealmPracticeData(1, 1);
			UIManager.CloseUI(UIInfo.RealmRootUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.RealmRootUI) == null));
		}
	}

	// The chapter tab (the second): chapter 1 (its targets reached, its flag 1) with its progress and its reward; the claim
	// sends CG_CombatUpGetReward_Ask and the server's flag 2 shows it claimed. Chapter 2's target (its function, 68 TunShi, locked):
	// its go button shows the function's tip.
	[Fact]
	public void TheChapterTabClaimsTheChapterReward()
	{
		const string Chapter = "RealmRootUI/MainPanel/ChapterPanel/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Realm/Close/Open/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.RealmRootUI));
		try
		{
			World.Find("RealmRootUI/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Chapter + "Progress") != null));
			Assert.Equal("进度：[5FFFB9]2[-]/2", World.Label(Chapter + "Progress"));
			Assert.Equal("第一章", World.Label(Chapter + "Left/ScrollView/Grid/1/Name"));
			Assert.Equal("领取", World.Label(Chapter + "Reward/GetBtn/Label"));

			World.Click(Chapter + "Reward/GetBtn");
			Assert.Contains("\"CurSectionID\":1", World.Sent("CG_CombatUpGetReward_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Chapter + "Reward/GetBtn/Label") == "已领取"));

			World.Click(Chapter + "Left/ScrollView/Grid/2");
			World.Click(Chapter + "Right/ScrollView/Grid/2/GoBtn");
			Assert.True(World.TipShown(30050045));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":490,\"m_nData\":1}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(490) == 1));
			UIManager.CloseUI(UIInfo.RealmRootUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.RealmRootUI) == null));
		}
	}
}
