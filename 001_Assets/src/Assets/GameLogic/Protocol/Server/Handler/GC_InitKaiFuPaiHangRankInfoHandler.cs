/*
 * Casts the message to GC_InitKaiFuPaiHangRankInfo and passes its RankList to the player data
 * pool's SetKaiFuPaiHangRank; other message types are ignored.
 */
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.Network;


public class GC_InitKaiFuPaiHangRankInfoHandler
{
    public static void Execute(object msg)
    {
        GC_InitKaiFuPaiHangRankInfo data = msg as GC_InitKaiFuPaiHangRankInfo;
        if (null == data) { return; }

        

        GameManager.gameManager.PlayerDataPool.SetKaiFuPaiHangRank(data.RankList);
    }
}
