/*
 * Passes the total fortune, guide event state and daily fortune, in that order, to
 * GetGuideEventFinishState, then fires the extra data event.
 */
using Shark;
using UnityEngine;
using Spine;

//幸运星新手引导界面点击操作返回
public class GC_XingYunGuideEventFinishState_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYunGuideEventFinishState_Ret data = msg as GC_XingYunGuideEventFinishState_Ret;
        if (data == null) return;

        GameManager.gameManager.PlayerDataPool.XingyunData.GetGuideEventFinishState(data.XingYunTotalFortune, data.XingYunGuideEventState,data.XingYunDailyFortune);
        CEventManager.Instance.FireEvent(EEventType.Event_XingYunExtraData);
    }
}
