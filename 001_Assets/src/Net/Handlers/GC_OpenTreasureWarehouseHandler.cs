using System.Collections.Generic;
using Shark;

// 寻宝仓库: 打开时的寻宝记录 (仓库物品随背包消息同步, 这里只标记需要重新排序)
public class GC_OpenTreasureWarehouseHandler
{
	public static void Execute(object msg)
	{
		GC_OpenTreasureWarehouse_Ret vMsg = msg as GC_OpenTreasureWarehouse_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureWarehouse, vMsg.Record);
		CEventManager.Instance.FireEvent(EEventType.Event_TreasureWarehouseRedPoint);
	}
}
