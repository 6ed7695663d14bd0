/*
 * Applies the server's answer to a ShenTong upgrade request. A negative Ret is ignored; otherwise
 * Ret is the new level. The message's id is mapped to the id kept in the player's skill array, and
 * that entry is updated or put in a free slot. UI, red-point and star-sky refreshes follow, then
 * an analytics event.
 */
using Games.SkillModle;
using LitJson;
using Shark;

public class GC_UpgradeShenTongLevel_RetHandler
{
    public static void Execute(object msg)
    {
        var data = msg as GC_UpgradeShenTongLevel_Ret;
        if (data == null)
        {
            return;
        }
        if (data.Ret < 0)
        {
            return;
        }

        var shendata = FB_SkillExProvider.Instance.GetDataById(data.ShenTongId);
        var sysid = data.ShenTongId;
        // Entries not flagged IsShenTong are stored under a shifted id. For example, id 10 flagged
        // IsPuGong becomes 7; with neither flag it becomes 11.
        if (!shendata.IsShenTong)
        {
            if (shendata.IsPuGong)
            {
                sysid -= 3;
            }
            else //移动
            {
                sysid += 1;
            }
        }

        var i = 0;
        var has = false;
        var skill = GameManager.gameManager.PlayerDataPool.OwnSkillInfo;
        // First pass: update an entry already holding the mapped id.
        for (i = 0; i < skill.Length; i++)
        {
            if (skill[i].SkillId == sysid)
            {
                skill[i].SkillLevel = data.Ret;
                has = true;
                break;
            }
        }

        if (!has)
        {
            // Second pass: use the first slot whose SkillId is -1. If there is none, the level is
            // not stored, but the events below still fire.
            for (i = 0; i < skill.Length; i++)
            {
                if (skill[i].SkillId == -1)
                {
                    skill[i].SkillId = sysid;
                    skill[i].SkillLevel = data.Ret;
                    break;
                }
            }
        }


        // This event carries the unmapped ShenTongId, while the analytics event uses the mapped
        // sysid.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateSTLevelUpItem, data.ShenTongId);
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSky);

        CEventManager.Instance.FireEvent(EEventType.Event_ShenTongRed);

        JsonData jsDot = ChanConnector.GetJsonData();
        jsDot["event_type"] = "EventSkillUp";
        jsDot["SkillID"] = "shentong_" + sysid;
        jsDot["SkillLevel"] = "" + data.Ret;
        SdkEvent.Dot(jsDot);
    }


}
