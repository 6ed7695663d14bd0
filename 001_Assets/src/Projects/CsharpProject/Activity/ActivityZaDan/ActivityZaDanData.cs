/*
 * Holds the player's state for two parallel activities, the egg activity and the Apple activity,
 * each as a data object plus a history record object. SetZaDanActivitysByMessage copies each
 * activity's id, group, world level and time window into the shared GameManager ServerCfg.
 * SetActivityZaDanDataByMessage then routes a server reply to one pair by matching its ActivityId
 * against those stored ids, so the trigger list has to be applied first. The lookup,
 * remaining-count and reward-state helpers read the stored data. The red-point checks combine the
 * ServerCfg time window, the UI-opened flags, free resets and claimable rows from the reward
 * table.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Games.Item;
using Shark;

public class ActivityZaDanData
{
    /// <summary>
    /// 扎蛋活动数据
    /// </summary>
    private SMDZaDanData m_EggData;
    /// <summary>
    /// Returns a new empty object whenever the field is null, so readers through this property
    /// never see null. The helpers below read the field directly and make their own null checks.
    /// </summary>
    public SMDZaDanData EggData
    {
        get {
            if (m_EggData == null)
            {
                m_EggData = new SMDZaDanData();
            }
            return m_EggData;
        }
    }

    /// <summary>
    /// 扎蛋活动历史记录
    /// </summary>
    private SMDZaDanRecordData m_EggRecordData;
    public SMDZaDanRecordData EggRecordData
    {
        get
        {
            if (m_EggRecordData == null)
            {
                m_EggRecordData = new SMDZaDanRecordData();
            }
            return m_EggRecordData;
        }
    }

    /// <summary>
    ///  是否打开活动扎蛋界面
    /// </summary>
    public bool IsOpenZaDanUI = false;

    /// <summary>
    ///  是否是划过选择的是扎蛋
    /// </summary>
    public bool IsOptionEgg = false;

    /// <summary>
    /// 击鼓砸烛活动数据
    /// </summary>
    private SMDZaDanData m_AppleData;
    public SMDZaDanData AppleData
    {
        get
        {
            if (m_AppleData == null)
            {
                m_AppleData = new SMDZaDanData();
            }
            return m_AppleData;
        }
    }

    /// <summary>
    /// 击鼓砸烛活动历史记录
    /// </summary>
    private SMDZaDanRecordData m_AppleRecordData;
    public SMDZaDanRecordData AppleRecordData
    {
        get
        {
            if (m_AppleRecordData == null)
            {
                m_AppleRecordData = new SMDZaDanRecordData();
            }
            return m_AppleRecordData;
        }
    }

    /// <summary>
    ///  是否打开活动击鼓砸烛界面
    /// </summary>
    public bool IsOpenAppleUI = false;

    /// <summary>
    ///  是否是划过选择的是击鼓砸烛
    /// </summary>
    public bool IsOptionApple = false;

    /// <summary>
    /// Trigger Kind and reward-table Type are compared against these two values to choose the egg
    /// or Apple branch; any other value falls through and is ignored.
    /// </summary>
    public const int EggType = 109;
    public const int AppleType = 110;
    /// <summary>
    /// Fills all four fields at once, so the lazy getters only rebuild a field after it has been
    /// set to null.
    /// </summary>
    public ActivityZaDanData()
    {
        m_EggData = new SMDZaDanData();
        m_EggRecordData = new SMDZaDanRecordData();
        m_AppleData = new SMDZaDanData();
        m_AppleRecordData = new SMDZaDanRecordData();
    }

    #region 扎蛋
    /// <summary>
    /// 根据活动跟踪消息，处理各个扎蛋活动时间
    /// </summary>
    /// <param name="list">所有的活动消息列表</param>
    public void SetZaDanActivitysByMessage(List<SMDActivityTrigger> list)
    {
        // A null list changes nothing, and the previous ServerCfg values stay in place.
        if (list == null) return;

        var server = GameManager.gameManager.ServerCfg;

        // If the list holds several triggers of the same kind, the last one wins, because each of
        // them overwrites the same ServerCfg fields.
        for (int i = 0; i < list.Count; i++)
        {
            var trigger = list[i];
            if (trigger == null) continue;

            // 扎蛋活动
            if (trigger.Kind == EggType)
            {
                server.ActivityEggActivityId = trigger.ActivityId;
                server.ActivityEggBaseId = trigger.BaseId;
                server.ActivityEggWorldLevel = trigger.WorldLv;
                server.ActivityEggParam = trigger.Group;
                // DateTime(long) treats its argument as ticks (100 ns units since year 1), so
                // StartTime and EndTime have to already be ticks for the red-point window checks
                // to line up.
                server.ActivityEggStartTime = new DateTime(trigger.StartTime);
                server.ActivityEggEndTime = new DateTime(trigger.EndTime);
            }

            // 击鼓砸烛
            else if (trigger.Kind == AppleType)
            {
                server.ActivityAppleActivityId = trigger.ActivityId;
                server.ActivityAppleBaseId = trigger.BaseId;
                server.ActivityAppleWorldLevel = trigger.WorldLv;
                server.ActivityAppleParam = trigger.Group;
                server.ActivityAppleStartTime = new DateTime(trigger.StartTime);
                server.ActivityAppleEndTime = new DateTime(trigger.EndTime);
            }
        }
    }

    public void SetActivityZaDanDataByMessage(GC_ActivityZaDan_Ret vMsg)
    {
        if (vMsg == null) return;

        var server = GameManager.gameManager.ServerCfg;

        // 扎蛋记录
        if (vMsg.ActivityId == server.ActivityEggActivityId)
        {
            // Only the parts flagged as present are replaced, so a reply that carries just a
            // record keeps the previous data, and the other way round.
            if (vMsg.DataSpecified)
            {
                m_EggData = vMsg.Data;
            }
            if (vMsg.RecordSpecified)
            {
                m_EggRecordData = vMsg.Record;
            }
        }

        // 击鼓
        else if (vMsg.ActivityId == server.ActivityAppleActivityId)
        {
            if (vMsg.DataSpecified)
            {
                m_AppleData = vMsg.Data;
            }
            if (vMsg.RecordSpecified)
            {
                m_AppleRecordData = vMsg.Record;
            }
        }
    }

    /// <summary>
    /// Searches linearly by each unit's Index field, not by list position. It returns null when the
    /// data or list is missing or when nothing matches, and returns the first match if indexes
    /// repeat.
    /// </summary>
    public SMDEggUnit GetSMDEggUnitByIndex(int index)
    {
        if (m_EggData == null) return null;
        if (m_EggData.EggList == null) return null;

        for (int i = 0; i < m_EggData.EggList.Count; ++i)
        {
            if (index == m_EggData.EggList[i].Index)
            {
                return m_EggData.EggList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 获取剩余砸蛋数量， 用于判断显示哪个烟花效果
    /// </summary>
    public int GetEggRemianCount()
    {
        int nRemainCount = 0;
        if (m_EggData != null && m_EggData.EggList != null)
        {
            for (int i = 0; i < m_EggData.EggList.Count; ++i)
            {
                // State 0 counts as not yet opened and any other value counts as opened, the same
                // test ActivityZaDanInfo uses. Example: states 0, 1, 0, 2 give 2.
                if (m_EggData.EggList[i].State == 0)
                {
                    nRemainCount += 1;
                }
            }
        }

        return nRemainCount;
    }

    /// <summary>
    /// 根据对应砸出的蛋个数的奖励以及砸蛋类型，获取奖励状态
    /// </summary>
    /// <returns>0 不能领取奖励  1 可领取  2 已领取</returns>
    public int GetRewardStateByConfigAndType(FB_SYHZaDanPingGuoNumReward config, int type)
    {
        // Any type other than EggType or AppleType yields 0, meaning cannot claim.
        if (type == EggType)
        {
            return GetEggRewardStateByConfig(config);
        }
        else if (type == AppleType)
        {
            return GetAppleRewardStateByConfig(config);
        }

        return 0;
    }

    /// <summary>
    /// 根据对应砸出的蛋个数的奖励，获取奖励状态
    /// </summary>
    /// <returns>0 不能领取奖励  1 可领取  2 已领取</returns>
    public int GetEggRewardStateByConfig(FB_SYHZaDanPingGuoNumReward config)
    {
        if (m_EggData != null)
        {
            // A claimed id takes priority: once config.Id is in Rewards the result is 2, even if
            // DrawTimes would also qualify. Example: with Num 5, DrawTimes 7 and the id absent the
            // result is 1, and DrawTimes 4 gives 0.
            if (m_EggData.Rewards.Contains(config.Id))
            {
                return 2;
            }
            else if (config != null && m_EggData.DrawTimes >= config.Num)
            {
                return 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// 根据品质获取扎蛋的名字
    /// </summary>
    public string GetEggNameByQuality(int quality)
    {
        // The text key is the base plus quality, so quality 3 reads key 40001103.
        return StrDictionary.GetClientDictionaryString(40001100 + quality);
    }

    /// <summary>
    /// 扎蛋-红点判断
    /// </summary>
    public bool CheckActivityEggRedPoint()
    {
        ServerConfig serverconfig = GameManager.gameManager.ServerCfg;
        // CurServerTime is multiplied by TicksPerMillisecond (10 000), so it is taken as
        // milliseconds and converted to ticks before being compared with the stored window.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // The window is half-open: the start time is inclusive and the end time exclusive. Outside
        // it, no other check runs.
        if (curTime < serverconfig.ActivityEggStartTime || curTime >= serverconfig.ActivityEggEndTime)
            return false;

        // 首次打开
        if (IsOpenZaDanUI == false)
        {
            // The checks stop at the first true, so an unopened UI shows the red point even with
            // no resets or rewards pending.
            return true;
        }

        // 检测砸蛋次数
        if (CheckEggFreeUpdateCount())
        {
            return true;
        }

        // 检查是否可领取奖励
        if (CheckEggCanGetAward())
        {
            return true;
        }

        return false;
    }

    public bool CheckEggFreeUpdateCount()
    {
        if (m_EggData == null) return false;
        // Any positive FreeResetTimes counts; zero or a negative value means no free reset is
        // pending.
        if (m_EggData.FreeResetTimes > 0) return true;
        return false;
    }

    public bool CheckEggCanGetAward()
    {
        var worldlevel = GameManager.gameManager.ServerCfg.ActivityEggWorldLevel;
        // Scans the whole reward table and keeps only rows whose type is egg, whose group equals
        // ActivityEggParam, and whose world-level range holds the current level, with both bounds
        // inclusive. The first claimable row ends the scan. Example: level 50 matches a row with
        // min 40 and max 50, but not one with min 51.
        var configs = FB_SYHZaDanPingGuoNumRewardProvider.Instance.GetData();

        foreach (var config in configs)
        {
            if (config.Value.Type != ActivityZaDanData.EggType) continue;
            if (config.Value.Group != GameManager.gameManager.ServerCfg.ActivityEggParam) continue;
            if (worldlevel < config.Value.WorldLvMin || worldlevel > config.Value.WorldLvMax) continue;
            if (GetEggRewardStateByConfig(config.Value) == 1)
            {
                return true;
            }
        }

        return false;
    }
    #endregion



    #region 击鼓
    /// <summary>
    /// 根据对应索引获取蜡烛Data
    /// </summary>
    /// <param name="index"></param>
    public SMDEggUnit GetSMDAppleUnitByIndex(int index)
    {
        // Same Index-based lookup as the egg version, but over the Apple data list.
        if (m_AppleData == null) return null;
        if (m_AppleData.EggList == null) return null;

        for (int i = 0; i < m_AppleData.EggList.Count; ++i)
        {
            if (index == m_AppleData.EggList[i].Index)
            {
                return m_AppleData.EggList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 获取剩余击鼓数量， 用于判断显示哪个烟花效果
    /// </summary>
    public int GetAppleRemianCount()
    {
        int nRemainCount = 0;
        if (m_AppleData != null && m_AppleData.EggList != null)
        {
            for (int i = 0; i < m_AppleData.EggList.Count; ++i)
            {
                if (m_AppleData.EggList[i].State == 0)
                {
                    nRemainCount += 1;
                }
            }
        }

        return nRemainCount;
    }

    /// <summary>
    /// 根据对应砸出的蜡烛个数的奖励，获取奖励状态
    /// </summary>
    /// <returns>0 不能领取奖励  1 可领取  2 已领取</returns>
    public int GetAppleRewardStateByConfig(FB_SYHZaDanPingGuoNumReward config)
    {
        if (m_AppleData != null)
        {
            // Same priority as the egg version: an already-claimed id returns 2 before DrawTimes
            // is compared with Num.
            if (m_AppleData.Rewards.Contains(config.Id))
            {
                return 2;
            }
            else if (config != null && m_AppleData.DrawTimes >= config.Num)
            {
                return 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// 根据品质获取击鼓的名字
    /// </summary>
    public string GetAppleNameByQuality(int quality)
    {
        // The Apple names use their own key base, so quality 3 reads key 40002103.
        return StrDictionary.GetClientDictionaryString(40002100 + quality);
    }

    /// <summary>
    /// 击鼓砸烛-红点判断
    /// </summary>
    public bool CheckActivityAppleRedPoint()
    {
        ServerConfig serverconfig = GameManager.gameManager.ServerCfg;
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // Same half-open window as the egg check, but read from the Apple start and end times.
        if (curTime < serverconfig.ActivityAppleStartTime || curTime >= serverconfig.ActivityAppleEndTime)
            return false;

        // 首次打开
        if (IsOpenAppleUI == false)
        {
            return true;
        }

        // 检测击鼓次数
        if (CheckAppleFreeUpdateCount())
        {
            return true;
        }

        // 检查是否可领取奖励
        if (CheckAppleCanGetAward())
        {
            return true;
        }

        return false;
    }

    public bool CheckAppleFreeUpdateCount()
    {
        if (m_AppleData == null) return false;
        if (m_AppleData.FreeResetTimes > 0) return true;
        return false;
    }

    public bool CheckAppleCanGetAward()
    {
        // Same filter as the egg scan, but with AppleType, ActivityAppleParam and the Apple world
        // level.
        var worldlevel = GameManager.gameManager.ServerCfg.ActivityAppleWorldLevel;
        var configs = FB_SYHZaDanPingGuoNumRewardProvider.Instance.GetData();
        foreach (var config in configs)
        {
            if (config.Value.Type != ActivityZaDanData.AppleType) continue;
            if (config.Value.Group != GameManager.gameManager.ServerCfg.ActivityAppleParam) continue;
            if (worldlevel < config.Value.WorldLvMin || worldlevel > config.Value.WorldLvMax) continue;
            if (GetAppleRewardStateByConfig(config.Value) == 1)
            {
                return true;
            }
        }

        return false;
    }
    #endregion
}
