/*
 * Fires the red point event with true only when CardRankStatu is 1, then fires the event returning
 * to the card main panel.
 */
using System.Collections.Generic;
using Shark;

// 卡牌排行: 领奖结果; 排行奖励状态变化
public class GC_CardGetRward_RetHandler
{
	public static void Execute(object msg)
	{
		GC_CardGetRward_Ret vMsg = msg as GC_CardGetRward_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardRankRedPoint, vMsg.CardRankStatu == 1);
		CEventManager.Instance.FireEvent(EEventType.Event_GetBackToCardMainPanel);
	}
}
