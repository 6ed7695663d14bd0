using Xunit;

// The settings window's second-password tab (Level2PwdMainPanel): a role without a second password sets one
// (Level2PwdSetUpPanel -> CG_SetLevel2Pwd_Ask), and the server's answer turns the tab to the set password's buttons.
[Collection("network")]
public class P1SecurityTests
{
	const string Tab = "GameSetUpLogic/Level2PwdPanel";

	[Fact]
	public void SettingTheSecondPasswordGoesToTheServerAndTheTabShowsItSet()
	{
		World.Enter();
		// the role has no second password yet (mission flag 75 off)
		World.Send("GC_Sync_MF {\"m_nIdx\":56,\"m_bFlag\":false}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GameSet/Close/Open/Btn");
		World.WaitUI(UIInfo.GameSetUpLogic);
		World.Click("GameSetUpLogic/LeftBtns/Level2Pwd");
		Assert.Equal(StrDictionary.GetClientDictionaryString(1669320), World.Label(Tab + "/Stage1/LabelTop/Label1"));

		World.Click(Tab + "/BtnInfo2/SetPwdBtn");
		World.Type(Tab + "/SetUpPanel/Input1", "135790");
		World.Type(Tab + "/SetUpPanel/Input2", "135790");
		World.Click(Tab + "/SetUpPanel/OKBtn");
		string sent = World.Sent("CG_SetLevel2Pwd_Ask");
		Assert.Contains("\"strParam_1\":\"135790\"", sent);
		Assert.Contains("\"intParam_1\":1", sent);

		// GC_Sync_MF (flag 75 on) and GC_Level2Pwd_Ret: the tab redraws and the set-up panel closes
		Assert.True(World.RunUntil(() => World.Find(Tab + "/SetUpPanel") == null));
		World.Click("GameSetUpLogic/UICommonTitle/Close");
	}

	// A guarded action of a role with a second password: the server's GC_Level2PwdShow (show 1) opens the unlock
	// window (491); its OK sends the password, and GC_Level2Pwd_Ret closes it.
	[Fact]
	public void TheServersUnlockAskOpensTheUnlockWindowThatSendsThePassword()
	{
		World.Enter();
		try
		{
			World.Send("GC_Level2PwdShow {\"type\":5,\"show\":1}");
			UnityEngine.GameObject window = World.WaitUI(UIInfo.Level2PwdUnLockUILogic);
			Assert.Equal("二级密码", World.Label(window, "UICommonTitle/Title"));
			Assert.Equal(StrDictionary.GetClientDictionaryString(1669395), World.Label(window, "Desc"));
			World.Type("Level2PwdUnLockUILogic/Input", "135790");
			World.Click(window, "OKBtn");
			Assert.Contains("\"strParam_1\":\"135790\"", World.Sent("CG_SetLevel2Pwd_Ask"));
			Assert.True(World.RunUntil(() => !UIManager.UIIsOpenedById(UIInfo.Level2PwdUnLockUILogic)));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.Level2PwdUnLockUILogic);
			World.Send("GC_Sync_MF {\"m_nIdx\":56,\"m_bFlag\":false}");
		}
	}

	// A role with a second password changes it: the tab's change button opens its panel (old, new, again) and its OK
	// sends CG_SetLevel2Pwd_Ask (type 1, change); the server's answer closes the panel. The unlock panel the same way.
	[Fact]
	public void ChangingTheSecondPasswordSendsTheOldAndNewOnes()
	{
		World.Enter();
		World.Send("GC_Sync_MF {\"m_nIdx\":56,\"m_bFlag\":true}");
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GameSet/Close/Open/Btn");
			World.WaitUI(UIInfo.GameSetUpLogic);
			World.Click("GameSetUpLogic/LeftBtns/Level2Pwd");
			World.Click(Tab + "/BtnInfo1/ChangePwdBtn");
			World.Type(Tab + "/ChangePwdPanel/Input1", "135790");
			World.Type(Tab + "/ChangePwdPanel/Input2", "246800");
			World.Type(Tab + "/ChangePwdPanel/Input3", "246800");
			World.Click(Tab + "/ChangePwdPanel/OKBtn");
			string sent = World.Sent("CG_SetLevel2Pwd_Ask");
			Assert.Contains("\"Level2PwdType\":1", sent);
			Assert.Contains("\"strParam_1\":\"135790\",\"strParam_2\":\"246800\"", sent);
			Assert.True(World.RunUntil(() => World.Find(Tab + "/ChangePwdPanel") == null));
			// locked (mission flag 74): the unlock button opens the unlock panel, whose OK sends the password to check (3)
			World.Send("GC_Sync_MF {\"m_nIdx\":55,\"m_bFlag\":true}");
			World.Drain();
			World.Click(Tab + "/BtnInfo1/UnLockBtn");
			World.Type(Tab + "/UnLockPanel/Input", "246800");
			World.Click(Tab + "/UnLockPanel/OKBtn");
			Assert.Contains("\"Level2PwdType\":3,\"strParam_1\":\"246800\"", World.Sent("CG_SetLevel2Pwd_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Tab + "/UnLockPanel") == null));
			// the forced unlock: its panel's OK asks (2), the server's time turns the tab to its count-down, whose cancel
			// button sends 0 and the tab comes back
			World.Click(Tab + "/BtnInfo1/ForceUnLockBtn");
			World.Drain();
			World.Click(Tab + "/ForceLock2Panel/OKBtn");
			Assert.Contains("\"Level2PwdType\":2", World.Sent("CG_SetLevel2Pwd_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Tab + "/BtnInfo3/CancelForceBtn") != null));
			Assert.Contains("小时后解除安全锁", World.Label(Tab + "/Stage2/Time"));
			// the server's reminder of the running forced unlock (ShowPanel) opens its count-down window
			// (EaseWindow.ER_Level2Pwd); its button goes back to the settings' second-password tab
			World.Send("GC_Level2Pwd_Ret {\"ForceCancelTime\":64029052800000,\"ShowPanel\":true}");
			UnityEngine.GameObject reminder = World.WaitUI(UIInfo.Level2PwdForceLock1Panel);
			Assert.Equal(StrDictionary.GetClientDictionaryString(1669363), World.Label(reminder, "Desc"));
			Assert.True(World.RunUntil(() => World.Label(reminder, "Time").EndsWith("小时后解除安全锁")));
			World.Click(reminder, "OKBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.Level2PwdForceLock1Panel) == null && World.Find(Tab + "/BtnInfo3/CancelForceBtn") != null));
			World.Click(Tab + "/BtnInfo3/CancelForceBtn");
			Assert.Contains("\"Level2PwdType\":0", World.Sent("CG_SetLevel2Pwd_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Tab + "/BtnInfo1/UnLockBtn") != null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GameSetUpLogic);
			World.Send("GC_Sync_MF {\"m_nIdx\":56,\"m_bFlag\":false}");
			World.Send("GC_Sync_MF {\"m_nIdx\":55,\"m_bFlag\":false}");
		}
	}
}
