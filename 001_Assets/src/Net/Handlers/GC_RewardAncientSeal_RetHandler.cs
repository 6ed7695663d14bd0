/*
 * Syncs the one returned hunt unit into the hunt data, then fires the reward event with the hunt
 * id looked up from the unit's TreasureLevel. A missing unit stops it.
 */
using System.Collections.Generic;
using Shark;

// 上古封印寻宝: 领奖后该寻宝的数据
public class GC_RewardAncientSeal_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RewardAncientSeal vMsg = msg as GC_RewardAncientSeal;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.AncientSealUnit == null)
		{
			return;
		}
		AcTreasureHuntDataList data = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList;
		data.SyncAcHuntingData(vMsg.AncientSealUnit);
		CEventManager.Instance.FireEvent(EEventType.Event_GC_RewardAncientSeal, data.GetHuntId(vMsg.AncientSealUnit.TreasureLevel));
	}
}
