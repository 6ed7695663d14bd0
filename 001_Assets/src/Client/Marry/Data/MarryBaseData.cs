/*
 * Client-side cache of marriage data received in server messages: XinWu progress, both partners'
 * gift box info, shop exchange entries, the daily mission, and reward states. The Update methods
 * overwrite cached values and fire CEventManager events for listeners. The CanShow…RedPoint
 * methods derive red-dot flags from the cache combined with table and backpack lookups.
 */
using System.Collections.Generic;
using Shark;

public class MarryBaseData
{
    // 热恋值
    public int XinWuStep = 0;
    public int XinWuLevel = 0;
    public int XinWuExp = 0;
    public bool XinWuStatus = false;
    
    // 礼盒数据
    public Shark.SMDMarryGiftInfo PartnerGiftInfo;
    public Shark.SMDMarryGiftInfo MyGiftInfo;
    public void InitPartnerGiftInfo(Shark.SMDMarryGiftInfo vInfo)
    {
        if (PartnerGiftInfo == null)
        {
            PartnerGiftInfo = new Shark.SMDMarryGiftInfo();
        }
        // The passed instance itself is stored, so a null argument leaves the field null.
        PartnerGiftInfo = vInfo;
    }

    public void InitMyGiftInfo(Shark.SMDMarryGiftInfo vInfo)
    {
        if (MyGiftInfo == null)
        {
            MyGiftInfo = new Shark.SMDMarryGiftInfo();
        }
        // Same storing rule as the partner's info.
        MyGiftInfo = vInfo;
    }

    public void UpdateMarryXinWuInfo(Shark.GC_MarryXinWuLevelUp_Ret vMsg)
    {
        // Step and level are assigned without an event. Only a change in exp or status fires
        // Event_UpdateMarryXinWuData, so a message changing both fires it twice.
        XinWuStep = vMsg.XinWuStepLevel;
        XinWuLevel = vMsg.XinWuLevel;
        if (XinWuExp != vMsg.XinWuExp)
        {
            XinWuExp = vMsg.XinWuExp;
            // Passes true only when IsQuick is both specified and set.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryXinWuData, vMsg.IsQuickSpecified && vMsg.IsQuick);
        }

        if (XinWuStatus != vMsg.XinWuStatus)
        {
            XinWuStatus = vMsg.XinWuStatus;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryXinWuData, false);
        }
    }
    
    public void InitMarryXinWuInfo(Shark.SMDMarryXinWuInfo vInfo)
    {
        XinWuStep = vInfo.XinWuStepLevel;
        XinWuLevel = vInfo.XinWuLevel;
        XinWuExp = vInfo.XinWuExp;
        XinWuStatus = vInfo.XinWuStatus;
    }

    public bool CanShowMarryXinWuRedPoint()
    {
        // The red dot needs a row for the current level and a row for the next level, so the top
        // level never shows it. It also needs at least one of the current level's PayItemID in the
        // backpack.
        Shark.FB_MarryXinWuBase vData = FB_MarryXinWuBaseProvider.Instance.GetDataById(XinWuLevel);
        if (vData == null)
        {
            return false;
        }
        
        Shark.FB_MarryXinWuBase vNextData = FB_MarryXinWuBaseProvider.Instance.GetDataById(XinWuLevel + 1);
        if (vNextData == null)
        {
            return false;
        }

        int vNeedItemId = vData.PayItemID;
        int vItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vNeedItemId);
        if (vItemCount >= 1)
        {
            return true;
        }

        return false;
    }

    public bool CanShowMarryGiftBoxRedPoint()
    {
        // Shows only for an active gift box whose daily or fast award is still unclaimed; null
        // info or an inactive box shows nothing.
        if (MyGiftInfo == null)
        {
            return false;
        }
        
        if (MyGiftInfo.ActiveStatus == false)
        {
            return false;
        }

        if (MyGiftInfo.AwardDayStatus == false)
        {
            return true;
        }
        
        if (MyGiftInfo.FastAwardStatus == false)
        {
            return true;
        }

        return false;
    }

    // 热恋商店 兑换数据 
    public List<Shark.MarryShopItemData> ShopDataList { get; set; }
    public void UpdateMarryShopItem(Shark.MarryShopItemData vItem)
    {
        // Replaces the first entry with the same TabId; an item whose TabId is not in the list is
        // not added.
        for (int i = 0; i < ShopDataList.Count; i++)
        {
            var vTemp = ShopDataList[i];
            if (vTemp.TabId == vItem.TabId)
            {
                vTemp = vItem;
                ShopDataList[i] = vTemp;
                break;
            }
        }
    }

    /// <summary>
    /// Sort comparison: entries with Count at or above SunCount go after those still below it; ties
    /// are ordered by ascending TabId. Example: a (Count 3, SunCount 3, TabId 1) against b (Count
    /// 0, SunCount 2, TabId 5) returns 1, so b comes first.
    /// </summary>
    private int SortShopItem(Shark.MarryShopItemData a, Shark.MarryShopItemData b)
    {
        if (a.Count >= a.SunCount && b.Count < b.SunCount)
        {
            return 1;
        }
        
        if (b.Count >= b.SunCount && a.Count < a.SunCount)
        {
            return -1;
        }
        return a.TabId - b.TabId;
    }
    
    
    // 热恋冒泡 任务数据
    public Shark.SMDMarryDailyMission MarryDailyMission { get; set; }
    

    // 热恋任务 礼物数据
    public Shark.SMDMarryRewardData MarryRewardData { get; set; }
    
    public void UpdateMarryRewardList( List<int> rewardState)
    {
        // The list is stored by reference, then the mission list, tab red-dot and global red-dot
        // events fire in that order.
        MarryRewardData.MarryRewardState = rewardState;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryMissionItemList);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryTabRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }
    
    public bool CanShowMarryMissionRedPoint()
    {
        // Needs reward data and function-open bit 185.
        if (MarryRewardData == null)
        {
            return false;
        }
        
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 185)) //"浪漫任务"
        {
            return false;
        }
        
        int vLove = MarryRewardData.MarryLovePoints;
        var vList = FB_MarryActivityMissionRewardProvider.Instance.ListData;
        int vIndex = 0;
        // Only rows of the server's perfect activity type count, and the n-th such row pairs with
        // MarryRewardState[n]. The walk stops when the states run out. Example: limits 100 and
        // 200, states [1, 0] and 250 love points make the second row qualify.
        for (int i = 0; i < vList.Count; i++)
        {
            var vReward = vList[i];
            if (vReward.ActivityType == GameManager.gameManager.ServerCfg.MarryPerfectActivityType)
            {
                if (vIndex > MarryRewardData.MarryRewardState.Count - 1)
                {
                    break;
                }
                int vState = MarryRewardData.MarryRewardState[vIndex];
                if (vLove >= vReward.ScoreLimit && vState == 0)
                {
                    return true;
                }
                vIndex++;
            }
        }

        return false;
    }
}
