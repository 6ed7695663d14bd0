/*
 * Passes the reply's point value to UpdateUnUsedPoint on LingGang data. It then reruns the full
 * red-point check and fires the LingGang tab red-point event.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 获得天赋点Handler
/// </summary>
public class GC_AddLingGangSkillPoint_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_AddLingGangSkillPoint mc = msg as Shark.GC_AddLingGangSkillPoint;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.LingGangData.UpdateUnUsedPoint(mc.Point);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();

        CEventManager.Instance.FireEvent(EEventType.Event_LingGangTabRedPoint);
    }
}
