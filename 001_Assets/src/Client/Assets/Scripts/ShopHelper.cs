/*
 * Finds, through config tables, how an item is obtained and opens the matching shop window for it.
 * OpenShopBuyItemById follows item, then path info, then path base, and uses shop type param 3 to
 * pick the UI. It stores the caller's callback in a static field, which OnShowShopPanel reads once
 * the panel has shown. GetItemMoneyCost looks up a price in the shop item table.
 */
using System.Collections.Generic;
using Shark;

internal class ShopHelper
{
    public delegate void OpenShopCallBack();
    /// <summary>
    /// Shared by all calls: each call that gets past the table lookups replaces it, so only the
    /// most recent caller's callback can run.
    /// </summary>
    static OpenShopCallBack m_callBack;
    public static void OpenShopBuyItemById(int nItemId, OpenShopCallBack vCallBack = null, int pathInfoType = 0)
    {
        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(nItemId);
        if (commonItem == null)
        {
            LogModule.ErrorLog("Get commonItem error");
            return;
        }
        var attribute = FB_GetPathInfoProvider.Instance.GetDataById(commonItem.GetPathID);
        if (attribute == null)
        {
            LogModule.ErrorLog("Get getPathInfo error");
            return;
        }

        // pathInfoType picks which entry of the item's path list is used.
        var getPath = FB_GetPathBaseProvider.Instance.GetDataById(attribute.GetGetPathInfoIDList(pathInfoType));
        if (getPath == null)
        {
            LogModule.ErrorLog("Get getPathBase error");
            return;
        }

        m_callBack = vCallBack;

        // ExShop
        if (getPath.GetParamList(3) != (int)ShopSys.EShopType.EX &&
            getPath.GetParamList(3) != (int)ShopSys.EShopType.EXSWAP)
        {
            // The item id and path type are packed into one value, for example item 1234 with type
            // 2 gives 12342.
            UIManager.ShowUI(18, OnShowShopPanel, new object[] { nItemId * 10 + pathInfoType });
        }
        else
        {
            if (getPath.GetParamList(3) == (int)ShopSys.EShopType.EXSWAP)
            {
                // Only the swap shop needs this guild check.
                if (!HaveEnoughGuildLevel(getPath))
                    return;
            }
            UIManager.ShowUI(159, OnShowShopPanel, new object[] { nItemId * 10 + pathInfoType });
        }
    }

    /// <summary>
    /// Gives true only when the player is in a guild (GuildGuid not -1) and the guild level meets
    /// the path's threshold. A null getPathBase gives false with no tip.
    /// </summary>
    public static bool HaveEnoughGuildLevel(FB_GetPathBase getPathBase)
    {
        bool success = false;
        // 1. 未加入公会
        if (Singleton<ObjManager>.Instance.MainPlayer.GuildGuid == -1)
        {
            // 去加入公会
            MessageTipManager.ShowTips(3108);
        }
        else
        {
            if (getPathBase != null)
            {
                // 2. 公会等级不够
                if (GameManager.gameManager.PlayerDataPool.GuildLevel >= getPathBase.GetParamList((int)ShopSys.EShopSwapCondition.GuildLv))
                {
                    success = true;
                }
                else
                {
                    MessageTipManager.ShowTips(3107);
                }
            }
        }
        return success;
    }

    static void OnShowShopPanel(bool bSucc, object[] param)
    {
        if (param == null || param.Length == 0)
        {
            return;
        }
        int itemId = System.Convert.ToInt32(param[0]);
        // The event fires even when bSucc is false.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_ExShopBuyTab, itemId);
        if (null != m_callBack && bSucc)
        {
            m_callBack();
        }
    }

    /// <summary>
    /// Returns the price of the first entry matching both item and currency, or -1 if there is
    /// none.
    /// </summary>
    public static int GetItemMoneyCost(int nItemId, int nGoldType)
    {
        List<FB_ShopItem> temp = FB_ShopItemProvider.Instance.ListData;
        for (int i = 0; i < temp.Count; i++)
        {
            if (temp[i].ItemID == nItemId && temp[i].GoldType == nGoldType)
            {
                return temp[i].PayGold;
            }
        }
        return -1;
    }    
}
