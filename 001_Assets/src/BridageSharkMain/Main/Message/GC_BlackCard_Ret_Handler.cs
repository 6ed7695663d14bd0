/*
 * Stores the black card data from the server reply in the player data pool and turns the reply's
 * Action code into UI events. A VIP card change is detected by comparing against the previously
 * stored data before it is overwritten, so that comparison must stay ahead of the assignment.
 * Action values 0, 2, 3, 4 and 5 each fire their own events; any other value only updates the
 * stored data.
 */
using System;
using Shark;

/// <summary>
/// 黑卡
/// </summary>
public class GC_BlackCard_Ret_Handler 
{
    public static void Execute(object msg)
    {
        GC_BlackCard_Ret vMsg = msg as GC_BlackCard_Ret;

        if (null == vMsg)
        {
            return;
        }

        // Stays false on the first reply, when no black card data is stored yet.
        bool vIsVipCardUpdate = false;
        if (null != GameManager.gameManager.PlayerDataPool.BlackCardData
            && GameManager.gameManager.PlayerDataPool.BlackCardData.VipCard != vMsg.Data.VipCard)
        {
            vIsVipCardUpdate = true;
        }

        // The reply's Data object replaces the stored one as a whole.
        GameManager.gameManager.PlayerDataPool.BlackCardData = vMsg.Data;

        if (vIsVipCardUpdate) //缓存黑卡后更新vip图标
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_VipCardUpdate);
        }

        if (0 == vMsg.Action)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_Sync);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenuRedPoint);
        }
        else if (2 == vMsg.Action)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_BlackCard_GetTaskRewards, vMsg.Param);
        }
        else if (3 == vMsg.Action)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_BlackCard_GetFreeRewards, vMsg.Param);
        }
        else if (4 == vMsg.Action)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_BlackCard_GetPaidRewards, vMsg.Param);
        }
        else if (5 == vMsg.Action)
        {
            // Action 5 uses Param only as a switch: 0 selects the free total event, and any other
            // value selects the paid one.
            if (0 == vMsg.Param)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_GetTotalFreeRewards);
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_GetTotalPaidRewards);
            }
        }
    }
}
