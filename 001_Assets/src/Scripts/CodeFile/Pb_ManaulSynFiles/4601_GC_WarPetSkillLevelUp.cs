/*
 * Stores one levelled-up skill for the war pet with the given Guid. It then fires sound, level-up,
 * effect, red point, tab and main UI icon events and rechecks the war pet button red point.
 */
using System;
using Shark;

public class GC_WarPetSkillLevelUpHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetSkillLevelUp GC_WarPetSkillLevelUp = msg as GC_WarPetSkillLevelUp;
        if (GC_WarPetSkillLevelUp == null)
        {
            return;
        }

        // Only the single skill in the message is set, unlike the list setters used by the talent
        // handlers.
        GameManager.gameManager.PlayerDataPool.WarPetData.SetWarPetSkillData(GC_WarPetSkillLevelUp.Guid, GC_WarPetSkillLevelUp.WarPetSkillData);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWarPetSkill_Sound);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSkillLevelUp);
        CEventManager.Instance.FireEvent(EEventType.Event_Effect_SkillLevelUp);
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_SkillLevelUp);
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainUIWarPetSkillIcon);
        GameManager.gameManager.UpAndRedPointManager.CheckWarPetBtnRedPoint();
    }
}
