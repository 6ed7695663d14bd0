/*
 * Starts the war pet skill cooldown from a server message, then fires the use-skill effect and
 * main skill button events.
 */
using Shark;

public class GC_UseWarPetSkillHandler
{
    public static void Execute(object msg)
    {
        GC_UseWarPetSkill GC_UseWarPetSkill = msg as GC_UseWarPetSkill;
        if (GC_UseWarPetSkill == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.WarPetData.WarpetSkillCding = true;
        GameManager.gameManager.PlayerDataPool.WarPetData.CDTime = GC_UseWarPetSkill.SkillCdEndTime;
        // The remaining time is the end time minus the current server time. For example, an end of
        // 1000 and a current time of 940 give 60, in the same units as SkillCdEndTime.
        GameManager.gameManager.PlayerDataPool.WarPetData.CDTimeDiff = (int)(GC_UseWarPetSkill.SkillCdEndTime - ServerTimeHelper.CurServerTime);
        CEventManager.Instance.FireEvent(EEventType.Event_Effect_UseSkill);
        CEventManager.Instance.FireEvent(EEventType.Event_ActiveMainSkillBtn);
    }
}
