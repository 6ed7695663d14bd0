/*
 * Forwards the reply's ItemId list to Event_NiuDanJi listeners; nothing is stored.
 */
using System.Collections.Generic;
using Shark;

public class GC_NiuDanJi_RetHandler
{
    public static void Execute(object msg)
    {
        GC_NiuDanJi_Ret vMsg = msg as GC_NiuDanJi_Ret;

        if (null == vMsg)
        {
            return;
        }

        CEventManager.Instance.FireEvent<List<int>>(EEventType.Event_NiuDanJi, vMsg.ItemId);
    }
}
