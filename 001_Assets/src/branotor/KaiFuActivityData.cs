/*
 * Works out, from server time and config tables, which stage each opening-server activity tab is
 * in, whether it is locked or about to open, and whether it shows a red point.
 * GetSortActivityTagStage sends the recharge and world-boss tabs to their own rules and all other
 * tabs to GetCommonTagStage, whose window is counted in days from the server's opening date.
 * IsLock and CheckTabRedPoint build on these stage results. The class keeps no state between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Shark;

public class KaiFuActivityData
{
	public KaiFuActivityData()
	{
        
    }

    //获取到当前标签的标识
    public int GetSortActivityTagStage(int id)
    {
        int nStage = 0;
        if (id == (int)EKaiFuPaiHang_Type.EType_Recharge)
        {
            nStage = GetRechargeTagStage();
        }
        else if (id == (int)EKaiFuPaiHang_Type.EType_BossKill)
        {
           nStage = GetBossKillTagStage(); 
        }
        else
        {
            nStage = GetCommonTagStage(id);
        }
        return nStage;
    }

    //获取通用标签状态
    public int GetCommonTagStage(int value)
    {
        int nStage = -1;
        // The current time treats CurServerTime as milliseconds and converts it to DateTime ticks.
        // The opening date keeps only its year, month and day, so the day offsets count from
        // midnight.
        DateTime currntTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime serverTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
            GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);

        // Without a table row, the window is just the opening day, from midnight to the next
        // midnight.
        DateTime OpenTime = serverTime;
        DateTime EndTime = OpenTime.AddDays(1);

        var vTab = FB_KaiFuPaiHangProvider.Instance.GetDataById(value);
        if (vTab != null)
        {
            OpenTime = serverTime.AddDays(vTab.OpenDay);
            EndTime = serverTime.AddDays(vTab.EndDays);
        }

        // Example: OpenDay 2 and EndDays 5 give NoOpen before day 2, Opening from day 2 up to day
        // 5, and End from day 5 on. The three branches cover every time, so -1 is not returned.
        if (currntTime >= EndTime)
        {
            nStage = (int)EKaiFuPaiHang_Stage.EType_End;
        }
        else if (currntTime >= OpenTime && currntTime < EndTime)
        {
            nStage = (int)EKaiFuPaiHang_Stage.EType_Opening;
        }
        else if (currntTime < OpenTime)
        {
            nStage = (int)EKaiFuPaiHang_Stage.EType_NoOpen;
        }
        return nStage;
    }

    //获取累计充值标签状态
    public int GetRechargeTagStage()
    {
        DateTime currntTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // The end is seven days after RechargeGiftTime. The 7*24*60*60*1000 ms is 604,800,000 ms,
        // converted to ticks the same way as the other timestamp.
        DateTime EndTime = new DateTime(GameManager.gameManager.PlayerDataPool.RechargeGiftTime * TimeSpan.TicksPerMillisecond + 7 * 24 * 60 * 60 * 1000 * TimeSpan.TicksPerMillisecond);
        if (currntTime >= EndTime)
        {
            return (int)EKaiFuPaiHang_Stage.EType_End;
        }
        return (int)EKaiFuPaiHang_Stage.EType_Opening;
    }

    //获取世界boss状态
    public int GetBossKillTagStage()
    {
        DateTime currntTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime EndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
            GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        // Without config row 8001, the boss tab ends on the opening date itself; with it, the tab
        // ends Param days later.
        FB_ClientConfig tClientData = FB_ClientConfigProvider.Instance.GetDataById(8001);
        if (tClientData != null)
        {
            EndTime = EndTime.AddDays(tClientData.Param);
        }
        if (currntTime >= EndTime)
        {
            return (int)EKaiFuPaiHang_Stage.EType_End;
        }
        return (int)EKaiFuPaiHang_Stage.EType_Opening;
    }
    public bool IsTomorrowDayOpen(int value)
    {
        DateTime currntTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime serverTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
            GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);

        DateTime OpenTime = serverTime;

        var vTab = FB_KaiFuPaiHangProvider.Instance.GetDataById(value);
        if (vTab != null)
        {
            OpenTime = serverTime.AddDays(vTab.OpenDay);
        }
        if (currntTime >= OpenTime)
        {
            return false;
        }

        TimeSpan dSpan = OpenTime - currntTime;
        // TimeSpan.Days truncates, so true means the opening is less than 24 hours away: 23 hours
        // gives 0 and true, while 25 hours gives 1 and false.
        if (dSpan.Days < 1)
        {
            return true;
        }
        return false;
    }

    public bool IsLock(int id)
    {
        // Stage 0 is EType_NoOpen, so a tab stays locked until its window opens. The recharge tab
        // is also locked below level 40.
        bool bIsLock = (GetSortActivityTagStage(id) == 0);
        if (id == (int)EKaiFuPaiHang_Type.EType_Recharge && !BRechargeGiftOpen())
        {
            bIsLock = true;
        }
        return bIsLock;
    }

    public bool BRechargeGiftOpen()
    {
        return GameManager.gameManager.PlayerDataPool.AttrData.Level >= 40;
    }

    //获取标签红点
    public bool CheckTabRedPoint(int id)
    {
        bool bFlag = false;
        if (id == (int)EKaiFuPaiHang_Type.EType_Recharge)
        {
            bFlag = GameManager.gameManager.UpAndRedPointManager.CheckRechargeGiftRedPoint();
        }
        else if (id == (int)EKaiFuPaiHang_Type.EType_BossKill)
        {
            List<FB_WorldBoss> alllist = FB_WorldBossProvider.Instance.ListData;
            for (int i = 0; i < alllist.Count; i++)
            {
                // Only bosses whose Class divided by 100 is 1 and that are marked for first-kill
                // display count. The point shows when any such boss is killed but its reward
                // counter is still zero or below.
                if (alllist[i].Class / 100 == 1 && alllist[i].IsFirstKillShow)
                {
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)alllist[i].WorldBossKillMFid))
                    {
                        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)alllist[i].GetRewardMdId) <= 0)
                        {
                            bFlag = true;
                            break;
                        }
                    }
                }
            }    
        }
        else
        {
            var vTab = FB_KaiFuPaiHangProvider.Instance.GetDataById(id);
            if (vTab == null)
            {
                return false;
            }
            // Ranking tabs show a point only after they have ended.
            if (GetCommonTagStage(id) != (int)EKaiFuPaiHang_Stage.EType_End)
            {
                return false;
            }
            for (int i = 0; i < vTab.TypeListLength; i++)
            {
                var vValue = FB_KaiFuPaiHangTypeProvider.Instance.GetDataById(vTab.GetTypeList(i));
                if (vValue != null)
                {
                    // Rank lists are indexed by type ID / 100 - 1; for example, ID 305 uses list
                    // 2. A missing list stops the check for all remaining types.
                    if (GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank().Count <= vValue.ID / 100 - 1)
                    {
                        break;
                    }
                    // Mission data 1016 is read as bit flags indexed by ID / 100, and a set bit
                    // skips that type.
                    int nValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1016);
                    if (!BitOperator.GetBitFlag(nValue, vValue.ID / 100))
                    {
                        for (int nIndex = 0; nIndex < GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank()[vValue.ID / 100 - 1].RankList.Count; nIndex++)
                        {
                            // The player's entry qualifies when its value reaches the first goal
                            // and its Guid matches the main player. The value is LongParam1 for
                            // the ShenShou tab and IntParam1 for the others.
                            if ((vTab.ID == (int)EKaiFuPaiHang_Type.EType_ShenShou ? GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank()[vValue.ID / 100 - 1].RankList[nIndex].LongParam1 : GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank()[vValue.ID / 100 - 1].RankList[nIndex].IntParam1) >= vValue.GetGoalList(0) &&
                            GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank()[vValue.ID / 100 - 1].RankList[nIndex].Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
                            {
                                bFlag  = true;
                                // This break leaves only the rank scan; the outer loop continues,
                                // but bFlag stays true.
                                break;
                            }
                        }
                    }
                }
            }
        }
        return bFlag;
    }

    public enum EKaiFuPaiHang_Type:int
    {
        EType_BossKill,
        EType_Level,
        EType_StarSoul,
        EType_Diamonds,
        EType_Combat,
        EType_ShenShou,
        EType_Mount,
        EType_Wing,
        EType_ShenWen,
        EType_CombatPet,
        EType_Combat2,
        EType_Recharge,
        EType_Max
    }
    /// <summary>
    /// Stage numbers returned by this class use this enum, in which 6 is EType_End.
    /// </summary>
    public enum EKaiFuPaiHang_Stage
    {
        EType_NoOpen,   //未开启
        EType_Opening,  //进行中
        EType_CanOpen,  //可以领取
        EType_dacheng,  //达成
        EType_NodaCheng,//未达成
        EType_Opened,   //已领取
        EType_End,      //已结束
    }
}
