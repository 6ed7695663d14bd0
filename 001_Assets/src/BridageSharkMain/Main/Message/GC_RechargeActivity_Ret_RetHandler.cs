/*
 * Replaces the player's NewRechareDataList with the reply's DataList and fires
 * Event_UpdateNewRecharge.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 充值活动数据返回
/// </summary>
public class GC_RechargeActivity_Ret_RetHandler
{
    public static void Execute(object msg)
    {
        GC_RechargeActivity_Ret vMsg = msg as GC_RechargeActivity_Ret;
        if (null == vMsg)
        {
            return;
        }

        // Clearing first means entries from earlier replies never stay alongside the new ones.
        GameManager.gameManager.PlayerDataPool.NewRechareDataList.Clear();

        GameManager.gameManager.PlayerDataPool.NewRechareDataList.AddRange(vMsg.DataList);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateNewRecharge);
    }
}
