/*
 * On a zero Result, reinitializes the rewards first and then switches the panel to CurSectionID; a
 * nonzero Result does nothing and nothing is stored.
 */
using System.Collections.Generic;
using Shark;

// 战力提升: 领取章节奖励 (Result 0 成功)
public class GC_CombatUpGetRewardHandler
{
	public static void Execute(object msg)
	{
		GC_CombatUpGetReward_Ret vMsg = msg as GC_CombatUpGetReward_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Result != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_InitCombatUpReward);
		CEventManager.Instance.FireEvent(EEventType.Event_SwitctCombatUpPanel, vMsg.CurSectionID);
	}
}
