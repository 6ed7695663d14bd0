/*
 * Finds the receiver by id and ignores the message when it is not in the scene. Sets the new HP,
 * mirrors it into the role's data for the main player, then shows the damage board with the
 * skill's name, or null when the skill has no row.
 */
using System.Collections.Generic;
using Games.LogicObj;
using Games.GlobeDefine;
using Shark;

// 战斗: 伤害/治疗结果 (接收者的新血量与飘字)
public class GCDetailHealthsAndDamage
{
	public static void Execute(object msg)
	{
		GC_DetailHealsAndDamages vMsg = msg as GC_DetailHealsAndDamages;
		if (vMsg == null)
		{
			return;
		}
		Obj_Character receiver = ObjManager.Instance.FindObjCharacterInScene(vMsg.m_nReceiverId);
		if (receiver == null)
		{
			return;
		}
		// OldHp must be copied before CurHp is overwritten, or the previous value is lost.
		receiver.BaseAttr.OldHp = receiver.BaseAttr.CurHp;
		receiver.BaseAttr.CurHp = vMsg.m_nowHp;
		if (receiver.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
		{
			// the head board's HP bar reads the role's data (as on entering a scene)
			GameManager.gameManager.PlayerDataPool.AttrData.CurHp = vMsg.m_nowHp;
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerHp);
		}
		string skillName = null;
		FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(vMsg.m_skillId);
		if (skillEx != null)
		{
			skillName = skillEx.Name;
		}
		// The critical flag is passed as 1 or 0.
		receiver.ShowDamageBoard((GameDefine_Globe.DAMAGEBOARD_TYPE)vMsg.m_nDamageType, vMsg.m_lHpModification, skillName, vMsg.m_bCritical ? 1 : 0, vMsg.m_skillId, -1);
	}
}
