/*
 * Decides whether the player still needs the limited-time purchase and opens its panel when they
 * do. The parameterless IsBought finds the activity of kind XianShi_MissionGifts2 and the gift row
 * linked to it, then passes the RMB and reward rows keyed by the gift's first RMB id to the
 * two-argument IsBought, which compares a purchase counter in mission data with the reward's limit
 * according to its refresh type. ShowXianShiMiaoShaUI uses that result to open the panel only for
 * an open activity that is not yet bought.
 */
using Games.CustomLogicData;
using Games.Mission;
using Games.Scene;
using Shark;

public class XianShiMiaoShaData
{
    /// <summary>
    /// 判断玩家是否不需要买了
    /// </summary>
    /// <returns></returns>
    public bool IsBought()
    {
        // 获取最新的时间
        System.DateTime endTime = new System.DateTime(ServerTimeHelper.CurServerTime * Games.GlobeDefine.GameDefine_Time.TIMESPAN_TICK);

        // 检查时间符合条件的活动主表
        ServerConfig serverConfig = GameManager.gameManager.ServerCfg;
        // The gift row is matched by id and type first and the time window is checked second; a
        // match outside the window breaks the inner loop and the search moves on to the next
        // activity.
        for (int i = 0; i < serverConfig.DirectPurchaseActivities.Count; ++i)
        {
            if (serverConfig.DirectPurchaseActivities[i].Kind == (int)FB_IapGift2.EType.XianShi_MissionGifts2)
            {
                foreach (var pair in FB_IapGift2Provider.Instance.GetData())
                {
                    FB_IapGift2 dataItem = pair.Value;


                    if (dataItem != null
                    && dataItem.IapId == serverConfig.DirectPurchaseActivities[i].ActivityId
                    && dataItem.Type == (int)FB_IapGift2.EType.XianShi_MissionGifts2)
                    {
                        System.DateTime dtStartTime = new System.DateTime(serverConfig.DirectPurchaseActivities[i].StartTime);
                        System.DateTime dtEndTime = new System.DateTime(serverConfig.DirectPurchaseActivities[i].EndTime);
                        if (!(endTime >= dtStartTime && endTime < dtEndTime))
                        {
                            break;
                        }

                        FB_RMB dataRMB = FB_RMBProvider.Instance.GetDataById(dataItem.GetRmbIdList(0));
                        FB_IapGiftReward2 dataIapGiftReward = FB_IapGiftReward2Provider.Instance.GetDataById(dataItem.GetRmbIdList(0));

                        // The first matching gift inside its window decides the result.
                        return IsBought(dataIapGiftReward, dataRMB);
                    }
                }
            }
        }

        // Finding no active gift counts as bought, so callers treat the purchase as not needed.
        return true;
    }

    /// <summary>
    /// Missing rows give false, meaning not bought. For Forever, Day and Week the mission value at
    /// vRMB.MDId is split: value / 1000 goes to CheckRefreshTime, whose result must equal value /
    /// 100, and value % 100 is the purchase count compared with LimitValue. A negative MDId or an
    /// unmatched refresh type gives false.
    /// </summary>
    public bool IsBought(FB_IapGiftReward2 vIapGiftReward, FB_RMB vRMB)
    {
        if (vIapGiftReward == null || vRMB == null)
        {
            return false;
        }

        bool isBought = false;
        int nIndexFlag = -1;
        int nIndexTime = -1;
        int nLimitValue = 0;
        switch (vIapGiftReward.RefreshType)
        {
            case (int)Shark.FB_IapGiftReward2.ERefreshType.Forever:
                {
                    if (vRMB.MDId < 0)
                    {
                        isBought = false;
                    }
                    else
                    {
                        nLimitValue = vIapGiftReward.LimitValue;
                        nIndexFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)vRMB.MDId);
                        nIndexTime = Shark.TimeCheckHelp.CheckRefreshTime(nIndexFlag / 1000, Shark.ERefreshType.Forever);

                        // For example value 123402 with LimitValue 1: the count 123402 % 100 = 2
                        // meets the limit, and the purchase counts as made only if
                        // CheckRefreshTime(123) returns 1234.
                        if (nIndexFlag / 100 == nIndexTime && (nIndexFlag % 100) >= nLimitValue)
                        {
                            isBought = true;
                        }
                    }

                    break;
                }
            case (int)Shark.FB_IapGiftReward2.ERefreshType.Day:
                {
                    if (vRMB.MDId < 0)
                    {
                        isBought = false;
                    }
                    else
                    {
                        nLimitValue = vIapGiftReward.LimitValue;
                        nIndexFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)vRMB.MDId);
                        nIndexTime = Shark.TimeCheckHelp.CheckRefreshTime(nIndexFlag / 1000, Shark.ERefreshType.Everyday);
                        if (nIndexFlag / 100 == nIndexTime && (nIndexFlag % 100) >= nLimitValue)
                        {
                            isBought = true;
                        }
                    }

                 

                    break;
                }
            case (int)Shark.FB_IapGiftReward2.ERefreshType.Week:
                {
                    if (vRMB.MDId < 0)
                    {
                        isBought = false;
                    }
                    else
                    {


                        nLimitValue = vIapGiftReward.LimitValue;
                        nIndexFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)vRMB.MDId);
                        nIndexTime = Shark.TimeCheckHelp.CheckRefreshTime(nIndexFlag / 1000, Shark.ERefreshType.EveryWeek);
                        if (nIndexFlag / 100 == nIndexTime && (nIndexFlag % 100) >= nLimitValue)
                        {
                            isBought = true;
                        }
                        
                    }

                    break;
                }
            case (int)Shark.FB_IapGiftReward2.ERefreshType.Month:
                {
                    if (vRMB.MDId < 0)
                    {
                        isBought = false;
                    }
                    else
                    {
                        nLimitValue = vIapGiftReward.LimitValue;
                        nIndexFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)vRMB.MDId);
                        // Month compares the whole mission value with LimitValue, with no time
                        // part: value 3 and limit 3 give true.
                        if (nIndexFlag >= nLimitValue)
                         {
                                isBought = true;
                         }
                    }

                    break;
                }
        }

        return isBought;
    }

    /// <summary>
    /// 所有活动合并到一起，点击进入到对应的界面
    /// </summary>
    public void ShowXianShiMiaoShaUI()
    {
        // Opens the panel only when activity 2801 of this kind is open and IsBought() reports the
        // purchase as still needed.
        if (ActivityUtils.IsXianshiActOopen(2801, (int)FB_IapGift2.EType.XianShi_MissionGifts2)
            && GameManager.gameManager.PlayerDataPool.XianShiMiaoShaData.IsBought() == false)
        {
            // 限时秒杀2
            UIManager.ShowUI(UIInfo.XianShiMiaoSha);
        }   

    }
}
