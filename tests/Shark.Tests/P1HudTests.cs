using Shark;
using Xunit;

// The main HUD's answers to the server: a confirm box and its confirm (GC_ShowConfirmUI -> CG_ComfirmOperation ->
// GC_OperateResult's tip), the banner of GC_ShowAlertTip (BossShutUILogic, 175) and GC_Tips' floating tip.
[Collection("network")]
public class P1HudTests
{
	[Fact]
	public void TheServersConfirmBoxSendsTheConfirmAndTheResultShowsItsTip()
	{
		World.Enter();
		World.Send("GC_ShowConfirmUI {\"ConfirmType\":1,\"Param1\":50}");
		World.WaitUI(UIInfo.MessageBox);
		Assert.Equal(StrDictionary.GetClientDictionaryString(2003013), World.Label("MessageBox/Content"));
		World.Click("MessageBox/OKBtn");
		Assert.Equal("CG_ComfirmOperation {\"ConfirmType\":1,\"Param1\":50}", World.Sent("CG_ComfirmOperation"));
		Assert.True(World.TextShown(FB_OperateResultTipsProvider.Instance.GetDataById(1).Tips));
	}

	[Fact]
	public void AnAlertTipShowsTheBannerAndATipShowsFloating()
	{
		World.Enter();
		World.Send("GC_ShowAlertTip {\"content\":\"世界首领即将出现\"}");
		World.WaitUI(EUIPanel.U_BossShut);
		Assert.Equal("世界首领即将出现", World.Label("BossShutUILogic/System/Message"));

		World.Send("GC_Tips {\"StrContent\":\"#{60008}\"}");
		Assert.True(World.TipShown(60008));
	}

	// A new achievement the server sends (GC_NewAchievement, FB_AchievementBase ShowAtClient) shows its notice
	// (AchievementNotify, 183: name, words, points); a click on it opens the role window on its achievement tab.
	[Fact]
	public void ANewAchievementShowsItsNoticeWhichOpensTheAchievementTab()
	{
		World.Enter();
		HonorData honor = GameManager.gameManager.PlayerDataPool.HonorData;
		SMDAchievementUnitData old = honor.AchievementData.Find(a => a.Id == 2001);
		long progress = old != null ? old.Progress : 0;
		int status = old != null ? old.Status : 0;
		try
		{
			World.Send("GC_NewAchievement {\"Id\":2001}");
			Assert.True(World.RunUntil(() => World.Find("AchievementNotify/Main/Name") != null));
			Assert.Equal("百战之师", World.Label("AchievementNotify/Main/Name"));
			Assert.Equal("10", World.Label("AchievementNotify/Main/Point"));
			World.Click("AchievementNotify/Bg");
			World.WaitUI(UIInfo.BAG);
			Assert.Null(World.UI(UIInfo.AchievementNotify));
			Assert.NotNull(World.Find("BAG/MainPanelInfo/AchievementPanel/Total"));
		}
		finally
		{
			if (old == null) honor.AchievementData.RemoveAll(a => a.Id == 2001);
			else { old.Progress = progress; old.Status = status; }
			UIManager.Instance().CloseAllPopUI();
			World.RunFrames(10);
			World.Drain();
		}
	}

	// The event window of the HUD's event queue: medicine running low (1662238); its buy button sends
	// CG_GuaJiOperation_Ask (no GC reply in the tree) and the event is done.
	[Fact]
	public void TheMedicineEventsButtonAsksTheServerForMedicine()
	{
		World.Enter();
		const string Panel = "UI_MainUI/Center/EventQueueUI/EventPanel/Anchor/BackGround";
		Assert.Equal(StrDictionary.GetClientDictionaryString(1662238), World.Label(Panel + "/Title"));
		World.Click(Panel + "/Btn");
		Assert.Equal("CG_GuaJiOperation_Ask {\"Type\":0}", World.Sent("CG_GuaJiOperation_Ask"));
	}

	// The no-limit UI (NoLimitUILogic, UI/NoLimitUI, which UIManager makes when the HUD first opens): a rise of the
	// combat power in the server's GC_DetailAttribute shows the gain (CombatPower); a line on the world-shout channel
	// runs across it (ShoutChatWindow).
	[Fact]
	public void TheNoLimitUIShowsTheCombatPowerRiseAndAShout()
	{
		World.Enter();
		RoleAttrData attr = GameManager.gameManager.PlayerDataPool.AttrData;
		if (attr.CombatValue == 0)
		{
			World.Send("GC_DetailAttribute {\"CombatValue\":5000}");
			Assert.True(World.RunUntil(() => attr.CombatValue == 5000));
		}
		World.Send("GC_DetailAttribute {\"CombatValue\":" + (attr.CombatValue + 800) + "}");
		Assert.True(World.RunUntil(() => LabelOf("NoLimitUI/Center/CombatPowerUI/Root/Value") == "800", 3));

		World.Send("GC_ChatGetMsg {\"Message\":\"沙城见\",\"MsgType\":" + (int)EChannalType.EChannalType_WorldShout
			+ ",\"SenderId\":200002,\"SenderName\":\"Mobai\",\"Result\":0}");
		Assert.True(World.RunUntil(() => (LabelOf("NoLimitUI/Bottom/ShoutMessageUI/Main/Panel/Label") ?? "").EndsWith("沙城见")));
	}

	// A play-method line (GC_SystemBroadcastMsg of type 6) shows on the no-limit UI with its glow (CommonEffect's
	// EffectRoot); when the line goes after four seconds, its glow goes with it.
	[Fact]
	public void APlayMethodLinesGlowGoesWithTheLine()
	{
		World.Enter();
		World.Send("GC_SystemBroadcastMsg {\"SystemType\":6,\"DicInfo\":\"通天塔已开启\"}");
		Assert.True(World.RunUntil(() => World.Find("NoLimitUI/Top/PlayMethodMessageUI/Main/Effect/EffectRoot") != null));
		UnityEngine.GameObject main = World.Find("NoLimitUI/Top/PlayMethodMessageUI/Main");
		Assert.True(World.RunUntil(() => !main.activeSelf));
		Assert.False(main.transform.Find("Effect/EffectRoot").gameObject.activeSelf);
	}

	static string LabelOf(string path)
	{
		UnityEngine.GameObject go = World.Find(path);
		return go != null ? go.GetComponent<UILabel>().text : null;
	}

	// The back key (Escape) on the HUD: the quit function HotFixStart registers shows the exit box (ExitUI, 862 =
	// UIInfo.UIExitConfirm) with the day's solo count; 继续游戏 closes it (退出游戏 would end the program).
	[Fact]
	public void TheBackKeyShowsTheExitBoxWhoseContinueClosesIt()
	{
		World.Enter();
		UnityEngine.Input.Press(UnityEngine.KeyCode.Escape);
		UnityEngine.GameObject box = World.WaitUI(UIInfo.ExitUI);
		Assert.Equal(StrDictionary.GetClientDictionaryString(13074, 0), World.Label(box, "Content"));
		World.Click(box, "ContinueBtn");
		Assert.True(World.RunUntil(() => World.UI(UIInfo.ExitUI) == null));
	}
}
