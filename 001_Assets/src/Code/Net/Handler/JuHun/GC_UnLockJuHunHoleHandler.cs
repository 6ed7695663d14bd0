/*
 * Unlocks the JuHun holes a server message reports, then fires the unlock and red-point events and
 * reruns the full red-point check.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 解锁番降符孔Handler
/// </summary>
public class GC_UnLockJuHunHoleHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_UnLockJuHunHole mc = msg as Shark.GC_UnLockJuHunHole;
        if (mc == null)
        {
            return;
        }

        JuHunData data = GameManager.gameManager.PlayerDataPool.JuHunData;
        // Normal holes unlock one call per count, so a Normal of 3 calls UnlockJuHunHole three
        // times, while zero or less makes no call.
        if (mc.NormalSpecified)
        {
            for (int i = 0; i < mc.Normal; i++)
                data.UnlockJuHunHole();
        }
        // The core hole unlocks once whenever the field is present, whatever its value.
        if (mc.CoreSpecified)
        {
            data.UnLockCoreHole();
        }

        //抛出事件，刷新UI
        CEventManager.Instance.FireEvent(EEventType.Event_UnLockJuHunHole);

        //通知更新红点状态
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuHunRedPoint);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
