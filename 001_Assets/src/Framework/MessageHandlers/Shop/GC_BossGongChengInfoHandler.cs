/*
 * Merges a GC_BossGongChengInfo update into DorveraFaMoKuData. Each optional field is copied only
 * when its Specified flag is set, so a partial message leaves the other stored values untouched.
 * The rank and stage events fire at the end for every valid message, whichever fields were
 * present.
 */
namespace Shark
{
    public class GC_BossGongChengInfoHandler
    {

        public static void Execute(object msg)
        {
            GC_BossGongChengInfo gcmsg = msg as GC_BossGongChengInfo;
            if (gcmsg == null)
            {
                return;
            }
            if (gcmsg.NormalBossCountSpecified)
            {
                GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.NormalBossNum = gcmsg.NormalBossCount;
            }

            if (gcmsg.SmallBossCountSpecified)
            {
                GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.SmallBossNum = gcmsg.SmallBossCount;
                CEventManager.Instance.FireEvent(EEventType.Event_SetGongChengOpen);
            }


            if (gcmsg.ImpactCountSpecified)
            {
                // Buff stores ten times ImpactCount, so an ImpactCount of 3 is kept as 30.
                GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.Buff = gcmsg.ImpactCount * 10;
            }

            if (gcmsg.MyDamageSpecified)
            {
                GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.Damage = gcmsg.MyDamage;
            }

            if (gcmsg.MyRankSpecified)
            {
                GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.Rank = gcmsg.MyRank;
            }

            if (gcmsg.BossHpSpecified)
            {
                GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.BossHP = gcmsg.BossHp;
            }

            // An empty RankList counts as no rank data and keeps the stored list. A non-empty one
            // replaces the stored list entirely.
            if (gcmsg.RankList.Count != 0)
            {
                GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.m_list.Clear();
                GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.m_list.AddRange((System.Collections.Generic.IEnumerable<SMDRankUnit>)gcmsg.RankList);
            }
            if (gcmsg.CountDownTimeSpecified)
            {
                // CountDownTime is multiplied by 10000 as a long before it is stored as the copy
                // scene end time; for example, 5 becomes 50000.
                GameManager.gameManager.PlayerDataPool.CurCopySceneEndTime = gcmsg.CountDownTime * 10000L;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateDorveraFaRank, gcmsg.RankList);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateDorveraFaStage);
        }
    }
}
