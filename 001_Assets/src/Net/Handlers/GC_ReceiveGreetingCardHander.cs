/*
 * Merges the received cards into the stored list by Guid, then fires the panel and red point
 * events.
 */
using System.Collections.Generic;
using Shark;

// 贺卡: 收到的贺卡 (登录时全部, 之后逐张)
public class GC_ReceiveGreetingCardHander
{
	public static void Execute(object msg)
	{
		GC_ReceiveGreetingCard vMsg = msg as GC_ReceiveGreetingCard;
		if (vMsg == null)
		{
			return;
		}
		List<SMDGreetingCard> cards = GameManager.gameManager.PlayerDataPool.GreetingCardList;
		for (int i = 0; i < vMsg.GreetingCardList.Count; i++)
		{
			SMDGreetingCard card = vMsg.GreetingCardList[i];
			// Removing by Guid before adding means a resent card replaces the old one, so no Guid
			// appears twice. The replaced card moves to the end of the list.
			cards.RemoveAll(c => c.Guid == card.Guid);
			cards.Add(card);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateGreetingCardPanel);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateGreetingCardRedPoint);
	}
}
