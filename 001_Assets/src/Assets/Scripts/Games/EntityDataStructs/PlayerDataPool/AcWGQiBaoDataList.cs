/*
 * Holds the client state of one activity: step missions, per-level rewards, current and previous
 * exp and level, and flags for a progress slider. Server messages overwrite fields through the
 * Sync methods. Level values are stored as the server number modulo 1000 in CurLevel, with the
 * full number in CurLevelBaseId. Before each exp or level overwrite, SetOldInfo saves the previous
 * values unless the slider is playing, and SetOldLvAndExp ends the animation by copying current
 * into old. Red-dot checks read mission Status values and unclaimed low rewards, and config
 * missions are grouped by SubClassID on demand so progress can be spread across a subclass.
 */
using System;
using System.Collections.Generic;
using Shark;

/// <summary>
/// 活动期间玩法信息
/// </summary>
public class AcWGQiBaoDataList
{
    #region 字段
     
    #endregion

    #region 属性

    public int AcWGQiBaoId { get; private set; }                 // 奇葆活动Id（全局唯一）
    public int BaoXiangId { get; private set; }
    public int BaoXiangNum { get; private set; }
    public List<Shark.WanGuMissionUnitData> AcQBStepMissionDataList { get; private set; }             // 奇葆活动任务列表
    public List<Shark.WanGuPropLevelData> AcQBLevelAwDataList { get; private set; }           // 每阶有奖励的比奔等级列表
    public int OldExp { get; private set; }             // oldexp
    public int OldLevel { get; set; }             // oldlevel
    public int CurWorldLv { get; private set; }         // 当前世界等级
    public int CurExp { get; private set; }             // 当前经验
    public int CurLevel { get; private set; }           // 当前等级
    public int CurLevelBaseId { get; private set; }           // 当前等级BaseId
    public List<int> CriticalCount { get; private set; }        // 暴击次数
    public int MoneyCost { get; private set; }          // 花费金额
    public bool IsQuick { get; private set; }           // 一键完成
    public bool IsSeniorOpened { get; set; }            // 当前已开通高级
    public bool IsCheckSelected { get; set; }           // 是否免确认
    public bool IsSliderPlaying { get; set; }           // 是否播放中

    /// <summary>
    /// Config missions grouped by SubClassID, built on first use in SyncAcQBMissionDataItem; the
    /// group lists are borrowed from MyListPool.
    /// </summary>
    private Dictionary<int, List<Shark.FB_ActWanGuMissionBase>> m_TabMBaseBySubClass;

    #endregion

    #region 构造 & 初始化

    /// <summary>
    /// The lists are created before CleanUp, which clears them.
    /// </summary>
    public AcWGQiBaoDataList()
    {
        if (AcQBStepMissionDataList == null)
        {
            AcQBStepMissionDataList = new List<Shark.WanGuMissionUnitData>();
        }
        if (AcQBLevelAwDataList == null)
        {
            AcQBLevelAwDataList = new List<Shark.WanGuPropLevelData>();
        }

        m_TabMBaseBySubClass = null;

        CleanUp();
    }

    /// <summary>
    /// Linear scan that returns the first mission whose Id matches, or null.
    /// </summary>
    public Shark.WanGuMissionUnitData GetQBStepMissionDataById(int mMiBaseId)
    {
        if (AcQBStepMissionDataList == null)
        {
            return null;
        }

        Shark.WanGuMissionUnitData data;
        for (int i = 0; i < AcQBStepMissionDataList.Count; i++)
        {
            data = AcQBStepMissionDataList[i];
            if (data != null && data.Id == mMiBaseId)
            {
                return data;
            }
        }

        return null;
    }

    public int GetQBStepMissionBoxCount()
    {
        if (AcQBStepMissionDataList == null)
        {
            return 0;
        }

        return AcQBStepMissionDataList.Count;
    }

    /// <summary>
    /// Returns a pooled list that the caller then owns. The reward column is chosen once, from the
    /// level limits of the first row of this activity, and read from every matching row in config
    /// order.
    /// </summary>
    public List<int> GetAcQBPropLevelAwIds()
    {
        List<int> ids = MyListPool<int>.Get();
        int mAwIndex = -1;
        List<Shark.FB_ActWanGuPropLevelBase> mBaseDatas = FB_ActWanGuPropLevelBaseProvider.Instance.ListData;
        Shark.FB_ActWanGuPropLevelBase data;
        for (int i = 0; i < mBaseDatas.Count; i++)
        {
            data = mBaseDatas[i];
            if (data != null && data.ActWanGuId == AcWGQiBaoId)
            {
                if (mAwIndex == -1)
                {
                    mAwIndex = GetAwIndexByWorldLv(hotfix.FB.FBTools.GetListInt(data.GetLevelLimitList, data.LevelLimitListLength));
                }
                ids.Add(data.GetLevelRewardList(mAwIndex));
            }
        }

        return ids;
    }

    /// <summary>
    /// Server levels carry a part above 1000, so an entry with Level 3015 matches mlv 15.
    /// </summary>
    public Shark.WanGuPropLevelData GetAcQBLevelAwDataItem(int mlv)
    {
        if (AcQBLevelAwDataList == null)
        {
            return null;
        }
        for (int i = 0; i < AcQBLevelAwDataList.Count; i++)
        {
            if (AcQBLevelAwDataList[i].Level % 1000 == mlv)
            {
                return AcQBLevelAwDataList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Compares the config Level as it stands, with no modulo.
    /// </summary>
    public Shark.FB_ActWanGuPropLevelBase GetTabActWanGuPropLevelBase(int mLv)
    {
        List<Shark.FB_ActWanGuPropLevelBase> mPropLevels = FB_ActWanGuPropLevelBaseProvider.Instance.ListData;
        Shark.FB_ActWanGuPropLevelBase level;
        for (int i = 0; i < mPropLevels.Count; i++)
        {
            level = mPropLevels[i];
            if (level != null && level.ActWanGuId == AcWGQiBaoId && level.Level == mLv)
            {
                return level;
            }
        }

        return null;
    }

    /// <summary>
    /// With isPlaying false the animation is over and the old values catch up with the current
    /// ones. With true only the flag changes, which makes SetOldInfo hold the old values.
    /// </summary>
    public void SetOldLvAndExp(bool isPlaying = false)
    {
        IsSliderPlaying = isPlaying;
        if (!isPlaying)
        {
            OldExp = CurExp;
            OldLevel = CurLevel;
        }
    }

    public bool CheckWGiBaoTotalRed()
    {
        if (CheckQBStepMissionRed())
        {
            return true;
        }
        return CheckQBLevelAwRed();
    }

    public bool CheckQBStepMissionRed()
    {
        for (int i = 0; i < AcQBStepMissionDataList.Count; i++)
        {
            if (AcQBStepMissionDataList[i].Status == 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A class of -1 never matches, and a subclass of -1 matches every subclass in the class.
    /// </summary>
    public bool CheckQBStepMissionRedItem(int mClass, int mSubClass = -1)
    {
        Shark.WanGuMissionUnitData data;
        Shark.FB_ActWanGuMissionBase mBaseInfo;
        for (int i = 0; i < AcQBStepMissionDataList.Count; i++)
        {
            data = AcQBStepMissionDataList[i];
            mBaseInfo = FB_ActWanGuMissionBaseProvider.Instance.GetDataById(data.Id);
            if (mBaseInfo != null && mClass != -1 && mBaseInfo.ClassID == mClass)
            {
                if (mSubClass == -1 || mBaseInfo.SubClassID == mSubClass)
                {
                    if (data.Status == 1)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 是否奖励显示需要小红点
    /// </summary>
    public bool CheckQBLevelAwRed()
    {        
        if (IsRedCanQBLevelUp())
        {
            return true;
        }

        return IsRedCanQBLevelAw();
    }

    /// <summary>
    /// Treats the last list entry as the top level, so there is no level-up dot once CurLevel
    /// reaches it. Otherwise it is true when the bag holds the cost item named in config.
    /// </summary>
    public bool IsRedCanQBLevelUp()
    {
        if (AcQBLevelAwDataList != null && AcQBLevelAwDataList.Count > 0 && CurLevel >= AcQBLevelAwDataList[AcQBLevelAwDataList.Count - 1].Level % 1000)
        {
            return false;
        }

        FB_ActWanGuConfig actInfo = FB_ActWanGuConfigProvider.Instance.GetDataById(AcWGQiBaoId);
        if(actInfo == null)
        {
            return false;
        }

        return GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(actInfo.PropLevelCostItemId) > 0;
    }

    /// <summary>
    /// Only low rewards count: any entry at or below CurLevel with LowRewardStatus false lights the
    /// dot.
    /// </summary>
    private bool IsRedCanQBLevelAw()
    {
        Shark.WanGuPropLevelData data;
        for (int i = 0; i < AcQBLevelAwDataList.Count; i++)
        {
            data = AcQBLevelAwDataList[i];
            if (!data.LowRewardStatus)
            {
                if (data.Level % 1000 <= CurLevel)
                {
                    return true;
                }
            }

        }

        return false;
    }

    /// <summary>
    /// Replaces the mission list reference with the server's list.
    /// </summary>
    internal void SyncAcQBMissionDataList(Shark.SMDWanGuQiBaoMissionData itemData)
    {
        AcWGQiBaoId = itemData.ActStartId;
        BaoXiangId = itemData.BaoXiangId;
        BaoXiangNum = itemData.BaoXiangNum;
        AcQBStepMissionDataList = itemData.MissionData;
    }

    /// <summary>
    /// Saves the old exp and level before overwriting them. Example: a server CurLevel of 3015 sets
    /// CurLevel to 15 and CurLevelBaseId to 3015.
    /// </summary>
    internal void SyncAcQBLevelAwData(Shark.SMDWanGuQiBaoPropData itemData)
    {
        if (itemData == null)
        {
            return;
        }
        SetOldInfo(CurExp, CurLevel);

        CurExp = itemData.CurExp;
        CurLevel = itemData.CurLevel % 1000;
        CurLevelBaseId = itemData.CurLevel;
        AcQBLevelAwDataList = itemData.PropLevelData;
        IsSeniorOpened = itemData.OpenHightReward;
        CurWorldLv = itemData.ActStartWorldLvl;
    }

    /// <summary>
    /// Sets one mission to the new state; a move from Status 0 to CanGet adds one to BaoXiangNum.
    /// When a progress value is given, it is written to every mission in the same config subclass,
    /// not only to nAwId.
    /// </summary>
    internal void SyncAcQBMissionDataItem(int nAwId, EAcWGQiBaoAwType mState, int nProgress = -1)
    {
        if (AcQBStepMissionDataList == null)
        {
            return;
        }

        for (int i = 0; i < AcQBStepMissionDataList.Count; i++)
        {
            if (AcQBStepMissionDataList[i].Id == nAwId)
            {
                if (AcQBStepMissionDataList[i].Status == 0 && mState == EAcWGQiBaoAwType.CanGet)
                {
                    BaoXiangNum++;
                }
                AcQBStepMissionDataList[i].Status = (int)mState;
                break;
            }
        }

        if (nProgress == -1)
        {
            return;
        }

        Shark.FB_ActWanGuMissionBase mFBItemData = FB_ActWanGuMissionBaseProvider.Instance.GetDataById(nAwId);
        if (mFBItemData == null)
        {
            return;
        }
        // The subclass map is built once here and reused afterwards.
        if (m_TabMBaseBySubClass == null)
        {
            InitabMBaseBySubClass();
        }

        if (mFBItemData == null || m_TabMBaseBySubClass == null || !m_TabMBaseBySubClass.ContainsKey(mFBItemData.SubClassID))
        {
            return;
        }
        List<Shark.FB_ActWanGuMissionBase> mDatas = m_TabMBaseBySubClass[mFBItemData.SubClassID];
        for (int i = 0; i < mDatas.Count; i++)
        {
            SetQBMissionPropItem(mDatas[i].ID, nProgress);
        }
    }

    internal void SyncQBExpAndLv(Shark.GC_UpdateWanGuPropExp mProp)
    {
        SetOldInfo(CurExp, CurLevel);
        CurExp = mProp.CurExp;
        CurLevel = mProp.Level % 1000;
        CurLevelBaseId = mProp.Level;
        CriticalCount = mProp.CriticalCount;
        MoneyCost = mProp.MoneyCost;
        IsQuick = mProp.IsQuick;
    }

    /// <summary>
    /// Matches the full Level value, not modulo 1000. The low reward is always marked, and the high
    /// reward only when IsSeniorOpened is true.
    /// </summary>
    internal void SyncAcQBLevelAwDataItem(int mAwId)
    {
        if (AcQBLevelAwDataList == null)
        {
            return;
        }

        for (int i = 0; i < AcQBLevelAwDataList.Count; i++)
        {
            if (AcQBLevelAwDataList[i].Level == mAwId)
            {
                if (IsSeniorOpened)
                {
                    AcQBLevelAwDataList[i].HighRewardStatus = true;
                }
                AcQBLevelAwDataList[i].LowRewardStatus = true;
                return;
            }
        }
    }

    #endregion

    #region 其他

    /// <summary>
    /// Ids, exp and level stay unchanged; only the lists, the map and the two flags reset.
    /// </summary>
    private void CleanUp()
    {
        AcQBStepMissionDataList.Clear();
        AcQBLevelAwDataList.Clear();
        m_TabMBaseBySubClass = null;
        IsCheckSelected = false;
        IsSliderPlaying = false;
    }

    /// <summary>
    /// Picks the highest column whose limit is at or below CurWorldLv, skipping limits of -1, and
    /// falls back to 0. Example: limits 0, 50, -1 with world level 70 give 1.
    /// </summary>
    private int GetAwIndexByWorldLv(List<int> lvs)
    {
        for (int i = lvs.Count - 1; i >= 0; i--)
        {
            if (CurWorldLv >= lvs[i] && lvs[i] != -1)
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// On a rebuild, each pooled list goes back to MyListPool before the map is cleared. Rows are
    /// then grouped by SubClassID in config order.
    /// </summary>
    private void InitabMBaseBySubClass()
    {
        if (m_TabMBaseBySubClass == null)
        {
            m_TabMBaseBySubClass = new Dictionary<int, List<Shark.FB_ActWanGuMissionBase>>();
        }
        else
        {
            // 回收
            var e = m_TabMBaseBySubClass.GetEnumerator();
            while (e.MoveNext())
            {
                MyListPool<Shark.FB_ActWanGuMissionBase>.Recycle(e.Current.Value);
            }

            m_TabMBaseBySubClass.Clear();
        }

        List<Shark.FB_ActWanGuMissionBase> mItemDatas = FB_ActWanGuMissionBaseProvider.Instance.ListData;
        Shark.FB_ActWanGuMissionBase data;
        int index;
        for (int i = 0; i < mItemDatas.Count; i++)
        {
            data = mItemDatas[i];
            if (data != null)
            {
                index = data.SubClassID;
                if (m_TabMBaseBySubClass.ContainsKey(index))
                {
                    m_TabMBaseBySubClass[index].Add(data);
                }
                else
                {
                    List<Shark.FB_ActWanGuMissionBase> list = MyListPool<Shark.FB_ActWanGuMissionBase>.Get();
                    list.Add(data);
                    m_TabMBaseBySubClass.Add(index, list);
                }
            }
        }
    }

    /// <summary>
    /// Sets Progress on the first mission with that Id and does nothing when none matches.
    /// </summary>
    private void SetQBMissionPropItem(int nAwId, int mProp)
    {
        if (AcQBStepMissionDataList == null)
        {
            return;
        }

        for (int i = 0; i < AcQBStepMissionDataList.Count; i++)
        {
            if (AcQBStepMissionDataList[i].Id == nAwId)
            {
                AcQBStepMissionDataList[i].Progress = mProp;
                return;
            }
        }
    }

    /// <summary>
    /// Skipped while the slider plays, so the old values stay at the animation's start.
    /// </summary>
    private void SetOldInfo(int exp, int lv)
    {
        if (!IsSliderPlaying)
        {
            OldExp = exp;
            OldLevel = lv;
        }
    }

    #endregion
}
