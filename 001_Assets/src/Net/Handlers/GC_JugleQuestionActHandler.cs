/*
 * Answers an activity-state message by asking for the time-limited activity red point to be
 * rechecked. None of the message's fields are read.
 */
using System.Collections.Generic;
using Shark;

// 丛林答题: 活动能否打开, 刷新活动菜单
public class GC_JugleQuestionActHandler
{
	public static void Execute(object msg)
	{
		GC_JugleQuestionAct vMsg = msg as GC_JugleQuestionAct;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_CheckTimeLimitActRetPoint);
	}
}
