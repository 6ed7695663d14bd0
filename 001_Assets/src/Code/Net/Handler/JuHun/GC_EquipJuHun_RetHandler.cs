/*
 * Applies a JuHun equip reply. It marks the guid as equipped and fires the equip event with that
 * guid plus the red-point event, then runs only the JuHun red-point check rather than the full
 * one.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 装备番降符Handler
/// </summary>
public class GC_EquipJuHun_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_EquipJuHun_Ret mc = msg as Shark.GC_EquipJuHun_Ret;
        if (mc == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.JuHunData.EquipJuHun(mc.Guid);

        //抛出事件，刷新UI
        CEventManager.Instance.FireEvent<long>(EEventType.Event_EquipJuHun, mc.Guid);

        //通知更新红点状态
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuHunRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckJuHun();
    }
}
