using System;
using Shark;
using Games.GlobeDefine;


public class GC_OpenHunGe_RetHandler
{
    public static void Execute(object msg)
    {
        GC_OpenHunGe_Ret data = msg as GC_OpenHunGe_Ret;
        if (null == data)
        {
            return;
        }
        if(data.Type == 2)
        {
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 460)
            {
                MessageTipManager.ShowTips(98209);
            }
            else
            {
                MessageTipManager.ShowTips(98112);
            }
        }
        else
        {
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_UndateHunGeInfo, false);
            if (data.nExpSpecified)
            {
                GameManager.gameManager.PlayerDataPool.AttrData.CurExp = data.nExp;
                // Listeners receive the new current and max experience as arguments.
                CEventManager.Instance.FireEvent<long, long>(EEventType.Event_UpdateMainPropertyExp, GameManager.gameManager.PlayerDataPool.AttrData.CurExp, GameManager.gameManager.PlayerDataPool.AttrData.MaxExp);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateExpLabel);
            }
            // These red-point checks run for every non-2 Type, whether or not experience was sent.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob4RedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        }
    }
}
