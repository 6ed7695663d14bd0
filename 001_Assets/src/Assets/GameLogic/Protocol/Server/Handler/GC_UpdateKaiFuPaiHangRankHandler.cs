/*
 * Writes OldRank into the previous rank id's slot and Rank into the current one, both offset by
 * 30, then fires Event_UpdateKaiFuActivity with Rank.
 */
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.Network;


public class GC_UpdateKaiFuPaiHangRankHandler
{
		public static void Execute(object msg)
		{
			GC_UpdateKaiFuPaiHangRank data = msg as GC_UpdateKaiFuPaiHangRank;
			if (null == data) {return ;}


            int PrevRankId=data.RankId-1;
            // For RankId 30, the previous slot wraps to 40, which is index 10; for RankId 35, the
            // indices are 4 and 5.
            if(data.RankId==30)
            {
               PrevRankId=40;
            }
           GameManager.gameManager.PlayerDataPool.UpdateKaiFuPaiHangRank(data.OldRank,PrevRankId-30);
           GameManager.gameManager.PlayerDataPool.UpdateKaiFuPaiHangRank(data.Rank,data.RankId-30);
           CEventManager.Instance.FireEvent<SMDKaiFuPaiHangRankData>(EEventType.Event_UpdateKaiFuActivity,data.Rank);
        }
    }
