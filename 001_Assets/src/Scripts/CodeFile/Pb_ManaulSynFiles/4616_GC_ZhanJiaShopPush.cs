/*
 * Switches the player's ZhanJia CS shop to the pushed shop id. Ids with no config row are ignored.
 * Otherwise the old item list goes back to the pool and is replaced by a new one from the pool,
 * and the shop event fires for positive ids.
 */
using Shark;

public class GC_ZhanJiaShopPushHandler
{
    public static void Execute(object msg)
    {
        GC_ZhanJiaShopPush GC_ZhanJiaShopPush = msg as GC_ZhanJiaShopPush;
        if (GC_ZhanJiaShopPush == null)
        {
            return;
        }

        if (FB_ShenWangZhanJiaCsShopProvider.Instance.GetDataById(GC_ZhanJiaShopPush.ShopId) == null)
        {
            return;
        }

        MyListPool<int>.Recycle(GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopItems);
 
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopItems = MyListPool<int>.Get();
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopId = GC_ZhanJiaShopPush.ShopId;

        // 推送开启，直接开启相关功能
        if (GC_ZhanJiaShopPush.ShopId > 0)
        {
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetZhanJiaShopCSShop,true);
        }
    }
}
