/*
 * Resets LingGang skills to the server's unused point count and refreshes red-point state.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 重置灵纲技能Handler
/// </summary>
public class GC_ReSetLingGangSkill_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_ReSetLingGangSkill_Ret mc = msg as Shark.GC_ReSetLingGangSkill_Ret;
        if (mc == null)
            return;

        // This reset event, which has no payload, fires before the data change, and the bool
        // version below fires after it. Listeners of the first one still see the old skill data.
        CEventManager.Instance.FireEvent(EEventType.Event_LingGangSkillReset);

        GameManager.gameManager.PlayerDataPool.LingGangData.ResetLingGangSkill(mc.UnusePoint);

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_LingGangSkillReset, true);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();

        CEventManager.Instance.FireEvent(EEventType.Event_LingGangTabRedPoint);
    }
}
