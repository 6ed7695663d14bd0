/*
 * Uses the message only as a signal: if it has the expected type, the handler fires the resonance
 * success event and two red point events.
 */
using Shark;
using UnityEngine;
using Spine;

public class GC_DiamondObj_RetHandler
{

    public static void Execute(object msg)
    {
        GC_DiamondObj data = msg as GC_DiamondObj;
        if (data == null) return;

        CEventManager.Instance.FireEvent(EEventType.Event_DiamondGongZhenSuccess);
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondGongZhenRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondRedPoint);
    }

}
