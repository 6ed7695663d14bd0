/*
 * When the claim succeeds, replaces or adds the returned bottle by its id, shows the reward tip,
 * and fires the bottle update.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;

// 星愿: 领取星愿瓶奖励 (RetType 0 成功), 该瓶数据重置
public class GC_StarWishGetBottleReward_RetHandler
{
	public static void Execute(object msg)
	{
		GC_StarWishGetBottleReward_Ret vMsg = msg as GC_StarWishGetBottleReward_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0)
		{
			return;
		}
		if (vMsg.SingleStarWishBottleData != null)
		{
			List<SMDStarWishBottleData> bottles = GameManager.gameManager.PlayerDataPool.StarWishBottlesData;
			int index = bottles.FindIndex(b => b.StarWishBottleId == vMsg.SingleStarWishBottleData.StarWishBottleId);
			// Matching by id keeps one entry per bottle: a known id is replaced in place and a new
			// id is appended.
			if (index >= 0)
			{
				bottles[index] = vMsg.SingleStarWishBottleData;
			}
			else
			{
				bottles.Add(vMsg.SingleStarWishBottleData);
			}
		}
		// An ItemId of 0 or less shows no tip.
		if (vMsg.ItemId > 0)
		{
			MessageTipManager.ShowItemTips(vMsg.ItemId, vMsg.ItemCount);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottleData);
	}
}
