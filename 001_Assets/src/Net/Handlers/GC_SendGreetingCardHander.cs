/*
 * Only a RetType of 0 refreshes the card panel. Any other value fires nothing.
 */
using System.Collections.Generic;
using Shark;

// 贺卡: 发送结果 (RetType 0 成功)
public class GC_SendGreetingCardHander
{
	public static void Execute(object msg)
	{
		GC_SendGreetingCard vMsg = msg as GC_SendGreetingCard;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType == 0)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateGreetingCardPanel);
		}
	}
}
