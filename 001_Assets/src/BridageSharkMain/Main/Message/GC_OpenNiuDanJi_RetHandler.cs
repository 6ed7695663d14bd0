/*
 * Forwards the NiuDanJiBigRecord list from the reply to Event_OpenNiuDanJi listeners without
 * storing it.
 */
using System.Collections.Generic;
using Shark;

public class GC_OpenNiuDanJi_RetHandler
{
    public static void Execute(object msg)
    {
        GC_OpenNiuDanJi_Ret vMsg = msg as GC_OpenNiuDanJi_Ret;

        if (null == vMsg)
        {
            return;
        }

        CEventManager.Instance.FireEvent<List<SMDRewardDrop>>(EEventType.Event_OpenNiuDanJi, vMsg.NiuDanJiBigRecord);
    }
}
