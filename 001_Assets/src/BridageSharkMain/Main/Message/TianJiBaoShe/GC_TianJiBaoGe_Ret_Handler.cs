/*
 * Handles a TianJiBaoGe reply. Only a Result of 0 is applied: the reply's data replaces the stored
 * TianJiBaoGeData, and Type 1 to 5 selects the event to fire. In the editor, the request type and
 * result are logged.
 */
using System;
using UnityEngine;
using Shark;

public class GC_TianJiBaoGe_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_TianJiBaoGe_Ret vMsg = msg as GC_TianJiBaoGe_Ret;
        if (null == vMsg)
        {
            return;
        }

        if (EnvUtils.IsUnity_Editor())
        {
            Debug.LogError(string.Format("request = {0}, result= {1}", vMsg.Type, vMsg.Result));
        }

        //请求结果处理
        if (0 != vMsg.Result)
        {
            // Any non-zero Result stops here, so the stored data stays as it was and no event
            // fires.
            return;
        }
        else
        {
            if (EnvUtils.IsUnity_Editor())
            {
                Debug.LogError("#################&&&&&&&&&&&&&操作成功");
            }
        }

        //保存游戏数据
        GameManager.gameManager.PlayerDataPool.TianJiBaoGeData = vMsg.TianJiBaoGeData;

        //分发请求
        if (1 == vMsg.Type)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TianJiBaoHe_Sync);
        }
        else if (2 == vMsg.Type)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TianJiBaoHe_Refresh);
        }
        else if (3 == vMsg.Type)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TianJiBaoHe_Confirm);
        }
        else if(4 == vMsg.Type)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TianJiBaoHe_Reset);
        }
        else if(5 == vMsg.Type)
        {
            // Only Type 5 passes extra values, Param and WinPrize, to its listeners.
            CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_TianJiBaoHe_OpenCell, vMsg.Param, vMsg.WinPrize);
        }
    }
}
