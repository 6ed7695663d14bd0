using System;
using Xunit;

// The settings window (GameSetUpLogic, 73) as the player opens it from the HUD's bottom-right menu: its tabs, the
// combat tab's idle-combat switches that go to the server and back, and the auto-devour switch's function gate.
[Collection("network")]
public class P1SettingsTests
{
	const string Window = "GameSetUpLogic";

	static void OpenSettings()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GameSet/Close/Open/Btn");
		World.WaitUI(UIInfo.GameSetUpLogic);
	}

	[Fact]
	public void TheCombatTabsAutoSaleSwitchGoesToTheServerAndTheReplyTurnsItOn()
	{
		OpenSettings();
		Assert.Equal("挂机", World.Label(Window + "/LeftBtns/CombatSet/Name"));
		World.Click(Window + "/LeftBtns/CombatSet");
		// the tab's help button (HelpBtnOnClick, wired in the prefab) opens the help box with its title and words
		World.Click(Window + "/CombatSetPanel/HelpBtn");
		World.WaitUI(UIInfo.HelpTipsUI);
		Assert.Equal(StrDictionary.GetClientDictionaryString(60002), World.Label("HelpTipsUI/Bg/Title"));
		World.Click("HelpTipsUI/Bg/CloseBtn");
		Assert.Null(World.UI(UIInfo.HelpTipsUI));
		string sale = Window + "/CombatSetPanel/ScrollView/Switch/AutoSale/";
		World.Click(World.Find(sale + "Close") != null ? sale + "Close" : sale + "Open");
		Assert.Contains("\"Type\":7", World.Sent("CG_GuaJiSet_Ask"));
		// GC_GuaJiSet_Ret: auto-sell (bit 7) on
		Assert.True(World.RunUntil(() => World.Find(sale + "Open") != null && World.Find(sale + "Close") == null));

		// the base tab's escape (FleeBtn) asks in a box; its OK sends CG_FleeBugPostition and the server's GC_TELEMOVE
		// puts the role at a safe place
		ObjManager.Instance.MainPlayer.Position = new UnityEngine.Vector3(15f, 0f, 25f);
		World.Click(Window + "/LeftBtns/BaseSet");
		World.Click(Window + "/BaseSetPanel/FleeBtn");
		Assert.Equal(StrDictionary.GetClientDictionaryString(60006), World.Label("MessageBox/Content"));
		World.Drain();
		World.Click("MessageBox/OKBtn");
		World.Sent("CG_FleeBugPostition");
		Assert.True(World.RunUntil(() => MyUtility.GetDistance2D(ObjManager.Instance.MainPlayer.Position, new UnityEngine.Vector3(10f, 0f, 20f)) < 0.1f));

		World.Click(Window + "/UICommonTitle/Close");
		Assert.Null(World.UI(UIInfo.GameSetUpLogic));
	}

	[Fact]
	public void AutoDevourWithItsFunctionClosedShowsItsTip()
	{
		OpenSettings();
		byte[] before = GameManager.gameManager.PlayerDataPool.FunctionOpen;
		try
		{
			byte[] closed = (byte[])before.Clone();
			closed[68 / 8] = (byte)(closed[68 / 8] & ~(1 << (68 % 8)));
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + Convert.ToBase64String(closed) + "\"}");
			World.Click(Window + "/LeftBtns/CombatSet");
			string devour = Window + "/CombatSetPanel/ScrollView/Switch/AutoTunShi/";
			World.Click(World.Find(devour + "Close") != null ? devour + "Close" : devour + "Open");
			Assert.True(World.TipShown(60008));
		}
		finally
		{
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + Convert.ToBase64String(before) + "\"}");
		}
	}

	// The push tab (VipSetPanel): the activities with a push index, each with its days and time; leaving it sends the settings.
	[Fact]
	public void ThePushTabListsTheActivitiesTimesAndLeavingItSendsTheSettings()
	{
		OpenSettings();
		try
		{
			World.Click(Window + "/LeftBtns/VipSet");
			Assert.DoesNotContain(World.Find(Window + "/VipSetPanel/Activity").GetComponentsInChildren<UILabel>(), l => l.text.Contains("#{") || l.text.Contains("-1"));
			World.Click(Window + "/LeftBtns/BaseSet");
			World.Sent("CG_PushSet_Ask");
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GameSetUpLogic);
		}
	}

	// The account tab's suggestion box: empty, its send button shows tip 2002075; with words it sends CG_Suggest and
	// thanks (2002080; no GC reply in the tree).
	[Fact]
	public void TheAccountTabSendsASuggestion()
	{
		OpenSettings();
		try
		{
			World.Click(Window + "/LeftBtns/AccountSet");
			const string box = Window + "/AccountSetPanel/Suggestion/";
			World.Click(box + "SendBtn");
			Assert.True(World.TipShown(2002075));
			World.Type(box + "Input", "希望多开几条线");
			World.Drain();
			World.Click(box + "SendBtn");
			Assert.Contains("\"Suggestion\":\"希望多开几条线\"", World.Sent("CG_Suggest"));
			Assert.True(World.TipShown(2002080));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GameSetUpLogic);
		}
	}

	// The players-shown setting kept in the preferences (the middle one, 10 players) is the one applied when the
	// quality settings are read again (GameSettingManager.InitGameFrameQuality, as on the next start)
	[Fact]
	public void TheSavedPlayerCountIsAppliedAgain()
	{
		World.Enter();
		GameSettingManager settings = GameManager.gameManager.GameSettingManager;
		int before = PlayerPreferenceData.RoleNumSet;
		int count = PlayerPreferenceData.SystemShowOtherPlayerCount;
		int roleNum = settings.RoleNum;
		try
		{
			settings.RoleNum = -1;
			settings.SetRoleNum_Middle();
			settings.RoleNum = -1;
			settings.InitGameFrameQuality();
			Assert.Equal(10, PlayerPreferenceData.SystemShowOtherPlayerCount);
		}
		finally
		{
			PlayerPreferenceData.RoleNumSet = before;
			PlayerPreferenceData.SystemShowOtherPlayerCount = count;
			settings.RoleNum = roleNum;
		}
	}

	// The display tab's players-shown buttons (RoleNum/0..3: none, few, some, many) set how many other players show.
	[Fact]
	public void TheDisplayTabsPlayerCountButtonSetsTheCount()
	{
		OpenSettings();
		try
		{
			World.Click(Window + "/LeftBtns/DisplaySet");
			World.Click(Window + "/DisplaySetPanel/RoleNum/0");
			Assert.Equal(0, PlayerPreferenceData.SystemShowOtherPlayerCount);
			World.Click(Window + "/DisplaySetPanel/RoleNum/3");
			Assert.Equal(30, PlayerPreferenceData.SystemShowOtherPlayerCount);
		}
		finally
		{
			World.Click(Window + "/DisplaySetPanel/DefaultBtn");
			UIManager.CloseUI(UIInfo.GameSetUpLogic);
		}
	}

	// With the advanced shielding on (its box's OK), picking a players-shown count turns the shielding off and
	// applies the count picked.
	[Fact]
	public void APlayerCountPickedUnderTheShieldingIsApplied()
	{
		OpenSettings();
		try
		{
			World.Click(Window + "/LeftBtns/DisplaySet");
			World.Click(Window + "/DisplaySetPanel/SeniorShielding");
			World.Click("MessageBox/OKBtn");
			Assert.Equal(0, PlayerPreferenceData.SystemShowOtherPlayerCount);
			World.Click(Window + "/DisplaySetPanel/RoleNum/3");
			Assert.False(PlayerPreferenceData.SystemSeniorShielding);
			Assert.Equal(30, PlayerPreferenceData.SystemShowOtherPlayerCount);
		}
		finally
		{
			World.Click(Window + "/DisplaySetPanel/DefaultBtn");
			UIManager.CloseUI(UIInfo.GameSetUpLogic);
		}
	}

	// The players-shown count picked (the most, 30) is kept when the settings open again (the display tab reads it
	// back from the saved count).
	[Fact]
	public void ThePlayerCountPickedStaysWhenTheSettingsOpenAgain()
	{
		OpenSettings();
		try
		{
			World.Click(Window + "/LeftBtns/DisplaySet");
			World.Click(Window + "/DisplaySetPanel/RoleNum/3");
			UIManager.CloseUI(UIInfo.GameSetUpLogic);
			OpenSettings();
			Assert.Equal(30, PlayerPreferenceData.SystemShowOtherPlayerCount);
		}
		finally
		{
			World.Click(Window + "/DisplaySetPanel/DefaultBtn");
			UIManager.CloseUI(UIInfo.GameSetUpLogic);
		}
	}
}
