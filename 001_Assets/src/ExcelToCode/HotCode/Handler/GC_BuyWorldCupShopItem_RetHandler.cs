/*
 * Relays a world cup shop purchase reply to listeners as the bought item id and count; no local
 * data changes.
 */
using System;
using System.Linq;
using Shark;
using Games.GlobeDefine;


public class GC_BuyWorldCupShopItem_RetHandler
{
    public static void Execute(object msg)
    {
        GC_BuyWorldCupShopItem_Ret data = msg as GC_BuyWorldCupShopItem_Ret;
        if (null == data)
        {
            return;
        }
        CEventManager.Instance.FireEvent<int,int>(EEventType.Event_WorldCupItemBuySuccess, data.Id,data.Count);
    }
}
