/*
 * Forwards the received rank list straight to listeners through Event_RequestGuildGasRefiningRank
 * without storing it.
 */
using Shark;
/// <summary>
/// 帮派炼气排行
/// </summary>
public class GC_GuideCollectionRankingHandler{
    public static void Execute(object msg){
        GC_GuideCollectionRanking data = msg as GC_GuideCollectionRanking;
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_RequestGuildGasRefiningRank, data.GuildCollectRankList);
    }
}
