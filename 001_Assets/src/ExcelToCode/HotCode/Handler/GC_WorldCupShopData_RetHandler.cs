/*
 * Replaces the world cup shop data and item use list with those from the server reply, then fires
 * the shop refresh so listeners can reload them.
 */
using Shark;
using Games.GlobeDefine;


public class GC_WorldCupShopData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_WorldCupShopData_Ret data = msg as GC_WorldCupShopData_Ret;
        if (null == data)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.WorldCupShopData = data.WorldCupShopData;
        GameManager.gameManager.PlayerDataPool.WorldCupItemUseList = data.WorldCupItemUseList;
        CEventManager.Instance.FireEvent(EEventType.Event_WorldCupShopRefresh);
    }
}
