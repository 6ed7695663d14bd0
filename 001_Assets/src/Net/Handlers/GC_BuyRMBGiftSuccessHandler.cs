using System.Collections.Generic;
using Shark;

// 人民币礼包: 购买成功, 刷新礼包界面
public class GC_BuyRMBGiftSuccessHandler
{
	public static void Execute(object msg)
	{
		GC_BuyRMBGiftSuccess vMsg = msg as GC_BuyRMBGiftSuccess;
		if (vMsg == null)
		{
			return;
		}
		// the time-limited bags bought, which the 限时特惠 window (LimitSpecialDiscount) marks bought
		LimitSpecialDiscount.timeLimitBagData = vMsg.TimeLimitBagData;
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRMBGift);
		CEventManager.Instance.FireEvent(EEventType.Event_ClearRMBGiftRedPoint);
	}
}
