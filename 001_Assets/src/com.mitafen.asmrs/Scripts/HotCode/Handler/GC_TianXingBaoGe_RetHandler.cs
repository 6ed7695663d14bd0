/*
 * Forwards the record list from the TianXingBaoGe open reply to listeners of the record update;
 * nothing is stored locally.
 */
using System.Collections.Generic;
using Shark;
using Games.GlobeDefine;


public class GC_TianXingBaoGe_RetHandler
{
    public static void Execute(object msg)
    {
        GC_OpenTianXingBaoGe_Ret data = msg as GC_OpenTianXingBaoGe_Ret;
        if (null == data)
        {
            return;
        }
        CEventManager.Instance.FireEvent<List<SMDTianXingBaoGeRecord>>(EEventType.Event_UpdateTianXingBaoGeRecord, data.Record);
    }
}
