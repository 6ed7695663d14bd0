/*
 * Dispatches YunGou replies by OptType to cache, UI and event updates in the player data pool.
 * Types 0 and 4 store the message as CacheYunGouData, while 2 and 5 may store it as
 * CacheLastYunGouData. Types 0, 3 and 5 update the current period. Types 0 and 3 replace the owned
 * egg list with the message's list, sorted ascending. Any OptType not handled below does nothing.
 */
using Common;

namespace Shark
{
	public class GC_YunGou_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_YunGou_Ret tGC_YunGou_Ret = msg as GC_YunGou_Ret;
			if (tGC_YunGou_Ret == null)
			{
				return;
			}
			switch (tGC_YunGou_Ret.OptType)
			{
			case 0:
				GameManager.gameManager.PlayerDataPool.CacheYunGouData = tGC_YunGou_Ret;
				GameManager.gameManager.PlayerDataPool.CurYunGouPeriod = tGC_YunGou_Ret.CurPeriod;
				// Sorts in place, so the cached list is the message's own list; e.g. [5, 2, 9]
				// becomes [2, 5, 9].
				tGC_YunGou_Ret.OwnColorEggList.Sort((int x, int y) => x - y);
				GameManager.gameManager.PlayerDataPool.CacheYunGouMyEasterEggsList = tGC_YunGou_Ret.OwnColorEggList;
				UIManager.ShowUI(UIInfo.YunGouJinBiGame);
				break;
			case 1:
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateGetYunGou, tGC_YunGou_Ret);
				CEventManager.Instance.FireEvent(EEventType.Event_CloseActivityMenuRedPoint, (int)ActivityPanelType.YunGou, false);
				break;
			case 2:
				// With no big-gift winners and no last super buys there is nothing to show, so tip
				// 13117 appears and the last-round cache keeps its old value.
				if (tGC_YunGou_Ret.BigGiftWinners.Count == 0 && tGC_YunGou_Ret.LastBuySuperList.Count == 0)
				{
					MessageTipManager.ShowTips(13117);
					break;
				}
				GameManager.gameManager.PlayerDataPool.CacheLastYunGouData = tGC_YunGou_Ret;
				CEventManager.Instance.FireEvent(EEventType.Event_YunGouSwitchPanel, 2);
				break;
			case 3:
				GameManager.gameManager.PlayerDataPool.CurYunGouPeriod = tGC_YunGou_Ret.CurPeriod;
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateBuyYunGou, tGC_YunGou_Ret, false);
				tGC_YunGou_Ret.OwnColorEggList.Sort((int x, int y) => x - y);
				GameManager.gameManager.PlayerDataPool.CacheYunGouMyEasterEggsList = tGC_YunGou_Ret.OwnColorEggList;
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateEasterEggPanel);
				break;
			case 7:
				// Sends the remaining count, e.g. BuySuperCount 5 with 2 entries in
				// CcurBuySuperList sends 3.
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateYunGouQiangGouCount, tGC_YunGou_Ret.BuySuperCount - tGC_YunGou_Ret.CcurBuySuperList.Count);
				break;
			case 4:
				GameManager.gameManager.PlayerDataPool.CacheYunGouData = tGC_YunGou_Ret;
				CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
				break;
			case 5:
				GameManager.gameManager.PlayerDataPool.CurYunGouPeriod = tGC_YunGou_Ret.CurPeriod;
				// Like type 3 but passes true and leaves the owned egg list unchanged; without
				// big-gift winners, tip 13116 replaces the panel switch.
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateBuyYunGou, tGC_YunGou_Ret, true);
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateEasterEggPanel);
				if (tGC_YunGou_Ret.BigGiftWinners.Count == 0)
				{
					MessageTipManager.ShowTips(13116);
				}
				else
				{
					GameManager.gameManager.PlayerDataPool.CacheLastYunGouData = tGC_YunGou_Ret;
					CEventManager.Instance.FireEvent(EEventType.Event_YunGouSwitchPanel, 2);
				}
				break;
			}
		}
	}
}
