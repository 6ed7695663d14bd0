/*
 * Handles the MingGe open reply. Type 2 shows tip 98209. Any other type refreshes MingGe info and
 * rechecks the job-change and overall red points. Unlike the HunGe reply, no experience is
 * updated.
 */
using System;
using Shark;
using Games.GlobeDefine;


public class GC_OpenMingGe_RetHandler
{
    public static void Execute(object msg)
    {
        GC_OpenMingGe_Ret data = msg as GC_OpenMingGe_Ret;
        if (null == data)
        {
            return;
        }
        if (data.Type == 2)
        {
            MessageTipManager.ShowTips(98209);
        }
        else
        {
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_UndateMingGeInfo, false);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob5RedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        }
    }
}
