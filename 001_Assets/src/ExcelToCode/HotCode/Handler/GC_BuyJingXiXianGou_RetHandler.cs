/*
 * Handles a purchase reply for a JingXiXianGou entry. The entry with the reply's Id is removed
 * from the player's list whatever the Result is, and the success event fires only when Result is
 * 0.
 */
using System.Collections.Generic;
using Shark;
using Games.GlobeDefine;


public class GC_BuyJingXiXianGou_RetHandler
{
    public static void Execute(object msg)
    {
        GC_BuyJingXiXianGou_Ret data = msg as GC_BuyJingXiXianGou_Ret;
        if (null == data)
        {
            return;
        }
        List<SMDJingXiXianGouUnit> list = GameManager.gameManager.PlayerDataPool.JingXiXianGouData;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Id == data.Id)
            {
                list.RemoveAt(i);
                break;
            }
        }
        if(data.Result == 0)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_JingXiXianGouBuyOK, data.Id);
        }
        
    }
}
