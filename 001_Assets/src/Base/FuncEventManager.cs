/*
 * Tracks pending function events for the player in several collections: a cache queue filled by
 * AddCacheEventQueue, a current list and a wait list that callers fill and query, and a new-event
 * queue that holds at most one unit per event type. Updates to invites and activities edit units
 * already in the current list and announce each change through CEventManager, mostly with
 * Event_UpdateCurEvent. Event_FindEventUnit is fired when an invite unit is left with no entries.
 * CheckNewEventQueue runs a set of player-state checks, and each of them may queue new units.
 * Separately, one leave-copy-scene action can be stored with SetLeaveCopySceneEvent and run once
 * by ExcetueLeaveEvent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Games.Events;
using Games.Item;
using Shark;
using Games.GlobeDefine;
using GUITextureUtilNamespace;
using Sharks;

public partial class FuncEventManager
{
	/// <summary>
	/// Creates every collection up front so the collection properties never return null; no leave
	/// action is pending at the start.
	/// </summary>
	public FuncEventManager()
    {
        m_CacheEventQueue = new Queue<EventUnit>();
        m_WaitEventList = new List<EventUnit>();
        m_CurEventList = new List<EventUnit>();
        m_NewCacheEventQueue = new Queue<EventUnit>();
        m_LeaveCopySceneEventUnit = null;
    }

    #region [   Atr.   ]

    public List<EventUnit> CurEventList
    {
        get { return m_CurEventList; }
    }

    public Queue<EventUnit> CacheEventQueue
    {
        get { return m_CacheEventQueue; }
    }

    public List<EventUnit> WaitEventQueue
    {
        get { return m_WaitEventList; }
    }

    public EventUnit CacheEventUnitData
    {
        get { return m_CacheEventUnitData; }
        set { m_CacheEventUnitData = value; }
    }

    public int CacheActivityID
    {
        get;
        set;
    }

    public Queue<EventUnit> NewCacheEventQueue
    {
        get { return m_NewCacheEventQueue; }
    }

    #endregion

    #region [   Public Method.   ]
    /// <summary>
    /// Besides the current list, this also scans the cache queue first, so a type counts as present
    /// if it waits in either place.
    /// </summary>
    public bool IsContainsCurList(int nType)
    {
        Queue<EventUnit> vCacheQueue = m_CacheEventQueue;
        foreach(EventUnit vData in vCacheQueue)
        {
            if (vData.EventType == nType)
            {
                return true;
            }
        }

        for (int i = 0; i < m_CurEventList.Count; ++i)
        {
            if (m_CurEventList[i].EventType == nType)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsContainsWaitList(int nType)
    {
        for (int i = 0; i < m_WaitEventList.Count; ++i)
        {
            if (m_WaitEventList[i].EventType == nType)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Walks backwards and stops at the first hit, so only the last unit of that type is removed;
    /// the cache queue is left untouched.
    /// </summary>
    public void RemoveCurList(int nType)
    {
        if (m_CurEventList.Count > 0)
        {
            for (int i = m_CurEventList.Count - 1; i >= 0; --i)
            {
                if (m_CurEventList[i].EventType == nType)
                {
                    m_CurEventList.RemoveAt(i);
                    break;//这边不用删除队列
                }
            }
        }
    }

    /// <summary>
    /// Applies the new data to every current unit whose EventType matches, then fires
    /// Event_UpdateCurEvent with that unit; vParam[0] must hold the message or ID that the type
    /// expects.
    /// </summary>
    public void UpdateCurList_Common(int nType, params object[] vParam)
    {
        for(int i = 0; i < m_CurEventList.Count; ++i)
        {
            EventUnit vUnit = m_CurEventList[i];
            if(vUnit.EventType == nType)
            {
                switch(nType)
                {
                    case (int)EFunEventType.GroupInvite:
                        {
                            // An incoming team invite replaces older entries that share its sender
                            // GUID (when both carry one), its user GUID or its team ID; the
                            // reverse loop keeps indices valid while removing, and the new invite
                            // is then appended at the end.
                            Shark.GC_TeamInvite vMsg = vParam[0] as Shark.GC_TeamInvite;
                            for (int j = vUnit.TeamDataList.Count - 1; j >= 0; --j)
                            {
                                Shark.GC_TeamInvite vTeamMsg = vUnit.TeamDataList[j];

                                if(vTeamMsg.SenderGuidSpecified && vMsg.SenderGuidSpecified && vTeamMsg.SenderGuid == vMsg.SenderGuid)
                                {
                                    vUnit.TeamDataList.RemoveAt(j);
                                }
                                else if(vTeamMsg.UserGuid == vMsg.UserGuid)
                                {
                                    vUnit.TeamDataList.RemoveAt(j);
                                }
                                else if(vTeamMsg.TeamId == vMsg.TeamId)
                                {
                                    vUnit.TeamDataList.RemoveAt(j);
                                }
                            }
                            m_CurEventList[i].TeamDataList.Add(vParam[0] as Shark.GC_TeamInvite);
                            CEventManager.Instance.FireEvent(EEventType.Event_UpdateCurEvent, m_CurEventList[i]);
                            CEventManager.Instance.FireEvent(EEventType.Event_UpdateInviteList);
                        }
                        break;
                    case (int)EFunEventType.GuildInvite:
                        {
                            // At most one older entry with the same player and guild IDs is
                            // removed, so a repeated invite moves to the end of the list instead
                            // of appearing twice.
                            Shark.GC_InviteGuildToPlayer_Ret vMsg = vParam[0] as Shark.GC_InviteGuildToPlayer_Ret;
                            for (int j = 0; j < m_CurEventList[i].GuildDataList.Count; ++j)
                            {                                
                                Shark.GC_InviteGuildToPlayer_Ret vNumber = m_CurEventList[i].GuildDataList[j];
                                if (vMsg.PlayerId == vNumber.PlayerId && vMsg.GuildId == vNumber.GuildId)
                                {
                                    m_CurEventList[i].GuildDataList.RemoveAt(j);
                                    break;
                                }
                            }
                            m_CurEventList[i].GuildDataList.Add(vParam[0] as Shark.GC_InviteGuildToPlayer_Ret);
                            CEventManager.Instance.FireEvent(EEventType.Event_UpdateCurEvent, m_CurEventList[i]);
                            CEventManager.Instance.FireEvent(EEventType.Event_UpdateInviteList);
                        }
                        break;
                    case (int)EFunEventType.Activity:
                        {
                            // Parsing ToString accepts either a number or a numeric string, so
                            // 1005 and "1005" both store 1005; any other text throws
                            // FormatException.
                            int vActivityID = int.Parse(vParam[0].ToString());
                            m_CurEventList[i].AcitivityID = vActivityID;
                            CEventManager.Instance.FireEvent(EEventType.Event_UpdateCurEvent, m_CurEventList[i]);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Removes the given invite from the first GroupInvite unit in the current list and stops
    /// there; when that unit's list becomes empty, Event_FindEventUnit is also fired with the type.
    /// </summary>
    public void UpdateCurList_Team(Shark.GC_TeamInvite vMsg)
    {
        for(int i = 0; i < m_CurEventList.Count; ++i)
        {
            if(m_CurEventList[i].EventType == (int)EFunEventType.GroupInvite)
            {
                List<Shark.GC_TeamInvite> vDataList = m_CurEventList[i].TeamDataList;
                for (int j = 0; j < vDataList.Count; ++j)
                {
                    // Compared with == rather than by IDs, so the entry must equal vMsg under that
                    // type's equality.
                    if(vDataList[j] == vMsg)
                    {
                        vDataList.RemoveAt(j);
                        break;
                    }
                }
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateCurEvent, m_CurEventList[i]);
                if (vDataList.Count == 0)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunEventType.GroupInvite);
                }

                
                return;
            }
        }
    }

    /// <summary>
    /// Works like UpdateCurList_Team but matches by GuildId; scanning from the end means the last
    /// entry for that guild is removed when several exist.
    /// </summary>
    public void UpdateCurList_Guild(Shark.GC_InviteGuildToPlayer_Ret vMsg)
    {
        for (int i = 0; i < m_CurEventList.Count; ++i)
        {
            if (m_CurEventList[i].EventType == (int)EFunEventType.GuildInvite)
            {
                List<Shark.GC_InviteGuildToPlayer_Ret> vDataList = m_CurEventList[i].GuildDataList;
                for (int j = vDataList.Count - 1; j >= 0; --j)
                {

                    if(vDataList[j].GuildId == vMsg.GuildId)
                    {
                        vDataList.RemoveAt(j);
                        break;
                    }
                }
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateCurEvent, m_CurEventList[i]);
                if (vDataList.Count == 0)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunEventType.GuildInvite);
                }
               return;

            }
        }
    }

    /// <summary>
    /// Empties the invite list of the first GroupInvite unit and fires both events even if the list
    /// was already empty; the unit itself stays in the current list.
    /// </summary>
    public void CleanUpListTeamInvite()
    {
        for(int i = 0; i < m_CurEventList.Count; ++i)
        {
            if (m_CurEventList[i].EventType == (int)EFunEventType.GroupInvite)
            {
                List<Shark.GC_TeamInvite> vDataList = m_CurEventList[i].TeamDataList;
                if(vDataList != null)
                {
                    vDataList.Clear();
                }

                CEventManager.Instance.FireEvent(EEventType.Event_UpdateCurEvent, m_CurEventList[i]);
                CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunEventType.GroupInvite);
                return;
            }
        }
    }

    #endregion

    /// <summary>
    /// Merges vData's invite entries into every wait-list unit of the same type, appending without
    /// removing duplicates; Arena and other types change nothing, and vData is not added when no
    /// unit matches.
    /// </summary>
    public void UpdateWaitListe(EventUnit vData)
    {
        for(int i = 0; i < m_WaitEventList.Count; ++i)
        {
            if(m_WaitEventList[i].EventType == vData.EventType)
            {
                int vEventType = vData.EventType;
                switch (vEventType)
                {
                    case (int)EFunEventType.Arena:
                        break;
                    case (int)EFunEventType.GroupInvite:
                        {
                            List<Shark.GC_TeamInvite> vDataList = vData.TeamDataList;
                            for (int j = 0; j < vDataList.Count; ++j)
                            {
                                m_WaitEventList[i].TeamDataList.Add(vDataList[j]);
                            }
                        }
                        break;
                    case (int)EFunEventType.GuildInvite:
                        {
                            List<Shark.GC_InviteGuildToPlayer_Ret> vDataList = vData.GuildDataList;
                            for (int j = 0; j < vDataList.Count; ++j)
                            {
                                m_WaitEventList[i].GuildDataList.Add(vDataList[j]);
                            }
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Builds a fresh unit and enqueues it even if a unit of the same type is already queued;
    /// passing null for vParam leaves only the type set, and otherwise the invite and activity
    /// types need vParam[0] to exist.
    /// </summary>
    public void AddCacheEventQueue(int nType, params object[] vParam)
    {
        EventUnit vData = new EventUnit();
        vData.EventType = nType;

        if(vParam != null)
        {
            switch(nType)
            {
                case (int)EFunEventType.Arena:
                    break;
                case (int)EFunEventType.PVP:
                    break;
                case (int)EFunEventType.GroupInvite:
                    vData.TeamDataList.Add(vParam[0] as Shark.GC_TeamInvite);
                    break;
                case (int)EFunEventType.GuildInvite:
                    vData.GuildDataList.Add(vParam[0] as Shark.GC_InviteGuildToPlayer_Ret);
                    break;
                case (int)EFunEventType.Activity:
                    int vActivityID = int.Parse(vParam[0].ToString());
                    vData.AcitivityID = vActivityID;
                    break;
                default:
                    break;
            }
            
        }
        m_CacheEventQueue.Enqueue(vData);
    }

    public void AddWaitEventList(EventUnit vData)
    {
        m_WaitEventList.Add(vData);
    }

    /// <summary>
    /// Removes and returns the oldest wait-list unit; the list must not be empty, because reading
    /// index 0 of an empty list throws ArgumentOutOfRangeException.
    /// </summary>
    public EventUnit DequeueWaitEventList()
    {
        EventUnit vData = m_WaitEventList[0];
        m_WaitEventList.RemoveAt(0);
        return vData;
    }

    /// <summary>
    /// Keeps at most one unit per EventType: a unit whose type is already queued is dropped, not
    /// merged. For example, when CheckShouHu queues two Guard units, only the first reaches the
    /// queue.
    /// </summary>
    public void AddNewEventQueue(EventUnit vData)
    {
        bool bIsAdd = false;
        Queue<EventUnit> vCacheQueue = m_NewCacheEventQueue;
        foreach (EventUnit vUnit in vCacheQueue)
        {
            if(vUnit.EventType == vData.EventType)
            {
                bIsAdd = true;
                break;
            }
        }
        if(!bIsAdd)
        {
            m_NewCacheEventQueue.Enqueue(vData);
        }
    }

    public bool IsContainsNewQueue(int nType)
    {
        Queue<EventUnit> vCacheQueue = m_NewCacheEventQueue;
        foreach (EventUnit vData in vCacheQueue)
        {
            if (vData.EventType == nType)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stores the message on the first queued unit of that type and stops; only BackHouseTunShi
    /// carries data here, and nothing is queued when no unit matches.
    /// </summary>
    public void UpdateNewQueue(int nType, params object[] vParam)
    {
        Queue<EventUnit> vCacheQueue = m_NewCacheEventQueue;
        foreach (EventUnit vUnit in vCacheQueue)
        {
            if (vUnit.EventType == nType)
            {
                switch (nType)
                {
                    case (int)EFunEventType.BackHouseTunShi:
                        Shark.GC_EquipTunSHiByGuaJi_Ret vMsg = vParam[0] as Shark.GC_EquipTunSHiByGuaJi_Ret;
                        vUnit.GuaJiTunShiData = vMsg;
                        break;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Each check adds units only through AddNewEventQueue, so this call order is the order in
    /// which units enter the queue; IsInit only gates the VIP expiry check.
    /// </summary>
    public void CheckNewEventQueue(bool IsInit = false)
    {
        CheckGuJiEvene();//登录检查挂机事件
        CheckMedicne();//体力
        CheckShouHu();//守护检查
        CheckFindReward();
        CheckVIPExpires(IsInit);//检查VIP 过期
    }

    public void CheckGuJiEvene()
    {
        // Both limits are strict: level 61 with 59 minutes queues GuaJi, while level 60 or 60
        // minutes does not. nIndexShouhu is -1 because only Guard units carry an item ID.
        if (GameManager.gameManager.PlayerDataPool.OCMinutes < 60) //挂机时间小于1h
        {
            if(GameManager.gameManager.PlayerDataPool.AttrData.Level > 60)
            {
                EventUnit vData = new EventUnit();
                vData.EventType = (int)EFunEventType.GuaJi;
                vData.nIndexShouhu = -1;
                AddNewEventQueue(vData);
            }
            
        }
    }

    public void CheckVIPExpires(bool IsShowVIPExpires)
    {
        if (!IsShowVIPExpires)
        {
            return;
        }
        PlayerData vPlayerData = GameManager.gameManager.PlayerDataPool;
        // Queues VipExpires only when VIP level is now 0, VIP time and old VIP level are nonzero,
        // and the mission flag is set; clearing the flag afterwards means the tip is queued once
        // until that flag is set again.
        if (vPlayerData.VipLvl == 0 && vPlayerData.VipTime != 0L && vPlayerData.OldVipLvl != 0 
            && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.VipExpiresTip))
        {
            EventUnit vData = new EventUnit();
            vData.EventType = (int)EFunEventType.VipExpires;
            vData.nIndexShouhu = -1;
            AddNewEventQueue(vData);
            GameManager.gameManager.MissionManager.Missions.SetMissionFlagById(EMissionFlagId.VipExpiresTip, false);
        }
    }

    public void CheckMedicne()
    {
        // Returns early below level 20 or while the DaGuai auto-play setting is open; otherwise
        // holding fewer than 10 of the item, for example 9, queues a Shouwei unit.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 20)
        {
            return;
        }
        if (GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.EGJGST_DaGuai))
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102000001) < 10)
        {
            EventUnit vData = new EventUnit();
            vData.EventType = (int)EFunEventType.Shouwei;
            vData.nIndexShouhu = -1;
            AddNewEventQueue(vData);
        }
    }

    public void CheckFindReward()
    {
        // Checks the 29 mission data IDs from 751 to 779 and counts those whose value modulo 100
        // is above zero; for example 203 counts and 300 does not. Three or more counted IDs queue
        // Findbaobei.
        int count = 0;
        for(int i = 751; i < 780;++i)
        {
            if(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)i) % 100 > 0)
            {
                count += 1;//已经寻找指定次数的宝贝
            }
        }
        if(count >= 3)
        {
            //发可寻宝贝事件
            EventUnit vData = new EventUnit();
            vData.EventType = (int)EFunEventType.Findbaobei;
            vData.nIndexShouhu = -1;
            AddNewEventQueue(vData);
        }
    }

    public void CheckShouHu()
    {
        // Picks at most one expired item ID from each of two pairs, 110010043/110010053 and
        // 110010063/110010073, and queues a Guard unit carrying it. The value -1 blocks a pair: an
        // unexpired copy of either ID, in the backpack or the equip pack, cancels it, and an
        // expired item found after the block cannot clear it.
        int vPackIndexID = 0;
        int vEquipIndexID = 0;
        List<CItem> vList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        for (int i = 0; i < vList.Count; i++)
        {
            CItem item = vList[i];
            if(item.ActiveTime != -1 && item.IsEquipMent())
            {
                if(item.ActiveTime < ServerTimeHelper.CurServerTime)
                {
                    // Within a pair the higher ID wins whatever the order: an expired 110010043 is
                    // taken only while nothing is recorded, but 110010053 overwrites, so 110010043
                    // then 110010053 gives 110010053, and 110010053 then 110010043 also stays
                    // 110010053.
                    if(110010043 == item.ItemId && vPackIndexID == 0 && vPackIndexID != -1)
                    {
                        vPackIndexID = item.ItemId;
                    }
                    else if(110010053 == item.ItemId && vPackIndexID != -1)
                    {
                        vPackIndexID = item.ItemId;
                    }
                    else if(110010063 == item.ItemId && vEquipIndexID == 0 && vEquipIndexID != -1)
                    {
                        vEquipIndexID = item.ItemId;
                    }
                    else if(110010073 == item.ItemId && vEquipIndexID != -1)
                    {
                        vEquipIndexID = item.ItemId;
                    }

                }
                else
                {
                    // Backpack items that have not yet expired block their pair.
                    if(110010043 == item.ItemId || 110010053 == item.ItemId)
                    {
                        vPackIndexID = -1;
                    }
                    if(110010063 == item.ItemId || 110010073 == item.ItemId)
                    {
                        vEquipIndexID = -1;
                    }
                }
            }
        }

        // Equipped items are checked only for still being active; any active item of a pair blocks
        // it, even when an expired copy was recorded from the backpack.
        vList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for(int i = 0; i < vList.Count; ++i)
        {
            CItem item = vList[i];
            if(item.ActiveTime >= ServerTimeHelper.CurServerTime)
            {
                if(item.ItemId == 110010053 || item.ItemId == 110010043)
                {
                    vPackIndexID = -1;
                }
            }

            if(item.ActiveTime >= ServerTimeHelper.CurServerTime)
            {
                if(item.ItemId == 110010063 || item.ItemId == 110010073)
                {
                    vEquipIndexID = -1;
                }
            }
        }
        // 0 means no expired item of the pair was found and -1 means the pair is blocked; both
        // pairs share the Guard type, so if both qualify AddNewEventQueue keeps only the first.
        if(vPackIndexID != 0 && vPackIndexID != -1)
        {
            if(vPackIndexID == 110010043 || vPackIndexID == 110010053)
            {
                //抛出守护失效时间点
                EventUnit vData = new EventUnit();
                vData.EventType = (int)EFunEventType.Guard;
                vData.nIndexShouhu = vPackIndexID;
                AddNewEventQueue(vData);
            }
        }
        if(vEquipIndexID != 0 && vEquipIndexID != -1)
        {
            if(vEquipIndexID == 110010063 || vEquipIndexID == 110010073)
            {
                //抛出时间点
                EventUnit vData = new EventUnit();
                vData.EventType = (int)EFunEventType.Guard;
                vData.nIndexShouhu = vEquipIndexID;
                AddNewEventQueue(vData);
            }
        }
        
    }

    //设置离开副本事件
    public void SetLeaveCopySceneEvent(ELeaveCopySceneEventType eType, params object[] vParams)
    {
        // Only Activity leave actions are stored and other types are ignored; a new Activity call
        // replaces any pending one, so only the last is kept.
        if(ELeaveCopySceneEventType.Activity == eType)//如果为离开活动事件
        {
            LeaveCopySceneEventUnit vLeaveEventUnit = new LeaveCopySceneEventUnit();
            vLeaveEventUnit.LeaveType = eType;
            vLeaveEventUnit.ActivityID = int.Parse(vParams[0].ToString());
            m_LeaveCopySceneEventUnit = vLeaveEventUnit;
        }
    }

    //离开场景事件
    public void ExcetueLeaveEvent()
    {
        // Runs the pending action at most once: the stored unit is cleared after the switch
        // whether or not the activity ID was found.
        if(m_LeaveCopySceneEventUnit != null)
        {
            ELeaveCopySceneEventType eType = m_LeaveCopySceneEventUnit.LeaveType;
            switch(eType)
            {
                case ELeaveCopySceneEventType.Activity:
                    Shark.FB_ActivityBase vData = FB_ActivityBaseProvider.Instance.GetDataById(m_LeaveCopySceneEventUnit.ActivityID);
                    if(null != vData)
                    {
                        ActivityUtils.ActivityOnClick(vData);
                    }
                    break;
            }

            m_LeaveCopySceneEventUnit = null;//清空数据
        }
    }

    #region [   Private Property.   ]
    /// <summary>
    /// One unit per EventType, which AddNewEventQueue enforces.
    /// </summary>
    private Queue<EventUnit> m_NewCacheEventQueue;//新缓存队列；  //对外是明显的
    private EventUnit m_CacheEventUnitData;                 //收集事件时候缓存的数据；
    /// <summary>
    /// Filled by AddCacheEventQueue and also searched by IsContainsCurList.
    /// </summary>
    private Queue<EventUnit> m_CacheEventQueue;        // 还没通知策划的队列
    private List<EventUnit> m_WaitEventList;                //等待队列
    private List<EventUnit> m_CurEventList;                 //当前队列
    /// <summary>
    /// Null means no leave action is pending; set by SetLeaveCopySceneEvent and cleared by
    /// ExcetueLeaveEvent.
    /// </summary>
    private LeaveCopySceneEventUnit m_LeaveCopySceneEventUnit; //离开地图执行事件
    #endregion
}

/// <summary>
/// Pairs an int EventType, compared against EFunEventType values, with the data that type carries:
/// invite lists, an activity ID, GuaJiTunShiData, or an item ID in nIndexShouhu.
/// </summary>
public class EventUnit
{
    private int m_EventType;
    private List<Shark.GC_TeamInvite> m_TeamDataList;
    private List<Shark.GC_InviteGuildToPlayer_Ret> m_GuildDataList;

    /// <summary>
    /// Both lists are created here, so callers can add to them without null checks.
    /// </summary>
    public EventUnit()
    {
        m_TeamDataList = new List<GC_TeamInvite>();
        m_GuildDataList = new List<GC_InviteGuildToPlayer_Ret>();
    }

    #region [   public atr.   ]
    public List<Shark.GC_TeamInvite> TeamDataList
    {
        get { return m_TeamDataList; }
    }

    public List<Shark.GC_InviteGuildToPlayer_Ret> GuildDataList
    {
        get { return m_GuildDataList; }
    }

    public Shark.GC_EquipTunSHiByGuaJi_Ret GuaJiTunShiData
    {
        get;
        set;
    }

    public int EventType
    {
        get { return m_EventType; } set { m_EventType = value; }
    }

    public int AcitivityID
    {
        get;
        set;
    }

    /// <summary>
    /// Holds the item ID for Guard units; the checks in FuncEventManager set -1 for every other
    /// unit they create.
    /// </summary>
    public int nIndexShouhu
    {
        get;
        set;
    }

    #endregion
}
