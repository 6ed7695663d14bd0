/*
 * Replaces the contents of the stored ChangeJob8 mission list with the server's list, then fires
 * the event that updates the mission tip window.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Spine;

//八转完成任务数据列表
public class GC_ChangeJob8MissionList_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ChangeJob8MissionList_Ret data = msg as GC_ChangeJob8MissionList_Ret;
        if (data == null) return;

        // Clearing first keeps the same list object, so code holding it sees only the new entries.
        GameManager.gameManager.PlayerDataPool.ChangeJobEightUserData.ChangeJobMissionList.Clear();
        GameManager.gameManager.PlayerDataPool.ChangeJobEightUserData.ChangeJobMissionList.AddRange(data.ChangeJobMissionList);

        //弹窗打开，开始更新弹窗
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob8MissionTipPanel);
    }
}
