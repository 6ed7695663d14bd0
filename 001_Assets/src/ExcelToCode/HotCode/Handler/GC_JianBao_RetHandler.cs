/*
 * Routes a JianBao reply by Type. Type 1 passes the item id and count with success. Types 2 and 3
 * report failure with -1 for both values, and type 3 also opens the recharge panel.
 */
using System;
using Shark;
using Games.GlobeDefine;


public class GC_JianBao_RetHandler
{
    public static void Execute(object msg)
    {
        GC_JianBao_Ret data = msg as GC_JianBao_Ret;
        if (null == data)
        {
            return;
        }
        switch(data.Type)
        {
            //道具成功可鉴宝
            case 1:
                CEventManager.Instance.FireEvent<int, int,bool>(EEventType.Event_JianBao, data.ItemId, data.ItemCount,true);
                break;
            case 2:
                CEventManager.Instance.FireEvent<int, int, bool>(EEventType.Event_JianBao, -1, -1, false);
                break;
            case 3:
                UIManager.ShowUI((int)EaseWindow.EW_RechargePanel_Index);
                CEventManager.Instance.FireEvent<int, int, bool>(EEventType.Event_JianBao, -1, -1, false);
                break;
        }        
        // Runs for every Type, including unknown ones, so the personal system message is added
        // with the reply's item id and count even after a failure.
        GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.BeNotIcendType8,
            data.ItemId, data.ItemCount);
        
    }
}
