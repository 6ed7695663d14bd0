/*
 * Applies a world boss attention reply: AttentionWorldBoss receives the boss id and the Add flag,
 * and Event_UpdateBossAttention then carries both values to listeners once the data has changed.
 */
using Games;

public class GC_AttentionWorldBoss_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_AttentionWorldBoss_Ret gC_AttentionWorldBoss_Ret = msg as Shark.GC_AttentionWorldBoss_Ret;
		if (gC_AttentionWorldBoss_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.AttentionWorldBoss(gC_AttentionWorldBoss_Ret.BossId, gC_AttentionWorldBoss_Ret.Add);
		CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_UpdateBossAttention, gC_AttentionWorldBoss_Ret.BossId, gC_AttentionWorldBoss_Ret.Add, null);
	}
}
