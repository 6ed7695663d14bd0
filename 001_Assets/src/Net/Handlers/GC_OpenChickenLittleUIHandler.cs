/*
 * Stores both the gift data and the mission data from the reply in the player data first. It then
 * fires the two reward events with those same objects, so the event and the pool hold matching
 * data.
 */
using System.Collections.Generic;
using Shark;

// 小鸡快跑: 打开界面时的神秘礼包与任务数据
public class GC_OpenChickenLittleUIHandler
{
	public static void Execute(object msg)
	{
		GC_OpenChickenLittleUI vMsg = msg as GC_OpenChickenLittleUI;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		pool.ChickenLittleGiftData = vMsg.ChickenLittleGiftData;
		pool.ChickenLittleMissionData = vMsg.ChickenLittleMissionData;
		CEventManager.Instance.FireEvent(EEventType.Event_GetChickenLittleGiftReward, vMsg.ChickenLittleGiftData);
		CEventManager.Instance.FireEvent(EEventType.Event_GetChickenLittleMissionReward, vMsg.ChickenLittleMissionData);
	}
}
