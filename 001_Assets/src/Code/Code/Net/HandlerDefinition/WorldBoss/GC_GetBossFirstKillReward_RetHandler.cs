/*
 * Handles the reply to a first-kill reward claim by its RetType. A value of 0 fires three events,
 * for the first-kill view, its tab red point and an immediate check of all red points. A value of
 * 2 shows tip 2003185, and any other value does nothing.
 */
using Shark;
using Games;
using Games.GlobeDefine;
using Network;

public class GC_GetBossFirstKillReward_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_GetBossFirstKillReward_Ret gC_GetBossFirstKillReward_Ret = msg as Shark.GC_GetBossFirstKillReward_Ret;
		if (gC_GetBossFirstKillReward_Ret == null)
		{
			return;
		}
		switch (gC_GetBossFirstKillReward_Ret.RetType)
		{
		case 0:
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateBossFirstKill, null);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateBossFirstKillTabRedPoint, null);
			CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow, null);
			break;
		case 2:
			MessageTipManager.ShowTips(2003185, new object[]{ });
			break;
		}
	}
}
