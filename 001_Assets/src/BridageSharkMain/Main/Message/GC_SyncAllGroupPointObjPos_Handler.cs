/*
 * Passes a valid position sync message unchanged to Event_SyncAllGroupPointObjPos listeners; any
 * other object is dropped.
 */
using Shark;
using UnityEngine;


/// <summary>
///同步所有组目标点
/// </summary>
public class GC_SyncAllGroupPointObjPos_Handler
{
    public static void Execute(object msg)
    {
        GC_SyncAllGroupPointObjPos vMsg = msg as GC_SyncAllGroupPointObjPos;

        if (null == vMsg)
        {
            return;
        }

        CEventManager.Instance.FireEvent<GC_SyncAllGroupPointObjPos>(EEventType.Event_SyncAllGroupPointObjPos, vMsg);
    }     
}
