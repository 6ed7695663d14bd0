/*
 * Reads no message field; it fires the reward refresh event, then the greeting card red point
 * event.
 */
using System.Collections.Generic;
using Shark;

// 贺卡: 领取奖励成功
public class GC_GetGreetingCardRewardHander
{
	public static void Execute(object msg)
	{
		GC_GetGreetingCardReward vMsg = msg as GC_GetGreetingCardReward;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateGreetingCardGetReward);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateGreetingCardRedPoint);
	}
}
