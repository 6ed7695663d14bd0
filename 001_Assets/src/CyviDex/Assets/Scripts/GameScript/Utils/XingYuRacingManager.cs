/*
 * Caches the player's star-race state received from the server and answers UI queries by joining
 * it with config tables. InitXingYuData and UpdateXingYuData copy the same scalar fields, mission
 * list and reward info. SetXingYuData also brings group, rank, progress and star data, and
 * rebuilds the list of successful star IDs that GetSuccessStarNumByType counts. Rank lists arrive
 * through SetServerRankData and SetUserRankData. The dictionary getters build fresh dictionaries
 * on every call, and GetStarCraftGroupID prefers the server config group, then the cached group,
 * then 1.
 */
using System;
using System.Collections.Generic;
using Shark;
using Shark.Unit.Mgr;
public class XingYuRacingManager
{
    /// <summary>
    /// These values match the Type column of FB_StarCraftMap rows, which GetSuccessStarNumByType,
    /// IsSuccessCenterCity and GetCenterStarScore compare against after an int cast.
    /// </summary>
    public enum StarType
    {
        InitialStar = 0,        //初始星辉	
        center = 9,             //中州星辉
        buff = 8,               //星辉buff	
        level1 = 1,             //一级星辉	
        level2 = 2,             //二级星辉	
        level3 = 3,             //三级星辉	
    }
    private int menPiaoNum;
    private int menPiaoRate;
    private int userScore;
    private int leftScore;
    private string serverName;
    private string curRacingProgress;
    private int curRacingRank;
    private float curXingTuProgress;
    private int curXingTuRank;
    private long seasonStartDate;
    private int groupId;
    /// <summary>
    /// Each SetXingYuData call replaces this list wholesale rather than merging into it.
    /// </summary>
    private List<SMDStarCraftStarUnit> starData = new List<SMDStarCraftStarUnit>();
    private SMDStarCraftJiJieInfo jiJieInfo;

    private List<SMDStarCraftServerRankUnit> allServerRankUnits;
    private SMDStarCraftServerRankUnit myServerRankUnit;

    private List<SMDStarCraftUserRankUnit> allUserRankUnits;
    private SMDStarCraftUserRankUnit myRankUnit;

    /// <summary>
    /// IDs of stars whose RewardStatus is 1 or 2. Only SetXingYuData rebuilds it, and it stays null
    /// until the first such call with star data.
    /// </summary>
    private List<int> successIDList;
    private SMDStarCraftUserReward sMDStarCraftUserReward;
    private List<SMDStarCraftMissionData> sMDStarCraftMissionDatas;

    public bool OpenXingYuTuPanelFirst = true;

    public int MenPiaoNum { get { return menPiaoNum; } }
    public int MenPiaoRate { get { return menPiaoRate; } }
    public int UserScore { get { return userScore; } }
    public int LeftScore { get { return leftScore; } }
    public string ServerName { get { return serverName; } }
    public string CurRacingProgress { get { return curRacingProgress; } }
    public int CurRacingRank { get { return curRacingRank; } }
    public float CurXingTuProgress { get { return curXingTuProgress; } }
    public int CurXingTuRank { get { return curXingTuRank; } }
    public long SeasonStartDate { get { return seasonStartDate; } }
    public int GroupId { get { return groupId; } }
    public List<SMDStarCraftStarUnit> StarData { get { return starData; } }
    public SMDStarCraftJiJieInfo JiJieInfo { get { return jiJieInfo; } }

    public List<SMDStarCraftServerRankUnit> AllServerRankUnits { get { return allServerRankUnits; } }
    public SMDStarCraftServerRankUnit MyServerRankUnit { get { return myServerRankUnit; } }

    public List<SMDStarCraftUserRankUnit> AllUserRankUnits { get { return allUserRankUnits; } }
    public SMDStarCraftUserRankUnit MyRankUnit { get { return myRankUnit; } }

    public SMDStarCraftUserReward StarCraftUserReward { get { return sMDStarCraftUserReward; } }
    public List<SMDStarCraftMissionData> SMDStarCraftMissionDatas { get { return sMDStarCraftMissionDatas; } }

    /// <summary>
    /// Indexes StarData by StarID; on duplicate IDs the first entry wins. A new dictionary is built
    /// on each call, so callers may keep or change it.
    /// </summary>
    public Dictionary<int, SMDStarCraftStarUnit> GetStarDataDic()
    {
        Dictionary<int, SMDStarCraftStarUnit> sMDStarCraftStarDic = new Dictionary<int, SMDStarCraftStarUnit>();
        for (int i = 0; i < StarData.Count; i++)
        {
            if (!sMDStarCraftStarDic.ContainsKey(StarData[i].StarID))
            {
                sMDStarCraftStarDic.Add(StarData[i].StarID, StarData[i]);
            }
        }
        return sMDStarCraftStarDic;
    }
    /// <summary>
    /// Returns an empty dictionary while no reward info has arrived; on duplicates the first status
    /// is kept.
    /// </summary>
    public Dictionary<int, SMDStarCraftStarStatus> GetStarCraftUserRewardDic()
    {
        Dictionary<int, SMDStarCraftStarStatus> sMDStarCraftUserRewardDic = new Dictionary<int, SMDStarCraftStarStatus>();
        if (StarCraftUserReward == null)
            return sMDStarCraftUserRewardDic;
        for (int i = 0; i < StarCraftUserReward.StarStatus.Count; i++)
        {
            if (!sMDStarCraftUserRewardDic.ContainsKey(StarCraftUserReward.StarStatus[i].StarID))
            {
                sMDStarCraftUserRewardDic.Add(StarCraftUserReward.StarStatus[i].StarID, StarCraftUserReward.StarStatus[i]);
            }
        }
        return sMDStarCraftUserRewardDic;
    }
    /// <summary>
    /// When the mission list is missing, logs only in development builds or the editor and returns
    /// an empty dictionary.
    /// </summary>
    public Dictionary<int, SMDStarCraftMissionData> GetStarCraftMissionDataDic()
    {
        Dictionary<int, SMDStarCraftMissionData> sMDStarCraftMissionDataDic = new Dictionary<int, SMDStarCraftMissionData>();
        if (SMDStarCraftMissionDatas == null)
        {
            if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                LogModule.DebugLog("SMDStarCraftMissionDatas Is Null");
            return sMDStarCraftMissionDataDic;
        }
        for (int i = 0; i < SMDStarCraftMissionDatas.Count; i++)
        {
            if (!sMDStarCraftMissionDataDic.ContainsKey(SMDStarCraftMissionDatas[i].StarCraftMissionId))
            {
                sMDStarCraftMissionDataDic.Add(SMDStarCraftMissionDatas[i].StarCraftMissionId, SMDStarCraftMissionDatas[i]);
            }
        }
        return sMDStarCraftMissionDataDic;
    }
    /// <summary>
    /// Ranks and group start at -1, so GetStarCraftGroupID falls through to its later choices until
    /// a message supplies a group. leftScore, serverName and seasonStartDate keep their defaults.
    /// </summary>
    public XingYuRacingManager()
    {
        menPiaoNum = 0;
        menPiaoRate = 0;
        userScore = 0;
        curRacingProgress = "";
        curRacingRank = -1;
        curXingTuProgress = 0;
        curXingTuRank = -1;
        groupId = -1;

        allServerRankUnits = null;
        myServerRankUnit = null;

        allUserRankUnits = null;
        myRankUnit = null;

        successIDList = null;
    }

    /// <summary>
    /// Leaves group, ranks, progress, star data and successIDList untouched.
    /// </summary>
    public void InitXingYuData(SMDStarCraftUserData sMDStarCraftUserData)
    {
        seasonStartDate = sMDStarCraftUserData.SeasonStartDate;
        menPiaoNum = sMDStarCraftUserData.MenPiao;
        menPiaoRate = sMDStarCraftUserData.MenPiaoRate;
        userScore = sMDStarCraftUserData.UserScore;
        leftScore = sMDStarCraftUserData.LeftScore;
        sMDStarCraftMissionDatas = sMDStarCraftUserData.MissionList;
        sMDStarCraftUserReward = sMDStarCraftUserData.RewardInfo;

    }
    public void SetXingYuData(GC_XingYuData_Ret vMsg)
    {
        // Does not set leftScore or seasonStartDate; only InitXingYuData and UpdateXingYuData set
        // those.
        groupId = vMsg.GroupID;
        menPiaoNum = vMsg.MenPiao;
        menPiaoRate = vMsg.MenPiaoRate;
        userScore = vMsg.UserScore;
        curRacingProgress = vMsg.JingSuProgress;
        curRacingRank = vMsg.JingSuRank;
        curXingTuProgress = vMsg.AllMapProgress;
        curXingTuRank = vMsg.AllMapRank;
        starData = vMsg.StarData;
        jiJieInfo = vMsg.JiJieInfo;
        sMDStarCraftMissionDatas = vMsg.MissionList;
        sMDStarCraftUserReward = vMsg.RewardInfo;
        // With null star data the previous successIDList is kept unchanged. Otherwise the existing
        // list is reused and refilled.
        if (starData != null)
        {
            if (successIDList == null)
            {
                successIDList = new List<int>();
            }
            else
                successIDList.Clear();
            for (int i = 0; i < starData.Count; i++)
            {
                // Statuses 1 and 2 both count as a completed star.
                if (starData[i].RewardStatus == 1 || starData[i].RewardStatus == 2)
                {
                    successIDList.Add(starData[i].StarID);
                }
            }
        }
       
    }
    public void UpdateJiJieInfo(SMDStarCraftJiJieInfo JiJieInfo)
    {
        this.jiJieInfo = JiJieInfo;
    }
    /// <summary>
    /// Copies the same fields as InitXingYuData, for later pushes from the server.
    /// </summary>
    public void UpdateXingYuData(GC_UpdateXingYuData_Ret vMsg)
    {
        seasonStartDate = vMsg.SeasonStartDate;
        menPiaoNum = vMsg.MenPiao;
        menPiaoRate = vMsg.MenPiaoRate;
        userScore = vMsg.UserScore;
        leftScore = vMsg.LeftScore;
        sMDStarCraftMissionDatas = vMsg.MissionList;
        sMDStarCraftUserReward = vMsg.RewardInfo;
    }

    /// <summary>
    /// The first call keeps the caller's list itself. Later calls clear that stored list and copy
    /// the new entries into it, so lists passed later are not retained.
    /// </summary>
    public void SetServerRankData(List<SMDStarCraftServerRankUnit> allServerRankUnit, SMDStarCraftServerRankUnit ourServerRankUnit)
    {
        if (allServerRankUnits != null)
        {
            allServerRankUnits.Clear();
            allServerRankUnits.AddRange(allServerRankUnit);
        }
        else
        {
            allServerRankUnits = allServerRankUnit;
        }
        myServerRankUnit = ourServerRankUnit;
    }
    /// <summary>
    /// Same ownership rule as SetServerRankData, applied to the user ranking.
    /// </summary>
    public void SetUserRankData(List<SMDStarCraftUserRankUnit> allUserRankUnit, SMDStarCraftUserRankUnit selfRankUnit)
    {
        if(allUserRankUnits!=null)
        {
            allUserRankUnits.Clear();
            allUserRankUnits.AddRange(allUserRankUnit);
        }
        else
        {
            allUserRankUnits = allUserRankUnit;
        }
        myRankUnit = selfRankUnit;
    }

    /// <summary>
    /// 得到已完成的副星
    /// </summary>
    ///<param name="type">请求副星类型</param>
    public int GetSuccessStarNumByType(StarType type)
    {
        // Looks up each successful ID in FB_StarCraftMap and counts rows of the given type,
        // skipping IDs missing from the table. For example, IDs whose rows have types 1, 1 and 9
        // give 2 for level1 and 1 for center.
        if (successIDList == null || successIDList.Count == 0)
            return 0;
        int successCount = 0;
        for (int i = 0; i < successIDList.Count; i++)
        {
            FB_StarCraftMap sMDStarCraftStar = FB_StarCraftMapProvider.Instance.GetDataById(successIDList[i]);
            if (sMDStarCraftStar != null && sMDStarCraftStar.Type == (int)type)
            {
                successCount++;
            }
        }
        return successCount;
    }
    /// <summary>
    /// 检测星图是否已通关
    /// </summary>
    public bool IsSuccessCenterCity(SMDStarCraftServerRankUnit sMDStarCraftServerRankUnit)
    {
        // Reads the given server unit's own success list, not successIDList, and returns true as
        // soon as one ID maps to a center row.
        if (sMDStarCraftServerRankUnit == null || sMDStarCraftServerRankUnit.SuccessIDList == null || sMDStarCraftServerRankUnit.SuccessIDList.Count == 0)
            return false;
        for (int i = 0; i < sMDStarCraftServerRankUnit.SuccessIDList.Count; i++)
        {
            FB_StarCraftMap sMDStarCraftStar = FB_StarCraftMapProvider.Instance.GetDataById(sMDStarCraftServerRankUnit.SuccessIDList[i]);
            if (sMDStarCraftStar != null && sMDStarCraftStar.Type == (int)StarType.center)
            {
                return true;
            }
        }
        return false;
    }


    public int GetCenterStarScore()
    {

        // Returns the Score of the first center-type row in the chosen group, in dictionary
        // enumeration order, or 0 when none matches.
        var curDatas = FB_StarCraftMapProvider.Instance.GetData();
        int curGroupId = GetStarCraftGroupID();
        foreach (var key in curDatas.Values)
        {
            if (key.Group == curGroupId && key.Type == (int)StarType.center)
            {
                return key.Score;
            }

        }
        return 0;
    }

    /// <summary>
    /// 得到星辉玩法对应类型下所有任务
    /// </summary>
    /// <param name="btnType">按钮类型</param>
    public List<SMDStarCraftMissionData> GetCurTaskByType(int btnType)
    {
        // The local list shadows the field of the same name, which is why the field is read
        // through this. A new list is returned on each call.
        List<SMDStarCraftMissionData> sMDStarCraftMissionDatas = new List<SMDStarCraftMissionData>();
        if (this.sMDStarCraftMissionDatas == null)
            return sMDStarCraftMissionDatas;
        for (int i = 0; i < this.sMDStarCraftMissionDatas.Count; i++)
        {
            // Missions without a config row are left out.
            FB_XingYuTicketMission sMDStarCraftMission = FB_XingYuTicketMissionProvider.Instance.GetDataById(this.sMDStarCraftMissionDatas[i].StarCraftMissionId);
            if (sMDStarCraftMission != null && sMDStarCraftMission.Type == btnType)
            {
                sMDStarCraftMissionDatas.Add(this.sMDStarCraftMissionDatas[i]);
            }
        }
        return sMDStarCraftMissionDatas;
    }
    /// <summary>
    /// 每日拿到门票数
    /// </summary>
    public int DayGetMenPiao()
    {
        // Returns 0 until reward info has arrived.
        if (sMDStarCraftUserReward != null)
            return sMDStarCraftUserReward.DayGetMenPiao;
        return 0;
    }
    /// <summary>
    /// 门票数量奖励是否已领
    /// </summary>
    /// <param name="id">门票奖励ID</param>
    public bool IsGetMenPiaoRewardById(int id)
    {
        if (sMDStarCraftUserReward != null)
        {
            // Linear search of the claimed ticket reward IDs.
            for (int i = 0; i < sMDStarCraftUserReward.TicketBonusReward.Count; i++)
            {
                if (id == sMDStarCraftUserReward.TicketBonusReward[i])
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 按任务类型是否显示红点
    /// </summary>
    public bool GetTaskRedPointByType(int type)
    {
        bool showRedPoint = false;
        var starData = FB_XingYuTicketMissionProvider.Instance.GetData();
        Dictionary<int, SMDStarCraftMissionData> keyValuePairs = GetStarCraftMissionDataDic();

        int totalStageNum = 0;
        foreach (var key in starData.Values)
        {
            // Checks only config missions of the given type that also exist in the player's
            // mission data, and only while fewer stages are claimed than StageListLength.
            if (key.Type == type && keyValuePairs.ContainsKey(key.ID))
            {
                if (keyValuePairs[key.ID].RewardStageIDs.Count < key.StageListLength)
                {
                    int missdone = keyValuePairs[key.ID].CurProgress;
                    // The count of claimed stages is passed to GetStageList to get the next
                    // target. For example, with 2 of 3 stages claimed, progress at or above
                    // GetStageList(2) turns on the red point.
                    totalStageNum = key.GetStageList(keyValuePairs[key.ID].RewardStageIDs.Count);
                    //如果是完成过，还有奖励未领
                    if (missdone >= totalStageNum)
                    {
                        showRedPoint = true;
                        break;
                    }
                }
            }
        }

        return showRedPoint;
    }

    /// <summary>
    /// Returns true when the feature is closed and false when it is open; tips are shown only when
    /// isShowTips is true.
    /// </summary>
    public bool CheckFuncOpenTime(bool isShowTips = true)
    {
        var curServerConfigData = GameManager.gameManager.ServerCfg;
        // With the server switch off, the feature is closed regardless of time.
        if (curServerConfigData.IsShenYuOpen == false)//灭世星辉
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(1662973);
            }

            return true;
        }
        else
        {
            // Converts server milliseconds to DateTime ticks as elsewhere. The open window
            // includes its start time and excludes its end time.
            var curGameServerStartTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            if (curGameServerStartTime < curServerConfigData.StarCraftStartTime ||
                curGameServerStartTime >= curServerConfigData.StarCraftEndTime)
            {
                if (isShowTips)
                {
                    MessageTipManager.ShowTips(1662972);
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A positive server config group takes precedence, then a positive group cached by
    /// SetXingYuData, otherwise group 1.
    /// </summary>
    public int GetStarCraftGroupID()
    {
        if (GameManager.gameManager.ServerCfg.StarCraftGroup > 0)
        {
            return GameManager.gameManager.ServerCfg.StarCraftGroup;
        }
        if (GroupId > 0)
        {
            return GroupId;
        }
        return 1;
    }
}
