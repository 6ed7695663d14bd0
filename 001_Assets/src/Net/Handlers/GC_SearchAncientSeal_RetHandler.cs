using System.Collections.Generic;
using Shark;

// 上古封印寻宝: 一次寻宝的结果
public class GC_SearchAncientSeal_RetHandler
{
	public static void Execute(object msg)
	{
		GC_SearchAncientSeal vMsg = msg as GC_SearchAncientSeal;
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
		CEventManager.Instance.FireEvent(EEventType.Event_GC_BuyAncientSealShopCostItem);
		// the dug cell's effect (the cell the hunt marked as CurSelectedHuntItemIndex) and the hunt page shown again on the new cells
		CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntItemExplosionEffect);
		CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_AcTreasHuntCheckAndAddShowHunt, data.GetHuntId(vMsg.AncientSealUnit.TreasureLevel), false);
	}
}
