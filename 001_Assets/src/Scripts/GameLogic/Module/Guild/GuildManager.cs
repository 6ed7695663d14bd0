/*
 * Keeps the client's guild state in two GuildContainer objects: one for the browsable guild list,
 * set by SetGuildsData, and one for the player's own guild, set by SetGuildMemberData, plus
 * separate objects for battle, defence and refine data. Most member, announcement and setting
 * methods forward to m_GuildContainerForMem, which is null until a member load happens. Loading
 * the player's guild copies its id, name and the player's position into PlayerDataPool. The
 * red-point methods derive alert flags from CurGuild, and the send methods build request messages
 * for NetworkSystem.
 */
using System;
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Foundation;
using System.Collections.Generic;
using Games.LogicObj;
using Games.Mission;

public class GuildManager
{
    private  Dictionary<long, List<ChatInfo>> m_ChatInfoDict=new Dictionary<long, List<ChatInfo>>();
    public const int MAX_NEEDACCEPT_COUNT = 10;
    public const int Max_GUILDTEAMMEMBER_COUNT = 10;
    /// <summary>
    /// Built only by SetGuildsData and replaced whole on each call; GuildDict, GetGuilds,
    /// SearchGuild and GetChiefGuid dereference it without a null check.
    /// </summary>
    private GuildContainer m_GuildContainerForGuild;
    /// <summary>
    /// The player's own guild, rebuilt on each full or stage-1 load; unlike the list container it
    /// is also reachable as a public field.
    /// </summary>
    public GuildContainer m_GuildContainerForMem = null;
    private bool mFromGuildtoFriendUI = false;
    public bool m_OpenMark = false;
    private GuildBattleData m_GuildBattle = new GuildBattleData();
    private GuildDefenceData m_GuildDefenceBattle = new GuildDefenceData();
    private GuildRefineForceData m_GuildRefineForce = new GuildRefineForceData();

    public Dictionary<long, GuildMemberUnit> GuildDict
    {
        get { return m_GuildContainerForGuild.GuildDict; }
    }
    public Dictionary<long, SMDGuildMember> GuildMemberDict
    {
        get { return m_GuildContainerForMem.GuildMemberDict; }
    }
    public GuildContainer GuildContainerForMem
    {
        get { return m_GuildContainerForMem; }
    }
    public GuildMemberUnit CurGuild
    {
        get {
            // Unlike the other forwarding members, this one returns null instead of throwing when
            // no member data has been loaded.
            if (m_GuildContainerForMem != null)
            {
                return m_GuildContainerForMem.CurGuild;
            }
            else
            {
                return null;
            }
           
        }
    }
    public GuildBattleData GuildBattle
    {
        get { return m_GuildBattle; }
    }
    public GuildDefenceData GuildDefenceBattle
    {
        get { return m_GuildDefenceBattle; }
    }

    public GuildRefineForceData GuildRefineForce
    {
        get { return m_GuildRefineForce; }
    }


    #region ==============================公会列表数据====================================
    
    /// <summary>
    /// Replaces the previous list rather than merging into it.
    /// </summary>
    public void SetGuildsData(List<SMDGuildData> guildData)
    {

        m_GuildContainerForGuild = new GuildContainer(guildData);
    }

    /// <summary>
    /// 获取公会列表
    /// </summary>
    public List<GuildMemberUnit> GetGuilds()
    {
       return m_GuildContainerForGuild.GetGuildsList();
    }

    public bool FromGuildtoFriendUI
    {
        get { return mFromGuildtoFriendUI; }
        set { mFromGuildtoFriendUI = value; }
    }

    public bool OpenMark
    {
        get { return m_OpenMark;}
        set { m_OpenMark = value;}
    }

    /// <summary>
    /// 查找公会
    /// </summary>
    public List<GuildMemberUnit> SearchGuild(List<long> guildIds)
    {
        // Keeps the order of guildIds and skips ids that are not in the list, so ids [5, 9, 5]
        // with only guild 5 known give [guild 5, guild 5].
        List<GuildMemberUnit> searchList = new List<GuildMemberUnit>();

        for (int i = 0; i < guildIds.Count; i++)
        {
            if (m_GuildContainerForGuild.GuildDict.ContainsKey(guildIds[i]))
            {
                searchList.Add(m_GuildContainerForGuild.GuildDict[guildIds[i]]);
            }
        }
        return searchList;
    }

    #endregion

    #region =================================公会成员数据====================================
    /// <summary>
    /// Rebuilds the own-guild container in one step. The position is only looked up when the main
    /// player exists, but the honor title is always refreshed.
    /// </summary>
    public void SetGuildMemberData(Shark.SMDGuildData guildMemberData)
    {
        m_GuildContainerForMem = new GuildContainer(guildMemberData);
        if (GameManager.gameManager.PlayerDataPool != null)
        {
            GameManager.gameManager.PlayerDataPool.GuildId = guildMemberData.Guid;
            GameManager.gameManager.PlayerDataPool.GuildName = guildMemberData.Name;

            if (ObjManager.GetInstance().MainPlayer != null)
                GameManager.gameManager.PlayerDataPool.GuildPosition = GameManager.gameManager.GuildManager.GetPositionInGuild(ObjManager.GetInstance().MainPlayer.GUID);

            GameManager.gameManager.PlayerDataPool.HonorData.UpdateGuildTile();
        } 
    }
    public void SetGuildMemberData(GC_GetAllGuildMembersData_Ret vMsg)
    {
        // Stage 1 starts a new container; every other stage feeds InitData into the existing one,
        // so the stages must arrive after a stage 1 or a full load.
        if (1 == vMsg.Stage) 
            m_GuildContainerForMem = new GuildContainer();
        m_GuildContainerForMem.InitData(vMsg);
        if (GameManager.gameManager.PlayerDataPool != null)
        {
            // Id and name are copied at every stage, but the position and title are refreshed only
            // at stage 2.
            GameManager.gameManager.PlayerDataPool.GuildId = m_GuildContainerForMem.CurGuild.GuildGuidId;
            GameManager.gameManager.PlayerDataPool.GuildName = m_GuildContainerForMem.CurGuild.GuildName;

            if (2 == vMsg.Stage)
            {
                if (ObjManager.GetInstance().MainPlayer != null)
                    GameManager.gameManager.PlayerDataPool.GuildPosition = GameManager.gameManager.GuildManager.GetPositionInGuild(ObjManager.GetInstance().MainPlayer.GUID);

                GameManager.gameManager.PlayerDataPool.HonorData.UpdateGuildTile();
            }
        }
    }


    //公会红点通知
    public void SetGuildRedPoints()
    {
        SetGuildMemberAlert();
        SetGuildGroupAlert();
        SetGuildWelfareAlert();
        SetGuildAlertsType();
    }

    //公会成员红点通知
    private void SetGuildMemberAlert()
    {

        GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert=CurGuild.GuildProposersList.Count>0;
    }
    //公会成员小队红点通知
    private void SetGuildGroupAlert()
    {
        // Only ever sets the flag to true; when no group has proposers, a previous true value is
        // left as it is.
        for (int i = 0; i < CurGuild.GuildGroupDataList.Count; i++)
        {
            if (CurGuild.GuildGroupDataList[i].GroupProposers.Count > 0)
            {
                GameManager.gameManager.PlayerDataPool.GuildAlert.GroupAlert = true;
                break;
            }
        }
    }
    //公会福利红点通知
    private void SetGuildWelfareAlert()
    {
        // Looks for the main player's entry; if none matches, WelfareAlert keeps its earlier
        // value.
        List<SMDGuildMember> memberList = CurGuild.GuildMemberDataList;
        for (int i = 0; i < memberList.Count; i++)
        {
            if (memberList[i].CharGuid == ObjManager.Instance.MainPlayer.GUID)
            {
                GameManager.gameManager.PlayerDataPool.GuildAlert.WelfareAlert = memberList[i].CharDividend > 0;
            }
        }
    }
    //红点转换成Bool值
    private void SetGuildAlertsType()
    {
        GameManager.gameManager.PlayerDataPool.GuildAlertType = GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert
                                                                 || GameManager.gameManager.PlayerDataPool.GuildAlert.GroupAlert
                                                                 || GameManager.gameManager.PlayerDataPool.GuildAlert.WelfareAlert;
    }





    /// <summary>
    /// 往公会添加成员
    /// </summary>
    public bool AddMemberToGuild(long guildId, SMDGuildMember guildMember)
    {
        // -1 is rejected before the container is touched.
        if (guildId == -1)
            return false;

        return m_GuildContainerForMem.AddGuildMember(guildId, guildMember);
    }
    /// <summary>
    /// 删除公会成员
    /// </summary>
    public bool DeleteMemberFromGuild(long guildId, long deletePlayerId)
    {
        // guildId is only checked for -1; the container deletes by player id alone.
        if (guildId == -1 || deletePlayerId == -1)
            return false;

        return m_GuildContainerForMem.DelGuildMember( deletePlayerId);
    }
    /// <summary>
    /// 改变公会成员职务
    /// </summary>
    public bool ChangeMemberPosition(int position, long upPlayerId, long downPlayerId)
    {
        // 0 is rejected as upPlayerId; downPlayerId is passed on unchecked.
        if (upPlayerId == 0)
            return false;

        return  m_GuildContainerForMem.ChangeGuildMemPosition(position, upPlayerId,downPlayerId);
    }
    public int GetPositionInGuild(long playerId)
    {
        if (m_GuildContainerForMem != null)
        {
            return m_GuildContainerForMem.GetGuildMemberPosition(playerId);
        }
        // -1 means no own-guild data has been loaded yet.
        return -1;
    }


    /// <summary>
    /// 设置公会成员的职务和公会小队
    /// </summary>
    public void SetGuildPositionAndGroupId(long playerId, int groupId, int guildPosition)
    {
        m_GuildContainerForMem.SetGuildMemberPositionAndGroup(playerId, groupId, guildPosition);
    }
    /// <summary>
    /// 根据公会ID获取公会对象
    /// </summary>
    public GuildMemberUnit GetGuild(long GuildId)
    {
        GuildMemberUnit mGuildUnit = null;

        if (GuildDict.TryGetValue(GuildId, out mGuildUnit))
        {
            return mGuildUnit;
        }
        return null;
    }
    /// <summary>
    /// 获取公会所有成员数据
    /// </summary>
    public List<SMDGuildMember> GetGuildMemList()
    {
        // The returned list comes from MyListPool, the same pool that GuideManager hands lists
        // back to with Recycle.
        List<SMDGuildMember> memList = MyListPool<SMDGuildMember>.Get();

        foreach(var child in GuildMemberDict.Values)
        {
           memList.Add(child);
        }
        return memList;
    }

    /// <summary>
    /// 获取在线的公会成员数据
    /// </summary>
    public List<SMDGuildMember> GetOnlineGuildMem()
    {
        List<SMDGuildMember> memList = MyListPool<SMDGuildMember>.Get();
        foreach (var child in GuildMemberDict.Values)
        {
            if (child.IsOnline)
            {
                memList.Add(child);
            }

        }
        return memList;
    }

    /// <summary>
    /// 获取不在线的公会成员数据
    /// </summary>
    public List<SMDGuildMember> GetUnOnlineGuildMem()
    {
        List<SMDGuildMember> unMemList = MyListPool<SMDGuildMember>.Get();
        foreach (var child in GuildMemberDict.Values)
        {
            if (!child.IsOnline)
            {
                unMemList.Add(child);
            }
        }
        return unMemList;
    }

    /// <summary>
    /// 获取玩家公会数据
    /// </summary>
    public SMDGuildMember GetGuildMemberData(long playeId)
    {
        // TryGetValue always assigns its out argument, so on a miss this instance is replaced by
        // the type's default value, which is null if SMDGuildMember is a class.
        SMDGuildMember guildMember = new SMDGuildMember();
        GuildMemberDict.TryGetValue(playeId, out guildMember);

        return guildMember;

    }

    /// <summary>
    /// 添加申请的玩家
    /// </summary>
    public void SetGuildProposers(List<SMDGuildProposer> proposerList)
    {
        m_GuildContainerForMem.SetGuildProposers(proposerList);
    }

    public void SetGuildProposersClear()
    {
        m_GuildContainerForMem.SetGuildProposerClear();
    }

    public void SetGuildAutoAccept(bool result)
    {
        m_GuildContainerForMem.SetAutoAccept(result);
    }

    public List<SMDGuildProposer> GetGuildProposer()
    {
        // Returns null rather than an empty list when no member data exists.
        if (m_GuildContainerForMem != null) 
            return this.m_GuildContainerForMem.GetGuildProposers();
        return null;
      
    }

    /// <summary>
    /// 设置公会公告
    /// </summary>
    public void SetGuildAnnouncement(List<SMDGuildAnnouncement> announcementList)
    {
        m_GuildContainerForMem.SetGuildAnnouncement(announcementList);
    }

    public void SetGuildDesc(string desc)
    {
        m_GuildContainerForMem.SetGuildDesc(desc);
    }

    public void SetGuildName(string mName)
    {
        m_GuildContainerForMem.SetGuildName(mName);
    }
    
    public void SetGuildWX(string WX)
    {
        m_GuildContainerForMem.SetGuildWX(WX);
    }

    public void SetGuildFormationLevel(int level)
    {
        m_GuildContainerForMem.SetGuildFormationLevel(level);
    }

    /// <summary>
    /// 设置元事强化经验值
    /// </summary>
    public void SetGuildFormationExp(int exp)
    {
        m_GuildContainerForMem.SetGuildFormationExp(exp);
    }

    /// <summary>
    /// 设置阵法研究的三个星期时间到的时间戳
    /// </summary>
    public void SetGuildFormationResearchTime(long time)
    {
        m_GuildContainerForMem.SetGuildFormationResearchTime(time);
    }

    public void SetGuildCapital(int capital)
    {
        m_GuildContainerForMem.SetGuildCapital(capital);
    }

    public List<SMDGuildAnnouncement> GetGuildAnnouncement()
    {
        return m_GuildContainerForMem.GetGuildAnnouncement( );
    }
    /// <summary>
    /// 根据职务获取人员的名称(副职会长需要3个名字)
    /// </summary>
    public List<SMDGuildMember> GetNamesByPosition(int position)
    {
        return m_GuildContainerForMem.GetNamesByPosition(position);
    }
    /// <summary>
    /// 根据ID获取名字(任命,转让会长需要名字)
    /// </summary>
    public string GetNamesByPlayerId(long memberId)
    {
        return m_GuildContainerForMem.GetNameByPlayerId(memberId);
    }

    /// <summary>
    /// 获取红包的剩余的个数
    /// </summary>
    public int GetPersonalGuildSharedRedNum()
    {
        return m_GuildContainerForMem.GetGuildSharedRedNum();
    }

    public void SetPersonalGuildSharedRedNum(int num)
    {
        m_GuildContainerForMem.SetGuildSharedRedNum(num);
    
    }

    #endregion

    #region ====================================公会其他==========================================

    /// <summary>
    /// 根据公会Id获取会长Id
    /// </summary>
    public long GetChiefGuid(long mGuildId)
    {
        // Looks the guild up in the browsable list container, not in the player's own guild.
        return m_GuildContainerForGuild.GetChiefGuidByPosition(mGuildId);
    }

    /// <summary>
    /// 获取玩家是否在线的状态
    /// </summary>
    public bool GetOnlineStateByGuid(long memberId)
    {
        return m_GuildContainerForMem.GetOnlineStateByGuid(memberId);
    }

    /// <summary>
    /// 获取小队的在线人数
    /// </summary>
    public int GetGroupOnlineMemberCount(int GroupId)
    {
        return m_GuildContainerForMem.GetGuildGroupOnlineMemberCount(GroupId);
    }

    public void SortGuildMemberByType(GuildSortCompare.GuildSortType type)
    {
        m_GuildContainerForMem.SortGuildMemberByType(type);
    }
    #endregion

    #region =====================================发送消息========================================

    public void GetGuildBlessInfoMsg()
    {
        CG_RequestGuildBlessInfo vMsg = new CG_RequestGuildBlessInfo();
        NetworkSystem.Instance.SendMessage(vMsg);
    }
    

    public void GetCurGuildDataMsg(long guildId, int stage = 0)
    {
        CG_GetAllGuildMembersData vMsg = new CG_GetAllGuildMembersData();
        vMsg.GuildId = guildId;
        // The stage value is copied into the request; stages 1 and 2 are the ones the staged
        // SetGuildMemberData overload handles specially.
        vMsg.Stage = stage;
        NetworkSystem.Instance.SendMessage(vMsg);
    }

    public void SendAgreeJoinGuildMsg(long GuildId, long playerid, bool agreeJoin)
    {
        CG_AgreeInviteGuild vMsg = new CG_AgreeInviteGuild();
        vMsg.GuildId = GuildId;
        vMsg.PlayerId = playerid;
        vMsg.AgreeJoin = agreeJoin;
        NetworkSystem.Instance.SendMessage(vMsg);
    }
    #endregion

    #region =================================公会战==============================================
    public EGuildBattleCamp GetGuildBattleCamp(long lGuildGuid)
    {
        // Outside a guild battle every guild is eGBC_None. If both camps held the same guid, the
        // red check would win.
        if (!m_GuildBattle.InGuildBattle)
            return EGuildBattleCamp.eGBC_None;

        if (m_GuildBattle.RedGuildGuid == lGuildGuid)
            return EGuildBattleCamp.eGBC_Red;

        if (m_GuildBattle.BlueGuildGuid == lGuildGuid)
            return EGuildBattleCamp.eGBC_Blue;

        return EGuildBattleCamp.eGBC_None;
    }

    public void SetFlagState(int index, int state)
    {
        // An index outside FlagCamp is ignored without any error.
        if (index < 0 || index >= m_GuildBattle.FlagCamp.Count)
            return;

        m_GuildBattle.FlagCamp[index] = state;
    }
    #endregion

    #region =================================GM调

    public static string GetMenPaiName(int nChangeJobId)
    {
        // Returns null when there is no job row for the id.
        string name = null;
        var data = FB_ChangeJobBaseProvider.Instance.GetDataById(nChangeJobId);
        if (data != null)
            name = data.MenPaiName;
        return name;
    }
    #endregion

}
