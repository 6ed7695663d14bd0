/*
 * Copies a boss battlefield snapshot into CSQingXuanData: rank list, own rank and damage, boss hit
 * points, red and blue damage and normal boss kill counts. It stores the rank list and own damage
 * in WorldBossData under the world boss id, then fires the damage and boss-panel events.
 */
using Shark;

public class GC_BossBattlefieldInfoHandler
{
    public static void Execute(object msg)
    {
        GC_BossBattlefieldInfo gC_BossBattlefieldInfo = msg as GC_BossBattlefieldInfo;
        if (gC_BossBattlefieldInfo == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.CSQingXuanData.SyncQingXuanBossData(gC_BossBattlefieldInfo.RankList, gC_BossBattlefieldInfo.MyRank, gC_BossBattlefieldInfo.MyDamage, gC_BossBattlefieldInfo.BossCcurHp, gC_BossBattlefieldInfo.BossMaxHp, gC_BossBattlefieldInfo.RedDamage, gC_BossBattlefieldInfo.BlueDamage, gC_BossBattlefieldInfo.NormalBossMaxCount, gC_BossBattlefieldInfo.RedKillNormalBossCount, gC_BossBattlefieldInfo.BuleKillNormalBossCount);
        GameManager.gameManager.PlayerDataPool.WorldBossData.SetQXDamageList(gC_BossBattlefieldInfo.WorldBossId, gC_BossBattlefieldInfo.RankList, gC_BossBattlefieldInfo.MyDamage);
        // Both events fire only after both stores are updated.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWorldBossDamage, gC_BossBattlefieldInfo.WorldBossId);
        CEventManager.Instance.FireEvent(EEventType.Event_QXuanUpdateBossInfoPanel);
    }
}
