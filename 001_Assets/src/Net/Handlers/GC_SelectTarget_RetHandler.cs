using System.Collections.Generic;
using Games.LogicObj;
using Games.GlobeDefine;
using Shark;

// 选中目标: 目标的血量、奖励归属与 buff, 刷新目标信息板
public class GC_SelectTarget_RetHandler
{
	public static void Execute(object msg)
	{
		GC_SelectTarget_Ret vMsg = msg as GC_SelectTarget_Ret;
		if (vMsg == null)
		{
			return;
		}
		Obj_Character target = ObjManager.Instance.FindObjCharacterInScene(vMsg.ObjId);
		if (target == null)
		{
			return;
		}
		target.BaseAttr.CurHp = vMsg.CurHp;
		target.BaseAttr.HpMax = vMsg.HpMax;
		bool isPlayer = target.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER;
		if (isPlayer)
		{
			// the HUD's player target board (NewMianUIControlLogic keeps it hidden until a player is selected)
			CEventManager.Instance.FireEvent(EEventType.Event_ShowTargetInfoBoard_Player);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetInfo_Other, target, vMsg, true);
		}
		else
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetInfo, target, vMsg.HpPercent, vMsg.AwardState, vMsg.ImpactInfo);
			// the capital's king (an NPC with the server's king data): the HUD's worship panel (MoBaiPanelLogic) on the selected king
			Obj_NPC king = target as Obj_NPC;
			if (king != null && king.NPCType == NPCType.NPCType_KingOfCapital)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_ShowMoBaoPanel);
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ShowHpAndSelectTargetBtn);
	}
}
