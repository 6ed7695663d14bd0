using Xunit;

// Blood: the skill bar's blood-awaken button (function 60) checks the scene first; the city (FB_SceneClass row 10,
// no CanBloodAwake) forbids awakening, so the click shows its tip and sends nothing; in 落霞谷 (11, CanBloodAwake) it asks
// the server (CG_ActiveBloodAwaken_Ask; the server's GC_ShowBloodTips had opened the blood guide BZYTipsUI, which the button
// closes), whose GC_BroadCastAttr awakens blood 1 (FB_BloodPossessed): the awakening's
// show (BloodShowUI, 257) opens, and its button closes it and opens the blood function's new-skill window (FB_FunctionBase
// 60's UIId, 292); the awakened role may not fly (tip 3422). The HUD menu's blood item opens the bloodline window (330) on its level-up tab (sub-panel
// 2701): the level-up button shows the pills to decompose and their exp; decomposing asks the server
// (CG_BloodDecompose_Ask), whose reply raises the bloodline's level.
[Collection("network")]
public class P4BloodTests
{
	[Fact]
	public void TheBloodButtonInASceneThatForbidsAwakeningShowsItsTip()
	{
		World.Enter();
		World.Drain();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/layermask/BloodBtn");
		Assert.True(World.TipShown(1662382));
		Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_ActiveBloodAwaken_Ask "));

		Games.LogicObj.Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
		World.Send("GC_ENTER_SCENE {\"sceneclass\":11,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && World.UI(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(30);
		try
		{
			World.Send("GC_ShowBloodTips {}");
			World.WaitUI(UIInfo.BZYTipsUI);
			Assert.Equal(StrDictionary.GetClientDictionaryString(1400003), World.Label("BZYTipsUI/GameObject/Arrow/Label"));
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/layermask/BloodBtn");
			Assert.Null(World.UI(UIInfo.BZYTipsUI));
			Assert.Equal("CG_ActiveBloodAwaken_Ask {}", World.Sent("CG_ActiveBloodAwaken_Ask"));
			Assert.True(World.RunUntil(() => player.BloodAwakenId == 1));
			World.WaitUI(UIInfo.BloodShowUI);
			Assert.Equal(StrDictionary.GetClientDictionaryString(14523), World.Label("BloodShowUI/ModelPanel/Right/Label"));
			World.Click("BloodShowUI/btn");
			Assert.Null(World.UI(UIInfo.BloodShowUI));
			World.WaitUI(UIInfo.TipGetSkillLogic);
			Assert.Equal("血脉觉醒", World.Label("TipGetSkillLogic/Hide/Name"));
			UIManager.CloseUI(UIInfo.TipGetSkillLogic);
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/BtnGrid/FlyBtn");
			Assert.True(World.TipShown(3422));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BZYTipsUI);
			UIManager.CloseUI(UIInfo.BloodShowUI);
			UIManager.CloseUI(UIInfo.TipGetSkillLogic);
			// the awakening's end, and the server moves the role back to the city
			World.Send("GC_BroadCastAttr {\"ObjId\":1,\"ActiveBloodAwakenId\":-1}");
			World.RunUntil(() => player.BloodAwakenId == -1);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0}");
			World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30);
			World.RunFrames(30);
		}
	}

	[Fact]
	public void TheBloodWindowsDecomposeRaisesTheBloodlinesLevel()
	{
		const string Tab = "BloodCultureLogic/MainPanelInfo/BloodLevelUpPanel/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Blood/Close/Open/Btn");
		World.WaitUI(UIInfo.BloodCultureLogic);
		try
		{
			Assert.Equal("Lv.0", World.Label(Tab + "Exp/Level"));
			Assert.Equal("+50", World.Label(Tab + "Attr/NextAttack"));
			World.Click(Tab + "FenJie/CloseBtn");
			World.Click(Tab + "Bottom/LevelBtn");
			Assert.Equal("5", World.Label(Tab + "FenJie/Items/Item1/Count"));
			Assert.Equal("50", World.Label(Tab + "FenJie/Money"));
			World.Click(Tab + "FenJie/DeBtn");
			Assert.Equal("CG_BloodDecompose_Ask {}", World.Sent("CG_BloodDecompose_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Exp/Level") == "Lv.1"));
			Assert.Equal("50", World.Label(Tab + "Attr/Attack"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BloodCultureLogic);
			World.Send("GC_BloodDecompose_Ret {\"Level\":0,\"Exp\":0}");
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000004,\"ItemId\":103000600,\"ItemCount\":5}],\"IsNoTip\":true}");
		}
		World.RunFrames(2);
		Assert.Null(World.UI(UIInfo.BloodCultureLogic));
	}

	[Fact]
	public void TheBloodWindowsMixTabMixesTheFirstBloodline()
	{
		const string Tab = "BloodCultureLogic/MainPanelInfo/BloodMixPanel/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Blood/Close/Open/Btn");
		World.WaitUI(UIInfo.BloodCultureLogic);
		try
		{
			World.Find("BloodCultureLogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Tab + "MixBtn") != null));
			Assert.Equal("少阳脉", World.Label(Tab + "Left/XingPanel/BtnList/Btn1/Label"));
			Assert.Equal("太阴脉", World.Label(Tab + "Left/XingPanel/BtnList/Btn2/Label"));
			Assert.Equal("+30", World.Label(Tab + "Attrs/Name0/Value"));
			World.Click(Tab + "Left/XingPanel/BtnList/Btn2/Sprite");
			Assert.Equal("[FF5D6B]血脉等级： 0/1", World.Label(Tab + "Limit/Level"));
			Assert.Null(World.Find(Tab + "MixBtn"));
			World.Click(Tab + "Left/XingPanel/BtnList/Btn1/Sprite");
			World.Click(Tab + "MixBtn");
			Assert.Equal("CG_BloodMis_Ask {\"Id\":1}", World.Sent("CG_BloodMis_Ask"));
			Assert.True(World.TipShown(3434, "少阳脉"));
			Assert.True(World.RunUntil(() => World.Find(Tab + "Act").activeSelf));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BloodCultureLogic);
		}
	}
}
