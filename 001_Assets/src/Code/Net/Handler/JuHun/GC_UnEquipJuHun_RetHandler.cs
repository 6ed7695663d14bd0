/*
 * Applies a JuHun unequip reply. It clears the guid from equipped data and fires the unequip
 * event, which has no payload, plus the red-point event. It then runs only the JuHun red-point
 * check.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 卸下番降符Handler
/// </summary>
public class GC_UnEquipJuHun_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_UnEquipJuHun_Ret mc = msg as Shark.GC_UnEquipJuHun_Ret;
        if (mc == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.JuHunData.UnEquipJuHun(mc.Guid);

        //抛出事件，刷新UI
        CEventManager.Instance.FireEvent(EEventType.Event_UnEquipJuHun);

        //通知更新红点状态
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuHunRedPoint);

        GameManager.gameManager.UpAndRedPointManager.CheckJuHun();
    }
}
