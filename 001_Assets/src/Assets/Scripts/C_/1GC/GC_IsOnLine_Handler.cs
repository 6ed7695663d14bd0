/*
 * Passes each incoming GC_IsOnLine message to Event_PlayerIsOnLine listeners, ignoring messages of
 * any other type.
 */
using UnityEngine;
using Shark;
using Sharks;



public class GC_IsOnLine_Handler
{
    public static void Execute(object msg)
    {
        GC_IsOnLine vMsg = msg as GC_IsOnLine;

        if (vMsg == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_PlayerIsOnLine, vMsg);
    }
}
