/*
 * Handles a ChangeJob8 comprehend result. For upgrade or unlock it replaces the stored comprehend
 * id list with the server's list and refreshes the panel and red point; activation results return
 * without any change.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Spine;

public class GC_ChangeJob8ComprehendUp_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ChangeJob8ComprehendUp_Ret data = msg as GC_ChangeJob8ComprehendUp_Ret;
        if (data == null) return;

        switch (data.Type)
        {
            //升级
            case 1:
            //解锁
            case 2:
                {
                    // Clear then AddRange keeps the same list object but leaves it holding only
                    // the message's ids, so repeated messages don't pile up entries.
                    GameManager.gameManager.PlayerDataPool.ChangeJobEightUserData.ComprehendDataIdList.Clear();
                    GameManager.gameManager.PlayerDataPool.ChangeJobEightUserData.ComprehendDataIdList.AddRange(data.ComprehendList);
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob8Panel, true);
                    //刷新红点
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob8RedPoint);
                }
                break;
            //激活
            case 3:
            //幸运激活
            case 4:
                {
                    return;
                }
        }
    }
}
