/*
 * Turns the match button off, then fires the target health event with -1 first and TargetHp passed
 * as both current and maximum health.
 */
using System.Collections.Generic;
using Shark;

// 竞技场: 匹配到的对手, 显示其名字与血量
public class GC_ArenaMatchTargetHandler
{
	public static void Execute(object msg)
	{
		GC_ArenaMatchTarget vMsg = msg as GC_ArenaMatchTarget;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_SetPvpMatchBtnState, false);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetHp_Other, -1, vMsg.TargetHp, vMsg.TargetHp);
	}
}
