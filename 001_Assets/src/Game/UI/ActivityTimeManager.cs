/*
 * Keeps the start and end times the server reports for each activity, keyed by activity id.
 * Answers whether an activity is open, when it ends, how long remains and which base id it has.
 * Message times are read as DateTime ticks, and server time is converted from milliseconds to
 * ticks for the comparison.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityTimeManager
{
    // 活动组号（GetOpenActivityByGroup / GetActivityABId 的参数）；代码里没有定值，按名字给号
    public enum EGroupId
    {
        ExChangeShopGroupId = 0,
    }

    public struct ActivityTimer
    {
        public int activityBaseID;
        public DateTime startTime;
        public DateTime endTime;
    }

    public Dictionary<int, ActivityTimer> ActivityTimeDic = new Dictionary<int, ActivityTimer>();

    public void AddActivityTimeDic(GC_ActivityTime vMsg)
    {
        ActivityTimer vTm = new ActivityTimer();
        vTm.activityBaseID = vMsg.ABId;
        vTm.startTime = new DateTime(vMsg.StartTime);
        vTm.endTime = new DateTime(vMsg.EndTime);
        // A repeated message for the same id replaces the earlier entry.
        ActivityTimeDic[vMsg.ActivityId] = vTm;
    }

    /// <summary>
    /// 根据类型获取活动是否开启
    /// </summary>
    public bool GetOpenActivityByGroup(int _type)
    {
        ActivityTimer data;
        if (ActivityTimeDic.TryGetValue(_type, out data))
        {
            DateTime dt = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            // Open means the start time is inclusive and the end time exclusive.
            if (dt >= data.startTime && dt < data.endTime)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 根据类型获取活动结束时间
    /// </summary>
    public DateTime GetActivityEndTimeByGroup(int _type)
    {
        ActivityTimer data;
        if (ActivityTimeDic.TryGetValue(_type, out data))
        {
            return data.endTime;
        }
        // An unknown id yields 1 January 1970 instead of throwing.
        return new DateTime(1970, 1, 1);
    }
    /// <summary>
    /// 根据类型获取活动剩余时间
    /// </summary>
    public TimeSpan GetActivityRemindTimeByGroup(int _type)
    {
        ActivityTimer data;
        if (ActivityTimeDic.TryGetValue(_type, out data))
        {
            // Negative once the end time has passed; an unknown id gives a zero span.
            return data.endTime - new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        }
        return default(TimeSpan);
    }
    public int GetActivityABId(int _type)
    {
        ActivityTimer data;
        if (ActivityTimeDic.TryGetValue(_type, out data))
        {
            return data.activityBaseID;
        }
        // -1 marks an id with no entry.
        return -1;
    }
}
