using System.Collections.Generic;
using Shark;

// 限时活动: 操作结果 (RetType 0 成功), 刷新限时活动界面与红点
public class GC_TimeLimitActivity_RetHandler
{
	public static void Execute(object msg)
	{
		GC_TimeLimitActivity_Ret vMsg = msg as GC_TimeLimitActivity_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_LimitActivityTimeOutReset);
			return;
		}
		// the random shop (TimeLimitActivityId 15, RandomShopLogic): its goods, the role's purchases, the show items
		if (vMsg.ActType == 15)
		{
			PlayerData pool = GameManager.gameManager.PlayerDataPool;
			pool.RandomShopData = vMsg.m_ShopInfo;
			pool.PurchaseInfo = vMsg.m_PurInfo;
			pool.LimitShopInfo = vMsg.m_LimitItem;
			pool.CurPur = vMsg.m_CurLimit;
			CEventManager.Instance.FireEvent(EEventType.Event_RefreshRandomShop);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTimeLimitedTreasurePanel);
		// the festival tabs (shop, sign-in, drop ...) listen on this one
		CEventManager.Instance.FireEvent(EEventType.Event_ActivityAllPeopleUpdate);
		CEventManager.Instance.FireEvent(EEventType.Event_RefreshCarnicalTop);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateXianYuRecharge);
		CEventManager.Instance.FireEvent(EEventType.Event_CheckTimeLimitActRetPoint);
	}
}
