/*
 * Removes the JuHun units listed in a decompose reply from player data, then fires the decompose
 * and red-point events and reruns the full red-point check.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// 分解番降符Handler
/// </summary>
public class GC_DecomposeJuHun_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_DecomposeJuHun_Ret mc = msg as Shark.GC_DecomposeJuHun_Ret;
        if (mc == null)
        {
            return;
        }

        JuHunData data = GameManager.gameManager.PlayerDataPool.JuHunData;

        // Removal comes before the events, so any UI refreshing on them no longer finds the units.
        data.RemoveJuHunUnit(mc.List);

        //抛出分解成功的事件，刷新UI
        CEventManager.Instance.FireEvent(EEventType.Event_JuHunDecompose);

        //通知更新红点状态
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuHunRedPoint);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
