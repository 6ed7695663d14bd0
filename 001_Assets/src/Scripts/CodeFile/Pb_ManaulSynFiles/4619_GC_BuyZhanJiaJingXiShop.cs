/*
 * Adds a successfully bought ZhanJia JingXi item id to the CS shop item list, keeps the list in
 * descending order and fires the CS shop refresh. A failed purchase changes nothing.
 */
using System;
using Shark;

public class GC_BuyZhanJiaJingXiShopHandler
{
    public static void Execute(object msg)
    {
        GC_BuyZhanJiaJingXiShop vMsg = msg as GC_BuyZhanJiaJingXiShop;
        if (vMsg == null)
        {
            return;
        }

        if (vMsg.Issuccess)
        {
            GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopItems.Add(vMsg.ItemId);
            // 再排个序
            GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopItems.Sort(delegate(int x, int y)
            {
                // y - x sorts the list in descending order, so [3, 9, 5] becomes [9, 5, 3].
                return y - x;
            });
            
            CEventManager.Instance.FireEvent(EEventType.Event_RefreshZhanJiaCSShop);
        }
    }
}
