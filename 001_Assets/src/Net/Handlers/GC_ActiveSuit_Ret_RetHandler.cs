/*
 * Fires the level-up event with the suit's BaseID, then replaces the stored collected suits that
 * share that BaseID with the message's data, then fires the activation event. A message with no
 * Data is ignored.
 */
using System.Collections.Generic;
using Shark;

// 荣耀觉醒: 激活套装
public class GC_ActiveSuit_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ActiveSuit_Ret vMsg = msg as GC_ActiveSuit_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Data == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_RongYaoAwakeLevelUp, vMsg.Data.BaseID);
		// the collected suit's new level (CollectSuitUILogic's CG_ActiveSuit_Ask): the window shows it activated
		List<SMDWuShuangSuit> suits = GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits;
		for (int i = 0; i < suits.Count; i++)
		{
			// Every match is replaced, not just the first. With no match the list stays unchanged
			// and nothing is added.
			if (suits[i].BaseID == vMsg.Data.BaseID)
			{
				suits[i] = vMsg.Data;
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_CollectSuitJiHuo);
	}
}
