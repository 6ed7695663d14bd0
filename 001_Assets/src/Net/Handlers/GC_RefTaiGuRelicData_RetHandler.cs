using System.Collections.Generic;
using Shark;

// 太古遗宝: 商品刷新
public class GC_RefTaiGuRelicData_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RefTaiGuRelicData vMsg = msg as GC_RefTaiGuRelicData;
		if (vMsg == null)
		{
			return;
		}
		List<RelicShopData> list = GameManager.gameManager.PlayerDataPool.TaiGuRelicData;
		list.Clear();
		list.AddRange(vMsg.RelicShopDataList);
		CEventManager.Instance.FireEvent(EEventType.Event_RefreshTaiGuRelicPanel);
	}
}
