/*
 * Replaces the pool's InheritData with the message's object when present and fires the inherit
 * event; a null InheritData changes nothing.
 */
using System.Collections.Generic;
using Shark;

// 传承: 领奖后的传承数据
public class GC_GetInheritRewardHandler
{
	public static void Execute(object msg)
	{
		GC_GetInheritReward vMsg = msg as GC_GetInheritReward;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.InheritData == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.InheritData = vMsg.InheritData;
		CEventManager.Instance.FireEvent(EEventType.Event_TheInherit);
	}
}
