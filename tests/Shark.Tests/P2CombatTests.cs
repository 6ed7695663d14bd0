using System.Linq;
using Shark;
using Xunit;

// The HUD's skill bar: a skill button sends the main player's use-skill request and shows the server's answer; a skill
// whose function is not open, or cooling, shows its tip and sends nothing. Death opens the revive window, whose revive
// brings the HUD back; the HUD's PK button changes the PK mode. The server's damage to the role shows on its HP bar. The
// death-PK buff puts the PK event in the HUD's event bar, whose cell opens the PK state: a ManTianWan used sends
// CG_USE_ITEM and the answer takes a layer; a QingXinDan with no PK value shows its tip.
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

	[Fact]
	public void ThePkEventOpensThePkState()
	{
		const string Tip = "TipPkState/";
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000070,\"ItemId\":103000078,\"ItemCount\":1},{\"ItemGuid\":3000071,\"ItemId\":103000079,\"ItemCount\":2}],\"IsNoTip\":true}");
		World.Send("GC_Buff_Add {\"ImpactId\":9998,\"LogicId\":1,\"StartTime\":0,\"Duration\":-1,\"OverLayCount\":3}");
		bool used = false;
		try
		{
			EventItem cell = null;
			Assert.True(World.RunUntil(() => (cell = World.Find("UI_MainUI/Center/EventQueueUI/EventList").GetComponentsInChildren<EventItem>()
				.FirstOrDefault(e => e.EventData != null && e.EventData.EventType == 2)) != null));
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemCountByDataId(103000079) == 2));
			cell.gameObject.SendMessage("OnClick");
			World.WaitUI(UIInfo.TipPkState);
			Assert.Equal("0", World.Label(Tip + "ShaYi/Value"));
			Assert.Equal("3", World.Label(Tip + "TianDorvera/Value"));
			World.Click(Tip + "ShaYi/UseBtn");
			Assert.True(World.TipShown(12103));
			World.Click(Tip + "TianDorvera/UseBtn");
			Assert.Contains("\"ItemGuid\":3000071", World.Sent("CG_USE_ITEM"));
			used = true;
			Assert.True(World.RunUntil(() => World.Label(Tip + "TianDorvera/Value") == "2"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipPkState);
			World.Send("GC_Buff_End {\"impactId\":9998}");
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000070,\"m_nItemCount\":1}");
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000071,\"m_nItemCount\":" + pool.BackPack.GetItemCountByDataId(103000079) + "}");
			// the bag's generic use answer (P3) took an exp pill
			if (used)
			{
				World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000003,\"ItemId\":101000003,\"ItemCount\":1}],\"IsNoTip\":true}");
			}
		}
	}
}
