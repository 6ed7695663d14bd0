/*
 * Answers client-side questions about the server-configured direct-buy activities
 * (ServerCfg.DirectBuyActivitys) and the purchase and claim counters kept in mission data values.
 * The lookups scan the list and return the first entry that matches by activity id or base id. The
 * time checks build DateTime values from an entry's StartTime and EndTime ticks and from the
 * server clock. Purchase limits and daily claim state are decoded from mission data, and the
 * red-point check chains function unlock, the open window and claim state. CurOpenMiddleBaseID is
 * the state shared with the middle purchase panel.
 */
using System;
using UnityEngine;
using Shark;
using Games.Mission;
using Games.GlobeDefine;
public class ActivityDaZhiGouData
{
    public int CurOpenDaZhiGouBaseID = -1;


    /// <summary>
    /// -1 means no panel offer is stored; the panel's OnInitData sets it and its close button
    /// resets it.
    /// </summary>
    public int CurOpenMiddleBaseID = -1;

    /// <summary>
    /// Returns null when the list is null or has no entry with this id.
    /// </summary>
    public SMDActivityTrigger GetActivityDataByActivityId(int activityId)
    {
        var serverCfg = GameManager.gameManager.ServerCfg;

        if (serverCfg.DirectBuyActivitys == null)
        {
            return null;
        }
        for (int i = 0; i < serverCfg.DirectBuyActivitys.Count; i++)
        {
            if (serverCfg.DirectBuyActivitys[i].ActivityId == activityId)
            {
                return serverCfg.DirectBuyActivitys[i];
            }
        }
        return null;
    }

    public SMDActivityTrigger GetActivityDataByBaseId(int baseId)
    {
        var serverCfg = GameManager.gameManager.ServerCfg;

        if (serverCfg.DirectBuyActivitys == null)
        {
            return null;
        }
        for (int i = 0; i < serverCfg.DirectBuyActivitys.Count; i++)
        {
            if (serverCfg.DirectBuyActivitys[i].BaseId == baseId)
            {
                return serverCfg.DirectBuyActivitys[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Wraps GetActivityDataByBaseId, treating EndTime as raw DateTime ticks.
    /// </summary>
    public DateTime GetActivityEndTimeByBaseId(int baseId)
    {
        var activity = GetActivityDataByBaseId(baseId);
        if(activity != null)
        {
            return new DateTime(activity.EndTime);
        }
        // A missing entry yields 1970-01-01, which lies before the server time, so the panel's
        // countdown shows its ended text.
        return new DateTime(1970, 1, 1);
    }

    /// <summary>
    /// The open window is half-open, from start up to but not including end. Every entry sharing
    /// the base id is checked, so one open entry is enough for true.
    /// </summary>
    public bool IsOpenActivityByBaseId(int baseId)
    {
        var serverCfg = GameManager.gameManager.ServerCfg;

        if (serverCfg.DirectBuyActivitys == null)
        {
            return false;
        }
        for (int i = 0; i < serverCfg.DirectBuyActivitys.Count; i++)
        {
            if (serverCfg.DirectBuyActivitys[i].BaseId == baseId)
            {
                var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                var activity = serverCfg.DirectBuyActivitys[i];

                var start = new DateTime(activity.StartTime);
                var end = new DateTime(activity.EndTime);
                if (nowTime >= start && nowTime < end)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true once purchases in the current period reach LimitValue. Both out values stay 0
    /// when the RMB row is missing or MDId is negative. RefreshType values other than 1 to 4 return
    /// false with counts of 0.
    /// </summary>
    public bool IsBought(FB_IapGiftReward m_IapGiftReward, out int MaxNum, out int NowNum)
    {
        bool ret = false;
        int MissionValue = -1;
        int newValue = -1;
        MaxNum = 0;
        NowNum = 0;
        
        var rmb = FB_RMBProvider.Instance.GetDataById(m_IapGiftReward.RmbId);
        if(rmb == null)
        {
            return false;
        }

        switch (m_IapGiftReward.RefreshType)
        {
            case 1:
                {
                    if (rmb.MDId < 0)
                    {
                        ret = false;
                    }
                    else
                    {
                        MaxNum = m_IapGiftReward.LimitValue;
                        MissionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId);
                        // The stored value divided by 1000 goes to the daily refresh check, and
                        // its /100 quotient is compared with the result. When they match, the last
                        // two digits are the count, so only counts up to 99 can be held; otherwise
                        // NowNum stays 0 and the gift counts as not bought.
                        newValue = TimeCheckHelp.CheckRefreshTime(MissionValue / 1000, ERefreshType.ERT_Daily);
                        if (MissionValue / 100 == newValue)
                        {
                            NowNum = MissionValue % 100;
                            if (NowNum >= MaxNum)
                            {
                                ret = true;
                            }
                        }
                    }
                }
                break;
            case 2:
                {
                    if (rmb.MDId < 0)
                    {
                        ret = false;
                    }
                    else
                    {
                        MaxNum = m_IapGiftReward.LimitValue;
                        MissionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId);
                        // Same decoding as the daily case, checked against the weekly refresh.
                        newValue = TimeCheckHelp.CheckRefreshTime(MissionValue / 1000, ERefreshType.ERT_Weekly);
                        if (MissionValue / 100 == newValue)
                        {
                            NowNum = MissionValue % 100;
                            if (NowNum >= MaxNum)
                            {
                                ret = true;
                            }
                        }
                    }
                }
                break;
            case 3:
                {
                    if (rmb.MDId < 0)
                    {
                        ret = false;
                    }
                    else
                    {
                        MaxNum = m_IapGiftReward.LimitValue;
                        MissionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId);
                        // Same decoding again, checked against the monthly refresh.
                        newValue = TimeCheckHelp.CheckRefreshTime(MissionValue / 1000, ERefreshType.ERT_Monthly);
                        if (MissionValue / 100 == newValue)
                        {
                            NowNum = MissionValue % 100;
                            if (NowNum >= MaxNum)
                            {
                                ret = true;
                            }
                        }
                    }
                }
                break;
            case 4:
                {
                    if (rmb.MDId < 0)
                    {
                        ret = false;
                    }
                    else
                    {
                        MaxNum = m_IapGiftReward.LimitValue;
                        MissionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId);
                        // The raw mission value is the count, with no refresh check, so this limit
                        // never resets.
                        NowNum = MissionValue;
                        if (NowNum >= MaxNum)
                        {
                            ret = true;
                        }
                    }
                }
                break;
        }

        return ret;
    }

    /// <summary>
    /// Starts as true, so a missing trigger, a missing matching gift or a missing reward row each
    /// count as already bought. The gift chosen follows the same world-level rule as the panel's
    /// OnInitData.
    /// </summary>
    public bool IsBought(int baseId)
    {
        bool ret = true;
        
        var activityTrigger = GetActivityDataByBaseId(baseId);
        if(activityTrigger == null)
        {
            return ret;
        }

        var list = FB_IapGiftProvider.Instance.ListData;
        FB_IapGift iapGift = null;

        foreach (var itr in list)
        {
            if (itr.IapId == activityTrigger.ActivityId)
            {
                if (itr.GetWorldLvList(0) <= activityTrigger.WorldLv && itr.GetWorldLvList(1) >= activityTrigger.WorldLv)
                {
                    iapGift = itr;
                    break;
                }
            }
        }

        if(iapGift == null) return ret;

        FB_IapGiftReward m_IapGiftReward = FB_IapGiftRewardProvider.Instance.GetDataById(iapGift.GetRmbIdList(0));
        if (m_IapGiftReward == null)
        {
            return ret;
        }

        ret = IsBought(m_IapGiftReward, out int maxNum, out int nowNum);

        return ret;
    }

    public bool CheckActivityRedPointByBaseId(int baseId)
    {
        var activityBase = FB_ActivityBaseProvider.Instance.GetDataById(baseId);
        if(activityBase == null)
        {
            return false;
        }

        // The unlock bit is checked only when FunctionBaseID is above 0; a value of 0 or less
        // skips the check.
        if (activityBase.FunctionBaseID > 0 && !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, activityBase.FunctionBaseID))
        {
            return false;
        }

        if (!IsOpenActivityByBaseId(baseId))
        {
            return false;
        }

        var activityTrigger = GetActivityDataByBaseId(baseId);
        if (activityTrigger == null)
        {
            return false;
        }

        //设置小红点
        if (CanGetRewardByActivityId(activityTrigger.ActivityId))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// For every reward row with this TriggerId, the mission data slot is chosen by MDIndex. Up to
    /// 18 it is EMDD_DaZhiGou_Start + MDIndex; above 18 it is EMDD_DaZhiGou_3 + (MDIndex − 19). So
    /// 5 maps to Start + 5, and 20 maps to _3 + 1.
    /// </summary>
    public bool CanGetRewardByActivityId(int activityId)
    {
        foreach (var item in FB_ActivityDaZhiGouRewardProvider.Instance.ListData)
        {
            if (item.TriggerId == activityId)
            {
                int MissionValue;
                if (item.MDIndex > 18)
                {
                    MissionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.EMDD_DaZhiGou_3 + (item.MDIndex - 19)));
                    
                }
                else
                {
                    MissionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.EMDD_DaZhiGou_Start + item.MDIndex));
                }
                var NewValue = TimeCheckHelp.CheckRefreshTime(MissionValue / 1000, ERefreshType.ERT_Daily);
                // The first row whose stored value differs from the daily refresh result returns
                // true; false needs every matching row to be equal to it.
                if (MissionValue != NewValue)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
