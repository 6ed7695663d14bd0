/*
 * Replaces the pooled VipHaoli data when the message carries it, fires a task or stage reward
 * event for Action 1 or 2, and always fires the data-received event.
 */
using System.Collections.Generic;
using Shark;

// VIP 豪礼: 数据同步 / 领取任务奖励 / 领取阶段奖励 (Action 0/1/2, Param 为任务或阶段)
public class GC_VipHaoli_RetHandler
{
	public static void Execute(object msg)
	{
		GC_VipHaoli_Ret vMsg = msg as GC_VipHaoli_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Data != null)
		{
			GameManager.gameManager.PlayerDataPool.VipHaoliData = vMsg.Data;
		}
		// Any other Action, such as 0, fires only the final event.
		switch (vMsg.Action)
		{
			case 1:
				CEventManager.Instance.FireEvent(EEventType.Event_TakeVipHaoliTaskRewards, vMsg.Param);
				break;
			case 2:
				CEventManager.Instance.FireEvent(EEventType.Event_TakeVipHaoliStageRewards, vMsg.Param);
				break;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_RecvVipHaoliData);
	}
}
