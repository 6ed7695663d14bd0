/*
 * On a zero result, fires the reward init event with no arguments; any other result is ignored,
 * and nothing is stored.
 */
using System.Collections.Generic;
using Shark;

// 战力提升: 领取属性 (result 0 成功)
public class GC_CombatUpGetAttributeHandler
{
	public static void Execute(object msg)
	{
		GC_CombatUpGetAttribute_Ret vMsg = msg as GC_CombatUpGetAttribute_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.result != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_InitCombatUpReward);
	}
}
