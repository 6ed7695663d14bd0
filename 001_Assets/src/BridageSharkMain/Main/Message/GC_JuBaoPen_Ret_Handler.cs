/*
 * Stores the reply's Data as the player's JuBaoPen data, then fires a sync event for Action 0 or a
 * draw result event for Action 1, each carrying the whole reply.
 */
using System;
using Shark;

public class GC_JuBaoPen_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_JuBaoPen_Ret vMsg = msg as GC_JuBaoPen_Ret;

        if (null == vMsg)
        {
            return;
        }

        // Stored for every action, including ones that fire no event.
        GameManager.gameManager.PlayerDataPool.JuBaoPenData = vMsg.Data;
        if (0 == vMsg.Action)//同步界面数据
        {
            CEventManager.Instance.FireEvent<GC_JuBaoPen_Ret>(EEventType.Event_JuBaoPen_SyncData, vMsg);
        }
        else if (1 == vMsg.Action)//抽奖结果
        {
            CEventManager.Instance.FireEvent<GC_JuBaoPen_Ret>(EEventType.Event_JuBaoPen_DrawResult, vMsg);       
        }
    }
}
