/*
 * Looks up both sender and target in the scene and turns the sender to face the target's position;
 * if either is missing, nothing happens.
 */
using System.Collections.Generic;
using Games.LogicObj;
using Shark;

// 战斗: 某对象的攻击目标变化
public class GC_EnemyChanged_Handler
{
	public static void Execute(object msg)
	{
		GC_EnemyChanged vMsg = msg as GC_EnemyChanged;
		if (vMsg == null)
		{
			return;
		}
		Obj_Character sender = ObjManager.Instance.FindObjCharacterInScene(vMsg.SenderId);
		Obj_Character target = ObjManager.Instance.FindObjCharacterInScene(vMsg.TargetId);
		if (sender == null || target == null)
		{
			return;
		}
		sender.FaceTo(target.Position);
	}
}
