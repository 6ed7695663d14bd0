/*
 * Stores the PvP ranking reply in PvPContestData: rank data, top players and the first-win and
 * five-battle rewards. Then, unless the running scene is 53, it opens the PvP contest window. Once
 * the window is shown, it fires an event carrying the whole message.
 */
using Games;
using Games.Global;
using Rangers;
using Shark;
using UnityEngine;
using System.Collections.Generic;
using GameCore;
using Games.GlobeDefine;

internal class GC_GetPvpRankData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GetPvpRankData_Ret vMsg = msg as GC_GetPvpRankData_Ret;
        if(vMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PvPContestData.RankData = vMsg.PvpRankData;
        // Cleared before AddRange, so each reply replaces the top list instead of adding to it.
        GameManager.gameManager.PlayerDataPool.PvPContestData.TopRankData.Clear();
        GameManager.gameManager.PlayerDataPool.PvPContestData.TopRankData.AddRange(vMsg.PvpTopPlayers);
        GameManager.gameManager.PlayerDataPool.PvPContestData.FirstWinReward = vMsg.FirstWinGift;
        GameManager.gameManager.PlayerDataPool.PvPContestData.FiveBattleReward = vMsg.FiveBattleGift;
        if (GameManager.gameManager.RunningScene != 53)
        {
            // The event is fired from the ShowUI callback, after the window has been opened.
            UIManager.ShowUI(UIInfo.WinPvPContestMain, (bSync, vParam) => CEventManager.Instance.FireEvent(EEventType.Event_UpdatePvpContestPanelByRequestMsg, vMsg));
        }
    }
}
