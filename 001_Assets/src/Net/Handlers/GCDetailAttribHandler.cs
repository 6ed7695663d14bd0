/*
 * Writes each attribute that is present in the message into the role's attribute data and leaves
 * the others as they were. A new HP maximum also goes into the base attributes and fires the HP
 * event. Move speed is not stored in the data; it goes straight to the main player object and is
 * dropped when there is none. A new combat value fires an event carrying the old value and the
 * change.
 */
using System.Collections.Generic;
using Games.LogicObj;
using Shark;

// 主角: 详细属性 (只改发来的项), 血量上限变化时刷新血条, 战力变化时刷新
public class GCDetailAttribHandler
{
	public static void Execute(object msg)
	{
		GC_DetailAttribute vMsg = msg as GC_DetailAttribute;
		if (vMsg == null)
		{
			return;
		}
		RoleAttrData attr = GameManager.gameManager.PlayerDataPool.AttrData;
		if (vMsg.HpMaxSpecified)
		{
			attr.MaxHP = vMsg.HpMax;
			GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.HpMax = vMsg.HpMax;
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerHp);
		}
		if (vMsg.PAttackSpecified)
		{
			attr.PAttack = vMsg.PAttack;
		}
		if (vMsg.MAttackSpecified)
		{
			attr.MAttack = vMsg.MAttack;
		}
		if (vMsg.PMDefenceSpecified)
		{
			attr.PMDefence = vMsg.PMDefence;
		}
		if (vMsg.CriticalSpecified)
		{
			attr.Critical = vMsg.Critical;
		}
		if (vMsg.HitSpecified)
		{
			attr.Hit = vMsg.Hit;
		}
		if (vMsg.MissSpecified)
		{
			attr.Miss = vMsg.Miss;
		}
		if (vMsg.AttackSpeedSpecified)
		{
			attr.AttackSpeed = vMsg.AttackSpeed;
		}
		if (vMsg.MoveSpeedSpecified)
		{
			Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
			if (mainPlayer != null)
			{
				mainPlayer.OnMoveSpeedChange(vMsg.MoveSpeed);
			}
		}
		if (vMsg.CombatValueSpecified)
		{
			// 战力变化：主界面头像上的战力滚到新值，战力提升时不受层限制的界面（CombatPower）飘出增加的部分
			long nOld = attr.CombatValue;
			attr.CombatValue = vMsg.CombatValue;
			// The event gets the old value and the difference. For example, 1000 to 1200 sends
			// 1000 and 200, and a drop sends a negative difference.
			CEventManager.Instance.FireEvent<long, long>(EEventType.Event_CombatPower, nOld, vMsg.CombatValue - nOld);
		}
	}
}
