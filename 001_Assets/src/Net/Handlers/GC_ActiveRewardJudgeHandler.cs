/*
 * None of the message's fields are read. Its arrival alone fires the time-limited activity
 * red-point check.
 */
using System.Collections.Generic;
using Shark;

// 活跃奖励: 领取判定结果, 刷新限时活动红点
public class GC_ActiveRewardJudgeHandler
{
	public static void Execute(object msg)
	{
		GC_ActiveRewardJudge vMsg = msg as GC_ActiveRewardJudge;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_CheckTimeLimitActRetPoint);
	}
}
