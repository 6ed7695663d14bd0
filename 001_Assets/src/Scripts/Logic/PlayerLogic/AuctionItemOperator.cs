/*
 * Static helpers for SMDAuctionItem, which carries either a common item or an equipment item. Each
 * getter reads from whichever is set and checks ComItem first. The class also forwards stall,
 * restall, buy and stall-off calls to AuctionManager, with a stall-count check on new stalls. It
 * maps star, quality and level numbers to dictionary strings and maps auction type ids to search
 * categories.
 */
using Shark;

public class AuctionItemOperator
{
    /// <summary>
    /// If both parts are set, ComItem wins. If neither is set, the result is -1.
    /// </summary>
    public static int GetItemId(SMDAuctionItem vItem)
    {
        if (vItem.ComItem != null)
        {
            return vItem.ComItem.ItemId;
        }

        if (vItem.EquipItem != null)
        {
            return vItem.EquipItem.ItemId;
        }

        return -1;
    }

    /// <summary>
    /// Same precedence as GetItemId, and -1 when neither part is set.
    /// </summary>
    public static long GetGuid(SMDAuctionItem vItem)
    {
        if (vItem.ComItem != null)
        {
            return vItem.ComItem.ItemGuid;
        }

        if (vItem.EquipItem != null)
        {
            return vItem.EquipItem.ItemGuid;
        }

        return -1;
    }

    /// <summary>
    /// Unlike the getters, this writes to both parts when both are set.
    /// </summary>
    public static void SetGuid(SMDAuctionItem vItem, long lItemGuid)
    {
        if (vItem.ComItem != null)
        {
            vItem.ComItem.ItemGuid = lItemGuid;
        }

        if (vItem.EquipItem != null)
        {
            vItem.EquipItem.ItemGuid = lItemGuid;
        }
    }

    /// <summary>
    /// Equipment always counts as 1. An item with neither part counts as 0.
    /// </summary>
    public static int GetCount(SMDAuctionItem vItem)
    {
        if (vItem.ComItem != null)
        {
            return vItem.ComItem.ItemCount;
        }

        if (vItem.EquipItem != null)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Only common items change. Equipment keeps its implicit count of 1.
    /// </summary>
    public static void SetCount(SMDAuctionItem vItem, int nCount)
    {
        if (vItem.ComItem != null)
        {
            vItem.ComItem.ItemCount = nCount;
        }
    }

    /// <summary>
    /// An unknown id, including -1 from GetItemId, gives false.
    /// </summary>
    public static bool IsRare(SMDAuctionItem vItem)
    {
        FB_CommonItem tmpCommonItemTab = FB_CommonItemProvider.Instance.GetDataById(GetItemId(vItem));
        if (tmpCommonItemTab == null)
        {
            return false;
        }
        return tmpCommonItemTab.IsRareItem;
    }

    /// <summary>
    /// Blocks with tip 3307 only when the user already has exactly 8 stalls. Any other count is
    /// passed on.
    /// </summary>
    public static void StallOn(long lGuid, int nCount, int nTotalPrice, string password)
    {
        if (GameManager.gameManager.AuctionManager.AuctionData.UserStall.Count == 8)
        {
            MessageTipManager.ShowTips(3307);
            return;
        }
        GameManager.gameManager.AuctionManager.StallOn(lGuid, nCount, nTotalPrice, password);
    }

    public static void ReStallOn(long lItemGuid, int nItemId, int nPrice, string password)
    {
        GameManager.gameManager.AuctionManager.ReSatllOn(lItemGuid, nItemId, nPrice, password);
    }

    public static void BuyItem(long lItemGuid, int nCount, string password = "")
    {
        GameManager.gameManager.AuctionManager.BuyItem(lItemGuid, nCount, password);
    }

    public static void StallOff(long lGuid)
    {
        GameManager.gameManager.AuctionManager.StallOff(lGuid);
    }
    /// <summary>
    /// 获取拍品星级对应的名称
    /// </summary>
    /// <param name="nCount">星级 -1为一星以下</param>
    /// <returns></returns>
    public static string SetStarCountName(int nCount)
    {
        string tmpQualityName = "";
        switch (nCount)
        {
            case -1:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662078);
                break;
            case 0:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662079);
                break;
            case 1:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662080);
                break;
            case 2:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662081);
                break;
            case 3:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662082);
                break;
        }

        return tmpQualityName;
    }

    /// <summary>
    /// 获取装备的品质对应的名称
    /// </summary>
    /// <param name="nQuality"> -1为普通</param>
    /// <returns></returns>
    public static string SetQualityName(int nQuality)
    {
        string tmpQualityName = "";
        switch (nQuality)
        {
            case -1:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662083);
                break;
            case 0:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662084);
                break;
            case 1:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1672101);
                break;
            case 2:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662085);
                break;
            case 3:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662086);
                break;
            case 4:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662087);
                break;
            case 5:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662088);
                break;
            case 6:
                tmpQualityName = StrDictionary.GetClientDictionaryString(1662089);
                break;
        }

        return tmpQualityName;
    }
    /// <summary>
    /// 获得装备的境界
    /// </summary>
    /// <param name="nJieLvl">-1为凡人</param>
    /// <returns></returns>
    public static string SetJieLvlName(int nJieLvl)
    {
        string tmpName = "";

        switch (nJieLvl)
        {
            case -1:
            case 0:
                tmpName = StrDictionary.GetClientDictionaryString(1662090);
                break;
            case 1:
                tmpName = StrDictionary.GetClientDictionaryString(1662091);
                break;
            case 2:
                tmpName = StrDictionary.GetClientDictionaryString(1662092);
                break;
            case 3:
                tmpName = StrDictionary.GetClientDictionaryString(1662093);
                break;
            case 4:
                tmpName = StrDictionary.GetClientDictionaryString(1662094);
                break;
            case 5:
                tmpName = StrDictionary.GetClientDictionaryString(1662095);
                break;
            case 6:
                tmpName = StrDictionary.GetClientDictionaryString(1662096);
                break;
            case 7:
                tmpName = StrDictionary.GetClientDictionaryString(1662097);
                break;
            case 8:
                tmpName = StrDictionary.GetClientDictionaryString(1662098);
                break;
            case 9:
                tmpName = StrDictionary.GetClientDictionaryString(1662099);
                break;
            case 10:
                tmpName = StrDictionary.GetClientDictionaryString(1662100);
                break;
            case 11:
                tmpName = StrDictionary.GetClientDictionaryString(1662101);
                break;
            case 12:
                tmpName = StrDictionary.GetClientDictionaryString(1662102);
                break;
            case 13:
                tmpName = StrDictionary.GetClientDictionaryString(1662103);
                break;
            case 14:
                tmpName = StrDictionary.GetClientDictionaryString(1662104);
                break;
            case 15:
                tmpName = StrDictionary.GetClientDictionaryString(1662105);
                break;
            case 16:
                tmpName = StrDictionary.GetClientDictionaryString(1667079);
                break;
            case 17:
                tmpName = StrDictionary.GetClientDictionaryString(1667080);
                break;
        }
        return tmpName;
    }

    /// <summary>
    /// Integer division keeps the hundreds and above. 1305 becomes 13, giving Equip; 1602 becomes
    /// 16, giving MyStall; anything else, such as 1405, gives Item.
    /// </summary>
    public static EAuctionItemType GetSearchAuctionItemType(int nAuctionTypeId)
    {
        if (nAuctionTypeId / 100 == 13)
        {
            return EAuctionItemType.EAuctionItemType_Equip;
        }
        else if (nAuctionTypeId / 100 == 16)
        {
            return EAuctionItemType.EAuctionItemType_MyStall;
        }
        return EAuctionItemType.EAuctionItemType_Item;
    }
}
