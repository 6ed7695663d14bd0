/*
 * Removes every card whose Guid matches, so duplicates go too and an unknown Guid removes none,
 * then fires the panel, check panel and red point events.
 */
using System.Collections.Generic;
using Shark;

// 贺卡: 删除一张贺卡
public class GC_DeleteGreetingCardHander
{
	public static void Execute(object msg)
	{
		GC_DeleteGreetingCard vMsg = msg as GC_DeleteGreetingCard;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.GreetingCardList.RemoveAll(c => c.Guid == vMsg.Guid);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateGreetingCardPanel);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateCheckCardPanelForDelete);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateGreetingCardRedPoint);
	}
}
