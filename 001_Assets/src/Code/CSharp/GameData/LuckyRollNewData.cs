/*
 * Computes the state of the lucky roll missions and whether the feature needs a red-dot marker,
 * reading values from the mission data store on the game manager and from config providers. Right
 * missions and daily missions each yield a stage code: 2 when the mission's bit is set in its
 * record bit field, 1 when the tracked value meets the configured target, otherwise 0. The red-dot
 * check runs only while function flag 587 is set and server time is inside the configured event
 * window. It then returns true at the first of three checks that passes: item count, any right
 * mission at stage 1, or any daily mission at stage 1.
 */
using System;
using Shark;

public class LuckyRollNewData
{
    public bool IsOpenUI;

    /// <summary>
    /// The record bit is tested first, so a set bit gives 2 whatever the progress; stage 1 also
    /// needs a bonus stage row to exist for the mission.
    /// </summary>
    public int GetRightMissionStage(int id)
    {
        if (!GetTreasureRecordRight(id))
        {
            return 2;
        }

        var recordCount = GetRightMissionRecordCount();
        var stageData = GetBonusStageByMissionId(id);
        if (stageData is not null && recordCount >= stageData.Parm)
        {
            return 1;
        }

        return 0;
    }

    private bool GetTreasureRecordRight(int index)
    {
        // A clear bit returns true; the bit index is the mission id, so id 3 tests mask 8.
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.BitEMissionRightMissionStage1) & (1 << index)) == 0)
        {
            return true;
        }

        return false;
    }

    public int GetRightMissionRecordCount()
    {
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MissionDataId1453);
    }

    public Shark.FB_SYHXianYuShengHuiAward GetBonusStageByMissionId(int id)
    {
        Shark.FB_SYHXianYuShengHuiAward ret = null;
        var missionData = FB_LuckyRollMissionProvider.Instance.GetDataById(id);
        if (missionData is null)
        {
            return ret;
        }

        var scoreLimit = missionData.ScoreLimit;
        var xianyuType = 26;
        var baseInfo = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(xianyuType);
        if (baseInfo is null)
        {
            return ret;
        }

        var level = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)baseInfo.StartWordLevelMd);
        var awardList = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
        var refreshType = GameManager.gameManager.ServerCfg.LuckyRollRefreshType;
        // Keeps the last row that passes every filter, up to the first passing row whose
        // LevelLimit exceeds level. With limits 10, 20 and 30 in that order and level 25, the row
        // with 20 is returned. A scoreLimit of 0 or below skips the Parm filter.
        for (int i = awardList.Count, j = 0; j < i; j++)
        {
            var cfg = awardList[j];
            if (scoreLimit > 0 && scoreLimit != cfg.Parm)
            {
                continue;
            }

            if (cfg.ParmSec != refreshType || cfg.XianYuId != xianyuType)
            {
                continue;
            }

            if (level < cfg.LevelLimit)
            {
                break;
            }

            ret = cfg;
        }

        return ret;
    }

    public int GetDailyMissionStage(int id)
    {
        if (!GetTreasureRecordDaily(id))
        {
            return 2;
        }

        var ret = 0;
        var missionData = FB_LuckyRollDailyMissionsProvider.Instance.GetDataById(id);
        if (missionData is not null)
        {
            var value = 0;
            // Logic types other than 23, 22 and 24 leave value at 0, so they reach stage 1 only
            // when TypeParam is 0 or less.
            if (missionData.LogicType == 23)
            {
                value = GetDailyActivityVitatly();
            }
            else if (missionData.LogicType == 22)
            {
                value = GetDailyRecharge();
            }
            else if (missionData.LogicType == 24)
            {
                value = GetDailyConsume();
            }

            if (value >= missionData.TypeParam)
            {
                ret = 1;
            }
        }

        return ret;
    }

    private bool GetTreasureRecordDaily(int index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.BitEMissionDailyMissionStage1) & (1 << index)) == 0)
        {
            return true;
        }

        return false;
    }

    public int GetDailyActivityVitatly()
    {
        var value = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MissionDataId306);
        // The stored value packs a period in its thousands and a count below them, so 123005 gives
        // y 123 and count 5. The count is dropped as 0 when y is nonzero and the helper returns
        // something other than y.
        var y = value / 1000;
        var issue = Shark.TimeCheckHelp.CheckRefreshTime(y, Shark.ERefreshType.Daily);
        if (issue != y && y != 0)
        {
            return 0;
        }
        return value % 1000;
    }

    public int GetDailyRecharge()
    {
        var issue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MissionDataId82);
        // Recharge counts only when the stored issue equals the helper's current monthly value;
        // otherwise the result is 0.
        var now = Shark.TimeCheckHelp.CheckRefreshTime(0, Shark.ERefreshType.Monthly);
        if ((issue != now))
        {
            return 0;
        }

        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MissionDataId83);
    }

    public int GetDailyConsume()
    {
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MissionDataId2299);
    }

    public bool CheckLuckyRollRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 587))
        {
            return false;
        }

        var serverConfig = GameManager.gameManager.ServerCfg;

        var time = ServerTimeHelper.CurServerTime;
        // Server time is read as milliseconds and turned into ticks, so the result counts from
        // DateTime's zero point, not from the Unix epoch.
        var date = new DateTime(time * TimeSpan.TicksPerMillisecond);
        if (date >= serverConfig.LuckyRollStartTime && date < serverConfig.LuckyRollEndTime)
        {
            if (CheckItemRedPoint())
            {
                return true;
            }
            else if (CheckRightMissionRedPoint())
            {
                return true;
            }
            else if (CheckDailyMissionRedPoint())
            {
                return true;
            }
        }

        return false;
    }

    public bool CheckItemRedPoint()
    {
        var itemNumLimit = FB_ClientConfigProvider.Instance.GetDataById(3400);
        if (itemNumLimit is null)
        {
            return false;
        }

        var itemNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemNumLimit.Param);
        // Fires once the backpack holds at least 8 of the item whose id is stored in config row
        // 3400.
        if (itemNum >= 8)
        {
            return true;
        }

        return false;
    }

    public bool CheckRightMissionRedPoint()
    {
        var datas = FB_LuckyRollMissionProvider.Instance.ListData;
        for (int i = 0; i < datas.Count; i++)
        {
            var cfg = datas[i];
            if (cfg is null)
            {
                continue;
            }

            var stage = GetRightMissionStage(cfg.ID);
            if (stage == 1)
            {
                return true;
            }
        }

        return false;
    }

    public bool CheckDailyMissionRedPoint()
    {
        var datas = FB_LuckyRollDailyMissionsProvider.Instance.ListData;
        for (int i = 0; i < datas.Count; i++)
        {
            var cfg = datas[i];
            if (cfg is null)
            {
                continue;
            }

            var stage = GetDailyMissionStage(cfg.ID);
            if (stage == 1)
            {
                return true;
            }
        }

        return false;
    }
}
