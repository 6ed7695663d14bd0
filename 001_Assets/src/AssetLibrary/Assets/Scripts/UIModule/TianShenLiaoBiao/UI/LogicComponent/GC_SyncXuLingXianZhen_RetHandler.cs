/*
 * Forwards a GC_SyncXuLingXianZhen message unchanged to the Event_XuLingXianZhen listeners; any
 * other message type is ignored.
 */
using UnityEngine;
using Shark;
using GameCore;
public class GC_SyncXuLingXianZhen_RetHandler
{
    public static void Execute(object msg)
    {
        GC_SyncXuLingXianZhen tempMessage = msg as GC_SyncXuLingXianZhen;
        if (tempMessage == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent<GC_SyncXuLingXianZhen>(EEventType.Event_XuLingXianZhen, tempMessage);
    }
}
