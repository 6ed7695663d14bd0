/*
 * Fires Event_InitBossFirstKillLikeTimeOut when a boss first-kill like reply arrives; none of the
 * message's fields are read.
 */
using Shark;
using Games;

public class GC_BossFirstKillLike_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_BossFirstKillLike_Ret gC_BossFirstKillLike_Ret = msg as Shark.GC_BossFirstKillLike_Ret;
		if (gC_BossFirstKillLike_Ret == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_InitBossFirstKillLikeTimeOut, null);
	}
}
