/*
 * Applies a learned talent to the war pet identified by Guid. Its talent data and skill list are
 * both set from the message, then the talent, panel and skill events fire and the war pet button
 * red point is rechecked.
 */
using System;
using Shark;

public class GC_WarPetTalentLearnHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetTalentLearn GC_WarPetTalentLearn = msg as GC_WarPetTalentLearn;
        if (GC_WarPetTalentLearn == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.WarPetData.SetTianFuDatas(GC_WarPetTalentLearn.Guid, GC_WarPetTalentLearn.WarPetTalentData);
        GameManager.gameManager.PlayerDataPool.WarPetData.SetWarPetSkillDataList(GC_WarPetTalentLearn.Guid, GC_WarPetTalentLearn.WarPetSkillData);
        // The talent event carries the message Index as its argument.
        CEventManager.Instance.FireEvent(EEventType.Event_GetWarPetTianFu,GC_WarPetTalentLearn.Index);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTianFuPanel);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWarPetSkill);
        GameManager.gameManager.UpAndRedPointManager.CheckWarPetBtnRedPoint();
    }
}
