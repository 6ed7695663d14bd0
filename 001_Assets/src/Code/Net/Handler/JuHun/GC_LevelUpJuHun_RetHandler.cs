/*
 * Applies a JuHun level-up reply by passing the updated unit to player data. It then fires the
 * level-up event keyed by the unit's guid and the red-point event, and reruns the full red-point
 * check.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 番降符升级Handler
/// </summary>
public class GC_LevelUpJuHun_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_LevelUpJuHun_Ret mc = msg as Shark.GC_LevelUpJuHun_Ret;
        if (mc == null)
        {
            return;
        }

        JuHunData data = GameManager.gameManager.PlayerDataPool.JuHunData;

        data.OnJuHunUnitLevelUp(mc.Unit);

        CEventManager.Instance.FireEvent<long>(EEventType.Event_JuHunLevelUp, mc.Unit.Guid);

        //通知更新红点状态
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuHunRedPoint);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
