using Shark;
using Xunit;

// The HUD's skill bar: a skill button sends the main player's use-skill request and shows the server's answer; a skill
// whose function is not open, or cooling, shows its tip and sends nothing. Death opens the revive window, whose revive
// brings the HUD back; the HUD's PK button changes the PK mode. The server's damage to the role shows on its HP bar.
[Collection("network")]
public class P2CombatTests
{
	const string Skills = "UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/layermask/Skill/";

	[Fact]
	public void ASkillButtonSendsTheUseSkillRequestAndShowsTheServersAnswer()
	{
		World.Enter();
		Assert.Equal("1102001", World.Label(Skills + "Skill1/SkillId"));
		World.Click(Skills + "Skill1");
		Assert.Contains("\"skillId\":1102001", World.Sent("CG_SKILL_USE"));
		// the reply file's answer: out of range
		Assert.True(World.TipShown(12115));
	}

	[Fact]
	public void ASkillWhoseFunctionIsClosedShowsItsTip()
	{
		World.Enter();
		byte[] before = GameManager.gameManager.PlayerDataPool.FunctionOpen;
		try
		{
			// the server closes function 140, which the skill bar's first skill button waits for
			byte[] closed = (byte[])before.Clone();
			closed[140 / 8] = (byte)(closed[140 / 8] & ~(1 << (140 % 8)));
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + System.Convert.ToBase64String(closed) + "\"}");
			World.Click(Skills + "Skill1");
			Assert.True(World.TipShown(1662379));
		}
		finally
		{
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + System.Convert.ToBase64String(before) + "\"}");
		}
	}

	[Fact]
	public void ACooldownTheServerStartsShowsItsTip()
	{
		World.Enter();
		try
		{
			// GC_CDTIME_UPDATE starts the first skill's cooldown (FB_SkillEx 1102001: CDTimeId 1102)
			World.Send("GC_CDTIME_UPDATE {\"CDTimeId\":1102,\"CDTime\":30000}");
			World.RunFrames(2);
			World.Click(Skills + "Skill1");
			Assert.True(World.TipShown(1662380));
		}
		finally
		{
			World.Send("GC_CDTIME_UPDATE {\"CDTimeId\":1102,\"CDTime\":0}");
		}
	}

	[Fact]
	public void TheServersDamageToTheRoleShowsOnTheHeadBoardsHp()
	{
		const string Hp = "UI_MainUI/TopLeft/PlayerInfoUI/Hp/Percent";
		World.Enter();
		var attr = GameManager.gameManager.PlayerDataPool.AttrData;
		long before = attr.CurHp;
		try
		{
			World.Send("GC_DetailHealsAndDamages {\"m_nReceiverId\":1,\"m_lHpModification\":-1000,\"m_nDamageType\":0,\"m_IsHuiXin\":false,\"m_nowHp\":" + (before - 1000) + "}");
			Assert.True(World.RunUntil(() => World.Label(Hp) == Utils.GetHpString(before - 1000, true) + "/" + Utils.GetHpString(attr.MaxHP, true)));
		}
		finally
		{
			World.Send("GC_DetailHealsAndDamages {\"m_nReceiverId\":1,\"m_lHpModification\":1000,\"m_nDamageType\":0,\"m_IsHuiXin\":false,\"m_nowHp\":" + before + "}");
			Assert.True(World.RunUntil(() => attr.CurHp == before));
		}
	}

	[Fact]
	public void DeathOpensTheReviveWindowAndTheReviveBringsTheHudBack()
	{
		World.Enter();
		World.Send("GC_BroadCastAttr {\"ObjId\":1,\"IsDie\":true}");
		World.WaitUI(UIInfo.RelifeUILogic);
		Assert.False(UIManager.GetUIByUIInfo(EUIID.UI_MainUI).activeInHierarchy);
		// the role is below level 60: the free revive on the spot
		Assert.Equal(StrDictionary.GetClientDictionaryString(12131), World.Label("RelifeUILogic/Novice/Desc"));
		World.Click("RelifeUILogic/Novice/Btn");
		Assert.Contains("\"Type\":2", World.Sent("CG_Player_ReLive"));
		Assert.True(World.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.RelifeUILogic) == null
			&& UIManager.GetUIByUIInfo(EUIID.UI_MainUI).activeInHierarchy));
	}

	[Fact]
	public void ThePkButtonChangesThePkMode()
	{
		const string Pvp = "UI_MainUI/TopLeft/PlayerInfoUI/Pvp/";
		World.Enter();
		try
		{
			World.Click(Pvp + "Peace");
			World.WaitUI(UIInfo.PkModeChangeUI);
			Assert.NotNull(World.Find("PkModeChangeUI/Anchor/PositionRoot/PeaceBtn/Selected"));
			World.Click("PkModeChangeUI/Anchor/PositionRoot/ForceBtn");
			Assert.Contains("\"PkModelId\":4", World.Sent("CG_ChangePkModel"));
			Assert.True(World.RunUntil(() => World.Find(Pvp + "Force") != null));
			Assert.True(World.TipShown(12105));
			Assert.Null(UIManager.GetUIByUIInfo(UIInfo.PkModeChangeUI));
		}
		finally
		{
			World.Send("GC_ChangePkModel {\"Result\":0,\"PkModelId\":0,\"IsNoTips\":true}");
		}
	}
}
