/*
 * Syncs the full battlefield data and, after a pending camp join, confirms it once with a tip and
 * an event.
 */
using Shark;
using UnityEngine;

public class GC_SyncBattlefieldHandler
{
    public static void Execute(object msg)
    {
        GC_SyncBattlefield gC_SyncBattlefield = msg as GC_SyncBattlefield;
        if (gC_SyncBattlefield == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.CSQingXuanData.SyncQingXuanDataList(gC_SyncBattlefield);
        // The tip shows only while DoJoinCamp is set and a camp is assigned, meaning BattleCamp is
        // not -1; clearing DoJoinCamp keeps it from repeating.
        if (GameManager.gameManager.PlayerDataPool.CSQingXuanData.DoJoinCamp && GameManager.gameManager.PlayerDataPool.CSQingXuanData.BattleCamp != -1)
        {
            // The string id is 1170071 + BattleCamp - 1, so camp 1 uses 1170071 and camp 2 uses
            // 1170072.
            MessageTipManager.ShowTips(1170050, StrDictionary.GetClientDictionaryString(1170071 + gC_SyncBattlefield.BattleCamp - 1));
            GameManager.gameManager.PlayerDataPool.CSQingXuanData.DoJoinCamp = false;
            CEventManager.Instance.FireEvent(EEventType.Event_QXuanJoinSuccess);
        }
        // Fired on every sync, whether or not the join tip was shown.
        CEventManager.Instance.FireEvent(EEventType.Event_GC_SyncBattlefield);
    }
}
