/*
 * Records a purchase. It finds or creates the entry for the bought id, sets its state and buy
 * time, then fires the purchase event with the id.
 */
using System.Collections.Generic;
using Shark;

// 零元购: 购买成功, 记录购买时间 (state 0 已购买未领取)
public class GC_LingYuanGouBuy_Handler
{
	public static void Execute(object msg)
	{
		GC_LingYuanGouBuy_Ret vMsg = msg as GC_LingYuanGouBuy_Ret;
		if (vMsg == null)
		{
			return;
		}
		List<SMDLingYuanGou> list = GameManager.gameManager.PlayerDataPool.LingYuanGouData;
		SMDLingYuanGou data = list.Find(a => a.Id == vMsg.id);
		// No entry for this id means a first purchase, so one is created and added. A later
		// purchase reuses the existing entry, which keeps ids unique.
		if (data == null)
		{
			data = new SMDLingYuanGou();
			data.Id = vMsg.id;
			list.Add(data);
		}
		data.state = 0;
		data.buytime = vMsg.time;
		CEventManager.Instance.FireEvent<int>(EEventType.Event_PurchaseAndRestitut, vMsg.id);
	}
}
