/*
 * On a zero Result, fires the gift refresh event, then the first-buy flag event with RmbId; other
 * results do nothing, and nothing is stored.
 */
using System.Collections.Generic;
using Shark;

// 直购礼包: 购买结果 (Result 0 成功)
public class GC_BuyDirectBuyGiftSuccess_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BuyDirectBuyGiftSuccess vMsg = msg as GC_BuyDirectBuyGiftSuccess;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Result != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRMBGift);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeFirstBuyFlag, vMsg.RmbId);
	}
}
