/*
 * Tracks one character's current skill. UseSkill fills in the skill rows from the tables, records
 * the start time and puts the owner into the use-skill animation state. Every way a skill ends
 * (finish, break, reset or timeout) goes through EndSkill, which clears those fields and resets
 * that animation state. NextSkillId and the last basic attack are kept apart from the current
 * skill, so a normal finish leaves them set. Only BreakCurSkill(true) and ResetSkillState clear
 * them.
 */
using UnityEngine;
using Shark;
using Games.LogicObj;
using Games.GlobeDefine;

/// <summary>
/// 一个角色的技能状态：服务器确认使用技能（GC_RET_USE_SKILL）时 UseSkill 记下正在放的技能，
/// 服务器通知结束或打断（GC_Skill_Finish）时 SkillFinish / BreakCurSkill 清掉；
/// 主角在放技能期间按下的下一招记在 NextSkillId（-1 没有，-2 表示这一招由自动战斗接管），
/// 普攻连招记下上一次普攻的技能和时间。
/// </summary>
public class SkillCore
{
	// 服务器一直没通知结束时，技能最多持续的时间（秒）
	private const float SkillMaxDuration = 5f;

	private Obj_Character m_Owner;

	public SkillCore(Obj_Character owner)
	{
		m_Owner = owner;
	}

	public bool IsUsingSkill { get; private set; }

	// 正在放的技能
	public FB_SkillEx UsingSkillExInfo { get; private set; }
	public FB_SkillBase UsingSkillBaseInfo { get; private set; }
	// 服务器给的技能名（变身等情况下与表里的不同）
	public string UsingSkillName { get; private set; }

	// 放完当前技能后接着放的技能
	public int NextSkillId { get; set; } = -1;

	// 普攻连招：上一次普攻的技能和时间
	public int LastPugongSkillId { get; private set; } = -1;
	public float LastPugongSkillTime { get; private set; }

	private float m_fSkillStartTime;

	// 当前技能能否被别的技能打断：没在放技能、或者放的是普攻
	public bool CanBreakAutoRepeatSkill
	{
		get { return !IsUsingSkill || UsingSkillExInfo == null || UsingSkillExInfo.IsPuGong; }
	}

	// 当前技能能否被自己再放一次打断：普攻连招的下一段
	public bool IsCanBreakAutoRepeatSkillBySelf
	{
		// Unlike CanBreakAutoRepeatSkill, this does not check IsUsingSkill. EndSkill clears the
		// row, though, so this becomes false once the skill ends.
		get { return UsingSkillExInfo != null && UsingSkillExInfo.IsPuGong && UsingSkillExInfo.NextSkillExId != -1; }
	}

	public bool IsInPugong()
	{
		return IsUsingSkill && UsingSkillExInfo != null && UsingSkillExInfo.IsPuGong;
	}

	// 服务器确认技能放出
	public void UseSkill(int nSkillId, int nSenderId, int nTargetId, string strSkillName)
	{
		FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(nSkillId);
		if (skillEx == null)
		{
			// An unknown skill id is ignored, and a skill already in use keeps its state.
			return;
		}
		UsingSkillExInfo = skillEx;
		UsingSkillBaseInfo = FB_SkillBaseProvider.Instance.GetDataById(skillEx.BaseId);
		IsUsingSkill = true;
		UsingSkillName = strSkillName;
		m_fSkillStartTime = Time.time;
		// The combo time uses Time.time, the same clock as the start time, so both are in game
		// seconds.
		if (skillEx.IsPuGong)
		{
			LastPugongSkillId = nSkillId;
			LastPugongSkillTime = Time.time;
		}
		if (m_Owner != null)
		{
			m_Owner.CurUseSkillId = nSkillId;
			m_Owner.SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_USESKILL, skillEx.SatrtMotionId);
		}
	}

	// 技能正常放完
	public void SkillFinish()
	{
		EndSkill();
	}

	// 打断当前技能；bResetNext 为真时连下一招一起清掉
	public void BreakCurSkill(bool bResetNext)
	{
		EndSkill();
		if (bResetNext)
		{
			NextSkillId = -1;
		}
	}

	// 回到没有技能的状态（复活、换场景）
	public void ResetSkillState()
	{
		EndSkill();
		NextSkillId = -1;
		LastPugongSkillId = -1;
		LastPugongSkillTime = 0f;
	}

	// 每帧：服务器迟迟没有结束的技能，到时间就结束
	public void CheckSkillShouldFinish()
	{
		// For example, a skill started at 10.0 is ended by the first check after 15.0 if no finish
		// has arrived.
		if (IsUsingSkill && Time.time - m_fSkillStartTime > SkillMaxDuration)
		{
			EndSkill();
		}
	}

	private void EndSkill()
	{
		// Returning early makes repeated ends harmless and stops the owner's animation state from
		// being reset twice.
		if (!IsUsingSkill)
		{
			return;
		}
		IsUsingSkill = false;
		UsingSkillExInfo = null;
		UsingSkillBaseInfo = null;
		UsingSkillName = null;
		if (m_Owner != null)
		{
			m_Owner.CurUseSkillId = -1;
			m_Owner.ResetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_USESKILL, -1);
		}
	}
}
