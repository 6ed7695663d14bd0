/*
 * Hands the mission list to UpdateMissionList, then reruns the QiYuan red point check before
 * firing its event; no mission view event is fired here.
 */
using Shark;
using UnityEngine;
using Spine;

//同步过关任务列表数据
public class GC_XingYunMissionData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYunMissionData_Ret data = msg as GC_XingYunMissionData_Ret;
        if (data == null) return;

        //更新过关任务数据
        GameManager.gameManager.PlayerDataPool.XingyunData.UpdateMissionList(data.XingYunMissionList);

        GameManager.gameManager.UpAndRedPointManager.CheckQiYuanRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQiYuanRedPoint);
    }
}
