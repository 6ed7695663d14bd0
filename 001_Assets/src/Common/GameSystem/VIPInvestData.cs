/*
 * Holds the player's investment-fund state as plain properties filled from outside. From them it
 * works out whether the fund is still running, which week and which day of a 7-day cycle today
 * falls on, and which reward table rows apply. The start time is stored as one integer, year*10000
 * + month*100 + day. Every date method decodes it the same way and compares it with the server
 * clock from ServerTimeHelper. The reward lists come from FB_VIPInvestRewardProvider, are filtered
 * by player level or by RefreshType, and are sorted by DayNum. A start time of 0 means no fund,
 * and the date methods then return false or -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using Shark;
using Google.Protobuf.Collections;

public class VIPInvestData
{
    //集资开始时间
    public int VIPInvestStartTime
    {
        get; set;
    }

    //集资类型
    public int VIPInvestType
    {
        get; set;
    }
    //集资标记
    public int InvestTags
    {
        get; set;
    }

    //今天是集资周期的第几天
    public int RefreshType
    {
        get; set;
    }
    //剩余领取的天数--服务端使用
    public int ResidueInvestDays
    {
        get; set;
    }

    /// <summary>
    /// Zeroes every field. With VIPInvestStartTime at 0 the date methods report no fund, and
    /// GetCurGiftList falls into its RefreshType 0 branch.
    /// </summary>
    public void Clear()
    {
        VIPInvestStartTime = 0;
        VIPInvestType = 0; 
        InvestTags = 0; 
        RefreshType = 0; 
        ResidueInvestDays = 0; 
    }

    //是否集资
    public bool IsHaveVIPInvest()
    {
        // A start time of 0 or below means no fund. A positive value must decode to a real
        // calendar date, or the DateTime constructor throws.
        if (VIPInvestStartTime > 0)
        {
            //开始集资日期
            DateTime curTime = new DateTime(VIPInvestStartTime / 10000, ((VIPInvestStartTime % 10000) / 100), VIPInvestStartTime % 100);

            DateTime finishTime;
            // Type 0 runs 28 days from the start date; every other type runs 7.
            if (VIPInvestType == 0)
            {
                finishTime = curTime.AddDays(28);
            }
            else
            {
                finishTime = curTime.AddDays(7);
            }

            //当前服务器时间
            DateTime time = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Both dates are packed into the same year*10000 + month*100 + day form, so integer
            // order matches calendar order and the time of day is ignored.
            int nGetDay = time.Year * 10000 + time.Month * 100 + time.Day;
            //集资结束日期
            DateTime currTime2 = finishTime;
            int nCurDay = currTime2.Year * 10000 + currTime2.Month * 100 + currTime2.Day;
            //计算有效期
            if (nGetDay < nCurDay)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取领取的天数
    /// </summary>
    /// <returns></returns>
    public int GetDayTags()
    {
        if (VIPInvestStartTime > 0)
        {
            //开始集资日期
            DateTime curTime = new DateTime(VIPInvestStartTime / 10000, ((VIPInvestStartTime % 10000) / 100), VIPInvestStartTime % 100);
            //当前服务器时间
            DateTime time = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Drops the time of day so the difference below is a whole number of days.
            DateTime nowTime = new DateTime(time.Year, time.Month, time.Day);

            TimeSpan timeSpan1 = new TimeSpan(curTime.Ticks);
            TimeSpan timeSpan2 = new TimeSpan(nowTime.Ticks);
            // Duration makes the difference absolute, so a server date before the start date still
            // gives a positive day count.
            TimeSpan timeSpan3 = timeSpan2.Subtract(timeSpan1).Duration();

            // Gives the position within the current 7-day cycle, from 0 to 6. For example, 30 days
            // after the start gives 30 % 7 = 2.
            return timeSpan3.Days % 7;
        }
        return -1;
    }

    /// <summary>
    /// 当前是第几周期
    /// </summary>
    /// <returns></returns>
    public int GetZhouQi()
    {
        if (VIPInvestStartTime > 0)
        {
            //开始集资日期
            DateTime curTime = new DateTime(VIPInvestStartTime / 10000, ((VIPInvestStartTime % 10000) / 100), VIPInvestStartTime % 100);
            //当前服务器时间
            DateTime time = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            DateTime nowTime = new DateTime(time.Year, time.Month, time.Day);

            TimeSpan timeSpan1 = new TimeSpan(curTime.Ticks);
            TimeSpan timeSpan2 = new TimeSpan(nowTime.Ticks);
            TimeSpan timeSpan3 = timeSpan2.Subtract(timeSpan1).Duration();
            // Cycles are numbered from 1: days 0 to 6 give 1, day 7 gives 2, and 30 days after the
            // start gives 30 / 7 + 1 = 5.
            return timeSpan3.Days / 7 + 1;
        }
        return -1;
    }

    /// <summary>
    /// 符合当前等级的集资奖励，按天排序
    /// </summary> <returns></returns>
    public List<FB_VIPInvestReward> GetNoOpenGiftList()
    {
        List<FB_VIPInvestReward> allList = new List<FB_VIPInvestReward>();
        List<FB_VIPInvestReward> awardList = FB_VIPInvestRewardProvider.Instance.ListData;
        for (int i = 0; i < awardList.Count; i++)
        {
            FB_VIPInvestReward vipInvestReward = awardList[i];
            // A MaxLvlLimit of -1 means the row has no upper level bound; otherwise both bounds
            // are inclusive.
            if (vipInvestReward.MaxLvlLimit != -1)
            {
                if (vipInvestReward.MinLvlLimit <= GameManager.gameManager.PlayerDataPool.AttrData.Level &&
                    GameManager.gameManager.PlayerDataPool.AttrData.Level <= vipInvestReward.MaxLvlLimit)
                {
                    allList.Add(vipInvestReward);
                }
            }
            else
            {
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= vipInvestReward.MinLvlLimit)
                {
                    allList.Add(vipInvestReward);
                }
            }
        }

        //按天排序
        allList.Sort((FB_VIPInvestReward left, FB_VIPInvestReward right) =>
        {
            // Sorts by ascending DayNum. List.Sort is not stable, so rows that share a DayNum may
            // come back in any order.
            return left.DayNum - right.DayNum;
        });

        return allList;
    }

    /// <summary>
    /// 这个时间段开的集资
    /// </summary> <returns></returns>
    public List<FB_VIPInvestReward> GetCurGiftList()
    {
        List<FB_VIPInvestReward> currList = new List<FB_VIPInvestReward>();
        List<FB_VIPInvestReward> awardList = FB_VIPInvestRewardProvider.Instance.ListData;
        //周期刷新, 将第几周期领取的集资刷新为本周期
        for (int i = 0; i < awardList.Count; i++)
        {
            FB_VIPInvestReward vipInvestReward = awardList[i];
            // Rows are matched on their own RefreshType. A value of 0 picks the same rows as 1,
            // values 2 to 10 pick rows with an equal value, and any other value leaves the list
            // empty.
            if (RefreshType == 0 || RefreshType == 1)
            {
                if (vipInvestReward.RefreshType == 1)
                {
                    currList.Add(vipInvestReward);
                }
            }
            else if (RefreshType == 2)
            {
                if (vipInvestReward.RefreshType == 2)
                {
                    currList.Add(vipInvestReward);
                }
            }
            else if (RefreshType == 3)
            {
                if (vipInvestReward.RefreshType == 3)
                {
                    currList.Add(vipInvestReward);
                }
            }
            else if (RefreshType == 4)
            {
                if (vipInvestReward.RefreshType == 4)
                {
                    currList.Add(vipInvestReward);
                }
            }
            else if (RefreshType == 5)
            {
                if (vipInvestReward.RefreshType == 5)
                {
                    currList.Add(vipInvestReward);
                }
            }
            else if (RefreshType == 6)
            {
                if (vipInvestReward.RefreshType == 6)
                {
                    currList.Add(vipInvestReward);
                }
            }
            else if (RefreshType == 7)
            {
                if (vipInvestReward.RefreshType == 7)
                {
                    currList.Add(vipInvestReward);
                }
            }
            else if (RefreshType == 8)
            {
                if (vipInvestReward.RefreshType == 8)
                {
                    currList.Add(vipInvestReward);
                }
            }
            else if (RefreshType == 9)
            {
                if (vipInvestReward.RefreshType == 9)
                {
                    currList.Add(vipInvestReward);
                }
            }
            else if (RefreshType == 10)
            {
                if (vipInvestReward.RefreshType == 10)
                {
                    currList.Add(vipInvestReward);
                }
            }
        }
        //按天排序
        currList.Sort((FB_VIPInvestReward left, FB_VIPInvestReward right) =>
        {
            return left.DayNum - right.DayNum;
        });
        return currList;
    }
}
