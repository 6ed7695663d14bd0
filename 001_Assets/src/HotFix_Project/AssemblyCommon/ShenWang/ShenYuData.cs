/*
 * Holds the client's ShenYu battlefield state and works out the red-point checks the main UI asks
 * for. Callers write scores, last week's result, claimed reward ids and flag entries through the
 * properties and Add methods. The panel reads them back: it sorts vCampList in place and turns
 * points into a rank id with GetShenYuFengHaoId. Each red-point method combines this state with
 * config tables, mission data or the racing manager, and returns true at the first claimable entry
 * it finds. GotoShenYuFlagByIndex and AutoPathCaptureFlag are static and work on scene pathing and
 * the object pool rather than on an instance.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.SkillManage;
using Games.LogicObj;
using Shark;

//神域视为战场数据类
public class ShenYuData
{
    public System.Collections.Generic.List<CampData> vCampList = new System.Collections.Generic.List<CampData>();

    private int m_ShenYuPoint = 0;//当前积分
    private int m_LastWeekPoint;
    private int m_LastWeekResult;
    private int m_RedPoint;
    private int m_BluePoint;
    private int m_YellowPoint;
    /// <summary>
    /// Holds ids added by AddShenYuReward; CheckRewardIsDone treats a rank row whose SceneID
    /// appears here as already claimed.
    /// </summary>
    private List<int> m_lstShenYuReward;
    
    private List<SMDShenYuFlagData> m_lstFlagData;  //战旗列表
   
    private int m_Camp = 0;  //神域阵营
    private int m_ShenYuMatchTime = 0;  //开始倒计时

    //战旗跳转用的临时变量
    private int m_GotoShenYuFlagIndex = -1;
    private int m_ShenYuLevel;
    public int ShenYuPoint
    {
        set
        {
            m_ShenYuPoint = value;
        }
        get
        {
            return m_ShenYuPoint;
        }
    }

    public int LastWeekPoint
    {
        set
        {
            m_LastWeekPoint = value;
        }
        get
        {
            return m_LastWeekPoint;
        }

    }

    public int LastWeekResult
    {
        set
        {
            m_LastWeekResult = value;
        }
        get
        {
            return m_LastWeekResult;
        }
    }

    public int RedPoint
    {
        set
        {
            m_RedPoint = value;
        }
        get
        {
            return m_RedPoint;
        }
    }

    public int BluePoint
    {
        set
        {
            m_BluePoint = value;
        }
        get
        {
            return m_BluePoint;
        }
    }

    public int YellowPoint
    {
        set
        {
            m_YellowPoint = value;
        }
        get
        {
            return m_YellowPoint;
        }
    }

    public List<int> ShenYuRewardList
    {
        get
        {
            return m_lstShenYuReward;
        }
    }

    public int ShenYuMatchTime
    {
        set
        {
            m_ShenYuMatchTime = value;
        }
        get
        {
            return m_ShenYuMatchTime;
        }
    }

    public int GotoShenYuFlagIndex
    {
        set
        {
            m_GotoShenYuFlagIndex = value;
        }
        get
        {
            return m_GotoShenYuFlagIndex;
        }
    }

    public int Camp
    {
        set
        {
            m_Camp = value;
        }
        get
        {
            return m_Camp;
        }
    }

    public List<SMDShenYuFlagData> FlagData
    {
        get
        {
            return m_lstFlagData;
        }
    }

    public int ShenYuLevel
    {
        set
        {
            m_ShenYuLevel = value;
        }
        get
        {
            return m_ShenYuLevel;
        }
    }

    /// <summary>
    /// The main panel sets this when the claim button is pressed; CleanUp does not reset it.
    /// </summary>
    public bool bGetSalary = false;//记录玩家是否自行点击领取过
    /// <summary>
    /// Both lists must be created before CleanUp runs, because CleanUp calls Clear on them.
    /// </summary>
    public ShenYuData()
    {
        m_lstFlagData = new List<SMDShenYuFlagData>();        
        m_lstShenYuReward = new List<int>();
        CleanUp();
    }

    /// <summary>
    /// Resets the flag and reward lists, points, last week's data, camp and timer, and puts the
    /// flag jump index back to its initial -1; the three colour totals, ShenYuLevel, vCampList and
    /// bGetSalary keep their values.
    /// </summary>
    private void CleanUp()
    {
        m_lstFlagData.Clear();
        m_lstShenYuReward.Clear();
        m_GotoShenYuFlagIndex = -1;
        m_ShenYuPoint = 0;
        m_LastWeekPoint = 0;
        m_LastWeekResult = 0;
        m_Camp = 0;
        m_ShenYuMatchTime = 0;
    }

    public void AddShenYuReward(int nId)
    {
        m_lstShenYuReward.Add(nId);
    }

    /// <summary>
    /// Replaces the stored flags with vData's entries, keeping a separate list, so later adds or
    /// removes on vData do not change it; an empty vData leaves no flags.
    /// </summary>
    public void AddFlagData(List<SMDShenYuFlagData> vData)
    {
        m_lstFlagData.Clear();
        for (int i = 0; i < vData.Count; i++)
        {
            m_lstFlagData.Add(vData[i]);
        }
    }

    //更新战旗状态
    public void AddFlagUnitData(SMDShenYuFlagData vData, int nIndex)
    {
        // Only overwrites an existing slot: an index at or past the end is ignored rather than
        // appended, so AddFlagData must have filled the list first.
        if (nIndex < m_lstFlagData.Count)
        {
            m_lstFlagData[nIndex] = vData;
        }
    }

    //主界面战旗跳转
    public static void GotoShenYuFlagByIndex(int nIndex)
    {
        // Each flag uses two consecutive config rows from 3500 up: nIndex 2 reads rows 3504 and
        // 3505, and if either is missing nothing happens.
        FB_ClientConfig configA = FB_ClientConfigProvider.Instance.GetDataById(3500 + nIndex * 2); 
        FB_ClientConfig configB = FB_ClientConfigProvider.Instance.GetDataById(3500 + nIndex * 2 + 1);

        if (configA == null || configB == null)
        {
            return;
        }

        AutoSearchPoint vPoint = new AutoSearchPoint(GameManager.gameManager.RunningScene, configA.Param, configB.Param);
        // The Param of both rows goes into the search point, and AutoPathCaptureFlag is handed to
        // BuildPath together with nIndex.
        GameManager.gameManager.AutoSearch.BuildPath(vPoint, true, true, 4.5f, AutoPathCaptureFlag, nIndex);
    }

    //判断俸禄是否显示红点
    public bool CanShowSalaryRedPoint()
    {
        int ShenYuTime = Shark.TimeCheckHelp.GetShenYuRefreshTime();
        int ShenYuGet = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ESpecialDataJoinShenYu);
        // An equal refresh time and stored join value means this period's salary was already
        // taken, so there is no red point.
        if (ShenYuTime == ShenYuGet)
        {
            return false;
        }
        // The rank comes from last week's points; a missing rank row or rank id 1 means no salary
        // to claim.
        int Id = GetShenYuFengHaoId(LastWeekPoint);
        FB_ShenYuFengHaoBase data = FB_ShenYuFengHaoBaseProvider.Instance.GetDataById(Id);
        // 没有俸禄 或是 等级为1 不显示红点
        if (data == null || Id == 1)
        {
            return false;
        }
        
        return true;
    }

    //主界面领取俸禄
    public bool RewardRedPoint()
    {
        // Stays false unless some rank row passes CheckRewardIsDone; the loop stops at the first
        // match and the enumerator is disposed before returning.
        bool bShowRedPoint = false;
        var RankIterator = FB_ShenYuFengHaoBaseProvider.Instance.GetData().GetEnumerator();
        while (RankIterator.MoveNext())
        {           
            if (CheckRewardIsDone(RankIterator.Current.Value))
            {
                bShowRedPoint = true;
                break;
            }
        }
        RankIterator.Dispose();
        return bShowRedPoint;
    }

    public bool RacingRewardRedPoint()
    {
        // Because || short-circuits, the star check only runs when no ticket reward is pending.
        return RacingMenPiaoRewardRedPoint() || RacingStarInfoRewardRedPoint();
    }

    public bool RacingMenPiaoRewardRedPoint()
    {
        var bShowRedPoint = false;
        // First pass: a ticket bonus counts when today's ticket count is strictly above its Limit
        // and its id is not yet claimed; a count equal to Limit does not count.
        var missionBonusDic = FB_XingYuTicketBonusProvider.Instance.GetData();
        var winNum = GameManager.gameManager.XingYuRacingManager.DayGetMenPiao();
        foreach (var missionBonus in missionBonusDic.Values)
        {
            if (winNum > missionBonus.Limit && !GameManager.gameManager.XingYuRacingManager.IsGetMenPiaoRewardById(missionBonus.ID))
            {
                bShowRedPoint = true;
                break;
            }
        }
        
        // This second pass runs even if the first already found something, and it can only turn
        // the result to true.
        var missionDataDic = FB_XingYuTicketMissionProvider.Instance.GetData();
        var starCraftMissionDataDic = GameManager.gameManager.XingYuRacingManager.GetStarCraftMissionDataDic();
        var nextTarget = 0;
        foreach (var missionData in missionDataDic.Values)
        {
            // Missions with no entry in the manager's data are skipped, and so are missions whose
            // rewarded stage count has reached the number of stages.
            if (!starCraftMissionDataDic.ContainsKey(missionData.ID))
            {
                continue;
            }
            if (starCraftMissionDataDic[missionData.ID].RewardStageIDs.Count >= missionData.StageListLength)
            {
                continue;
            }
            var progress = starCraftMissionDataDic[missionData.ID].CurProgress;
            // The next threshold is the stage at the index equal to the number of rewarded stages:
            // with 2 stages rewarded, stage 2's value is compared with CurProgress.
            nextTarget = missionData.GetStageList(starCraftMissionDataDic[missionData.ID].RewardStageIDs.Count);
            if (progress >= nextTarget)
            {
                bShowRedPoint = true;
                break;
            }
        }
        return bShowRedPoint;
    }

    public bool RacingStarInfoRewardRedPoint()
    {
        var hasRewardToGet = false;
        var starCraftStarStatusList = GameManager.gameManager.XingYuRacingManager.StarCraftUserReward.StarStatus;
        for (int i = 0; i < starCraftStarStatusList.Count; i++)
        {
            // A single star in the can-get state is enough to show the red point.
            if (starCraftStarStatusList[i].StarIDRewardStatus == (int)SMDStarCraftStarStatus.RewardStatus.RewardStatusCanGet)
            {
                hasRewardToGet = true;
                break;
            }
        }
        return hasRewardToGet;
    }

    //检测俸禄段位
    private bool CheckRewardIsDone(FB_ShenYuFengHaoBase vData)
    {       
        // A row with SceneID 1 never counts, and a SceneID already listed in ShenYuRewardList
        // counts as claimed.
        if (vData.SceneID == 1)
        {
            return false;
        }

        for (int i = 0; i < ShenYuRewardList.Count; i++)
        {
            if (vData.SceneID == ShenYuRewardList[i])
            {
                return false;
            }
        }

        // Otherwise the row is claimable once the current ShenYuPoint, not LastWeekPoint, reaches
        // its Point threshold.
        if (ShenYuPoint >= vData.Point)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Expects the flag index in param[0] and returns at once on a null or empty argument array.
    /// </summary>
    public static void AutoPathCaptureFlag(params object[] param)
    {
        if (param == null)
        {
            return;
        }
        if (param.Length == 0)
        {
            return;
        }
        // Convert.ToInt32 throws if param[0] cannot be converted to an int.
        int nIndex = Convert.ToInt32(param[0]);
        Obj_GroupPoint vPoint = null;
        var iterator = Singleton<ObjManager>.Instance.ObjPoolsValues.GetEnumerator();
        while (iterator.MoveNext())
        {          
            // Looks for the first pooled group point whose config row has Type 12 and whose first
            // list param equals the flag index.
            if (iterator.Current.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_GROUPPOINT)
            {
                Obj_GroupPoint vTmp = iterator.Current as Obj_GroupPoint;

                if (vTmp != null)
                {
                    FB_GroupPoint vData = FB_GroupPointProvider.Instance.GetDataById(vTmp.GroupPointId);
                    if (vData != null && vData.Type == 12)
                    {
                        if (vData.GetParamList(0) == nIndex)
                        {
                            vPoint = vTmp;
                            break;
                        }
                    }
                }
            }
        }
        iterator.Dispose();
    }

    /// <summary>
    /// Walks the rank table in enumeration order, keeps the key of the last row whose Point is not
    /// above nPoint and stops at the first higher threshold, so it relies on rows coming in
    /// ascending Point order. With thresholds 0, 100 and 300 under ids 1, 2 and 3, nPoint 150 gives
    /// 2. A value below the first threshold, or an empty table, gives 0.
    /// </summary>
    public int GetShenYuFengHaoId(int nPoint)
    {
        int id = 0;
        var RankIterator = FB_ShenYuFengHaoBaseProvider.Instance.GetData().GetEnumerator();
        while (RankIterator.MoveNext())
        {            
            if (nPoint < RankIterator.Current.Value.Point)
            {
                break;
            }
            id = RankIterator.Current.Key;
        }
        RankIterator.Dispose();
        return id;
    }
}
