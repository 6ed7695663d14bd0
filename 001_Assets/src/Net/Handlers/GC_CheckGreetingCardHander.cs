/*
 * Marks the first card with the message's Guid as opened, then fires the check panel and red point
 * events.
 */
using System.Collections.Generic;
using Shark;

// 贺卡: 已查看 (打开) 一张贺卡
public class GC_CheckGreetingCardHander
{
	public static void Execute(object msg)
	{
		GC_CheckGreetingCard vMsg = msg as GC_CheckGreetingCard;
		if (vMsg == null)
		{
			return;
		}
		List<SMDGreetingCard> cards = GameManager.gameManager.PlayerDataPool.GreetingCardList;
		SMDGreetingCard card = cards.Find(c => c.Guid == vMsg.Guid);
		// An unknown Guid marks nothing, but both events still fire.
		if (card != null)
		{
			card.IsOpened = true;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateCheckCardPanelForOpen);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateGreetingCardRedPoint);
	}
}
