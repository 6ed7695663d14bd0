/*
 * Writes a selected character's hp from the server onto its scene object and fires the target hp
 * events, plus a LingGang event when one is sent.
 */
using System.Collections.Generic;
using Games.LogicObj;
using Shark;

// 选中目标: 血量/罡气/buff 变化
public class GC_SyncSelectTargetAttrHandler
{
	public static void Execute(object msg)
	{
		GC_SyncSelectTargetAttr vMsg = msg as GC_SyncSelectTargetAttr;
		if (vMsg == null)
		{
			return;
		}
		Obj_Character target = ObjManager.Instance.FindObjCharacterInScene(vMsg.ObjId);
		if (target == null)
		{
			return;
		}
		// Fields absent from the message keep their prior values, and the second hp event reads
		// BaseAttr, so it reports those prior values.
		if (vMsg.CurHpSpecified)
		{
			target.BaseAttr.CurHp = vMsg.CurHp;
		}
		if (vMsg.HpMaxSpecified)
		{
			target.BaseAttr.HpMax = vMsg.HpMax;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetHp, vMsg.ObjId, vMsg.HpPercent);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetHp_Other, vMsg.ObjId, target.BaseAttr.CurHp, target.BaseAttr.HpMax);
		if (vMsg.CurLingGangSpecified)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetLingGang, vMsg.CurLingGang, vMsg.MaxLingGang, vMsg.IsLingGangCD);
		}
	}
}
