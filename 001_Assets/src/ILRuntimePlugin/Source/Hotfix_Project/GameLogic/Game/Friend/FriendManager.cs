/*
 * Keeps the client's friend and social state and talks to the server about it. The state is a
 * FriendContainer built from the login sync, a chat container for each contact, a capped list of
 * system messages, unread counters and a gift-target list. Outgoing requests (add, delete,
 * black-list, search, send items) go through NetworkSystem. Server responses change the container
 * and then fire CEventManager events for the UI to redraw. SyncFriendsResponse must run before
 * most other methods, because they reach through m_FriendContainer; it then calls Load to restore
 * recent contacts saved in PlayerPreferenceData. A private message flows from AddPrivateMsg to
 * OnMsgReceive to AddRecent, while system messages arrive as comma-separated strings that
 * AddFriendSysMsg parses and routes by their leading code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using LitJson;
using System.Text;
using Games;


/// <summary>
/// One object holds all friend state; UI code reaches it through
/// GameManager.gameManager.FriendManager, which some methods here also call instead of using this.
/// </summary>
public class FriendManager
{
    /// <summary>
    /// Returns the same list object that AddGiftList clears and refills, so a held reference sees
    /// each rebuild in place.
    /// </summary>
    public List<FriendUnit> GiftList { get { return m_GiftList; } }

    public const int MAX_RECENT_COUNT = 20;

    /// <summary>
    /// Set to true by the first non-empty system message passed to AddFriendSysMsg; nothing in this
    /// class sets it back to false.
    /// </summary>
    bool m_IsGetSysMsg = false;
    public bool IsGetSysmsg { get { return m_IsGetSysMsg; } }

    /// <summary>
    /// Stays null until SyncFriendsResponse, and each new sync replaces it entirely. The
    /// RecentList, FriendDict, FriendGroup and NoReadMsgList accessors all go through it, so
    /// calling them before the sync throws NullReferenceException.
    /// </summary>
    private FriendContainer m_FriendContainer;

    /// <summary>
    /// Keyed by the other party's guid: RecGuid when the local player sent the message, the
    /// sender's Guid otherwise. AddPrivateMsg creates entries lazily and DelPrivateMsg removes
    /// them.
    /// </summary>
    private Dictionary<long, ChatContainer> m_ChatInfoDict = new Dictionary<long, ChatContainer>();
    ChatInfo m_LastChatInfo = null;

    /// <summary>
    /// Unread counts per contact guid. The key -1 collects the unread count for friend system
    /// messages, which AddFriendSysMsg adds through SaveNoRead(-1).
    /// </summary>
    private Dictionary<long, int> m_NoReadCountDict = new Dictionary<long, int>();

    /// <summary>
    /// Holds at most 10 entries, because every insert goes through CheckFriendSysMsg.
    /// </summary>
    ChatContainer m_FriendSysMsg = new ChatContainer();

    List<FriendUnit> m_GiftList = new List<FriendUnit>();

    /// <summary>
    /// Per contact, the SendTime of the message that last caused a separator entry in
    /// AddPrivateMsg; the next separator is decided by the gap from this value.
    /// </summary>
    private Dictionary<long, long> m_ChatTimeDict = new Dictionary<long, long>();

    //系统消息红点闪烁时间
    private long m_lSysMsgRedPointTime = 0;
    /// <summary>
    /// Plain storage; this class never reads or writes it outside the property.
    /// </summary>
    public long SysMsgRedPointTime { get { return m_lSysMsgRedPointTime; } set { m_lSysMsgRedPointTime = value; } }
    //自动刷新的时间
    private const long FiveMin = 5 * 60 * 1000;

    /// <summary>
    /// Static, so these values are shared by every FriendManager instance and survive a new
    /// SyncFriendsResponse; OpFriendUI_SendMessage writes CacheSelectRecent.
    /// </summary>
    public static long CacheTopGuid = 0;
    public static long CacheSelectRecent = 0;

    /// <summary>
    /// Holds the contact most recently moved to the top: OnMsgReceive and MoveFirstRecent both set
    /// it.
    /// </summary>
    public long CacheFriendGuid { get; set; }
    /// <summary>
    /// SaveNoRead does not count messages from the guid stored here, except when it is -1. Setting
    /// it to the open chat partner keeps that partner's unread count from growing.
    /// </summary>
    public long CacheFriendMsgGuid { get; set; }

    /// <summary>
    /// Rebuilds the gift list with the target friend first, then every other friend in the order
    /// GetSortFriendList(EFG_NONE) gives. Example: target B with sorted friends [A, B, C] gives [B,
    /// A, C]. If lGuid is not a friend, the list stays empty.
    /// </summary>
    public void AddGiftList(long lGuid)
    {
        // The list is cleared before the lookup, so a failed lookup leaves no stale targets from
        // an earlier call.
        m_GiftList.Clear();
        FriendUnit unit = m_FriendContainer.GetFriendUnit(lGuid);
        if (unit != null)
        {
            m_GiftList.Add(unit);
            List<FriendUnit> vSortFriendList = GetSortFriendList(EFriendGroup.EFG_NONE);
            for (int i = 0; i < vSortFriendList.Count; i++)
            {
                if (vSortFriendList[i].Guid != lGuid)
                {
                    m_GiftList.Add(vSortFriendList[i]);
                }
            }
            // The sorted list goes back to MyListPool here and must not be touched afterwards;
            // m_GiftList keeps its own references to the units it copied out.
            MyListPool<FriendUnit>.Recycle(vSortFriendList);
        }
    }

    #region 与服务器通讯 Send 
    /// <summary>
    /// 添加to友list
    /// </summary>
    public void AddFriend(long lGuid)
    {
        // Adding yourself is refused locally with a tip, and no request is sent.
        if (Singleton<ObjManager>.Instance.MainPlayer.GUID == lGuid)
        {
            MessageTipManager.ShowTips(520001);//不能加自己 
            return;
        }

        // Client-side cap: once the container reports 80 or more friends, only a tip is shown and
        // no request is sent.
        if (m_FriendContainer.GetFrienCount() >= 80)
        {
            MessageTipManager.ShowTips(2704);
            return;
        }

        CG_AddFriend vNetData = new CG_AddFriend();
        vNetData.Guid = lGuid;
        // FriendType 2 marks a friend request; AddBlackName sends the same message type with
        // FriendType 1.
        vNetData.FriendType = 2;

        NetworkSystem.Instance.SendMessage(vNetData);
    }

    /// <summary>
    /// 增加to黑名单
    /// </summary>
    public void AddBlackName(long lGuid, int nLevel = 0, int nVipLvl = 0, string strName = null, string strContent = null)
    {
        // Sends a black-list request. Optional fields are filled only when given: a level of 0 or
        // a null or empty name or content leaves the message default, while VipLvl is always
        // copied.
        CG_AddFriend vNetData = new CG_AddFriend();
        vNetData.Guid = lGuid;
        vNetData.FriendType = 1;

        if (nLevel != 0)
        {
            vNetData.Level = nLevel;
        }

        vNetData.VipLvl = nVipLvl;

        if (!string.IsNullOrEmpty(strName))
        {
            vNetData.PlayerName = strName;
        }
        if (!string.IsNullOrEmpty(strContent))
        {
            vNetData.ChatContent = strContent;
        }

        NetworkSystem.Instance.SendMessage(vNetData);

    }
    /// <summary>
    /// 从friend或者black移to最近联系人
    /// </summary>
    public void DelFriend(int nFriendType, long lGuid)
    {
        // A partner guid of 0 or less means there is no partner, so the check below only blocks
        // deleting the current partner.
        long nPartnerGuid = GameManager.gameManager.PlayerDataPool.PartnerGuid;

        if (nPartnerGuid > 0 && nPartnerGuid == lGuid)
        {
            MessageTipManager.ShowTips(2030438);
            return;
        }

        CG_DelFriend vNetData = new CG_DelFriend();
        vNetData.Guid = lGuid;
        vNetData.FriendType = nFriendType;
        NetworkSystem.Instance.SendMessage(vNetData);
    }
    /// <summary>
    /// 从recent列表中删除
    /// </summary>
    public void DelRecentRequest(long lGuid)
    {
        // The server request goes out first. Local removal, the Event_UpdateRecent event and the
        // save then run only when RecentList is not empty, even if lGuid is not in it; only the
        // first matching entry is removed.
        CG_DelRecent vNetData = new CG_DelRecent();
        vNetData.Guid = lGuid;
        NetworkSystem.Instance.SendMessage(vNetData);
        if (RecentList.Count > 0)
        {
            int nIndex = -1;
            for (int i = 0; i < RecentList.Count; i++)
            {
                if (RecentList[i].Guid == lGuid)
                {
                    nIndex = i;
                    break;
                }
            }
            if (nIndex >= 0)
            {
                RecentList.RemoveAt(nIndex);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateRecent);

            //存储recentlist
            GameManager.gameManager.FriendManager.SaveRecent();
        }

    }
    /// <summary>
    /// 增加to最近列表
    /// </summary>
    public void AddRecent(long lGuid, bool InitiativeOrPassive)
    {
        //在top前的项不做处理
        if (m_FriendContainer.IsRecentOnTop(lGuid))
        {
            // A guid in the container's top section of the recent list is left where it is.
            return;
        }

        // Does nothing if lGuid is already a recent contact. A known friend's existing unit is
        // added directly. Any other guid needs its data fetched from the server, so the local list
        // is left unchanged until a reply comes back.
        if (m_FriendContainer.GetRecentFriendUnit(lGuid) == null)
        {
            FriendUnit vFriendUnit = m_FriendContainer.GetFriendUnit(lGuid);
            if (vFriendUnit != null)
            {
                m_FriendContainer.AddRecent(vFriendUnit);
                OnRecentListUpdate();
            }
            else
            {
                //向server请求好友信息
                CG_UpdateFriendList vNetData = new CG_UpdateFriendList();
                // Guid is a list field in the message; only this one guid is requested.
                vNetData.Guid.Add(lGuid);
                //主动添加最近联系人(私聊界面) type是2
                //被动了解到最近联系人,被私聊也要加入最近联系人 type是3
                if (InitiativeOrPassive)
                    vNetData.type = 2;
                else
                    vNetData.type = 3;
                NetworkSystem.Instance.SendMessage(vNetData);
            }
        }

    }

    /// <summary>
    /// Works only for guids already in the recent list. It remembers the guid, asks the container
    /// to re-sort with it on top and fires Event_UpdateFriend, not Event_UpdateRecent.
    /// </summary>
    public void MoveFirstRecent(long lGuid)
    {
        if (m_FriendContainer.GetRecentFriendUnit(lGuid) != null)
        {
            CacheFriendGuid = lGuid;
            GetSortRecentList(lGuid);

            CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriend);
        }
    }

    /// <summary>
    /// Empties the contact's chat container but keeps its dictionary entry, so later messages reuse
    /// it. An unknown guid only logs an error.
    /// </summary>
    public void ClearChatByGuid(long lGuid)
    {
        ChatContainer vConcat;
        if (m_ChatInfoDict.TryGetValue(lGuid, out vConcat))
        {
            vConcat.CleanUp();
        }
        else
        {
            LogModule.ErrorLog("m_ChatInfoDict is not have Guid : " + lGuid);
        }

    }

    //选中时传入true
    public void SetSelectTure(long lGuid)
    {
        // The recent entry and the friend entry can be the same object, because AddRecent and Load
        // put friend units straight into RecentList; both paths still set the flag. Only the first
        // matching recent entry is changed.
        if (IsRecent(lGuid))
        {
            for (int i = 0; i < m_FriendContainer.RecentList.Count; i++)
            {
                var info = m_FriendContainer.RecentList[i];
                if (lGuid == info.Guid)
                {
                    info.IsSelect = true;
                    break;
                }
            }
        }
        if (IsFriend(lGuid))
        {
            // This relies on IsFriend being true only for keys in FriendDict; the indexer throws
            // KeyNotFoundException for a missing key.
            m_FriendContainer.FriendDict[lGuid].IsSelect = true;
        }
    }

    /// <summary>
    /// Marks only the first gift entry with this guid; a guid that is not in the list changes
    /// nothing.
    /// </summary>
    public void SetGiftListSelectTrue(long lGuid)
    {
        for (int i = 0; i < m_GiftList.Count; i++)
        {
            if (m_GiftList[i].Guid == lGuid)
            {
                m_GiftList[i].IsSelect = true;
                break;
            }
        }
    }
    //取消选中时传入false
    public void SetSelectFalse(long lGuid)
    {
        // Mirror of SetSelectTure: it clears the flag on the first matching recent entry and on
        // the friend entry.
        if (IsRecent(lGuid))
        {
            for (int i = 0; i < m_FriendContainer.RecentList.Count; i++)
            {
                var info = m_FriendContainer.RecentList[i];
                if (lGuid == info.Guid)
                {
                    info.IsSelect = false;
                    break;
                }
            }
        }
        if (IsFriend(lGuid))
        {
            m_FriendContainer.FriendDict[lGuid].IsSelect = false;
        }
    }
    public FriendUnit GetRecentFriendUnit(long lGuid)
    {
        return m_FriendContainer.GetRecentFriendUnit(lGuid);
    }

    /// <summary>
    /// Removes the unit from the container, then DelRecentRequest sends the server request,
    /// searches RecentList again and saves. Listeners can receive Event_UpdateRecent twice: once
    /// from DelRecentRequest and again from OnRecentListUpdate.
    /// </summary>
    public void DelRecent(FriendUnit vFriendUnit)
    {
        m_FriendContainer.DelRecent(vFriendUnit);
        DelRecentRequest(vFriendUnit.Guid);
        OnRecentListUpdate();
    }

    #endregion
    #region 客户端数据 get set
    /// <summary>
    /// These accessors return the container's live collections, not copies; Load and
    /// DelRecentRequest change them directly through these properties.
    /// </summary>
    public List<FriendUnit> RecentList
    {
        get { return m_FriendContainer.RecentList; }
    }

    public Dictionary<long, FriendUnit> FriendDict
    {
        get { return m_FriendContainer.FriendDict; }
    }

    public Dictionary<int, List<long>> FriendGroup
    {
        get { return m_FriendContainer.FriendGroup; }
    }

    public List<long> NoReadMsgList
    {
        get { return m_FriendContainer.NoReadMsgList; }
    }

    /// <summary>
    /// Returns the internal dictionary itself, so callers see, and can change, the live counts.
    /// </summary>
    public Dictionary<long, int> NoReadCountDict
    {
        get
        {
            return m_NoReadCountDict;
        }
    }
    #endregion

    #region 客户端逻辑 

    public bool IsFriend(long lGuid)
    {
        return m_FriendContainer.IsFriend(lGuid);
    }

    public bool IsBlackList(long lGuid)
    {
        return m_FriendContainer.IsBlackList(lGuid);
    }

    /// <summary>
    /// Returns null, not an empty list, for a contact with no chat container yet, so callers must
    /// check for null.
    /// </summary>
    public List<ChatInfo> GetChatlistByGuid(long lGuid)
    {
        ChatContainer vConcat;
        if (m_ChatInfoDict.TryGetValue(lGuid, out vConcat))
        {
            return vConcat.ChatInfoList;
        }
        return null;
    }


    public bool IsFriendByGroup(long lGuid)
    {
        return m_FriendContainer.IsFriendByGroup(lGuid);
    }

    public bool IsBlackNameByGroup(long lGuid)
    {
        return m_FriendContainer.IsBlackNameByGroup(lGuid);
    }


    public bool IsRecent(long lGuid)
    {
        return m_FriendContainer.IsRecent(lGuid);
    }


    /// <summary>
    /// 获得指定好友组--在线优先
    /// </summary>
    public List<FriendUnit> GetSortFriendList(EFriendGroup vGroup)
    {
        // AddGiftList returns this result to MyListPool after use, so callers should treat it as a
        // pooled list.
        return m_FriendContainer.GetSortFriendList(vGroup);
    }
    /// <summary>
    /// 获得好友显示顺序
    /// </summary>
    public List<FriendUnit> GetSortDiffFriendList()
    {
        return m_FriendContainer.GetSortFriendList();
    }

    /// <summary>
    /// 获得最近联系人
    /// </summary>
    public void GetSortRecentList(long lTopGuid = -1L)
    {
        // Returns nothing. When no guid is given, the default -1 is passed to the container
        // unchanged.
        m_FriendContainer.GetSortRecentList(lTopGuid);
    }

    /// <summary>
    /// 所有Friend置为未选中 
    /// </summary>
    public void SetAllSelectFalse()
    {
        // Clears the selection flag on every friend and every recent entry, including recent
        // contacts that are not friends.
        var numerator = FriendDict.GetEnumerator();
        while (numerator.MoveNext())
        {
            (numerator.Current.Value as FriendUnit).IsSelect = false;
        }
        for (int i = 0; i < RecentList.Count; i++)
        {
            RecentList[i].IsSelect = false;
        }
    }

    /// <summary>
    /// 从主场景退出则设置所有好友的在线状态为离线，
    /// </summary>
    public void SetAllFriendOffLine()
    {
        // Only FriendDict is walked. A recent entry that shares its object with a friend goes
        // offline too, but a recent-only contact keeps its flag.
        var dicNu = FriendDict.GetEnumerator();
        while (dicNu.MoveNext())
        {
            dicNu.Current.Value.IsOnline = false;
        }
    }

    #endregion
    #region 查找 
    /// <summary>
    /// 按名字查找
    /// </summary>
    public void SearchByName(string name)
    {
        // Results come back through SearchFriendRet; a name search uses only the first unit
        // returned.
        CG_SearchFriend_Ask vNetData = new CG_SearchFriend_Ask();
        vNetData.Name = name;
        vNetData.SearchType = (byte)EFriendSearchType.EFSEARCHT_NAME;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    /// <summary>
    /// 查找通过ID查找 服务器上已经屏蔽GM搜索
    /// </summary>
    public void SearchByGuid(long lGuid)
    {
        CG_SearchFriend_Ask vNetData = new CG_SearchFriend_Ask();
        vNetData.Guid = lGuid;
        vNetData.SearchType = (byte)EFriendSearchType.EFSEARCHT_GUID;
        NetworkSystem.Instance.SendMessage(vNetData);
    }
    /// <summary>
    /// 查找推荐
    /// </summary>
    public void SearchByRemmend()
    {
        // A recommend search sends neither name nor guid, only the search type.
        CG_SearchFriend_Ask vNetData = new CG_SearchFriend_Ask();
        vNetData.SearchType = (byte)(EFriendSearchType.EFSEARCHT_RECOMMEND);
        NetworkSystem.Instance.SendMessage(vNetData);
    }
    #endregion

    #region 与Server通信回调
    /// <summary>
    /// 登录时Server把我的好有列表返回,没们做初始化
    /// </summary>
    public void SyncFriendsResponse(SMDFriend vFriends)
    {
        // The whole container is replaced, which drops the earlier recent list and selection
        // state. Load must run after this because it calls IsFriend and reads the new container's
        // lists.
        m_FriendContainer = new FriendContainer(vFriends);

        Load();
    }

    /// <summary>
    /// 好友添加后服务端返回添加的好友信息
    /// </summary>
    public void AddFriendResponse(SMDFriendUnit vSmdFriendUnit)
    {
        // A unit in the black-list group triggers a tip and a request to drop the player from the
        // recent list. The unit is still added to the container afterwards, so the group sent by
        // the server decides which list it lands in.
        if (vSmdFriendUnit.Group == (int)EFriendGroup.EFG_BLACK_NAME)
        {
            //EFG_BLACK_NAME 的情况是添加到黑名单
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2729, vSmdFriendUnit.Member.Name));

            //从最近联系表中移除
            DelRecentRequest(vSmdFriendUnit.Member.Guid);
        }

        m_FriendContainer.AddFriend(vSmdFriendUnit);
        OnFriendListUpdate();
    }

    /// <summary>
    /// 从指定好有组中移除friend
    /// </summary>
    public void DelFriendResponse(long lGuid)
    {
        // Removal is delegated to the container, and the four friend-list events fire even if the
        // guid was not present.
        m_FriendContainer.DelFriend(lGuid);
        OnFriendListUpdate();
    }

    //增加一个pre （）处理
    public void AddToBeAddedFriendList(long guid)
    {
        // Container bookkeeping for guids with a pending add; no request is sent and no event
        // fires.
        m_FriendContainer.AddToBeAddedList(guid);
    }

    public void RemoveBeAddedFriendList(long guid)
    {
        m_FriendContainer.RemoveBeAddedList(guid);
    }

    /// <summary>
    /// 服务端广播某个好友信息
    /// </summary>
    public void UpdateFriendUnitResponse(SMDFriendUnit vSmdFriendUnit)
    {
        //广播玩家信息更新，这个地方的更新可以是在线状态也可以是玩家姓名 
        m_FriendContainer.UpdateFriendUnit(vSmdFriendUnit);
    }


    /// <summary>
    /// 更新好友列表
    /// </summary>
    public void UpdateFriendListResponse(int nType, List<SMDFriendUnit> vSmdFriendUnitList)
    {
        // The int is cast straight to the enum; a value that matches none of the cases falls
        // through the switch and does nothing.
        EFriendUpdateOptType vOptType = (EFriendUpdateOptType)nType;

        switch (vOptType)
        {
            case EFriendUpdateOptType.EFUOT_RECENT:
                m_FriendContainer.UpdateRecentList(vSmdFriendUnitList);
                OnRecentListUpdate();
                break;
            case EFriendUpdateOptType.EFUOT_FRIEND:
                m_FriendContainer.UpdateFriendList(vSmdFriendUnitList);
                OnFriendListUpdate();
                break;
            // Initiative replies use only the first unit. It becomes a recent contact,
            // Event_SyncRecnetList fires, and 0.1 s later a coroutine fires the send-message and
            // send-gift follow-ups. An empty reply shows the tip from operate-result row 108, if
            // that row and its text exist.
            case EFriendUpdateOptType.EFUOT_RECENT_INITIATIVE:
                if (vSmdFriendUnitList.Count > 0)
                {
                    FriendUnit vFriendUnit = new FriendUnit(vSmdFriendUnitList[0]);
                    m_FriendContainer.AddRecent(vFriendUnit);
                    CEventManager.Instance.FireEvent(EEventType.Event_SyncRecnetList);

                    // FriendManager is not a MonoBehaviour, so the coroutine runs on the shared
                    // StartCoroutineManager instance.
                    StartCoroutineManager.inst.StartCoroutine(UpdateFriendList(vFriendUnit.Guid));
                }
                else
                {
                    FB_OperateResultTips vFB_OperateResultTips = FB_OperateResultTipsProvider.Instance.GetDataById(108);
                    if (vFB_OperateResultTips!= null && !string.IsNullOrEmpty(vFB_OperateResultTips.Tips))
                    {
                        MessageTipManager.ShowTips(vFB_OperateResultTips.Tips);
                    }
                }

                break;
            case EFriendUpdateOptType.EFUOT_RECENT_PASSIVE:
                if (vSmdFriendUnitList.Count > 0)
                {
                    // The passive path also adds only the first unit, but it fires just the
                    // recent-list update, with no follow-up chat or gift events.
                    FriendUnit vFriendUnit = new FriendUnit(vSmdFriendUnitList[0]);
                    m_FriendContainer.AddRecent(vFriendUnit);
                    OnRecentListUpdate();
                }
                break;
        }
    }

    /// <summary>
    /// Waits 0.1 s so the recent-list sync can be handled first, then fires the send-message event
    /// and after it the send-gift event for the same guid.
    /// </summary>
    private IEnumerator UpdateFriendList(long lGuid)
    {
        yield return new WaitForSeconds(0.1f);

        //发送聊天

        CEventManager.Instance.FireEvent<long>(EEventType.Event_DoSendMessageTroubleOperation, lGuid);

        CEventManager.Instance.FireEvent<long>(EEventType.Event_DoSendGiftTroubleOperation, lGuid);

    }

    /// <summary>
    /// 查询返回
    /// </summary>
    public void SearchFriendRet(int nType, List<SearchUnit> vSearchUnits)
    {
        // Guid and name searches pass only the first result to OnSearchResponse, and an empty list
        // shows nothing. Only the recommend path reports "no result" through the tip 2703 in
        // OnRemmendResponse.
        EFriendSearchType vType = (EFriendSearchType)nType;
        switch (vType)
        {
            case EFriendSearchType.EFSEARCHT_GUID:
                if (vSearchUnits.Count > 0)
                {
                    OnSearchResponse(vSearchUnits[0]);
                }
                break;
            case EFriendSearchType.EFSEARCHT_NAME:
                if (vSearchUnits.Count > 0)
                {
                    OnSearchResponse(vSearchUnits[0]);
                }
                break;
            case EFriendSearchType.EFSEARCHT_RECOMMEND:
                OnRemmendResponse(vSearchUnits);
                break;
        }
    }

    public void UpdateFriendOnlineState(long lGuid, bool bIsOnline)
    {
        // The friend and recent checks are independent: a guid in both lists updates both and
        // fires both sets of events.
        if (IsFriend(lGuid))
        {
            m_FriendContainer.GetFriendUnit(lGuid).IsOnline = bIsOnline;
            OnFriendListUpdate();
        }
        if (IsRecent(lGuid))
        {
            m_FriendContainer.GetRecentFriendUnit(lGuid).IsOnline = bIsOnline;
            OnRecentListUpdate();
        }
    }

    public bool GetFriendOnlineState(long lGuid)
    {
        // Returns false for anyone who is not a friend, even when a recent-list entry holds an
        // online flag for them.
        return IsFriend(lGuid) && m_FriendContainer.GetFriendUnit(lGuid).IsOnline;
    }

    /// <summary>
    /// 获取伙伴在线状态
    /// 无伙伴返回false
    /// </summary>
    public bool GetPartnerOnlineState()
    {
        long vPartnerGuid = GameManager.gameManager.PlayerDataPool.PartnerGuid;
        // False when there is no partner (guid 0 or less) or the partner is not in the friend
        // list.
        return vPartnerGuid > 0 && IsFriend(vPartnerGuid) && m_FriendContainer.GetFriendUnit(vPartnerGuid).IsOnline;
    }

    private void OnFriendListUpdate()
    {
        // Every change to the friend list notifies the black-list, add-friend and friend panels,
        // then clears the system-item selection, in this order.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBlackName);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAddFreiendPanel);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriend);

        CEventManager.Instance.FireEvent(EEventType.Event_ClearSystemItemSelect);
    }

    private void OnRecentListUpdate()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRecent);
    }

    /// <summary>
    /// lGuid is the other party. Only messages from the other side add to the unread list and count
    /// and show the red point. Sent messages still move the contact to the top and update the
    /// caches.
    /// </summary>
    private void OnMsgReceive(long lGuid, bool IsMainPlayerSend)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriendMessage);
        if (IsMainPlayerSend == false)
        {
            //只有对方发来的消息记为未读消息
            if (!NoReadMsgList.Contains(lGuid))
            {
                NoReadMsgList.Add(lGuid);
            }
            // Adds 1 to this contact's unread count, unless the contact is the one stored in
            // CacheFriendMsgGuid.
            SaveNoRead(lGuid);
            CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
        }

        CacheFriendGuid = lGuid;

        //更新recent列表
        GetSortRecentList(lGuid);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriend);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRecent);
    }

    public void SetNoReadMsgStatus(long lGuid, bool vFlag)
    {
        // Changes only the first recent entry with this guid; a guid that is not recent changes
        // nothing.
        for (int i = 0; i < m_FriendContainer.RecentList.Count; i++)
        {
            if (m_FriendContainer.RecentList[i].Guid == lGuid)
            {
                m_FriendContainer.RecentList[i].IsHaveNoReadMsg = vFlag;
                break;
            }
        }
    }

    void OnSearchResponse(SearchUnit vSearchUnit)
    {
        if (vSearchUnit != null)
        {
            // A non-null unit is sent to the UI as the event argument; null shows the "no result"
            // tip 2703.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateSearchByNameOrGuid, vSearchUnit);
        }
        else
        {
            MessageTipManager.ShowTips(2703);
        }
    }

    void OnRemmendResponse(List<SearchUnit> vSearchUnits)
    {
        // An empty recommend list shows tip 2703 instead of firing the recommend event.
        if (vSearchUnits.Count > 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateSearchByRecommend, vSearchUnits);
        }
        else
        {
            MessageTipManager.ShowTips(2703);
        }
    }


    #endregion
    #region 聊天 
    //增加一条私聊消息
    public void AddPrivateMsg(ChatInfo vChatInfo)
    {
        // Picks the chat key: when the local player sent the message the peer is RecGuid,
        // otherwise Guid. The contact's container is then created on first use.
        ChatContainer vChatContainer = null;
        long vGuid = -1;
        if (vChatInfo.IsMainPlayerSend)
        {
            vGuid = vChatInfo.RecGuid;
        }
        else
        {
            vGuid = vChatInfo.Guid;
        }
        if (m_ChatInfoDict.ContainsKey(vGuid))
        {
            vChatContainer = m_ChatInfoDict[vGuid];
        }
        else
        {
            vChatContainer = new ChatContainer();
            m_ChatInfoDict.Add(vGuid, vChatContainer);
        }


        long vLastSendTime = 0;

        // Separator rule. The first message with a contact always inserts a separator entry first.
        // Later messages insert one only when SendTime is at least 3000000000 past the stored
        // time, and only then is the stored time moved. So the gap is measured from the last
        // separator, not the last message: stored T, message at T+2999999999 gives none;
        // T+3000000000 gives one and stores T+3000000000.
        if (m_ChatTimeDict.TryGetValue(vGuid, out vLastSendTime))
        {
            if (vChatInfo.SendTime - vLastSendTime >= 3000000000L)
            {
                m_ChatTimeDict[vGuid] = vChatInfo.SendTime;

                //添加占位符
                ChatInfo vSeporatorChat = ChatTool.AllocChat();                               
                vSeporatorChat.Init(vChatInfo,true);    
                vChatContainer.AddChatInfo(vSeporatorChat);
            }
        }
        else
        {
            m_ChatTimeDict.Add(vGuid, vChatInfo.SendTime);
            //添加占位符
            ChatInfo vSeporatorChat = ChatTool.AllocChat();
            vSeporatorChat.Init(vChatInfo, true);
            vChatContainer.AddChatInfo(vSeporatorChat);
        }
     
        vChatContainer.AddChatInfo(vChatInfo);

        SaveFriendChat();

        // OnMsgReceive runs before AddRecent. IsMainPlayerSend doubles as the initiative flag, so
        // a local send requests missing contact data as type 2 and a received message as type 3.
        OnMsgReceive(vGuid, vChatInfo.IsMainPlayerSend);

        AddRecent(vGuid, vChatInfo.IsMainPlayerSend);

    }

    public void DelPrivateMsg(long lGuid)
    {
        // Drops the chat container only. m_ChatTimeDict keeps its stored time, so the next message
        // gets a separator only if the time-gap rule allows it.
        m_ChatInfoDict.Remove(lGuid);
    }
    #endregion
    #region 送礼物

    /// <summary>
    /// default item
    /// </summary>
    public void SendItemToFriend(long lRecGuid, ESendItemType eSendItemType, List<int> vItemIdList, List<int> vItemCountList,string message)
    {
        // The id and count lists are copied one after the other in their own order, so callers
        // must keep vItemIdList[i] and vItemCountList[i] describing the same item; their lengths
        // are not compared.
        CG_SendItemToFriend vNetData = new CG_SendItemToFriend();
        vNetData.Type = (int)eSendItemType;          
        vNetData.Message = message;
        vNetData.RecGuid = lRecGuid;
        for (int i = 0; i < vItemIdList.Count; i++)
        {
            vNetData.ItemIdList.Add(vItemIdList[i]);
        }        
        for (int i = 0; i < vItemCountList.Count; i++)
        {
            vNetData.ItemCountList.Add(vItemCountList[i]);
        }        
        NetworkSystem.Instance.SendMessage(vNetData);
    }    

    /// <summary>
    /// default item
    /// </summary>
    public void SendItem(long lGuid, Dictionary<int, int> vGiftDict)
    {
        // An empty dictionary sends nothing. Each pair becomes matching entries in the two
        // parallel lists. Example: {101:2, 205:1} sends ids [101, 205] and counts [2, 1] in the
        // dictionary's enumeration order.
        if (vGiftDict.Count > 0)
        {
            CG_SendItemToFriend vNetData = new CG_SendItemToFriend();
            vNetData.Type = (int)ESendItemType.ESIT_SENDITEM;
            vNetData.RecGuid = lGuid;
            //可以一起送了
            var giftEnumerator = vGiftDict.GetEnumerator();
            while (giftEnumerator.MoveNext())
            {
                int nItemId = giftEnumerator.Current.Key;
                int nCount = giftEnumerator.Current.Value;
                vNetData.ItemIdList.Add(nItemId);
                vNetData.ItemCountList.Add(nCount);
            }

            NetworkSystem.Instance.SendMessage(vNetData);
        }
    }

    /// <summary>
    /// gift
    /// </summary>
    public void SendGift(long lGuid, Dictionary<int, int> vGiftDict, string msg)
    {
        // Same packing as SendItem, with the gift type and the message attached; an empty
        // dictionary sends nothing, even if a message is given.
        if (vGiftDict.Count > 0)
        {
            CG_SendItemToFriend vNetData = new CG_SendItemToFriend();
            vNetData.Type = (int)ESendItemType.ESIT_SENDGIFT;
            vNetData.RecGuid = lGuid;
            //可以一起送了
            var giftEnumerator = vGiftDict.GetEnumerator();
            while (giftEnumerator.MoveNext())
            {
                int nItemId = giftEnumerator.Current.Key;
                int nCount = giftEnumerator.Current.Value;
                vNetData.ItemIdList.Add(nItemId);
                vNetData.ItemCountList.Add(nCount);
            }
            vNetData.Message = msg;
            NetworkSystem.Instance.SendMessage(vNetData);
        }
    }


    /// <summary>
    /// 获得发送道具回应
    /// </summary>
    public void SyncSendItemRecord(SMDFriendSendItemRecord vSendItemRecord)
    {
        // Stores the server's per-contact send record, then tells the UI to refresh the sent-item
        // counts read through GetSendItemCount.
        m_FriendContainer.SetSendItemRecord(vSendItemRecord);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSendItemCount);
    }


    /// <summary>
    /// 获得今天发送道具的数量
    /// 通过联系人的GUID,获取送的道具数量
    /// </summary>
    public int GetSendItemCount(long lGuid)
    {
        return m_FriendContainer.GetSendItemCount(lGuid);
    }

    #endregion

    #region 好友系统消息

    /// <summary>
    /// Live list of the capped system-message container, oldest entry first.
    /// </summary>
    public List<ChatInfo> FriendSysMsgList
    {
        get { return m_FriendSysMsg.ChatInfoList; }
    }

    public void AddFriendSysMsg(ChatInfo vChatInfo)
    {
        // Null or empty contents are ignored. Otherwise the text is split on commas: field 0 must
        // parse as an int, or int.Parse throws FormatException, and it picks the handler. The
        // later fields are read by index in each handler, so a message with too few fields throws
        // IndexOutOfRangeException there.
        if (vChatInfo.Contents == null || string.Empty.Equals(vChatInfo.Contents))
            return;
        // Set before parsing, so even a code with no matching case marks system messages as
        // received.
        m_IsGetSysMsg = true;
        //在登入时会增加一条messate长度不合法的信息
        string[] vSplits = vChatInfo.Contents.Split(',');
        EFriendSysResult vEResult = (EFriendSysResult)int.Parse(vSplits[0]);
        switch (vEResult)
        {
            // The online and offline codes only update the friend's state and fire friend events;
            // they add no system message and no unread count.
            case EFriendSysResult.EFSR_OUTLINE:
                m_FriendContainer.SetFriendIsOutLine(long.Parse(vSplits[1]));
                OnFriendListUpdate();
                break;
            case EFriendSysResult.EFSR_ONLINE:
                m_FriendContainer.SetFriendIsOnLine(long.Parse(vSplits[1]));
                OnFriendListUpdate();
                break;
            case EFriendSysResult.EFSR_ADDFRIEND:
                // The add-friend success code shows a tip only and counts nothing as unread.
                AddAddFriendMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_OTHERADDFRIEND:
                // Each remaining code counts an unread system message under key -1 before building
                // its message. SaveNoRead never skips -1, so this always adds 1, even when the
                // handler later returns early.
                SaveNoRead(-1);
                AddOtherAddFriendMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_SENDITEM:
                SaveNoRead(-1);
                AddSendItemMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_RECEITEM:
                SaveNoRead(-1);
                AddRecItemMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_RECGIFT:
                SaveNoRead(-1);
                AddRecGiftMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_OFFLINE_EXP:
                SaveNoRead(-1);
                AddOfflineExpMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_ONLINE_EXP:
                SaveNoRead(-1);
                AddOnlineExpMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_Auction_Manual:
                SaveNoRead(-1);
                AddAuctionManualMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_Auction_CommonItem:
                SaveNoRead(-1);
                AddAuctionCommonItemMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_Auction_Review:
                SaveNoRead(-1);
                AddAuctionReviewItem(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_Auction_Rare:
                SaveNoRead(-1);
                AddAuctionRareItem(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_Auction_SoldOut:
                SaveNoRead(-1);
                AddAuctionSoldOutItem(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_ChangeName_Friend:
                SaveNoRead(-1);
                AddFriendChangeNameMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_ChangeName_Guild:
                SaveNoRead(-1);
                AddGuildTipChangeNameMsg(vSplits, vChatInfo);
                break;
            case EFriendSysResult.EFSR_Guild_JoinTip:
                SaveNoRead(-1);
                AddJoinBangPaiMsg(vSplits, vChatInfo);
                break;
        }
    }
    /// <summary>
    /// The text becomes dictionary string 3336 with no arguments; the split fields are not read.
    /// </summary>
    void AddAuctionManualMsg(string[] splits, ChatInfo vChatInfo)
    {
        string content = StrDictionary.GetClientDictionaryString(3336);
        vChatInfo.Contents = content;
        vChatInfo.Channal = EChannalType.ECT_System;
        CheckFriendSysMsg(vChatInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }

    /// <summary>
    /// Fields: 1 item id, 2 player guid, 3 price, 4 handling charge. The player is shown as "****"
    /// plus the guid modulo 10000 without zero padding: 123456789 gives "****6789" and 1000005
    /// gives "****5". A missing item row returns before anything is stored, though the unread count
    /// was already increased.
    /// </summary>
    void AddAuctionCommonItemMsg(string[] splits, ChatInfo vChatInfo)
    {
        int itemId = int.Parse(splits[1]);
        long guid = long.Parse(splits[2]);
        int price = int.Parse(splits[3]);
        int handlingCharge = int.Parse(splits[4]);
        var strBuilder = MyStrBuilder.Get();
        strBuilder.Append("****");
        strBuilder.Append(guid % 10000L);
        string gunnerName = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        string gunnerName2 = gunnerName;
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(itemId);
        if (item == null)
        {
            return;
        }
        string content = StrDictionary.GetClientDictionaryString(3336, item.Name, gunnerName2, price, handlingCharge);
        vChatInfo.Contents = content;
        vChatInfo.Channal = EChannalType.ECT_System;
        CheckFriendSysMsg(vChatInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }

    /// <summary>
    /// Same masking as the common-item message, plus a review time turned from milliseconds into
    /// minutes: an ItemReviewTime of 300000 gives 5. Fields: 1 item id, 2 guid, 3 price.
    /// </summary>
    void AddAuctionReviewItem(string[] splits, ChatInfo vChatInfo)
    {
        int itemId = int.Parse(splits[1]);
        long guid = long.Parse(splits[2]);
        int price = int.Parse(splits[3]);
        var strBuilder = MyStrBuilder.Get();
        strBuilder.Append("****");
        strBuilder.Append(guid % 10000L);
        string gunnerName = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        string gunnerName2 = gunnerName;
        float minutes = GameManager.gameManager.AuctionManager.ItemReviewTime / 1000f / 60f;
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(itemId);
        if (item == null)
        {
            return;
        }
        string content = StrDictionary.GetClientDictionaryString(3335, item.Name, gunnerName2, minutes, price);
        vChatInfo.Contents = content;
        vChatInfo.Channal = EChannalType.ECT_System;
        CheckFriendSysMsg(vChatInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }

    /// <summary>
    /// Fields: 1 item id, 2 price. A missing item row returns without storing a message.
    /// </summary>
    void AddAuctionRareItem(string[] splits, ChatInfo vChatInfo)
    {
        int itemId = int.Parse(splits[1]);
        int price = int.Parse(splits[2]);

        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(itemId);
        if (item == null)
        {
            return;
        }
        string content = StrDictionary.GetClientDictionaryString(3334, item.Name, price);
        vChatInfo.Contents = content;
        vChatInfo.Channal = EChannalType.ECT_System;
        CheckFriendSysMsg(vChatInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }

    void AddAuctionSoldOutItem(string[] splits, ChatInfo vChatInfo)
    {
        int itemId = int.Parse(splits[1]);
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(itemId);
        if (item == null)
        {
            return;
        }
        // The item's Quality is used as an index into ColorManager.ItemQualityColor, and that
        // entry is put before the item name.
        string itemInfo = ColorManager.ItemQualityColor[(int)item.Quality] + item.Name;
        string content = StrDictionary.GetClientDictionaryString(3341, itemInfo);
        vChatInfo.Contents = content;
        vChatInfo.Channal = EChannalType.ECT_System;
        CheckFriendSysMsg(vChatInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }

    /// <summary>
    /// Builds the text on the public channel and shows it as a tip only; it never goes through
    /// CheckFriendSysMsg, so nothing is stored.
    /// </summary>
    void AddGoOfflineMsg(string[] splits, ChatInfo vChatInfo)
    {
        long guid = long.Parse(splits[1]);
        string playerName = splits[2];
        string content = string.Format("{0}go offline", playerName);
        vChatInfo.Contents = content;
        vChatInfo.Channal = EChannalType.ECT_Public;
        MessageTipManager.ShowTips(content);
    }

    /// <summary>
    /// Same as AddGoOfflineMsg with the "go online" text: a tip only, nothing stored.
    /// </summary>
    void AddGoOnlineMsg(string[] splits, ChatInfo vChatInfo)
    {
        long guid = long.Parse(splits[1]);
        string playerName = splits[2];
        string content = string.Format("{0}go online", playerName);
        vChatInfo.Contents = content;
        vChatInfo.Channal = EChannalType.ECT_Public;
        MessageTipManager.ShowTips(content);
    }
    //增加好友成功消息
    void AddAddFriendMsg(string[] splits, ChatInfo vChatInfo)
    {
        //好友添加成功
        MessageTipManager.ShowTips(2701);
    }
    //好友改名
    void AddFriendChangeNameMsg(string[] splits, ChatInfo vChatInfo)
    {
        // Fields: 1 player guid (carried in the player link), 2 link text, 3 name. The link
        // position passed is 11 plus the length of field 3, and the link's ShowStr fills the
        // second slot of string 2715.
        List<UrlData> vUrlDataList = new List<UrlData>();
        string name = splits[3];
        var vUrlData = ChatTool.CreateUrlData(splits[2], 11 + name.Length, EChatUrlType.ECUT_Player, splits[1]);
        var str = StrDictionary.GetClientDictionaryString(2715, name, vUrlData.ShowStr);

        vChatInfo.Contents = str;
        vUrlDataList.Add(vUrlData);
        vChatInfo.UrlData = vUrlDataList;
        vChatInfo.Channal = EChannalType.ECT_System;
        vChatInfo.IsMainPlayerSend = false;
        CheckFriendSysMsg(vChatInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }
    //公会改名提示消息
    void AddGuildTipChangeNameMsg(string[] splits, ChatInfo vChatInfo)
    {
        // Field 1 is read as guildname and field 2 as guildid, and they are passed to string
        // 2003173 in the order id, name.
        string guildid = splits[2];
        string guildname = splits[1];
        var str = StrDictionary.GetClientDictionaryString(2003173, guildid, guildname);

        vChatInfo.Contents = str;
        vChatInfo.Channal = EChannalType.ECT_System;
        vChatInfo.IsMainPlayerSend = false;
        CheckFriendSysMsg(vChatInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }
    //加入公会提示
    void AddJoinBangPaiMsg(string[] splits, ChatInfo vChatInfo)
    {
        var str = StrDictionary.GetClientDictionaryString(2736, splits[1]);
        vChatInfo.Contents = str;
        vChatInfo.Channal = EChannalType.ECT_System;
        vChatInfo.IsMainPlayerSend = false;
        // Unlike the other handlers, this one overwrites SendTime with the current server time
        // multiplied by 10000 instead of keeping the incoming value.
        vChatInfo.SendTime = ServerTimeHelper.CurServerTime * 10000L;
        CheckFriendSysMsg(vChatInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }

    void AddOtherAddFriendMsg(string[] splits, ChatInfo vChatInfo)
    {
        List<UrlData> vUrlDataList = new List<UrlData>();
        // Both branches start with a player link for field 2 (guid in field 1). When that player
        // is not yet a friend, an add-friend link is also appended, carrying fields 1 to 5, so
        // this branch needs at least six fields.
        if (IsFriend(Convert.ToInt64(splits[1])))
        {
            //是对方的好友
            UrlData vUrlData = ChatTool.CreateUrlData(splits[2], 0, EChatUrlType.ECUT_Player, splits[1]);
            vChatInfo.Contents = vUrlData.ShowStr;
            vChatInfo.Contents += StrDictionary.GetClientDictionaryString(2702, "");
            vUrlDataList.Add(vUrlData);
            vChatInfo.UrlData = vUrlDataList;
        }
        else
        {
            UrlData vUrlData = ChatTool.CreateUrlData(splits[2], 0, EChatUrlType.ECUT_Player, splits[1]);
            vChatInfo.Contents = vUrlData.ShowStr;
            vChatInfo.Contents += StrDictionary.GetClientDictionaryString(2719);
            // The link position is the length of Contents just before the link text is appended,
            // so it points at where ShowStr starts.
            UrlData vAddFriendData = ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(2003174), vChatInfo.Contents.Length, EChatUrlType.ECUT_AddFriend, splits[1], splits[2], splits[3], splits[4], splits[5]);
            vChatInfo.Contents += vAddFriendData.ShowStr;
            vUrlDataList.Add(vUrlData);
            vUrlDataList.Add(vAddFriendData);
            vChatInfo.UrlData = vUrlDataList;
        }

        vChatInfo.Channal = EChannalType.ECT_System;
        vChatInfo.IsMainPlayerSend = false;
        CheckFriendSysMsg(vChatInfo);
        // The tip reads as "name(level plus Utils.Ji)", with field 3 parsed as the level; a pooled
        // StringBuilder is used and returned right after ToString.
        StringBuilder strBuilder = MyStrBuilder.Get();
        strBuilder.Append(splits[2]);
        strBuilder.Append("(");
        strBuilder.Append(Utils.GetLvlString(int.Parse(splits[3]), true));
        strBuilder.Append(Utils.Ji);
        strBuilder.Append(")");
        string playerNameLvIns = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        MessageTipManager.ShowTips(2702, playerNameLvIns);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }
    /// <summary>
    /// 限制好友消息系统数目
    /// </summary>
    void CheckFriendSysMsg(ChatInfo vChatInfo)
    {
        // When the list is exactly at 10, the oldest entry (index 0) is removed first, so the
        // count stays at 10 after the add.
        if (m_FriendSysMsg.GetCount() == 10)
        {
            m_FriendSysMsg.RemoveChatInfo(0);
        }
        m_FriendSysMsg.AddChatInfo(vChatInfo);
    }
    //送出消息
    void AddSendItemMsg(string[] splits, ChatInfo vChatInfo)
    {
        // Expects field 1 to be a current friend, because the name is read from that friend's
        // unit. The code shows a tip and clears the gift cache through an event, but stores no
        // system message.
        long lGuid = long.Parse(splits[1]);
        string content = StrDictionary.GetClientDictionaryString(2707, m_FriendContainer.GetFriendUnit(lGuid).Name);
        CEventManager.Instance.FireEvent(EEventType.Event_ClearCacheGift);
        MessageTipManager.ShowTips(content);
    }
    //好友发来的道具消息
    void AddRecItemMsg(string[] splits, ChatInfo vChatInfo)
    {
        // Fields: 1 guid, 2 player name, 3 item id, 4 count. The item link's text is the name from
        // the item table for field 3, and the stored entry and the tip both use that table name.
        long lGuid = long.Parse(splits[1]);
        string playerName = splits[2];
        int nItemId = int.Parse(splits[3]);
        int nCount = int.Parse(splits[4]);
        string itemName = splits[5];
        List<UrlData> vUrlDataList = new List<UrlData>();

        //玩家名
        UrlData vUrlData = ChatTool.CreateUrlData(splits[2], 0, EChatUrlType.ECUT_Player, splits[1]);
        vChatInfo.Contents = vUrlData.ShowStr;
        vChatInfo.Contents += StrDictionary.GetClientDictionaryString(2708, "", nCount, "");
        //道具名
        UrlData vItemUrlData = ChatTool.CreateUrlData(FB_CommonItemProvider.Instance.GetDataById(nItemId).Name, vChatInfo.Contents.Length, EChatUrlType.ECUT_ITEM, splits[3]);
        vChatInfo.Contents += vItemUrlData.ShowStr;
        vUrlDataList.Add(vUrlData);
        vUrlDataList.Add(vItemUrlData);
        vChatInfo.UrlData = vUrlDataList;
        vChatInfo.Channal = EChannalType.ECT_System;
        vChatInfo.IsMainPlayerSend = false;
        CheckFriendSysMsg(vChatInfo);
        MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2708, playerName, nCount, FB_CommonItemProvider.Instance.GetDataById(nItemId).Name));
    }
    //离线经验消息
    void AddOfflineExpMsg(string[] splits, ChatInfo vChatInfo)
    {
        string content = null;
        int vRefreshLvl = int.Parse(splits[1]);
        int vExp = int.Parse(splits[2]);
        // A fourth field in the message selects string 2727 instead of 2723. Neither exp handler
        // fires the red-point event.
        if (splits.Length > 3)
        {
            content = StrDictionary.GetClientDictionaryString(2727, vRefreshLvl, vExp);
        }
        else
        {
            content = StrDictionary.GetClientDictionaryString(2723, vRefreshLvl, vExp);
        }
        vChatInfo.Channal = EChannalType.ECT_System;
        vChatInfo.IsMainPlayerSend = false;
        vChatInfo.Contents = content;
        CheckFriendSysMsg(vChatInfo);
    }
    //离线经验消息 新版
    void AddOnlineExpMsg(string[] splits, ChatInfo vChatInfo)
    {
        string content = null;
        int vRefreshLvl = int.Parse(splits[1]);
        int vExp = int.Parse(splits[2]);
        // Always uses string 2222 with the level and exp from fields 1 and 2.
        content = StrDictionary.GetClientDictionaryString(2222, vRefreshLvl, vExp);
        vChatInfo.Channal = EChannalType.ECT_System;
        vChatInfo.IsMainPlayerSend = false;
        vChatInfo.Contents = content;
        CheckFriendSysMsg(vChatInfo);
    }
    //收到好友礼物
    void AddRecGiftMsg(string[] splits, ChatInfo vChatInfo)
    {
        long lGuid = long.Parse(splits[1]);
        string playerName = splits[2];
        int nItemId = int.Parse(splits[3]);
        int nCount = int.Parse(splits[4]);
        string giftMsg = splits[5];
        List<UrlData> vUrlDataList = new List<UrlData>();

        //玩家名
        UrlData vUrlData = ChatTool.CreateUrlData(splits[2], 0, EChatUrlType.ECUT_Player, splits[1]);
        StringBuilder strBuilder = MyStrBuilder.Get();
        strBuilder.Append(vUrlData.ShowStr);
        strBuilder.Append(StrDictionary.GetClientDictionaryString(2708, "", nCount, ""));
        //道具名
        UrlData vItemUrlData = ChatTool.CreateUrlData(FB_CommonItemProvider.Instance.GetDataById(nItemId).Name, strBuilder.Length, EChatUrlType.ECUT_ITEM, splits[3]);
        strBuilder.Append(vItemUrlData.ShowStr);

        //是否有留言
        if (!string.IsNullOrEmpty(giftMsg))
        {
            strBuilder.Append(StrDictionary.GetClientDictionaryString(2003175));//并收到一条留言：
            strBuilder.Append("\"");
            strBuilder.Append(giftMsg);
            strBuilder.Append("\"");
        }
        vChatInfo.Contents = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        vUrlDataList.Add(vUrlData);
        vUrlDataList.Add(vItemUrlData);
        vChatInfo.UrlData = vUrlDataList;
        vChatInfo.Channal = EChannalType.ECT_System;
        vChatInfo.IsMainPlayerSend = false;
        CheckFriendSysMsg(vChatInfo);
        MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2708, playerName, nCount, FB_CommonItemProvider.Instance.GetDataById(nItemId).Name));
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }

    #endregion
    #region 吱一声回调
    /// <summary>
    /// 通知界面打开聊天界面TA
    /// </summary>
    public void SendMessage(long lGuid)
    {
        // Below level 125, only a sound and a tip are given. Otherwise a friend sync request is
        // sent first, before the black-list check, so it goes out even when the chat is then
        // refused.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 125)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
            MessageTipManager.ShowTips(1662219);
            return;
        }
        {
            CG_SyncFriends vNetData = new CG_SyncFriends();
            NetworkSystem.Instance.SendMessage(vNetData);
        }

        //对方在黑名单
        if (IsBlackList(lGuid))
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
            MessageTipManager.ShowTips(2726);
            return;
        }


        // A contact that is not recent is added after FriendUI opens, which may need a server
        // round trip. A recent contact goes straight to OpFriendUI_SendMessage with the guid as
        // its parameter.
        if (!IsRecent(lGuid))
        {
            //从最近联系人添加,可能包含好友 req
            UIManager.ShowUI(UIInfo.FriendUI, delegate (bool bSync, object[] vParams) {
                AddRecent(lGuid, true);
            });

        }
        else
        {
            UIManager.ShowUI(UIInfo.FriendUI, OpFriendUI_SendMessage, lGuid);
        }

    }

    void OpFriendUI_SendMessage(bool bSync, object[] vParam)
    {
        // The guid comes back as an object and is parsed from its string form. Selections are
        // cleared before the contact is moved up and selected, so only this contact ends up
        // selected.
        long lGuid = long.Parse(vParam[0].ToString());
        GameManager.gameManager.FriendManager.SetAllSelectFalse();
        GameManager.gameManager.FriendManager.MoveFirstRecent(lGuid);
        GameManager.gameManager.FriendManager.SetSelectTure(lGuid);
        CacheSelectRecent = lGuid;

        //发送聊天
        CEventManager.Instance.FireEvent<long>(EEventType.Event_DoSendMessageTroubleOperation, lGuid);
    }

    #endregion

    #region 登陆后当前消息 离线加载上次记录
    /// <summary>
    /// 离线保存常用联系人列表
    /// </summary>
    public void SaveRecent()
    {
        // Writes the recent list as a JSON object keyed by guid string. Load passes each entry to
        // new FriendUnit(JsonData), so the key spellings here decide what that constructor
        // receives. Vip is always saved as 0, and a RealmLvl of 0 is saved as 1.
        JsonData vRecentList = new JsonData();
        for (int i = 0; i < RecentList.Count; i++)
        {
            FriendUnit vFriendUnit = RecentList[i];
            JsonData vFriendInfo = new JsonData();

            vFriendInfo["Group"] = vFriendUnit.Group;
            vFriendInfo["Type"] = (int)vFriendUnit.Type;
            vFriendInfo["FriendPoint"] = vFriendUnit.FriendPoint;
            vFriendInfo["Guid"] = vFriendUnit.Guid;
            vFriendInfo["Level"] = vFriendUnit.Level;
            vFriendInfo["MenPai"] = vFriendUnit.Menpai;
            vFriendInfo["Name"] = vFriendUnit.Name;
            vFriendInfo["Portrait"] = vFriendUnit.Portrait;
            vFriendInfo["GulidId"] = vFriendUnit.GulidId;
            vFriendInfo["IsOnLine"] = vFriendUnit.IsOnline;
            vFriendInfo["ObjId"] = vFriendUnit.ObjId;
            vFriendInfo["IsVerrf"] = vFriendUnit.IsVerif;
            vFriendInfo["GuildName"] = vFriendUnit.GuildName;
            vFriendInfo["Vip"] = 0;
            if (vFriendUnit.RealmLvl == 0)
            { vFriendInfo["RealmLvl"] = 1; }
            else
            { vFriendInfo["RealmLvl"] = vFriendUnit.RealmLvl; }
            vFriendInfo["Sex"] = vFriendUnit.Sex;
            // Keyed by guid, so a guid appearing twice in RecentList is saved once, with its last
            // occurrence winning.
            vRecentList[vFriendUnit.Guid.ToString()] = vFriendInfo;
        }
        PlayerPreferenceData.FriendRecentList = vRecentList.ToJson();
    }

    /// <summary>
    /// 保存上次交流内容
    /// </summary>
    public void SaveFriendChat()
    {
    }


    /// <summary>
    ///保存系统消息 GM 发的 
    /// </summary>
    public void SaveSysMsg()
    {
    }

    public bool IsOffLineSysMsg
    {
        get { return m_IsGetSysMsg; }
        set { m_IsOffLineSysMsg = value; }
    }

    bool m_IsOffLineSysMsg = false;
    /// <summary>
    /// 在登陆后执行，
    /// 登陆服务器友列表构造完成，继续构造RecentList ChatInfo缓存
    /// </summary>
    public void Load()
    {
        // Needs the main player for its guid; before the player exists nothing is loaded.
        if (Singleton<ObjManager>.Instance.MainPlayer == null)
        {
            return;
        }
        // A different account with IsLoadFriend still 0 wipes every cached friend and chat
        // preference, sets IsLoadFriend to 1 and returns, so the recent list is left as the
        // container built it. LastGuid is not updated here.
        if (PlayerPreferenceData.LastGuid != Singleton<ObjManager>.Instance.MainPlayer.GUID && PlayerPreferenceData.IsLoadFriend == 0)
        {
            //切换了号，清理缓存
            PlayerPreferenceData.FriendRecentList = "";
            PlayerPreferenceData.ChatInfos = "";
            PlayerPreferenceData.SysChatInfos = "";
            PlayerPreferenceData.ChatInfosKey = "";
            PlayerPreferenceData.IsLoadFriend = 1;
            PlayerPreferenceData.NoReadCountDict = "";
            return;
        }

        if (RecentList == null)
            return;

        // The recent list is cleared and rebuilt from the saved JSON by position. The local player
        // is skipped, guids already added are skipped, and friends reuse the unit from the friend
        // list so flags stay shared; other contacts get the unit read from JSON.
        RecentList.Clear();
        //恢复最近联系人  

        string vRecentList = PlayerPreferenceData.FriendRecentList;
        if (vRecentList != null && !vRecentList.Equals(string.Empty))
        {
            JsonData vData = JsonMapper.ToObject(vRecentList);

            for (int i = 0; i < vData.Count; i++)
            {
                FriendUnit vFriendUnit = new FriendUnit(vData[i]);

                if (vFriendUnit.Guid != Singleton<ObjManager>.Instance.MainPlayer.GUID)
                {
                    if (IsFriend(vFriendUnit.Guid)) //如果列表里存在，且不是最近联系人，则进行更新
                    {
                        if (!IsRecent(vFriendUnit.Guid))
                        {
                            if (m_FriendContainer != null)
                            {
                                //recentlist中使用yuan有的friendlist数据
                                RecentList.Add(m_FriendContainer.GetFriendUnit(vFriendUnit.Guid));
                            }
                        }
                    }
                    else if (!IsRecent(vFriendUnit.Guid))
                    {
                        //这个部分是friend中没有在recent里面
                        //rescent中没有进行更新
                        RecentList.Add(vFriendUnit);
                    }
                }
            }
        }
        LoadNoRead();
    }
    #endregion

    #region 未读消息处理
    private void SaveNoRead(long lTargetGuid)
    {
        // Messages from the contact whose chat is cached in CacheFriendMsgGuid are not counted.
        // The -1 system key is exempt, so it is always counted.
        if (CacheFriendMsgGuid == lTargetGuid && CacheFriendMsgGuid != -1)
        {
            return;
        }
        // A missing key starts at 1 and an existing one goes up by one: no entry gives 1, and 3
        // gives 4. Nothing is saved here; ResetNoReadCount is what writes the counts to
        // preferences.
        if (!m_NoReadCountDict.ContainsKey(lTargetGuid))
        {
            m_NoReadCountDict.Add(lTargetGuid, 1);
        }
        else
        {
            int vCount = m_NoReadCountDict[lTargetGuid];
            vCount++;
            m_NoReadCountDict[lTargetGuid] = vCount;
        }
    }

    private void LoadNoRead()
    {

    }

    /// <summary>
    /// Nothing happens for a guid without a count. Otherwise the count is removed and the remaining
    /// counts are saved as JSON keyed "0", "1" and so on: {-1:2, 55:1} after resetting 55 saves
    /// {"0":{"Guid":-1,"Count":2}}.
    /// </summary>
    public void ResetNoReadCount(long lGuid)
    {
        if (m_NoReadCountDict.ContainsKey(lGuid))
        {
            //打开聊天窗的时候清零
            m_NoReadCountDict.Remove(lGuid);
            JsonData vRecentList = new JsonData();
            int nIndex = 0;
            var vEnumerator = m_NoReadCountDict.GetEnumerator();
            while (vEnumerator.MoveNext())
            {

                JsonData vNoReadCountInfo = new JsonData();

                vNoReadCountInfo["Guid"] = vEnumerator.Current.Key;
                vNoReadCountInfo["Count"] = vEnumerator.Current.Value;
                vRecentList[nIndex.ToString()] = vNoReadCountInfo;
                nIndex++;
            }
            PlayerPreferenceData.NoReadCountDict = vRecentList.ToJson();
        }
    }

    public int GetNoReadCount(long lGuid)
    {
        // TryGetValue overwrites the -1 initial value in every case; a missing guid returns 0.
        int nCount = -1;
        if (m_NoReadCountDict.TryGetValue(lGuid, out nCount))
        {
            return nCount;
        }
        return 0;
    }

    #endregion

    #region 添加好友
    //增加一个播放序列
    //由于添加friend消息返回是一个异步过程，所以需要通过序列完成打开ui影藏ui的处理
    //CG_QueryPlayerInfo->CGSkillList->MD_Info_Response->AddFriend_UI_Module 野怪
    //CG_Search_Friend_Ask->CGLSkillList->MD_PlayerInfo->AddFriend_UI_Module //服务器玩家
    public void PreAddOrDelFriend(string vName, int nMenPai, int nLevel, long lGuid, bool bAddOrDel, int vSex = (int)ESex.ESEX_MALE)
    {
        // Uses the same level-125 gate as SendMessage. The six values are passed to ShowUI and
        // come back as the object array of OpenUIOnCall_AddFriend, in the same order.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 125)
        {
            MessageTipManager.ShowTips(1662219);
            return;
        }

        UIManager.ShowUI(UIInfo.AddFriend_AddOrDel_UI, OpenUIOnCall_AddFriend, vName, nMenPai, nLevel, lGuid, bAddOrDel, vSex);
    }

    void OpenUIOnCall_AddFriend(bool bSync, params object[] vParam)
    {
        // Each value is turned back from its ToString form, which relies on the order used in
        // PreAddOrDelFriend; bool.Parse accepts the "True" or "False" text that bool.ToString
        // gives.
        string vName_0 = vParam[0].ToString();
        int nMenPai_1 = int.Parse(vParam[1].ToString());
        int nLevel_2 = int.Parse(vParam[2].ToString());
        long lGuid_3 = long.Parse(vParam[3].ToString());
        bool bAddOrDel_4 = bool.Parse(vParam[4].ToString());
        int vSex_5 = int.Parse(vParam[5].ToString());
        CEventManager.Instance.FireEvent(EEventType.Event_AddOrDelPanel, vName_0, nMenPai_1, nLevel_2, lGuid_3, bAddOrDel_4, vSex_5);
    }
    #endregion
}
