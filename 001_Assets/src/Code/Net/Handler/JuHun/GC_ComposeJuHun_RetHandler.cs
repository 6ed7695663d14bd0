/*
 * Applies a JuHun compose reply. Player data receives the new unit together with the bag and
 * equipped delete lists in one call, then the compose and red-point events fire and the full
 * red-point check reruns.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 合成番降符Handler
/// </summary>
public class GC_ComposeJuHun_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_ComposeJuHun_Ret mc = msg as Shark.GC_ComposeJuHun_Ret;
        if (mc == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.JuHunData.OnComposeJuHunUnit(mc.Unit, mc.DeleteList, mc.EquipedDeleteList);

        //抛出合成成功的事件，刷新UI
        CEventManager.Instance.FireEvent(EEventType.Event_JuHunCompose);

        //通知更新红点状态
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuHunRedPoint);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
