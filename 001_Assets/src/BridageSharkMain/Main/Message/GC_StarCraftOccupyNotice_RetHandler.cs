/*
 * Forwards the reply's StarCraftOccupyList to Event_StarCraftOccupyNoticeUpdate listeners; the
 * list is not stored here.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 星宿占领公告
/// </summary>
public class GC_StarCraftOccupyNotice_RetHandler
{
    public static void Execute(object msg)
    {
        GC_StarCraftOccupyNotice_Ret vMsg = msg as GC_StarCraftOccupyNotice_Ret;

        if (null == vMsg)
        {
            return;
        }
        CEventManager.Instance.FireEvent<List<SMDStarCraftOccupy>>(EEventType.Event_StarCraftOccupyNoticeUpdate, vMsg.StarCraftOccupyList);
    }
}
