/*
 * Keeps the client-side state of merge-consume ranking activities in two maps keyed by activity
 * id: the full rank list and the player's own rank unit. Server replies fill both maps through
 * UpdateMergeConsumeRankData. Other methods combine the maps with the server-config activity list
 * and with the reward and activity-base tables. They resolve activities, decide whether the open
 * window and the final ranking window apply, and compute award states and the red-point flag.
 * Activity times are read as DateTime ticks, and server time is multiplied by 10000 to reach the
 * same unit.
 */
using System;
using System.Collections.Generic;
using Client;
using Shark;
using UnityEngine;
using TimeCheckHelp = Shark.TimeCheckHelp;
using ERefreshType = Shark.ERefreshType;

public class MergeConsumeRankData
{
    /// <summary>
    /// Maps activity id to the last full rank data received, which the rank popup reads.
    /// </summary>
    private Dictionary<int, SMDRankActivityData> m_MergeConsumeRankDic;
    /// <summary>
    /// Maps activity id to the player's own unit. IntParam3 is read as the rank and IntParam4 == 1
    /// as "claimed".
    /// </summary>
    private Dictionary<int, SMDRankUnit> m_MyRankUnitDic;

    public int CurOpenBaseID = -1;

    // 领奖方式（FB_MergeRankReward.AcceptType）：按排名领取，或每日领取
    public enum EMergeRankGetWay
    {
        Way_Rank = 0,
        Way_Daily = 1,
    }

    // 排名奖励的状态（GetRankAwardStateById 的返回值）
    public enum ERankBoxState
    {
        Box_None = 0,
        Box_Get = 1,
        Box_Got = 2,
    }

    // CG_MergeRankActivity_Ask.Action：0 请求活动数据，其后是领排名奖励、领每日奖励
    public enum EMergeRankAskType
    {
        Get_Data = 0,
        Get_Award = 1,
        Get_DailyAward = 2,
    }

    public MergeConsumeRankData()
    {
        m_MergeConsumeRankDic = new Dictionary<int, SMDRankActivityData>();
        m_MyRankUnitDic = new Dictionary<int, SMDRankUnit>();
    }

    public void UpdateMergeConsumeRankData(GC_MergeRankActivity_Ret vMsg)
    {
        if (vMsg == null)
        {
            return;
        }

        // Only Action 0 replaces the rank list. The own unit below is stored for any action whose
        // reply carries one.
        if (vMsg.Action == 0)
        {
            // A reply with null Data keeps the earlier list instead of clearing it.
            if (vMsg.Data != null)
            {
                if (m_MergeConsumeRankDic.ContainsKey(vMsg.ActivityId))
                {
                    m_MergeConsumeRankDic[vMsg.ActivityId] = vMsg.Data;
                }
                else
                {
                    m_MergeConsumeRankDic.Add(vMsg.ActivityId, vMsg.Data);
                }
            }
        }

        // A null Unit keeps the previous entry, so a stale own rank stays until a new unit
        // arrives.
        if (vMsg.Unit != null)
        {
            if (m_MyRankUnitDic.ContainsKey(vMsg.ActivityId))
            {
                m_MyRankUnitDic[vMsg.ActivityId] = vMsg.Unit;
            }
            else
            {
                m_MyRankUnitDic.Add(vMsg.ActivityId, vMsg.Unit);
            }
        }
    }

    public SMDRankUnit GetMyRankUnit(int activityId)
    {
        if (m_MyRankUnitDic.ContainsKey(activityId))
        {
            return m_MyRankUnitDic[activityId];
        }

        return null;
    }

    public SMDRankActivityData GetMergeConsumeRankList(int activityId)
    {
        if (m_MergeConsumeRankDic.ContainsKey(activityId))
        {
            return m_MergeConsumeRankDic[activityId];
        }

        return null;
    }

    /// <summary>
    /// Matches only the main player's GUID.
    /// </summary>
    public bool IsMainPlayerData(long userId)
    {
        if (userId == ObjManager.Instance.MainPlayer.GUID)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Returns -1 for an unknown config id, 1 when a rank-type reward can be claimed, 2 when it has
    /// been claimed, and 0 in every other case. The other cases are outside the final-day window, a
    /// daily-type row, no own unit, or a rank out of range.
    /// </summary>
    public int GetRankAwardStateById(int id, int activityId)
    {
        FB_MergeRankReward data = FB_MergeRankRewardProvider.Instance.GetDataById(id);
        if (data == null)
        {
            return -1;
        }

        if (IsRankTime(id) == false)
        {
            return 0;
        }

        // AcceptType 0 corresponds to EMergeRankGetWay.Way_Rank.
        if (data.AcceptType == 0)
        {
            if (m_MyRankUnitDic != null)
            {
                if (m_MyRankUnitDic.ContainsKey(activityId))
                {
                    int rank = m_MyRankUnitDic[activityId].IntParam3;
                    //满足条件
                    if (rank >= data.RankMin && rank <= data.RankMax)
                    {
                        if (m_MyRankUnitDic[activityId].IntParam4 == 1)
                        {
                            // 2 and 1 correspond to ERankBoxState.Box_Got and Box_Get.
                            return 2;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Linear scan that returns the first activity with this base id, or null.
    /// </summary>
    public SMDActivityTrigger GetActivityDataByBaseId(int baseId)
    {
        var data = GameManager.gameManager.ServerCfg;
        if (data.MergeConsumeActivitys == null)
        {
            return null;
        }

        for (int i = 0; i < data.MergeConsumeActivitys.Count; i++)
        {
            if (data.MergeConsumeActivitys[i].BaseId == baseId)
            {
                return data.MergeConsumeActivitys[i];
            }
        }

        return null;
    }

    public SMDActivityTrigger GetActivityDataByActivityId(int activityId)
    {
        var data = GameManager.gameManager.ServerCfg;
        if (data.MergeConsumeActivitys == null)
        {
            return null;
        }

        for (int i = 0; i < data.MergeConsumeActivitys.Count; i++)
        {
            if (data.MergeConsumeActivitys[i].ActivityId == activityId)
            {
                return data.MergeConsumeActivitys[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Links a reward row to an activity by matching the row's Tpye to Kind and its Group to Group,
    /// taking the first match.
    /// </summary>
    public SMDActivityTrigger GetActivityDataByConfigId(int configId)
    {
        var rankReward = FB_MergeRankRewardProvider.Instance.GetDataById(configId);
        if (rankReward == null)
        {
            return null;
        }

        var data = GameManager.gameManager.ServerCfg;
        if (data.MergeConsumeActivitys != null)
        {
            for (int i = 0; i < data.MergeConsumeActivitys.Count; i++)
            {
                if (rankReward.Tpye == data.MergeConsumeActivitys[i].Kind &&
                    rankReward.Group == data.MergeConsumeActivitys[i].Group)
                {
                    return data.MergeConsumeActivitys[i];
                }
            }
        }

        return null;
    }


    /// <summary>
    /// The open window is half-open: the start time counts as open, and the end time already counts
    /// as closed.
    /// </summary>
    public bool IsOpenActivityByBaseId(int baseId)
    {
        SMDActivityTrigger tempSmdActivityTrigger = GetActivityDataByBaseId(baseId);
        if (tempSmdActivityTrigger != null)
        {
            DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            DateTime startTime = new DateTime(tempSmdActivityTrigger.StartTime);
            DateTime endTime = new DateTime(tempSmdActivityTrigger.EndTime);

            if (curServerTime >= startTime && curServerTime < endTime)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Is true only within the last day before the end, with both bounds exclusive, so the exact
    /// moment one day before the end is still false.
    /// </summary>
    public bool IsRankTime(int configid)
    {
        SMDActivityTrigger tempSmdActivityTrigger = GetActivityDataByConfigId(configid);
        if (tempSmdActivityTrigger == null)
        {
            return false;
        }

        DateTime endTime = new DateTime(tempSmdActivityTrigger.EndTime);
        DateTime endShowTime = endTime.AddDays(-1);
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime < endTime && curServerTime > endShowTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Applies the same final-day rule as IsRankTime but finds the activity by id. The break stops
    /// at the first id match even when it falls outside the window.
    /// </summary>
    public bool IsRankTimeByActivityID(int activityId)
    {
        var data = GameManager.gameManager.ServerCfg;
        if (data.MergeConsumeActivitys == null)
        {
            return false;
        }

        for (int i = 0; i < data.MergeConsumeActivitys.Count; i++)
        {
            if (data.MergeConsumeActivitys[i].ActivityId == activityId)
            {
                SMDActivityTrigger tempSmdActivityTrigger = data.MergeConsumeActivitys[i];
                DateTime endTime = new DateTime(tempSmdActivityTrigger.EndTime);
                DateTime endShowTime = endTime.AddDays(-1);
                DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                if (curServerTime < endTime && curServerTime > endShowTime)
                {
                    return true;
                }

                break;
            }
        }

        return false;
    }

    public DateTime GetActivityEndTimeByBaseId(int baseId)
    {
        SMDActivityTrigger tempSmdActivityTrigger = GetActivityDataByBaseId(baseId);
        if (tempSmdActivityTrigger != null)
        {
            return new DateTime(tempSmdActivityTrigger.EndTime);
        }


        // Returns a fixed fallback DateTime when no activity has this base id.
        return new DateTime(1970, 1, 1);
    }


    /// <summary>
    /// Returns true only when the function is unlocked or has no FunctionBaseID, the activity is
    /// open, and some reward row is claimable.
    /// </summary>
    public bool CheckMergeRankRedPoint(int baseId)
    {
        //功能是否已经开启
        FB_ActivityBase baseData = FB_ActivityBaseProvider.Instance.GetDataById(baseId);
        if (baseData == null)
        {
            return false;
        }

        //功能没有开启
        if (baseData.FunctionBaseID > 0 &&
            !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, baseData.FunctionBaseID))
        {
            return false;
        }

        if (IsOpenActivityByBaseId(baseId) == false)
        {
            return false;
        }

        SMDActivityTrigger tempSmdActivityTrigger = GetActivityDataByBaseId(baseId);
        if (tempSmdActivityTrigger == null)
        {
            return false;
        }


        // Scans every reward row in the table, and each row resolves its own activity through Kind
        // and Group. Only rank-type rows use this activity's id to find the player's unit.
        var allItems = FB_MergeRankRewardProvider.Instance.GetData();
        foreach (var item in allItems)
        {
            if (item.Value.AcceptType == 0)
            {
                var state = GetRankAwardStateById(item.Value.ID, tempSmdActivityTrigger.ActivityId);
                if (state == 1)
                {
                    return true;
                }
            }
            else if (item.Value.AcceptType == 1)
            {
                if (CanGetDailyAward(item.Value.ID))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Derives a mission-data id from the activity Kind. For example, Kind 53 gives temtype 3 and
    /// id 2763.
    /// </summary>
    public bool CanGetDailyAward(int configId)
    {
        var activity = GetActivityDataByConfigId(configId);
        if (activity == null)
        {
            return false;
        }
        
        //活动类型(配置表中枚举类型)
        int temtype = activity.Kind - 50;
        //任务类型
        int taskType = 2760 + temtype;
        //用户领奖状态
        int userMissionTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)taskType);
        // The stored value is divided by 1000 and passed to the daily refresh check. Any result
        // different from the stored value means the daily award is claimable.
        int missiontime = TimeCheckHelp.CheckRefreshTime(userMissionTime/1000, ERefreshType.ERefreshType_EveryDay);
        if (userMissionTime != missiontime)
        {
            return true;
        }

        return false;
    }
}
