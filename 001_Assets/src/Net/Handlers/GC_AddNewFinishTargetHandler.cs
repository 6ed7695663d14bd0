/*
 * Adds the target id to the combat-up data first, then fires the reward event, so listeners see
 * the new target.
 */
using System.Collections.Generic;
using Shark;

// 战力提升: 新完成的目标
public class GC_AddNewFinishTargetHandler
{
	public static void Execute(object msg)
	{
		GC_AddNewFinishTarget vMsg = msg as GC_AddNewFinishTarget;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CombatUpData.AddFinishId(vMsg.TargetId);
		CEventManager.Instance.FireEvent(EEventType.Event_InitCombatUpReward);
	}
}
