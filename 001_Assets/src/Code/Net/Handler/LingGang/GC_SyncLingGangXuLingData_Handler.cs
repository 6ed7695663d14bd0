/*
 * Replaces LingGang XuLing data with the copy synced from the server, then fires the LingGang tab
 * red-point event so tab markers refresh.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 同步灵纲虚灵等级Handler
/// </summary>
public class GC_SyncLingGangXuLingData_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_SyncLingGangXuLingData mc = msg as Shark.GC_SyncLingGangXuLingData;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.LingGangData.SyncLGXuLingData(mc.LingGangXuLing);

        CEventManager.Instance.FireEvent(EEventType.Event_LingGangTabRedPoint);
    }
}
