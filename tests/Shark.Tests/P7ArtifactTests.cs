using Shark;
using UnityEngine;
using Xunit;

// 神器 (artifacts), as the player reaches it: the bottom-right menu's 神器 opens ArtifactUI (230) on the 箭魂 class,
// the artifact in front with its neighbour; the 魔魂 tab shows the ones owned (the login data) and the one carried;
// carrying the next sends CG_SelectArtifact_Ask and the server's answer marks it carried; a third shows tip 71017.
[Collection("network")]
public class P7ArtifactTests
{
	const string Info = "ArtifactUI/MainPanel/Info/";

	static void Open()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Artifact/Close/Open/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.ArtifactUI));
		Assert.Equal("后羿弓", World.Label(Info + "Center/Name"));
		Assert.Equal("落日弓", World.Label(Info + "RightPanel/Name"));
		World.Click("ArtifactUI/Tabs/4");
		Assert.Equal("噬魂", World.Label(Info + "Center/Name"));
		Assert.NotNull(World.Find(Info + "Center/Ladder/Select/Arrow"));
	}

	static void Close()
	{
		World.Click("ArtifactUI/CloseBtn");
		Assert.True(World.RunUntil(() => World.UI(UIInfo.ArtifactUI) == null));
	}

	[Fact]
	public void TheMenuShowsTheArtifactsAndTheNextIsCarried()
	{
		World.Enter();
		Open();
		try
		{
			Assert.Equal("血饮", World.Label(Info + "RightPanel/Name"));
			Assert.Null(World.Find(Info + "RightPanel/Ladder/Select/Arrow"));
			World.Click(Info + "RightPanel/SelectBtn");
			Assert.Contains("\"Id\":402", World.Sent("CG_SelectArtifact_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Info + "RightPanel/Ladder/Select/Arrow") != null));
		}
		finally
		{
			World.Send("GC_SelectArtifact_Ret {\"Id\":402,\"IsSelect\":false}");
			Assert.True(World.RunUntil(() => !GameManager.gameManager.PlayerDataPool.ArtifactData.SelectList.Contains(402)));
			Close();
		}
	}

	[Fact]
	public void WithTwoCarriedAThirdShowsItsTipAndAsksNothing()
	{
		World.Enter();
		World.Send("GC_SelectArtifact_Ret {\"Id\":403,\"IsSelect\":true}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.ArtifactData.SelectList.Contains(403)));
		Open();
		try
		{
			World.Drain();
			World.Click(Info + "RightPanel/SelectBtn");
			Assert.True(World.TipShown(71017));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_SelectArtifact_Ask"));
		}
		finally
		{
			World.Send("GC_SelectArtifact_Ret {\"Id\":403,\"IsSelect\":false}");
			Assert.True(World.RunUntil(() => !GameManager.gameManager.PlayerDataPool.ArtifactData.SelectList.Contains(403)));
			Close();
		}
	}

	[Fact]
	public void TheSwordSoulLevelsUpAndThenLacksItsItems()
	{
		const string Unit = "ArtifactUI/UnitLogic/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Artifact/Close/Open/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.ArtifactUI));
		try
		{
			World.Click("ArtifactUI/Tabs/1");
			World.Click(Info + "Center/Btn");
			Assert.Equal("1", World.Label(Unit + "Labels/LevelLabel"));
			Assert.Equal("2", World.Label(Unit + "Labels/NextLevel"));
			Assert.Equal("神器升到对应等级解锁技能", World.Find(Unit + "Labels").transform.Find("UnLockSkillDesc").GetComponent<UILabel>().text);
			World.Click(Unit + "Btns/LevelUpButton");
			Assert.Contains("\"Id\":1", World.Sent("CG_ArtifactLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Unit + "Labels/LevelLabel") == "2"));

			// level 2 asks 99 of an item the bag holds 5 of
			World.Drain();
			World.Click(Unit + "Btns/LevelUpButton");
			Assert.True(World.TipShown(11718));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_ArtifactLevelUp_Ask"));
		}
		finally
		{
			World.Send("GC_ArtifactLevelUp_Ret {\"vUnit\":{\"Id\":1,\"Level\":1}}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.ArtifactData.GetArtifactUnitById(1).Level == 1));
			UIManager.CloseUI(UIInfo.ArtifactUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ArtifactUI) == null));
		}
	}

	// The unowned bow's detail goes to its copy scene (CG_RequestArtifactCopyScene, after the attributes' tip 249); the server's GC_StartArtifactCopyScene
	// names the artifact, which the HUD's copy-scene panel shows. 穿云弓 asks level 50: tip 24015.
	static void OpenUnit(string name, int rightClicks)
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Artifact/Close/Open/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.ArtifactUI));
		for (int i = 0; i < rightClicks; i++)
		{
			string before = World.Label(Info + "Center/Name");
			World.Click(Info + "RightPanel/Btn");
			Assert.True(World.RunUntil(() => World.Label(Info + "Center/Name") != before));
		}
		Assert.Equal(name, World.Label(Info + "Center/Name"));
		World.Click(Info + "Center/Btn");
		Assert.DoesNotContain("#{", World.Label("ArtifactUI/UnitLogic/Labels/ArtifactDesc"));
		World.Drain();
		World.Click("ArtifactUI/UnitLogic/Btns/DesGotoCopySceneBtn");
	}

	static void EnterBowsCopyScene()
	{
		OpenUnit("落日弓", 1);
		// below 落日弓's recommended attributes (FB_AttributeLess 1) the tip (249) asks first; its enter goes on
		World.WaitUI(UIInfo.TipEnterCopySceneUILogic);
		Assert.Contains("5000", World.Label("TipEnterCopySceneUILogic/Attack/Value"));
		World.Click("TipEnterCopySceneUILogic/EnterBtn");
		Assert.Contains("\"ArtifactId\":202", World.Sent("CG_RequestArtifactCopyScene"));
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.CopySceneId == 300 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null
			&& World.Label("UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel/MainPanel/CopyScenePanel/ArtifactCopyScene/Title") == "神器副本", 30));
	}

	static void BackToTown()
	{
		UIManager.CloseUI(UIInfo.ArtifactUI);
		UIManager.CloseUI(UIInfo.PveCopyEndUI);
		World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.Enter();
	}

	[Fact]
	public void TheUnownedBowsCopySceneIsEnteredAndTheHudShowsIt()
	{
		World.Enter();
		try
		{
			EnterBowsCopyScene();
			// the server's end (won): the end window's artifact page counts down; a click on the window leaves
			World.Send("GC_ArtifactCopySceneEnd {\"Win\":true,\"ArtifactId\":202}");
			Assert.NotNull(World.WaitUI(UIInfo.PveCopyEndUI));
			Assert.True(World.RunUntil(() => World.Label("PveCopyEndUI/MainPanel/ArtifactWin/Exit") == "返回(10)"));
			World.Drain();
			World.Click("PveCopyEndUI/Mask");
			World.Sent("CG_OptOnCSEnd");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			// the won destiny's window (3057) opens after the loading; a click flies it off and it closes itself
			Assert.NotNull(World.WaitUI(UIInfo.GetNewArtifact));
			Assert.Equal("巨门", World.Label("GetNewArtifact/Move/Hide/Name"));
			// it flies to the HUD's node of FB_FunctionBase 519 (UIName/MovePath); the main mission it walks on after opens no UI
			System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
			Application.LogCallback keep = (text, stack, type) => { if (type == LogType.Error && (text.Contains("FB_FunctionBase") || text.StartsWith("ShowUI"))) errors.Add(text); };
			Application.logMessageReceived += keep;
			World.Click("GetNewArtifact/Mask");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.GetNewArtifact) == null));
			Application.logMessageReceived -= keep;
			Assert.Empty(errors);
			// the ShenWang trial's answer (Ret_Type 2) sets artifact 205 new and shows it as EaseWindow.EW_ArtifactNew: the same window, which takes the id
			int shown = GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId;
			World.Send("GC_OpenShenWangShiLian {\"Ret_Type\":2}");
			Assert.NotNull(World.WaitUI(UIInfo.GetNewArtifact));
			Assert.Equal(-1, GameManager.gameManager.PlayerDataPool.ArtifactData.GetNewArtifactId);
			UIManager.CloseUI(UIInfo.GetNewArtifact);
			GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId = shown;
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GetNewArtifact);
			BackToTown();
		}
	}

	// The copy scene lost: the end window's lose page (its lose background) counts down; a click on it leaves.
	[Fact]
	public void TheLostCopySceneShowsTheLosePageWhichLeaves()
	{
		World.Enter();
		try
		{
			EnterBowsCopyScene();
			World.Send("GC_ArtifactCopySceneEnd {\"Win\":false,\"ArtifactId\":202}");
			Assert.NotNull(World.WaitUI(UIInfo.PveCopyEndUI));
			Assert.True(World.RunUntil(() => World.Label("PveCopyEndUI/MainPanel/ArtifactLose/Exit") == "返回(10)"));
			Assert.NotNull(World.Find("PveCopyEndUI/MainPanel/LoseBg"));
			Assert.Null(World.Find("PveCopyEndUI/MainPanel/ArtifactWin"));
			World.Drain();
			World.Click("PveCopyEndUI/Mask");
			Assert.Contains("\"OptRequest\":0", World.Sent("CG_OptOnCSEnd"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			BackToTown();
		}
	}

	// A lost copy scene wins no destiny: the way back opens no new-destiny window (3057).
	[Fact]
	public void TheLostCopySceneGivesNoNewDestiny()
	{
		World.Enter();
		try
		{
			EnterBowsCopyScene();
			World.Send("GC_ArtifactCopySceneEnd {\"Win\":false,\"ArtifactId\":202}");
			Assert.NotNull(World.WaitUI(UIInfo.PveCopyEndUI));
			Assert.True(World.RunUntil(() => World.Find("PveCopyEndUI/MainPanel/ArtifactLose/Exit") != null));
			World.Click("PveCopyEndUI/Mask");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			Assert.False(World.RunUntil(() => World.UI(UIInfo.GetNewArtifact) != null, 2));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GetNewArtifact);
			BackToTown();
		}
	}

	[Fact]
	public void TheBowAboveTheRolesLevelShowsItsTip()
	{
		World.Enter();
		try
		{
			OpenUnit("穿云弓", 2);
			Assert.True(World.TipShown(24015, 50));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestArtifactCopyScene"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ArtifactUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ArtifactUI) == null));
		}
	}

	// 神器认主: the welfare hall's ShenQiRenZhu tab (sub-panel 103) lists 落日弓's targets; the reached one's claim sends
	// CG_ShenQiRenZhu_Ask and the server's answer marks it claimed; the locked 穿云弓 tab opens its condition (510)
	[Fact]
	public void TheWelfareHallsArtifactTargetsAreClaimedAndALockedOneTellsItsCondition()
	{
		const string Page = "FuLiPanel/MainPanelInfo/ShenQiRenZhuPanel/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/FuLi");
		Assert.NotNull(World.WaitUI(UIInfo.FuLiPanel));
		try
		{
			World.Click("FuLiPanel/Scrollview/Grid/ShenQiRenZhu/UnActive");
			Assert.True(World.RunUntil(() => World.Find(Page + "ScrollView/Table/Tag[1]/CanOpen") != null));
			Assert.Equal("角色等级达到30级", World.Label(Page + "ScrollView/Table/Tag[1]/Desc"));
			Assert.Equal("[0/2]", World.Label(Page + "DownInfo/Label3"));
			World.Drain();
			World.Click(Page + "ScrollView/Table/Tag[1]/CanOpen");
			Assert.Contains("\"Index\":101", World.Sent("CG_ShenQiRenZhu_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "DownInfo/Label3") == "[1/2]"));
			Assert.Equal("已领取", World.Label(Page + "ScrollView/Table/Tag[2]/Opened"));

			World.Click(Page + "TabList/Tab[2]/UnActive");
			Assert.NotNull(World.WaitUI(UIInfo.OpenShenQiRenZhuTip));
			Assert.Equal("激活落日弓后开启穿云弓的认主", World.Label("OpenShenQiRenZhuTip/WarnLabel"));
			World.Click("OpenShenQiRenZhuTip/OKBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.OpenShenQiRenZhuTip) == null));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":998,\"m_nData\":0}");
			UIManager.CloseUI(UIInfo.OpenShenQiRenZhuTip);
			World.Click("FuLiPanel/Panel/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.FuLiPanel) == null));
		}
	}
}
