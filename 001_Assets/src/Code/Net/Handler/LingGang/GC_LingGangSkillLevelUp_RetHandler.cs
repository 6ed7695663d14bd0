/*
 * Applies a LingGang skill level-up. It stores the returned skill data and unused points, then
 * fires the skill event with the skill id and reruns the full red-point check.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 灵纲技能升级Handler
/// </summary>
public class GC_LingGangSkillLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_LingGangSkillLevelUp_Ret mc = msg as Shark.GC_LingGangSkillLevelUp_Ret;
        if (mc == null)
            return;

        LingGangData data = GameManager.gameManager.PlayerDataPool.LingGangData;
        data.AddSkillData(mc.SkillData);
        data.UpdateUnUsedPoint(mc.Point);

        CEventManager.Instance.FireEvent<int>(EEventType.Event_LingGangSkillLevelUp, mc.SkillData.Id);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
