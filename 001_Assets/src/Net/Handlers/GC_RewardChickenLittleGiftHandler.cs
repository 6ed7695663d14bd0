/*
 * Overwrites the stored gift data with the reply's data and fires the gift event with that same
 * object, as the open handler does.
 */
using System.Collections.Generic;
using Shark;

// 小鸡快跑: 领取神秘礼包后的数据
public class GC_RewardChickenLittleGiftHandler
{
	public static void Execute(object msg)
	{
		GC_RewardChickenLittleGift vMsg = msg as GC_RewardChickenLittleGift;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ChickenLittleGiftData = vMsg.ChickenLittleGiftData;
		CEventManager.Instance.FireEvent(EEventType.Event_GetChickenLittleGiftReward, vMsg.ChickenLittleGiftData);
	}
}
