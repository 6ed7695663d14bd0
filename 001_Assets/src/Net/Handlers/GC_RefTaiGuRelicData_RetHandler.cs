/*
 * Replaces the relic list with the reply's goods and stores the refresh state. It then raises the
 * end time to the latest item expiry and fires the panel refresh.
 */
using System.Collections.Generic;
using Shark;

// 太古遗宝: 商品刷新 (上线与 CG_TaiGuRelicRef 的回复). RefStatus 1: 今天已刷新过 (界面的刷新按钮读 TaiGuRelicRefreshState);
// 活动的结束时间 (右上角活动菜单与界面的倒计时读 TaiGuRelicEndTime) 是这批宝物中最晚的过期时间.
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
		GameManager.gameManager.PlayerDataPool.TaiGuRelicRefreshState = vMsg.RefStatus;
		// The end time is compared against the value already stored, not reset first, so it can
		// only grow. A stored 100 with items at 80 and 120 ends at 120; if every item is below
		// 100, it stays 100.
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].ItemValidTime > GameManager.gameManager.PlayerDataPool.TaiGuRelicEndTime)
			{
				GameManager.gameManager.PlayerDataPool.TaiGuRelicEndTime = list[i].ItemValidTime;
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_RefreshTaiGuRelicPanel);
	}
}
