/*
 * Stores the player's combat pet copy-scene progress and derives red-dot hints from it. Init
 * flattens the server's per-unit pass lists into stage-id/star pairs, per-unit star totals and
 * per-unit reward flag lists. These lists are indexed so that unit i serves stage type i+1. The
 * lookup and red-dot methods read only these derived lists plus the raw units. The selected scene
 * id is written to PlayerPreferenceData on every set and read back from it in the constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// One passed stage and the stars earned on it, as flattened by CombatPetData.Init.
/// </summary>
public class CombatPetCopySceneIdAndStar
{
    public int nStarNum;
    public int StageId;
}

// 妖精副本数据
public class CombatPetData
{
    public SMDCombatPetSceneData m_CombatPetUnits;
    public List<CombatPetCopySceneIdAndStar> m_CombatPetCopyData;
    public List<int> m_StageTypeStarNum;
    public List<List<int>> m_CombatPetRewards;
    
    private int m_CurrentCopySceneBaseId;
    public int CurrentCopySceneBaseId
    {
        get
        {
            return m_CurrentCopySceneBaseId;
        }
        set
        {
            PlayerPreferenceData.CombatPetCSCurBaseId = value;
            m_CurrentCopySceneBaseId = value;
        }
    }
    public int m_LockStageType = 1;
    public int m_LockStageIndex = 1;

    public int m_SelectStageType = 1;
    public int m_SelectStageIndex = 1;
    //防止频繁请求后台消耗而设置的当前副本星星数值
    public int m_CurSceneStarNum = -1;

    public CombatPetData()
    {
        m_CombatPetUnits = new SMDCombatPetSceneData();
        m_CombatPetCopyData = new List<CombatPetCopySceneIdAndStar>();
        m_StageTypeStarNum = new List<int>();
        m_CurrentCopySceneBaseId = PlayerPreferenceData.CombatPetCSCurBaseId;
    }

    //（1）后台只发送副标题PassListId和相应的StarList，不会返回所有（5个type，一个type对应5大关卡），没有通过的是没有的
    //（2）服务器保证只发送副标题PassListId和相应的StarList不会产生缺失
    //假如后台只有发total7大关的默认数据，那么UI表现上， 那么只显示7大关
    //（3）如果后台发第2type的StarList等数据，第1type的没发，那么UI表现上，只显示type=2的第一个副标题id，其他副标题是没有的（不会存在5大chapter显示）
    public void Init(SMDCombatPetSceneData nData)
    {
        // Null or empty data leaves every previous list as it was. Only the empty case is logged.
        if (nData == null || nData.CombatPetUnits.Count <= 0)
        {
            if (nData != null)
                LogModule.ErrorLog("nData.CombatPetUnits.Count = " + nData.CombatPetUnits.Count);

            return;
        }

        m_CombatPetUnits = nData;
        m_CombatPetCopyData = new List<CombatPetCopySceneIdAndStar>();
        m_StageTypeStarNum = new List<int>();
        m_CombatPetRewards = new List<List<int>>();
        for (int i = 0; i < nData.CombatPetUnits.Count; i++)//enum id
        {
            int cnt = 0;
            List<int> list = new List<int>();
            // PassListId and StarList are read in step by index j, so each unit's StarList must be
            // at least as long as its PassListId.
            for (int j = 0; j < nData.CombatPetUnits[i].PassListId.Count; j++)//enmu type
            {
                CombatPetCopySceneIdAndStar idStart = new CombatPetCopySceneIdAndStar();
                idStart.nStarNum = nData.CombatPetUnits[i].StarList[j];
                idStart.StageId = nData.CombatPetUnits[i].PassListId[j];
                m_CombatPetCopyData.Add(idStart);
                cnt += nData.CombatPetUnits[i].StarList[j];

                list.AddRange(nData.CombatPetUnits[i].ChapterTreasure);
            }
            // Entry i holds the star total of unit i, which
            // CheckCombatPetCopySceneRedPointByStageType reads as stage type i+1.
            m_StageTypeStarNum.Add(cnt);
            m_CombatPetRewards.Add(list);
        }
        
    }

    public int GetStarNumById(int nId)
    {
        for (int i = 0; i < m_CombatPetCopyData.Count; ++i)
        {
            if (m_CombatPetCopyData[i].StageId == nId)
            {
                return m_CombatPetCopyData[i].nStarNum;
            }
        }

        // -1 means the stage id has no record, kept apart from a recorded 0 stars.
        return -1;
    }

    public int GetCurrentSceneStarNumById()
    {
        return GetStarNumById(CurrentCopySceneBaseId);
    }

    public bool CheckAllCombatPetCopySceneRedPoint()
    {
        // Each reward table row ID is treated as a stage type. The first type with a pending hint
        // ends the scan.
        List<FB_CombatPetReward> list = FB_CombatPetRewardProvider.Instance.ListData;

        for (int i = 0; i < list.Count; i++)
        {
            if (CheckCombatPetCopySceneRedPointByStageType(list[i].ID))
            {
                return true;
            }
        }

        return false;
    }

    public bool CheckCombatPetCopySceneRedPointByStageType(int type)
    {
        // Types are 1-based, so a type equal to the count is the last valid one. The chapter pass
        // check runs first and can return true before any star tier is looked at.
        if (type > m_StageTypeStarNum.Count) return false;

        if (CheckCombatPetCSChpaterRedPointByStateType(type)) return true;

        int index = type - 1;

        FB_CombatPetReward rewardData = FB_CombatPetRewardProvider.Instance.GetDataById(type);
        if (rewardData == null) { return false; }

        bool ret = false;
        // Tiers are tested from the highest limit down, so only the highest reached tier decides.
        // A 0 in any of that tier's first tier+1 reward flags gives true. E.g. limits 10, 20 and
        // 30 with 25 stars select the middle branch, where flags 1, 0 return true.
        if (m_StageTypeStarNum[index] >= rewardData.GetStarLimitList(2))
        {
            if (m_CombatPetRewards[index].Count < 3)
            {
                return false;
            }
            for (int i = 0; i < 3; i++)
            {
                if (m_CombatPetRewards[index][i] == 0)
                {
                    ret = true;
                    break;
                }
            }
        }
        else if (m_StageTypeStarNum[index] >= rewardData.GetStarLimitList(1))
        {
            if (m_CombatPetRewards[index].Count < 2)
            {
                return false;
            }
            for (int i = 0; i < 2; i++)
            {
                if (m_CombatPetRewards[index][i] == 0)
                {
                    ret = true;
                    break;
                }
            }
        }
        else if (m_StageTypeStarNum[index] >= rewardData.GetStarLimitList(0))
        {
            if (m_CombatPetRewards[index].Count < 1)
            {
                return false;
            }
            if (m_CombatPetRewards[index][0] == 0)
            {
                ret = true;
            }
        }

        return ret;
    }

    /// <summary>
    /// Reports an unclaimed pass reward for the first three chapters: chapter 1 once 6 stages are
    /// passed, chapters 2 and 3 once 9 are. Any other type returns false.
    /// </summary>
    private bool CheckCombatPetCSChpaterRedPointByStateType(int type)
    {
        if (type > m_CombatPetUnits.CombatPetUnits.Count) return false;

        if (type == 1 && //第一章特殊判断
            m_CombatPetUnits.CombatPetUnits[0].PassListId.Count == 6 &&
            m_CombatPetUnits.CombatPetUnits[0].IsPassReward == false)
        {
            return true;
        }
        else if (type == 2 && //第2章特殊判断
            m_CombatPetUnits.CombatPetUnits[1].PassListId.Count == 9 &&
            m_CombatPetUnits.CombatPetUnits[1].IsPassReward == false)
        {
            return true;
        }
        else if (type == 3 && //第3章特殊判断
            m_CombatPetUnits.CombatPetUnits[2].PassListId.Count == 9 &&
            m_CombatPetUnits.CombatPetUnits[2].IsPassReward == false)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
