/*
 * Applies a XuLing level-up by passing id, type and LingWu count to LingGang data. It then fires
 * the tab red-point event and the level-up event carrying the type.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 灵纲虚灵升级Handler
/// </summary>
public class GC_LingGangXuLingLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_LingGangXuLingLevelUp_Ret mc = msg as Shark.GC_LingGangXuLingLevelUp_Ret;
        if (mc == null)
            return;


        GameManager.gameManager.PlayerDataPool.LingGangData.SyncLGXuLingLvUp(mc.Id, mc.Type, mc.LingWuCount);

        CEventManager.Instance.FireEvent(EEventType.Event_LingGangTabRedPoint);

        CEventManager.Instance.FireEvent<int>(EEventType.Event_LingGangXLingLvUp, mc.Type);
    }
}
