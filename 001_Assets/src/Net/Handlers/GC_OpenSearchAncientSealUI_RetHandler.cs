/*
 * Syncs the hunt user level and then every hunt unit into the hunt data before firing the
 * shop-cost refresh. The listener therefore sees both already updated.
 */
using System.Collections.Generic;
using Shark;

// 上古封印寻宝: 打开界面时的全部寻宝数据
public class GC_OpenSearchAncientSealUI_RetHandler
{
	public static void Execute(object msg)
	{
		GC_OpenSearchAncientSealUI vMsg = msg as GC_OpenSearchAncientSealUI;
		if (vMsg == null)
		{
			return;
		}
		// A reply without data is dropped before either sync runs.
		if (vMsg.AncientSealData == null)
		{
			return;
		}
		AcTreasureHuntDataList data = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList;
		data.SyncAcHuntUserLV(vMsg.AncientSealData.UserLevel);
		data.SyncAcHuntTotalData(vMsg.AncientSealData.AncientSealUnits);
		CEventManager.Instance.FireEvent(EEventType.Event_GC_BuyAncientSealShopCostItem);
	}
}
