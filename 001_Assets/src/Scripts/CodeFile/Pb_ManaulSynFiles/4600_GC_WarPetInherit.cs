/*
 * Applies a war pet inheritance result to two pets at once. The own pet and the other pet each get
 * their talent data and skill list set from the message. Then both inheritance panels, the skill
 * view and the talent panel are refreshed, and the button red point is rechecked.
 */
using Shark;

public class GC_WarPetInheritHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetInherit GC_WarPetInherit = msg as GC_WarPetInherit;
        if (GC_WarPetInherit == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.WarPetData.SetTianFuDatas(GC_WarPetInherit.OwnGuid, GC_WarPetInherit.OwnWarPetTalentData);
        GameManager.gameManager.PlayerDataPool.WarPetData.SetTianFuDatas(GC_WarPetInherit.OtherGuid, GC_WarPetInherit.OtherWarPetTalentData);
        GameManager.gameManager.PlayerDataPool.WarPetData.SetWarPetSkillDataList(GC_WarPetInherit.OtherGuid, GC_WarPetInherit.OtherWarPetSkillData);
        GameManager.gameManager.PlayerDataPool.WarPetData.SetWarPetSkillDataList(GC_WarPetInherit.OwnGuid, GC_WarPetInherit.OwnWarPetSkillData);
        // The left panel receives the other pet's guid and the right panel receives the own pet's
        // guid.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLeftWarPetInherit,GC_WarPetInherit.OtherGuid);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRightWarPetInherit,GC_WarPetInherit.OwnGuid);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWarPetSkill);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTianFuPanel);
        GameManager.gameManager.UpAndRedPointManager.CheckWarPetBtnRedPoint();
    }
}
