/*
 * Removes either every skill or one skill from the war pet with the given Guid, depending on the
 * message flag. It then refreshes the skill view, the tab and level-up red points, and the war pet
 * button red point.
 */
using System;
using Shark;

public class GC_WarPetSkillForgetHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetSkillForget GC_WarPetSkillForget = msg as GC_WarPetSkillForget;
        if (GC_WarPetSkillForget == null)
        {
            return;
        }

        // 遗忘操作
        if (GC_WarPetSkillForget.IsForgetAllSkill)
        {
            // Clears all skills of this pet in one call.
            GameManager.gameManager.PlayerDataPool.WarPetData.RemoveWarPetAllSkillData(GC_WarPetSkillForget.Guid);
        }
        else
        {
            // SkillId is read only in this branch and is ignored when IsForgetAllSkill is true.
            GameManager.gameManager.PlayerDataPool.WarPetData.RemoveWarPetSkillData(GC_WarPetSkillForget.Guid,
            GC_WarPetSkillForget.SkillId);
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWarPetSkill);
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_SkillLevelUp);
        GameManager.gameManager.UpAndRedPointManager.CheckWarPetBtnRedPoint();
    }
}
