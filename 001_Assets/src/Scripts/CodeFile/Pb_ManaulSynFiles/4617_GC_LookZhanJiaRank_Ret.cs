/*
 * Stores the rank list, the player's own rank index and the player's own server name from a
 * ZhanJia rank response into the ZhanJia data, without firing any event.
 */
using Shark;

public class GC_LookZhanJiaRank_RetHandler
{
    public static void Execute(object msg)
    {
        GC_LookZhanJiaRank_Ret GC_LookZhanJiaRank_Ret = msg as GC_LookZhanJiaRank_Ret;
        if (GC_LookZhanJiaRank_Ret == null)
        {
            return;
        }

        // 先只缓存，给UI请求
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_RankList = GC_LookZhanJiaRank_Ret.PlayerList;
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_SelfIndex = GC_LookZhanJiaRank_Ret.PlayerRankId;
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_SelfServerName = GC_LookZhanJiaRank_Ret.World;
    }
}
