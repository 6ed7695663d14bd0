using Xunit;

// The world map (MiniMapPanel, 41) from the HUD minimap's map button: the scene's targets (FB_MiniMap), the world
// page's scenes (FB_SceneClass.WorldMap); a scene too high for the role shows 11002, another sends CG_WorldTrans and
// the server's GC_WorldTrans / GC_ENTER_SCENE load it.
[Collection("network")]
public class P1SceneTests
{
	const string Map = "MiniMapUI";

	static void OpenWorldPage()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/MapBtn");
		World.WaitUI(UIInfo.MiniMapUI);
		Assert.Equal("野猪", World.Label(Map + "/Zone/Targets/Grid/TargetItem/UnSelectedBg/Name"));
		World.Click(Map + "/SwitchPageBtn");
	}

	[Fact]
	public void ASceneTooHighForTheRoleShowsItsLevel()
	{
		OpenWorldPage();
		Assert.Equal("云梦泽", World.Label(Map + "/World/Scroll/Scenes/Btn_3/Gray/Name"));
		World.Click(Map + "/World/Scroll/Scenes/Btn_3");
		Assert.True(World.TextShown(StrDictionary.GetClientDictionaryString(11002, Utils.GetLvlString(60, true))));
		World.Click(Map + "/CloseBtn");
		Assert.Null(World.UI(UIInfo.MiniMapUI));
	}

	[Fact]
	public void AnotherSceneOfTheWorldPageIsRequestedAndEntered()
	{
		OpenWorldPage();
		Assert.Equal("落霞谷", World.Label(Map + "/World/Scroll/Scenes/Btn_2/Normal/Name"));
		// the scene buttons take one click in two seconds
		World.RunUntil(() => false, 2.2);
		World.Click(Map + "/World/Scroll/Scenes/Btn_2");
		try
		{
			Assert.Equal("CG_WorldTrans {\"SceneId\":11}", World.Sent("CG_WorldTrans"));
			World.Sent("CG_ENTER_SCENE_OK", 30);
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11, 30));
		}
		finally
		{
			// back to the scene the other tests play in, as the server would move the role
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0}");
			World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30);
			World.RunFrames(30);
		}
	}

	// A scene change the server makes with the fly effect (GC_ENTER_SCENE sceneeffecttype 1 into 落霞谷, FB_SceneClass
	// ChangeSceneFlyEffect): the main player's ChangeSceneEffect shows the cloud effect (LoadingEffectLogic,
	// UIInfo.LoadingEffect) over the load, with its progress; the HUD's mask closes it (EUIID.CloseSceneUI) once back
	// and the scene's name shows (MiniMapTip).
	[Fact]
	public void AFlyingSceneChangeShowsTheCloudsUntilTheSceneIsEntered()
	{
		World.Enter();
		try
		{
			World.Send("GC_ENTER_SCENE {\"sceneclass\":11,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":30.0,\"posZ\":40.0,\"sceneeffecttype\":1}");
			UnityEngine.GameObject clouds = World.WaitUI(UIInfo.LoadingEffect);
			Assert.True(World.RunUntil(() => World.Find("LoadingEffect/Progress") != null, 30));
			Assert.EndsWith("%", World.Label(clouds, "Progress"));
			World.Sent("CG_ENTER_SCENE_OK", 30);
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && World.UI(UIInfo.LoadingEffect) == null, 30));
			// the HUD's mask, faded in, fires Event_InitMiniMapTip: the no-limit UI shows the scene's name
			Assert.True(World.RunUntil(() => World.Find("NoLimitUI/Top/MiniMapTip/BgIcon/Label") != null));
			Assert.Equal("[FFE281FF]落霞谷", World.Label("NoLimitUI/Top/MiniMapTip/BgIcon/Label"));
		}
		finally
		{
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0}");
			World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30);
			World.RunFrames(30);
		}
	}

	// The target list's go-to button walks the role to the picked target (the NPC page's guard: AutoSearch, CG_MOVE,
	// arrival, the NPC selected, a copy-scene refusal shown in his dialog); none picked: tip 11005.
	[Fact]
	public void TheGoToButtonWalksToThePickedTarget()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/MapBtn");
		World.WaitUI(UIInfo.MiniMapUI);
		try
		{
			World.Click(Map + "/Zone/GoToBtn");
			Assert.True(World.TipShown(11005));
			World.Click(Map + "/Zone/Tabs/0");
			Assert.Equal("城门守卫", World.Label(Map + "/Zone/Targets/Grid/TargetItem/UnSelectedBg/Name"));
			World.Click(Map + "/Zone/Targets/Grid/TargetItem");
			World.Click(Map + "/Zone/GoToBtn");
			Assert.True(World.RunUntil(() => GameManager.gameManager.AutoSearch.IsAutoSearching));
			Assert.Contains("\"SceneId\":10", World.Sent("CG_MOVE"));
			Assert.True(World.RunUntil(() => ObjManager.Instance.MainPlayer.IsMoving));
			// the role walks the straight line there and stops (CG_StopMove) beside the NPC (1.8); the search ends on arrival
			Assert.True(World.RunUntil(() => !GameManager.gameManager.AutoSearch.IsAutoSearching, 30));
			World.Sent("CG_StopMove");
			Assert.True(MyUtility.GetDistance2D(ObjManager.Instance.MainPlayer.Position, new UnityEngine.Vector3(20f, 0f, 30f)) < 2.5f);
			// there the guard the server put (GC_CREATE_NPC, FB_SceneNpc 3001's NPC) is selected: his dialog opens
			Assert.Equal(1101, ObjManager.Instance.MainPlayer.SelectTarget.BaseAttr.RoleBaseID);
			World.WaitUI(UIInfo.NpcDialogUI);
			Assert.Equal("城门守卫", World.Label("NpcDialogUI/Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomLeft/NpcInfo/Name"));
			// a copy-scene request refused beside him (GC_RetRequestCopyScene): the reason is his text, the script a choice
			World.Send("GC_RetRequestCopyScene {\"NotTeamLeader\":true,\"IdObj\":301,\"IdScript\":7001}");
			Assert.True(World.RunUntil(() => World.Label("NpcDialogUI/Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomLeft/NpcInfo/DefaultText") == StrDictionary.GetClientDictionaryString(8544) + "\n"));
			Assert.Equal(StrDictionary.GetClientDictionaryString(2030525), World.Label("NpcDialogUI/Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/SectionBoard/Selections/0/Label"));
			World.Click("NpcDialogUI/Anchor/BG_UI_NPCduihua_ani_01/kongzhi/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.NpcDialogUI) == null));
		}
		finally
		{
			GameManager.gameManager.AutoSearch.Stop();
			UIManager.CloseUI(UIInfo.MiniMapUI);
		}
	}
}
