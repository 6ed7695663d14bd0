/*
 * Reacts to a GC_YueKa_Ret according to its RetType. For types 1 and 2, the merged case raises
 * Event_XianYuRedPoint; otherwise the handler stores YueKaStage in the player data pool and raises
 * Event_CheckChongZhoRedPoint. Both types then refresh the YueKa panel. Type 2 also shows tip
 * 38100 and, in the merged case, updates the activity menu. Type 6 opens UI 281, and any other
 * value does nothing.
 */
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.Network;

public class GC_YueKa_RetHandler
{
    public static void Execute(object msg)
    {
        GC_YueKa_Ret data = msg as GC_YueKa_Ret;
        if (null == data) { return; }

        switch(data.RetType)
        {
            case 2:
                    // The && short-circuits, so IsMergeTouZi is read only when
                    // IsMergeTouZiSpecified is true; if it is not specified, the YueKaStage path
                    // runs.
                    if(data.IsMergeTouZiSpecified && data.IsMergeTouZi)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
                        MessageTipManager.ShowTips(38100);
                        CEventManager.Instance.FireEvent(EEventType.Event_XianYuRedPoint);
                    }
                    else
                    {
                         GameManager.gameManager.PlayerDataPool.YueKaStage = data.YueKaStage;
                        MessageTipManager.ShowTips(38100);
                         CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
                    }
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateYueKaPanel);
                    break;
            case 6:
                    UIManager.ShowUI(281);
                    
             break;
            case 1:
                      if(data.IsMergeTouZiSpecified && data.IsMergeTouZi)
                    {
                         CEventManager.Instance.FireEvent(EEventType.Event_XianYuRedPoint);
                    }
                    else
                    {
                         GameManager.gameManager.PlayerDataPool.YueKaStage = data.YueKaStage;
                         CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
                    }
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateYueKaPanel);
                    break;
                    
                
        }
        
    }
}
