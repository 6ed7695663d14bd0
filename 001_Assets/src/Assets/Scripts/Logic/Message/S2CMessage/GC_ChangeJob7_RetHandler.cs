/*
 * Handles a ChangeJob7 result by type. Types 1 and 2 fire the same YuanShen info and red point
 * events; any other type, including 3 and 4, does nothing.
 */
using Shark;
using UnityEngine;
using Spine;

public class GC_ChangeJob7_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ChangeJob7_Ret data = msg as GC_ChangeJob7_Ret;
        if (data == null) return;

        //1-合成成功 2-激活成功 3-合成数量不足 4-激活王族峰峦绣数量不足
        if (data.Type == 1)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateYuanShenInfo);
            //合成后红点需要重新计算
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob7RedPoint);
        }else if (data.Type == 2)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateYuanShenInfo);
            //合成后红点需要重新计算
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob7RedPoint);
        }
    }
}
