/*
 * Applies the server's answer to a regular skill upgrade. A Ret of -1 ends the handler; any other
 * Ret becomes the skill's level. One pass updates a matching entry. If there is no match, a new
 * entry goes at the index given by counting occupied slots. Either way an update event fires and
 * red points are rechecked.
 */
using UnityEngine;
using Shark;
using LitJson;
using Games.SkillModle;

public class GC_UpgradeSkillLevel_RetHandler
{
    public static void Execute(object msg)
    {
        GC_UpgradeSkillLevel_Ret data = msg as GC_UpgradeSkillLevel_Ret;
        if (data == null)
            return;

        if (data.Ret == -1)
        {
            //升星操作失败....
            return;
        }

        // Counts slots with SkillId >= 0. It is used as the insert index, which relies on occupied
        // slots coming first: ids [5, 8, -1, -1] give 2.
        int canusedNum = 0;
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.OwnSkillInfo.Length; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.OwnSkillInfo[i].SkillId >= 0)
                canusedNum++;

            if (GameManager.gameManager.PlayerDataPool.OwnSkillInfo[i].SkillId == data.SkillId)
            {
                GameManager.gameManager.PlayerDataPool.OwnSkillInfo[i].SkillLevel = data.Ret;


                CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateSkillLevelUpItem, data.SkillId, null);

                GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
                // On a match, returning here skips the insert below.
                return;
            }
        }

        OwnSkillData temp = new OwnSkillData();
        temp.SkillId = data.SkillId;
        temp.SkillLevel = data.Ret;

        // Replaces the whole slot with a fresh entry.
        GameManager.gameManager.PlayerDataPool.OwnSkillInfo[canusedNum] = temp;

        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateSkillLevelUpItem, data.SkillId);
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
        // The debug log is written only in the editor or in development builds.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsDEVELOPMENT_BUILD())
        {
            LogModule.DebugLog("GC_UpgradeSkillLevel_RetHandlerGC_UpgradeSkillLevel_RetHandler" + data.SkillId);
        }
    }
}
