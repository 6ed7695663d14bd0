/*
 * Forwards the event type named in the server message to listeners so they can clear that event.
 */
using UnityEngine;
using Shark;
using Games.GlobeDefine;
public class GC_ClearEvent_Handler
{
    public static void Execute(object msg)
    {
        GC_ClearEvent data = msg as GC_ClearEvent;
        if (null == data)
        {
            return;
        }

        CEventManager.Instance.FireEvent<int>(EEventType.Event_ClearEvent, data.EventType);
    }
}
