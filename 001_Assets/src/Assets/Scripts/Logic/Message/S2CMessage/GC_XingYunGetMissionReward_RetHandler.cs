/*
 * Calls GetMissionReward with the returned MissionId, then fires the mission state and QiYuan
 * mission events and refreshes the QiYuan red point.
 */
using Shark;
using UnityEngine;
using Spine;

//领取幸运星过关任务
public class GC_XingYunGetMissionReward_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYunGetMissionReward_Ret data = msg as GC_XingYunGetMissionReward_Ret;
        if (data == null) return;

        //更新任务状态
        GameManager.gameManager.PlayerDataPool.XingyunData.GetMissionReward(data.MissionId);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateXingYunMissionState);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQiYuanMission);

        // The check runs before the red point event is fired.
        GameManager.gameManager.UpAndRedPointManager.CheckQiYuanRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQiYuanRedPoint);
    }
}
