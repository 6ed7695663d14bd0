/*
 * Keeps a pool of top-right activity buttons and the drop-down lists that hang off some of them. A
 * refresh runs on enable, every 60 seconds while the menu is open, and on several events. In each
 * refresh, dozens of Add* and Check* methods add or remove one activity row in m_RunTimeDataList,
 * based on server config time windows, function-open bits and player data. SetDropBtn then moves
 * drop-list children out of that list into the drop grid. After sorting by SortWeight,
 * UpdateActivityList binds each row that should show to a pooled ActivityMenuItem in slot order. A
 * pooled item is free when it is parked at y == 5000, and every lookup relies on that marker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using hotfix.FB;

public class TopRightActivityMenuUILogic : ComponentBase
{
    /// <summary>
    /// Number of items created up front in Awake. GetMenuItem calls AddMenuItem when no parked item
    /// is free, so this is only the starting pool size, not a limit.
    /// </summary>
    private const int MAX_MENUITEM = 10;

    private GameObject m_MenuRoot;
    private GameObject m_ItemRoot;
    private Transform m_DropPanel;
    private GameObject m_DropListRoot;
    private UISprite m_DropBgSprite;
    private UIGrid m_DropGrid;
    private List<ActivityMenuItem> m_ActivityMenuList;
    /// <summary>
    /// Rows that passed AddYunYingActivityId on the current refresh. AddYunYingActivity clears and
    /// rebuilds it each time, so rows whose window has closed drop out.
    /// </summary>
    private List<FB_ActivityBase> m_YunYingActivityList;
    /// <summary>
    /// Scratch list. OnOpenMenu and OnCloseMenu fill it with the rows whose items should tween, and
    /// StartTweenEffect then reads it.
    /// </summary>
    private List<FB_ActivityBase> m_TmpDataList;
    /// <summary>
    /// Server-configured entries built by InitConfigVar. ResetConfigVar sets it to null in
    /// OnDisable, so CheckConfigAcBaseMenu skips them until the next OnEnable.
    /// </summary>
    private List<AcBaseMenu> m_AcBaseMenuList;
    /// <summary>
    /// Static, so all instances share it, and InitDropData replaces it. It holds the child IDs
    /// currently shown in the drop grid, and UpdateActivityList leaves those IDs out of the main
    /// bar.
    /// </summary>
    private static List<int> m_DropOpendedID;
    /// <summary>
    /// Every child ID named by any parent in m_DropMenuID, gathered once in InitDropData.
    /// SetDropBtn uses it to spot drop children among the runtime rows.
    /// </summary>
    private List<int> m_InitDropListID;
    /// <summary>
    /// Number of children made visible by the last OnShowDropList, afterwards rounded up to a whole
    /// number of rows of three.
    /// </summary>
    private int m_DropListItemCount;
    /// <summary>
    /// Rows that SetDropBtn moved into the grid, in runtime order. Index i here is bound to grid
    /// child i.
    /// </summary>
    private List<FB_ActivityBase> m_DropDataList;
    /// <summary>
    /// Items bound to the grid children. Update ticks them once a second and OnShowDropList shows
    /// or hides them.
    /// </summary>
    private List<ActivityMenuItem> m_DropObjList;
    /// <summary>
    /// Parent item whose drop list is open, or null. A second click on the same parent closes the
    /// list instead of reopening it.
    /// </summary>
    private ActivityMenuItem m_ShowDropRootItem;
    /// <summary>
    /// Parent clicked while another drop list was still visible. OnFinished opens its list once the
    /// closing tween has ended.
    /// </summary>
    private ActivityMenuItem m_CacheItem;
    private DropListAnchors m_CacheAnchors;
    private TweenAlpha m_TwAlpha;
    private TweenPosition m_TwPos;
    /// <summary>
    /// Direction of the last PlayTween call, so it is true while the list is opening or open.
    /// CloseDropList reverses the tween when this is set, even if the root is not active yet.
    /// </summary>
    private bool m_Forward;
    /// <summary>
    /// Time.time of the next minute check. It starts at 0, so the first frame with the menu open
    /// runs the check at once.
    /// </summary>
    private float m_fLastMinute;
    /// <summary>
    /// Time.time at which items next get their once-per-second Update.
    /// </summary>
    private float mNextUpdateTime;

	/// <summary>
	/// Shortcut to the player's ActivityTimeManager. JugleHasYunYingAct uses it for the exchange
	/// shop group.
	/// </summary>
	private ActivityTimeManager ActivityTimeManage
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.ActivityTimeManager;
		}
	}

	/// <summary>
	/// Creates the working lists and picks the widgets out of the inspector list by
	/// EInspector_ToplifeMenuUI index. It must run before InitDropData, which hides m_DropListRoot.
	/// m_RunTimeDataList is created here, although its field is declared near the end of the class.
	/// </summary>
	private void InitInspector()
    {
        m_ActivityMenuList = new List<ActivityMenuItem>();
        m_RunTimeDataList = new List<FB_ActivityBase>();
		m_YunYingActivityList = new List<FB_ActivityBase>();
		m_TmpDataList = new List<FB_ActivityBase>();
		List<GameObject> vList = GetAttrList().m_lstGameObj;
        m_MenuRoot = vList[(int)EInspector_ToplifeMenuUI.MenuRoot];
        m_ItemRoot = vList[(int)EInspector_ToplifeMenuUI.ItemRoot];
        m_DropPanel = vList[(int)EInspector_ToplifeMenuUI.DropPanel].transform;
        m_DropListRoot = vList[(int)EInspector_ToplifeMenuUI.DropListRoot];
        m_DropBgSprite = vList[(int)EInspector_ToplifeMenuUI.DropBgSprite].GetComponent<UISprite>();
        m_DropGrid = vList[(int)EInspector_ToplifeMenuUI.DropGrid].GetComponent<UIGrid>();

    }

    /// <summary>
    /// Parent activity IDs whose buttons open a drop list. InitDropData reads their DropBtnIDList
    /// to learn the children. SetDropBtn lists or recycles each parent depending on whether any of
    /// its children are open.
    /// </summary>
    public static List<int> m_DropMenuID = new List<int> { 8000, 8001, 8002, 8003, 8004 };

    /// <summary>
    /// The order matters: widgets first, then drop data, then the ten pooled items, then OnEnable.
    /// The first EvenyMinuteCheck inside OnEnable needs the pool and the drop lists. OnEnable runs
    /// while m_First is still true, so the rows found on that first pass do not play the first-open
    /// tween.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        InitDropData();
        m_RunTimeDataList.Clear();
        // The pool is filled before any data exists; every new item waits parked at (5000,5000)
        // until GetMenuItem hands it out.
        for (int i = 0; i < MAX_MENUITEM; i++)
        {
            AddMenuItem();
        }
        OnEnable();
        // Registers a per-frame update timer with the base class.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

	/// <summary>
	/// Instantiates ItemRoot under MenuRoot, adds or fetches the ActivityMenuItem component and
	/// adds it to the pool. It then parks the item at (5000,5000), the position GetMenuItem treats
	/// as free.
	/// </summary>
	private ActivityMenuItem AddMenuItem()
	{
		GameObject vNewItem = NGUITools.AddChild(m_MenuRoot, m_ItemRoot);
		ActivityMenuItem vScript = CheckAndAddComp<ActivityMenuItem>(vNewItem, true, null);
		m_ActivityMenuList.Add(vScript);
		vNewItem.transform.localPosition = new Vector3(5000,5000,0);
		return vScript;
	}

	/// <summary>
	/// Does nothing while the menu is closed. While open, it checks each frame for clicks outside
	/// an open drop list, runs EvenyMinuteCheck every 60 seconds, and once per second calls Update
	/// on each item that has data, drop-grid items first.
	/// </summary>
	public override void Update()
    {
        if(m_IsOpen == false)
        {
            return;
        }
        // An open parent or a visible drop root both mean that a click elsewhere should close the
        // list.
        if(m_ShowDropRootItem != null || m_DropListRoot.activeSelf)
        {
            CheckToClose();
        }
        if (m_fLastMinute < Time.time)
        {
            // The next check is scheduled from the current time rather than the previous target,
            // so time spent closed does not trigger catch-up checks.
            m_fLastMinute = Time.time + 60.0f;
            EvenyMinuteCheck();
        }
		if (mNextUpdateTime < Time.time)
		{
            mNextUpdateTime = Time.time + 1f;
            // Items in the grid are updated even while their list is hidden, as long as they have
            // data.
            foreach (ActivityMenuItem item in m_DropObjList)
            {
                if (item.ActivityData != null)
                {
                    item.Update();
                }
            }
			foreach (ActivityMenuItem item in m_ActivityMenuList)
			{
				if (item.ActivityData != null)
				{
					item.Update();
				}
			}
		}
    }

    /// <summary>
    /// Runs one check before subscribing so the bar is filled right away, then clears m_First. From
    /// then on, rows that newly appear play their first-open tween. InitConfigVar runs last, so the
    /// configured entries are only evaluated from the next check onward.
    /// </summary>
    public override void OnEnable()
    {
        EvenyMinuteCheck();
        m_First = false;
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateActivityMenu, EvenyMinuteCheck);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdatePreActivityMenu, PreviewCheck);
		CEventManager.Instance.RegisterEvent<ActivityMenuItem>(EEventType.Event_RecyleActivityMenu, RecycleItem);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnMenuOpen, OnOpenMenu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnMenuClose, OnCloseMenu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnGCServerConfigBack, RefreshConfigVar);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateActivityMenuRedPoint, UpdateActivityMenuRedPoint);
        CEventManager.Instance.RegisterEvent<ActivityMenuItem, DropListAnchors>(EEventType.Event_TopRightDropListBtn, OnShowDropList);
        InitConfigVar();
    }

    /// <summary>
    /// Unsubscribes each handler that OnEnable subscribed, with the same event types and delegates.
    /// It then nulls the configured list so CheckConfigAcBaseMenu skips it while disabled.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateActivityMenu, EvenyMinuteCheck);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdatePreActivityMenu, PreviewCheck);
        CEventManager.Instance.UnRegisterEvent<ActivityMenuItem>(EEventType.Event_RecyleActivityMenu, RecycleItem);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnMenuOpen, OnOpenMenu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnMenuClose, OnCloseMenu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnGCServerConfigBack, RefreshConfigVar);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateActivityMenuRedPoint, UpdateActivityMenuRedPoint);
        CEventManager.Instance.UnRegisterEvent<ActivityMenuItem, DropListAnchors>(EEventType.Event_TopRightDropListBtn, OnShowDropList);
        ResetConfigVar();
    }

    /// <summary>
    /// Reuses OnDisable so that the event handlers are removed when the component is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Only the first open event acts. It refreshes the list, then collects items that are placed,
    /// have data, are in their active time and are not IsStillShow, and plays their open effect.
    /// IsStillShow rows show even with the menu closed, so they are not tweened. Any drop list is
    /// closed whether or not the state changed.
    /// </summary>
    private void OnOpenMenu()
    {
        if (m_IsOpen == false)
        {
            m_IsOpen = true;
            EvenyMinuteCheck();
			m_TmpDataList.Clear();
			for (int i = 0; i < m_ActivityMenuList.Count; ++i)
			{
				ActivityMenuItem vMenu = m_ActivityMenuList[i];
				// y != 5000 means the item is bound and placed, not parked in the pool.
				if (vMenu.transform.localPosition.y != 5000 && vMenu.ActivityData != null && vMenu.IsActiveTime && !vMenu.ActivityData.IsStillShow)
				{
					m_TmpDataList.Add(vMenu.ActivityData);
				}
			}
			StartTweenEffect(true);
		}
        CloseDropList();
    }

    /// <summary>
    /// Mirror of OnOpenMenu. It collects the same kind of items and tweens them closed, leaving
    /// IsStillShow items alone. It also closes any drop list.
    /// </summary>
    private void OnCloseMenu()
    {
        if(m_IsOpen == true)
        {
            m_IsOpen = false;
            m_TmpDataList.Clear();           
            for (int i=0;i<m_ActivityMenuList.Count;++i)
            {
                ActivityMenuItem vMenu = m_ActivityMenuList[i];
                if (vMenu.transform.localPosition.y != 5000 && vMenu.ActivityData != null && vMenu.IsActiveTime && !vMenu.ActivityData.IsStillShow)
                {
                    m_TmpDataList.Add(vMenu.ActivityData);
                }
            }
            StartTweenEffect(false);
        }
		CloseDropList();
    }

	/// <summary>
	/// Each recorded row is looked up again by ID through GetMenuItem. On close, it ORs together
	/// the red-point state of every closed item and fires Event_SetActivityRedPointFlag with the
	/// result. With no recorded rows, neither direction does anything and no event fires.
	/// </summary>
	private void StartTweenEffect(bool bIsOpen)
	{
		if(bIsOpen)
		{
			if (m_TmpDataList.Count > 0)
			{
                for(int i=0;i< m_TmpDataList.Count;++i)
                {
                    ActivityMenuItem vItem = GetMenuItem(m_TmpDataList[i].ID);
                    if(vItem != null)
                    {
                        vItem.OnOpen();
                    }
                }
			}
		}
		else
		{
			if(m_TmpDataList.Count > 0)
			{
                bool isExistMenu = false;
                for(int i=0; i<m_TmpDataList.Count;++i)
                {
                    ActivityMenuItem vItem = GetMenuItem(m_TmpDataList[i].ID);
                    if(vItem != null)
                    {
                        vItem.OnClose();
                    }

                    if (vItem.GetRedPoint())
                    {
                        isExistMenu = true;
                    }
                }					
				CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetActivityRedPointFlag, isExistMenu);
			}
		}
	}

    /// <summary>
    /// Returns every row that CanInsertActivity accepts with type Entry_Time, except IDs 49 and 62.
    /// Unlike GetCurDayTimeLimitActivity, it applies no weekday or server-age filter.
    /// </summary>
    private List<FB_ActivityBase> GetTimeLimitActivity()
    {
        List<FB_ActivityBase> vList = new List<FB_ActivityBase>();
        List<FB_ActivityBase> vListData = FB_ActivityBaseProvider.Instance.ListData;
        for(int i=0;i<vListData.Count;++i)
        {
            FB_ActivityBase vData = vListData[i];
            if (ActivityUtils.CanInsertActivity(vData))
            {
                if (vData.ActivityType != (int)ETimeType.Entry_Time)
                {
                    continue;
                }
                if (vData.ID == 49 || vData.ID == 62)
                {
                    continue;
                }
                vList.Add(vData);
            }
        }

        return vList;
    }

    /// <summary>
    /// Builds the time-limited rows to show today. IDs 49 and 62 are always left out.
    /// Year_To_Minute_Can_Enter_Period rows need the other-world function and one slot whose begin
    /// and end triggers both pass. Entry_Time rows go through the server-age and weekday rules
    /// below. Rows of any other type are not returned.
    /// </summary>
    private List<FB_ActivityBase> GetCurDayTimeLimitActivity()
    {
        bool bSeverOpenedThreeDay = false;
        int nBranchServerId;
        int nOpenDay;
        // Fills nOpenDay and the branch server ID. The boolean result picks which Entry_Time rule
        // set applies below.
        bSeverOpenedThreeDay = ActivityUtils.SeverOpenedThreeDay(out nOpenDay, out nBranchServerId);
        List<FB_ActivityBase> vList = new List<FB_ActivityBase>();
        List<FB_ActivityBase> vListData = FB_ActivityBaseProvider.Instance.ListData;
        for (int i = 0; i < vListData.Count; ++i)
        {
            FB_ActivityBase vData = vListData[i];
            if (ActivityUtils.CanInsertActivity(vData))
            {
                if (vData.ID == 49 || vData.ID == 62)
                {
                    continue;
                }
                if (vData.ActivityType == (int)ETimeType.Year_To_Minute_Can_Enter_Period)
                {
                    if (!ActivityUtils.IsOpenOtherWorldFunc())
                    {
                        continue;
                    }

                    if (CheckType9CanAdd(bSeverOpenedThreeDay, vData, nOpenDay))
                    {
                        vList.Add(vData);
                    }
                    continue;
                }
                else if (vData.ActivityType == (int)ETimeType.Entry_Time)
                {
                    // The helper reports the server as past three days: IDs 47, 29 and 24 are
                    // hidden, fixed server-open rows must match the open day, and all other rows
                    // must match the weekday.
                    if (bSeverOpenedThreeDay)
                    {
                        if ((vData.ID == 47) || (vData.ID == 29) || (vData.ID == 24))
                        {
                            continue;
                        }
                        else if (ActivityUtils.SeverOpenedFixedAct(vData))
                        {
                            // The first open-time slot divided by 10000 gives the day number. A
                            // first slot of 30000 gives 3, so the row shows only when nOpenDay is
                            // 3.
                            if (nOpenDay == vData.GetOpenTimeList(0) / 10000)
                            {
                                //符合的时间条件
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            bool bFindHit = false;
                            // Scans the slots and skips -1 placeholders. Each slot divided by
                            // 10000 is compared with m_DayOfWeek, so 50930 matches Friday (5) and
                            // 70000 matches Sunday (7).
                            for (int j = 0; j < vData.OpenTimeListLength; j++)
                            {
                                if (vData.GetOpenTimeList(j) == -1)
                                {
                                    continue;
                                }
                                if (vData.GetOpenTimeList(j) / 10000 == m_DayOfWeek)
                                {
                                    bFindHit = true;
                                    break;
                                }
                            }
                            if (bFindHit)
                            {
                                //符合的时间条件
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // On a server the helper does not report as past three days, IDs 80, 81
                        // and 82 are never shown. Other rows use the same weekday rule as above.
                        if (vData.ID == 80 || vData.ID == 81 || vData.ID == 82)
                        {
                            //不显示
                            continue;
                        }
                        bool bFindHit = false;
                        for (int j = 0; j < vData.OpenTimeListLength; j++)
                        {
                            if (vData.GetOpenTimeList(j) == -1)
                            {
                                continue;
                            }
                            if (vData.GetOpenTimeList(j) / 10000 == m_DayOfWeek)
                            {
                                bFindHit = true;
                                break;
                            }
                        }
                        if (!bFindHit)
                        {
                            continue;
                        }
                    }
                    // Only Entry_Time rows that survived the filters above reach this add. Type 9
                    // rows are added in their own branch.
                    vList.Add(vData);
                }
            }
        }
        return vList;
    }

    /// <summary>
    /// Returns true at the first slot that is not -1, where TimeCheckHelp accepts both the begin
    /// value and the end value at the same index for the row's OpenTimeType. No such slot, or no
    /// slots at all, gives false.
    /// </summary>
    private bool CheckType9CanAdd(bool bSeverOpenedThreeDay, FB_ActivityBase vData, int nDay)
    {
        bool bFind = false;
        for (int j = 0; j < vData.OpenTimeListLength; j++)
        {
            if (vData.GetOpenTimeList(j) != -1)
            {
                if (true == TimeCheckHelp.Instance.IsTrigger_BeginTime((ETimeType)vData.OpenTimeType, vData.GetOpenTimeList(j)))
                {//已超过开启时间
                    if (true == TimeCheckHelp.Instance.IsTrigger_EndTime((ETimeType)vData.OpenTimeType, vData.GetEndTimeList(j)))
                    {
                        bFind = true;
                        break;
                    }
                }
            }
        }

        return bFind;
    }

    /// <summary>
    /// Linear search by ID in this refresh's operations rows. AddYunYingActivityId uses it so the
    /// same ID is not collected twice.
    /// </summary>
    private bool YunYingIsContains(int nActivityId)
    {
        for (int i = 0; i < m_YunYingActivityList.Count; i++)
        {
            if (m_YunYingActivityList[i].ID == nActivityId)
            {
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// Linear search by ID over the runtime list. Most Add* methods call it before adding, so those
	/// paths skip an ID that is already present.
	/// </summary>
	private bool IsContains(int nActivityID)
	{
		for (int i=0;i<m_RunTimeDataList.Count;++i)
		{
			if (m_RunTimeDataList[i].ID == nActivityID)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Main refresh. CurServerTime times 10000 is used as DateTime ticks, which are 100 ns each, so
	/// server time here is in milliseconds. DayOfWeek is remapped so Monday to Saturday stay 1 to 6
	/// and Sunday becomes 7, the numbering the open-time slots use.
	/// </summary>
	private void EvenyMinuteCheck()
	{
		DateTime vDateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		if (vDateTime.DayOfWeek == DayOfWeek.Sunday)
		{
			m_DayOfWeek = 7;
		}
		else
		{
			m_DayOfWeek = (int)vDateTime.DayOfWeek;
		}
		// Operations rows are refreshed first, including SetDropBtn. The time-limited rows below
		// are appended afterwards.
		CheckYunYingActivity();
		// With function bit 45 set, today's time-limited rows that IsCanJoinActivity accepts are
		// appended if not already present. Presence is checked by reference, not by ID.
		if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 45))
		{
            List<FB_ActivityBase> tFB_ActivityBaseList = GetCurDayTimeLimitActivity();
            for(int i=0;i< tFB_ActivityBaseList.Count;++i)
            {
                if(ActivityUtils.IsCanJoinActivity(tFB_ActivityBaseList[i].ID) && !m_RunTimeDataList.Contains(tFB_ActivityBaseList[i]))
                {
                    // Fired only when this row is newly added, not on every refresh while it stays
                    // listed.
                    if(tFB_ActivityBaseList[i].ID == (int)EActivityBaseID.ActivityFaGuoGongDian)
                    {
                        CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateGuildDinnerStageCount, true);
                    }
                    m_RunTimeDataList.Add(tFB_ActivityBaseList[i]);
                }
            }
		}
        // Ascending SortWeight. The order of this list becomes the slot order that
        // UpdateActivityList assigns.
        m_RunTimeDataList.Sort((left, right) => left.SortWeight - right.SortWeight);
        UpdateActivityList();
	}
    /// <summary>
    /// 提前预告活动
    /// </summary>
    public void PreviewCheck(int nId)
	{
		// Runs the same refresh as EvenyMinuteCheck, without the guild dinner event. It then also
		// adds the activity that LimitActivityBroadcast entry nId points at, even if the regular
		// checks did not add it, and rebuilds with the overload that flags one item.
		DateTime vDateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		if (vDateTime.DayOfWeek == DayOfWeek.Sunday)
		{
			m_DayOfWeek = 7;
		}
		else
		{
			m_DayOfWeek = (int)vDateTime.DayOfWeek;
		}
		CheckYunYingActivity();
		if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 45))
        {
            List<FB_ActivityBase> tFB_ActivityBaseList = GetCurDayTimeLimitActivity();
            for (int i = 0; i < tFB_ActivityBaseList.Count; ++i)
            {
                if (ActivityUtils.IsCanJoinActivity(tFB_ActivityBaseList[i].ID) && !m_RunTimeDataList.Contains(tFB_ActivityBaseList[i]))
                {
                    m_RunTimeDataList.Add(tFB_ActivityBaseList[i]);
                }
            }
        }
        // If the broadcast row or its target activity row is missing, info stays null.
        // Contains(null) is then false, so only the regular refresh happens and no item is
        // flagged.
        FB_LimitActivityBroadcast vFBCsv = FB_LimitActivityBroadcastProvider.Instance.GetDataById(nId);
        FB_ActivityBase info = vFBCsv != null ? FB_ActivityBaseProvider.Instance.GetDataById(vFBCsv.ActivityID) : null;

        if(vFBCsv != null && info != null && !m_RunTimeDataList.Contains(info))
        {
            m_RunTimeDataList.Add(info);
        }

        m_RunTimeDataList.Sort((left, right) => left.SortWeight - right.SortWeight);
        UpdateActivityList(info);
    }

	/// <summary>
	/// Gives consecutive slot numbers to the rows that show now: IsStillShow rows always, other
	/// rows only while the menu is open. Drop-list children are skipped because the grid shows
	/// them. Example: rows A (still), B, C (still) with the menu closed become A=0 and C=1, and B
	/// keeps whatever item it had.
	/// </summary>
	private void UpdateActivityList()
	{
        int nSequence = 0;
        for (int i = 0; i < m_RunTimeDataList.Count; i++)
        {
            FB_ActivityBase vData = m_RunTimeDataList[i];
            if (vData.IsStillShow || m_IsOpen)
            {
                if (!m_DropOpendedID.Contains(vData.ID))
                {
                    bool bFirst;
                    ActivityMenuItem vMenu = GetMenuItem(vData.ID, out bFirst);
                    vMenu.m_IsOpen = m_IsOpen;
                    vMenu.InitItem(vData, nSequence);
                    // Uses the non-short-circuit & with two bools. The tween plays only for an
                    // item newly taken from the pool after the first OnEnable finished.
                    if (!m_First & bFirst)
                    {
                        vMenu.PlayFirstOpenTween();
                    }
                    nSequence++;
                }
            }
        }
    }

    /// <summary>
    /// Used by PreviewCheck. The extra InitItem argument goes to the item whose slot number equals
    /// the target row's index in the list. Every newly taken item plays its first-open tween,
    /// whatever m_First is. This overload does not skip drop-list children.
    /// </summary>
    private void UpdateActivityList(FB_ActivityBase vActivityData)
    {
        int nEffTarget = -1;
        // A null or absent target keeps nEffTarget at -1, which no slot number can equal.
        if (m_RunTimeDataList.Contains(vActivityData))
            nEffTarget = m_RunTimeDataList.IndexOf(vActivityData);

        int nSequence = 0;
        for (int i = 0; i < m_RunTimeDataList.Count; i++)
        {
            FB_ActivityBase vData = m_RunTimeDataList[i];
            if (vData.IsStillShow || m_IsOpen)
            {
                bool bFirst;
                ActivityMenuItem vMenu = GetMenuItem(vData.ID, out bFirst);
                vMenu.m_IsOpen = m_IsOpen;
                if (nEffTarget == nSequence)
                {
                    vMenu.InitItem(vData, nSequence, true);
                }
                else
                {
                    vMenu.InitItem(vData, nSequence);
                }
                if (bFirst)
                {
                    vMenu.PlayFirstOpenTween();
                }
                nSequence++;
            }
        }
    }
    /// <summary>
    /// 获取节日菜单按钮
    /// </summary>
    private ActivityMenuItem GetMenuItem(int nActivityID)
	{
		// Always returns an item. It first looks for a placed item already showing this ID, then
		// for a parked item whose IsActiveTime is false, and only then creates a new pooled item.
		// A lookup for an ID that is not showing can therefore add one item to the pool when no
		// parked item is free.
		for (int i=0;i<m_ActivityMenuList.Count;++i)
		{
			ActivityMenuItem vMenu = m_ActivityMenuList[i];
			if (vMenu.transform.localPosition.y != 5000 && vMenu.ActivityData != null && vMenu.ActivityData.ID == nActivityID)
			{
				return vMenu;
			}
		}
		for (int i = 0; i < m_ActivityMenuList.Count; ++i)
		{
			ActivityMenuItem vMenu = m_ActivityMenuList[i];
			if (vMenu.transform.localPosition.y == 5000 && !vMenu.IsActiveTime)
			{
				return vMenu;
			}
		}
		return AddMenuItem();
	}

	/// <summary>
	/// Same search as GetMenuItem(int). bFirst becomes false only when an item was already showing
	/// this ID, so callers can tell a slot is being filled anew.
	/// </summary>
	private ActivityMenuItem GetMenuItem(int nActivityID, out bool bFirst)
	{
		bFirst = true;
		for (int i=0;i<m_ActivityMenuList.Count;++i)
		{
			ActivityMenuItem vMenu = m_ActivityMenuList[i];
			if (vMenu.transform.localPosition.y != 5000 && vMenu.ActivityData != null && vMenu.ActivityData.ID == nActivityID)
			{
				bFirst = false;
				return vMenu;
			}
		}
		for (int i = 0; i < m_ActivityMenuList.Count; ++i)
		{
			ActivityMenuItem vMenu = m_ActivityMenuList[i];
			if (vMenu.transform.localPosition.y == 5000 && !vMenu.IsActiveTime)
			{
				return vMenu;
			}
		}
		return AddMenuItem();
	}

    /// <summary>
    /// 活动回收
    /// </summary>
    public void RecycleItem(ActivityMenuItem vScript)
	{
		// Items without data are ignored, which covers parked items and fresh ones returned by
		// GetMenuItem. That is why callers may recycle whatever GetMenuItem hands back.
		if(vScript.ActivityData == null)
		{
			return;
		}
		int nID = vScript.ActivityData.ID;
		// ID 1000 is never recycled, so once added it keeps its item.
		if (nID == 1000)
		{
			return;
		}
		// Parks the item and removes every row with that ID from the runtime list. It clears the
		// binding so GetMenuItem can reuse the item, then re-sorts and rebinds so the remaining
		// slots close the gap.
		vScript.transform.localPosition = new Vector3(5000, 5000, 0);
		for(int i = m_RunTimeDataList.Count - 1;i>=0;i--)
		{
			if(m_RunTimeDataList[i].ID == nID)
			{
				m_RunTimeDataList.RemoveAt(i);
			}
		}
		vScript.ActivityData = null;
		m_RunTimeDataList.Sort((left, right) => left.SortWeight - right.SortWeight);
		UpdateActivityList();
	}
	/// <summary>
	/// Each call either adds its row when its conditions hold or recycles its item when they do
	/// not. Calls that return early leave any listed row as it is. CheckConfigAcBaseMenu adds the
	/// server-configured entries, and SetDropBtn runs last so it can move every drop child added
	/// above out of the list and into the grid.
	/// </summary>
	public void CheckYunYingActivity()
	{
		AddActivityBtn();
        CheckRechargeGiftMenu();
        AddZhuanZhiBtn();
        AddZuoJiBaoJiActivity();
		AddYunGouActivity();
		AddFIFAWordCup();
		AddYunYingActivity();
		AddMergeActivity();
		AddDailyRecharge();
		AddHunLiMenu();
		AddSealMenu();		
		AddLimitSpecialDiscountBtn();
		AddPurchaseRestitutBtn();
		AddDorveraKunDuoBaoBtn();
		AddLevelRewardBtn();
		AddTaiGuYiBaoActivity();
        AddIapGiftActivity();
        AddNewIapGiftActivity();
        AddChongJiGiftActivity();
        AddCardTreasureHuntActivity();
        AddCardRankActivity();
        AddMarryPerfectLoverActivity();
        AddChickenLittleActivity();
        AddStarWishActivity();
        AddGreetingCardActivity();
        AddZhuTianBaoLunActivity();
        AddMeiRiTeHuiActivity();
        AddLuckyRollBtn();
        AddQiYuanBaoGeActivity();
        AddAllPeopleTreasureActivity();
        AddActivityPrayBtn();
        AddActivityZaDanBtn();
        AddActivityAppleBtn();
        AddJuBaoPenActivity();
        AddZhaoCaiMaoActivity();
        AddBlackCardGeActivity();
        AddJianBaoGeActivity();
        AddNiuDanJiActivity();
        AddGanEnHuiKuiActivity();
        AddXianShiTeMaiActivity();
        AddJingPinTeHuiActivity();
        AddXianShiMiaoShaActivity();
        AddActivityDaZhiGouBtnList();
        AddActivityMergeRankBtnList();
        AddActivityNewRechargeBtnList();
        AddJuBaoActivity();
        AddBaiWanJiJieActivity();
        AddBaiWanJiJieActivity2();
        AddXingYuRacingActivity();
        CheckConfigAcBaseMenu();
        SetDropBtn();
    }

	/// <summary>
	/// 添加婚礼
	/// </summary>
	public void AddHunLiMenu()
	{
		// Both integers pack a time of day as HHMMSS, so 13:05:09 becomes 130509. Both are built
		// from the current server time, so a row matches when that value is strictly above its
		// StartTime and strictly below its EndTime.
		List<FB_MarrySceneInfo> tFBCsv_MarrySceneInfo = FB_MarrySceneInfoProvider.Instance.ListData;
		DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		DateTime serverOpenTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		int nCurTime = curTime.Hour * 10000 + curTime.Minute * 100 + curTime.Second;
		int nServerOpenTime = serverOpenTime.Hour * 10000 + serverOpenTime.Minute * 100 + serverOpenTime.Second;
		for (int i = 0; i < tFBCsv_MarrySceneInfo.Count; i++)
		{
			FB_MarrySceneInfo csv = tFBCsv_MarrySceneInfo[i];
			if (csv != null)
			{
				if (nCurTime > csv.StartTime && nServerOpenTime < csv.EndTime)
				{
					// Any matching row adds the single entry 1011. IsContains stops later matching
					// rows from adding it again.
					FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById(1011);
					if (csv_activity != null && !IsContains(1011))
					{
						m_RunTimeDataList.Add(csv_activity);
					}
                }
			}
		}
	}

	/// <summary>
	/// 领取通天印之后才显示
	/// </summary>
	public void AddSealMenu()
	{
		// Gated only by the player's Seal flag. This method never removes 1014 once it is added.
		if (!GameManager.gameManager.PlayerDataPool.Seal)
			return;
		FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById(1014);
		if (csv_activity != null && !IsContains(1014))
		{
			m_RunTimeDataList.Add(csv_activity);
		}
	}

	/// <summary>
	/// 世界杯
	/// </summary>
	public void AddFIFAWordCup()
	{
		ServerConfig vServerConfig  = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		// Servers opened after WorldCupNotActiveTime never get entry 1010. Otherwise it is added
		// while now lies in the half-open window from WorldCupBeginTime to WorldCupEndTime.
		if (vServerConfig.ServerOpenDate > vServerConfig.WorldCupNotActiveTime)
		{
			//开服时间大于指定日期，不活动
			return;
		}
		if (vCurTime >= vServerConfig.WorldCupBeginTime && vCurTime < vServerConfig.WorldCupEndTime)
		{
			FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById(1010);
			if (csv_activity != null && !IsContains(1010))
			{
				m_RunTimeDataList.Add(csv_activity);
			}
		}
	}

	/// <summary>
	/// Rows 1003 to 1008 are rebuilt from scratch each refresh. Existing copies are removed, each
	/// ID is re-tested through AddYunYingActivityId, and the survivors are appended sorted by
	/// SortWeight. A row whose window closed therefore leaves the list here without going through
	/// RecycleItem.
	/// </summary>
	public void AddYunYingActivity()
	{
		for(int i = m_RunTimeDataList.Count-1;i>=0;--i)
		{
			if(m_RunTimeDataList[i].ID == 1003 || m_RunTimeDataList[i].ID == 1004 || m_RunTimeDataList[i].ID == 1005 ||
               m_RunTimeDataList[i].ID == 1006 || m_RunTimeDataList[i].ID == 1007 || m_RunTimeDataList[i].ID == 1008)
            {
				m_RunTimeDataList.RemoveAt(i);
			}
		}

		m_YunYingActivityList.Clear();
		AddYunYingActivityId(1003);
		AddYunYingActivityId(1004);
		AddYunYingActivityId(1005);
		AddYunYingActivityId(1006);
		AddYunYingActivityId(1007);
		AddYunYingActivityId(1008);

		if (m_YunYingActivityList.Count > 0)
		{
			m_YunYingActivityList.Sort((left, right) => left.SortWeight - right.SortWeight);
			m_RunTimeDataList.AddRange(m_YunYingActivityList);
		}
	}

	public void AddZhuanZhiBtn()
	{
		// With the VIP activity bit set, 1009 is added once. Without it, an item bound to 1009 is
		// recycled.
		if(BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_VipActivity))
        {
			FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById(1009);
			if (csv_activity != null && !IsContains(1009))
			{
				m_RunTimeDataList.Add(csv_activity);
			}
			return;
		}
		ActivityMenuItem vMenu = GetMenuItem(1009);
		if(vMenu.ActivityData != null)
		{
			RecycleItem(vMenu);
		}
	}
	public void AddActivityBtn()
	{
		// Entry 1000 depends only on function bit 45. RecycleItem refuses this ID, so it is never
		// removed through recycling.
		if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 45))
		{
			return;
		}
		FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById(1000);
		if (csv_activity != null && !IsContains(1000))
		{
			m_RunTimeDataList.Add(csv_activity);
		}
	}

	/// <summary>
	/// 天降祥瑞_双十一累计充值
	/// </summary>
	public bool JugleHasDailyRecharge()
	{
		// True while now lies in the half-open DailyRecharge window: start included, end excluded.
		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		if (vCurTime >= vServerConfig.DailyRechargeStart && vCurTime < vServerConfig.DailyRechargeEnd)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 天降福瑞活动判断是否开启
	/// </summary>
	/// <returns></returns>
	public bool JugleMergeOpen()
	{
		// True if any merge window contains now (recharge, sign-in, exp bonus, flash sale or total
		// recharge) or IsOpenTouZi holds, and false otherwise. Each window includes its start and
		// excludes its end.
		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		bool bOpen = false;
		if (vCurTime >= vServerConfig.MergeReChargeStartTime && vCurTime < vServerConfig.MergeReChargeEndTime)
		{
			return true;
		}
		if (vCurTime >= vServerConfig.MergeSignInStartTime && vCurTime < vServerConfig.MergeSignInEndTime)
		{
			return true;
		}
		if (vCurTime >= vServerConfig.MergeExpAddStartTime && vCurTime < vServerConfig.MergeExpAddEndTime)
		{
			return true;
		}
		if (vCurTime >= vServerConfig.MergeXianShiQiangGouStartTime && vCurTime < vServerConfig.MergeXianShiQiangGouEndTime)
		{
			return true;
		}
		if (IsOpenTouZi())
		{
			return true;
		}
		if (vCurTime >= vServerConfig.MergeTotalRechargeStartTime && vCurTime < vServerConfig.MergeTotalRechargeEndTime)
		{
			return true;
		}
		return bOpen;
	}

	private bool IsOpenTouZi()
	{
		// True inside the TouZi window, or for a few days after a purchase date recorded in
		// mission data.
		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		if (vCurTime >= vServerConfig.MergeTouZiStartTime && vCurTime < vServerConfig.MergeTouZiEndTime)
		{
			return true;
		}
        //强制开启后7天中在开启区间结束时达成也开启
		int nMissionDate = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_MergeTouZiData);
		DateTime timeBuyTouZi = new DateTime(1,1,1);
		if (nMissionDate > 0)
		{
			// The mission value packs the purchase date as YYMMDD counted from 2000, so 240315
			// becomes 15 March 2024. A value of 0 or below means no purchase and skips this step.
			timeBuyTouZi = new DateTime(nMissionDate / 10000 + 2000, (nMissionDate / 100) % 100, nMissionDate % 100);
			// TotalDays is truncated. Bought on 1 March and now 8 March 12:00 gives 7.5, cast to
			// 7, so it is still open. On 9 March it gives 8 and the check fails.
			if ((int)(vCurTime - timeBuyTouZi).TotalDays <= 7)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 运营活动是否开启
	/// </summary>
	/// <returns></returns>
	public bool JugleHasYunYingAct(int ActivityBaseId)
	{
		// Each server-config window is paired with the base ID it is configured for. A row counts
		// when now lies in [start, end) of a window whose configured ID equals ActivityBaseId. The
		// same ID can be opened through any of these windows. The exchange shop is checked through
		// ActivityTimeManager by group instead of fixed fields.
		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		bool bOpen = false;
		if (vCurTime >= vServerConfig.ActivityRechargeStart && vCurTime < vServerConfig.ActivityRechargeEnd && 
			vServerConfig.RechargeActivityBaseId == ActivityBaseId)
		{
			return true;
		}
		if (vCurTime >= vServerConfig.ActivityFireWorksStart && vCurTime < vServerConfig.ActivityFireWorksEnd
			&& vServerConfig.FireWorkActivityBaseId == ActivityBaseId)
		{
			return true;
		}
		if (vCurTime >= vServerConfig.ActivityAllPeopleStart && vCurTime < vServerConfig.ActivityAllPeopleEnd
			&& vServerConfig.AllPeopleActivityBaseId == ActivityBaseId)
		{
			return true;
		}
		if (vCurTime >= vServerConfig.ActivityRankStart && vCurTime < vServerConfig.ActivityRankEnd
			&& vServerConfig.RankActivityBaseId == ActivityBaseId)
		{
			return true;
		}
		if (vCurTime >= vServerConfig.TreasurePlaceStartTime && vCurTime < vServerConfig.TreasurePlaceEndTime
			&& vServerConfig.JiuTianActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.OneRechargeStartTime && vCurTime < vServerConfig.OneRechargeEndTime
			&& vServerConfig.OneRechargeActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.OneConsumeStartTime && vCurTime < vServerConfig.OneConsumeEndTime
			&& vServerConfig.OneConsumeActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.TotalRechargeStartTime && vCurTime < vServerConfig.TotalRechargeEndTime
			&& vServerConfig.TotalRechargeActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.TotalConsumeStartTime && vCurTime < vServerConfig.TotalConsumeEndTime
			&& vServerConfig.TotalConsumeActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.TianXingBaoGeStartTime && vCurTime < vServerConfig.TianXingBaoGeEndTime
			&& vServerConfig.TianXingActivityBaseId == ActivityBaseId)
		{
			return true;
		}


		if (vCurTime >= vServerConfig.XianShiQiangGouOpenTime && vCurTime < vServerConfig.XianShiQiangGouEndTime
			&& vServerConfig.XianShiActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FestivalSignInStart && vCurTime < vServerConfig.FestivalSignInEnd
			&& vServerConfig.SignInActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FestivalSignInStart2 && vCurTime < vServerConfig.FestivalSignInEnd2
			&& vServerConfig.SignInActivityBaseId2 == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FestivalMonsterStart && vCurTime < vServerConfig.FestivalMonsterEnd
			&& vServerConfig.FesMonsterActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FestivalDropStart && vCurTime < vServerConfig.FestivalDropEnd
			&& vServerConfig.FesDropActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FestivalDropStart2 && vCurTime < vServerConfig.FestivalDropEnd2
			&& vServerConfig.FesDropActivityBaseId2 == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FestivalDropStart3 && vCurTime < vServerConfig.FestivalDropEnd3
			&& vServerConfig.FesDropActivityBaseId3 == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FestivalShopStart && vCurTime < vServerConfig.FestivalShopEnd
			&& vServerConfig.FesShopActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FestivalShopStart2 && vCurTime < vServerConfig.FestivalShopEnd2
			&& vServerConfig.FesShopActivityBaseId2 == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FestivalShopStart3 && vCurTime < vServerConfig.FestivalShopEnd3
			&& vServerConfig.FesShopActivityBaseId3 == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FesCarnivalStartTime && vCurTime < vServerConfig.FesCarnivalEndTime
			&& vServerConfig.FesCarnicalActBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.FesRandomShopStartTime && vCurTime < vServerConfig.FesRandomShopEndTime
			&& vServerConfig.FesRandomShopActivityBaseId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.ExpAddStartTime && vCurTime < vServerConfig.ExpAddEndTime
			&& vServerConfig.ExpAddActivityId == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.ExpAddStartTime2 && vCurTime < vServerConfig.ExpAddEndTime2
			&& vServerConfig.ExpAddActivityId2 == ActivityBaseId)
		{
			return true;
		}

		if (vCurTime >= vServerConfig.JianBaoGeStartTime && vCurTime < vServerConfig.JianBaoGeEndTime
			&& vServerConfig.JianActivityBaseId == ActivityBaseId)
		{
			return true;
		}

        if (vCurTime >= vServerConfig.NiuDanJiStartTime && vCurTime < vServerConfig.NiuDanJiEndTime
            && vServerConfig.NiuDanJiActivityBaseId == ActivityBaseId)
        {
            return true;
        }

        if (ActivityTimeManage.GetOpenActivityByGroup((int)ActivityTimeManager.EGroupId.ExChangeShopGroupId) &&
           ActivityBaseId == ActivityTimeManage.GetActivityABId((int)ActivityTimeManager.EGroupId.ExChangeShopGroupId))
        {//兑换商店
            return true;
        }

        return bOpen;
	}
	public void AddDailyRecharge()
	{
		// The row is fetched before the time check, but it only matters once the window is open.
		FB_ActivityBase vData = FB_ActivityBaseProvider.Instance.GetDataById(1012);
		if(JugleHasDailyRecharge() == false)
		{
			return;
		}
		if(vData != null)
		{
			// Gated by the row's own FunctionBaseID bit. A missing row is skipped without error.
			if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, vData.FunctionBaseID))
			{
                return;
            }
			if(!IsContains(1012))
			{
				m_RunTimeDataList.Add(vData);
			}
		}
	}

    /// <summary>
    /// 检查充值好礼表现
    /// </summary>
    private void CheckRechargeGiftMenu()
    {
        // Shown only while the gap between server time and the player's RechargeGiftTime is at
        // most 604800000 in CurServerTime units. Once past that, this method returns early and
        // leaves any shown item as it is.
        if (ServerTimeHelper.CurServerTime - GameManager.gameManager.PlayerDataPool.RechargeGiftTime > 604800000)
        {
            return;
        }
        if (IsContains((int)EActivityBaseID.ActivityRechargeGift))
            return;
        FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById((int)EActivityBaseID.ActivityRechargeGift);
        if(null != csv_activity)
        {
            m_RunTimeDataList.Add(csv_activity);
        }
    }

	public void AddMergeActivity()
	{
		// Row 1013 follows JugleMergeOpen and its own function bit, in the same way
		// AddDailyRecharge handles 1012.
		FB_ActivityBase vData = FB_ActivityBaseProvider.Instance.GetDataById(1013);
		if(JugleMergeOpen() == false)
		{
			return;
		}
		if(vData != null)
		{
			if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, vData.FunctionBaseID))
			{
				return;
			}
			if(!IsContains(1013))
			{
				m_RunTimeDataList.Add(vData);
			}
		}
	}

	public void AddYunYingActivityId(int nActId)
	{
		// Only collects into m_YunYingActivityList, and AddYunYingActivity appends the collected
		// rows later. A row must exist, pass IsActCanOpen and have an open window in
		// JugleHasYunYingAct.
		FB_ActivityBase vData = FB_ActivityBaseProvider.Instance.GetDataById(nActId);

		if(vData == null)
		{
			return;
		}
		if (!Utils.IsActCanOpen(nActId))
		{
			return;
		}

		if (JugleHasYunYingAct(nActId) == false)
		{
			return;
		}



		if (YunYingIsContains(nActId) == false)
		{
			m_YunYingActivityList.Add(vData);
		}
	}


	public void AddZuoJiBaoJiActivity()
	{
		//检查是否屏蔽其功能
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_PetTunDun))
		{
			return;
		}
		// Row 1001 needs the EFOID_PetTunDun bit and now inside the PetExpCritical window. Outside
		// the window nothing is removed here.
		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		if (vCurTime >= vServerConfig.PetExpCriticalStartTime && vCurTime < vServerConfig.PetExpCriticalEndTime)
		{
			FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById(1001);
			if (csv_activity != null && !IsContains(1001))
			{
				m_RunTimeDataList.Add(csv_activity);
			}
		}
	}

	public void AddTaiGuYiBaoActivity()
	{
		//检查是否屏蔽其功能
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_TaiGuRelic))
		{
			return;
		}
		// A negative TaiGuRelicEndTime makes the method return before any other check. The stored
		// end time is scaled by 10000 into DateTime ticks, in the same way as server time.
		if (GameManager.gameManager.PlayerDataPool.TaiGuRelicEndTime < 0)
		{
			return;
		}
		DateTime vEndTime = new DateTime(GameManager.gameManager.PlayerDataPool.TaiGuRelicEndTime * 10000);
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		// Until the end time passes, row 1100 is added unless every shop item is gone, in which
		// case its item is recycled. After the end time this method changes nothing.
		if (vEndTime >= vCurTime)
		{
			FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById(1100);
			if (csv_activity != null)
			{
				if (CheckTaiGuYiBaoItemIsSellOut())
				{
					ActivityMenuItem vMenu = GetMenuItem(1100);
					if (vMenu.ActivityData != null)
					{
						RecycleItem(vMenu);
					}
					return;
				}
				else if (!IsContains(1100))
				{
					m_RunTimeDataList.Add(csv_activity);
				}
			}
		}

	}

	//直购机
	public void AddIapGiftActivity()
	{
		// Function bit 1001 gates it. While now is not after IapGiftEndTime the row is added once;
		// after that, the item found for the ID is recycled.
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 1001))
		{
			return;
		}

		if (GameManager.gameManager.ServerCfg.IapGiftEndTime.Ticks < 0)
		{
			return;
		}
		DateTime vEndTime = GameManager.gameManager.ServerCfg.IapGiftEndTime;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		if (vEndTime >= vCurTime)
		{
			FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById((int)EActivityBaseID.ActivityIapGift);
			if (csv_activity != null && !IsContains((int)EActivityBaseID.ActivityIapGift))
			{
				m_RunTimeDataList.Add(csv_activity);
                return;
			}
		}
        else
        {
            ActivityMenuItem vMenu = GetMenuItem((int)EActivityBaseID.ActivityIapGift);
            if (null != vMenu)
            {
                RecycleItem(vMenu);
            }
        }
	}

    private void AddNewIapGiftActivity()
    {
        // Same pattern as AddIapGiftActivity, but the function bit comes from the row's
        // FunctionBaseID and the end time from NewIapGiftEndTime.
        FB_ActivityBase kCsvActivity = FB_ActivityBaseProvider.Instance.GetDataById((int)EActivityBaseID.ActivityNewIapGift);
        if (null == kCsvActivity)
        {
            return;
        }

        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, kCsvActivity.FunctionBaseID))
        {
            return;
        }

        if (GameManager.gameManager.ServerCfg.NewIapGiftEndTime.Ticks < 0)
        {
            return;
        }
        
        DateTime kEndTime = GameManager.gameManager.ServerCfg.NewIapGiftEndTime;
        DateTime kCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (kEndTime >= kCurTime)
        {
            if (!IsContains(kCsvActivity.ID))
            {
                m_RunTimeDataList.Add(kCsvActivity);
                return;
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(kCsvActivity.ID);
            if (null != vMenu)
            {
                RecycleItem(vMenu);
            }
        }

    }

	//超级一元购机
	private void AddChongJiGiftActivity()
    {
	}

	public void AddChickenLittleActivity()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_ChickenLittle))
		{
			return;
		}
		int nActivityId = (int)EActivityBaseID.ActivityChickenLittle;
		FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
		if (info == null) {
            return;
        }
		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Needs the ChickenLittle bit, now inside the window, and ChickenLittleId equal to this
        // ID. Otherwise the item found for the ID is recycled, which does nothing if no item is
        // bound.
        if (vCurTime >= vServerConfig.ChickenLittleStartTime && vCurTime < vServerConfig.ChickenLittleEndTime && 
            vServerConfig.ChickenLittleId == nActivityId)
        {
			if (!IsContains(nActivityId))
			{
				m_RunTimeDataList.Add(info);
				
			}
		}
		else
        {
			ActivityMenuItem vMenu = GetMenuItem(nActivityId);
			RecycleItem(vMenu);
		}
	}

	public void AddZhuTianBaoLunActivity()
	{
		int nActivityId = (int)EActivityBaseID.ActivityZhuTianBaoLun;
		FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
		if (info == null) {
            return;
        }

		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		// Window only: inside the ZhuTianBaoLun window the row is added once, outside it the item
		// is recycled.
		if (vCurTime >= vServerConfig.ZhuTianBaoLunStartTime && vCurTime < vServerConfig.ZhuTianBaoLunEndTime)
        {
			if (!IsContains(nActivityId))
			{
				m_RunTimeDataList.Add(info);
			}
		}
		else
        {
			ActivityMenuItem vMenu = GetMenuItem(nActivityId);
			RecycleItem(vMenu);
		}
	}

	private void AddXianShiQiangGouActivity()
    {
		int nActivityId = (int)EActivityBaseID.ActivityXianShiQiangGou;
		FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
		if (info == null) {
            return;
        }

		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		// Same window rule with the XianShiQiangGou open and end times.
		if (vCurTime >= vServerConfig.XianShiQiangGouOpenTime && vCurTime < vServerConfig.XianShiQiangGouEndTime)
        {
			if (!IsContains(nActivityId))
			{
				m_RunTimeDataList.Add(info);
			}
		}
		else
        {
			ActivityMenuItem vMenu = GetMenuItem(nActivityId);
			RecycleItem(vMenu);
		}
	}

    private void AddQiYuanBaoGeActivity()
    {
        int nActivityId = (int)EActivityBaseID.ActivityQiYuanBaoGe;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }

        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)EFunctionOpenID.EFOID_QiYuanBaoGe);
        byte[] funcOpenBits = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        // Function open counts as true when the function row is missing. Otherwise the player's
        // bit at that row's UnlockParam must be set.
        var bFuncOpen = functionBase == null || BitOperator.GetBitFlag(funcOpenBits, functionBase.UnlockParam);
        if (vCurTime >= vServerConfig.QiYuanBaoGeStartTime && vCurTime < vServerConfig.QiYuanBaoGeEndTime && bFuncOpen)
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            RecycleItem(vMenu);
        }
    }

    public void AddJuBaoPenActivity()
    {
        int nActivityId = (int)EActivityBaseID.ActivityJuBaoPen;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }

        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        // JuBaoPenId must equal this ID. A different configured ID returns early without
        // recycling.
        if (vServerConfig.JuBaoPenId != nActivityId)
            return;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)EFunctionOpenID.EFOID_JuBaoPen);
        // Here function open means the player's level is at least UnlockParam, or the function row
        // is missing.
        var bFuncOpen = functionBase == null || functionBase.UnlockParam <= GameManager.gameManager.PlayerDataPool.AttrData.Level;
        if (vCurTime >= vServerConfig.JuBaoPenStartTime && vCurTime < vServerConfig.JuBaoPenEndTime && bFuncOpen)
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            RecycleItem(vMenu);
        }
    }

    public void AddZhaoCaiMaoActivity()
    {
        int nActivityId = (int)EActivityBaseID.ActivityZhaoCaiMao;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }

        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        // Uses the same JuBaoPenId, JuBaoPen window and level gate as AddJuBaoPenActivity. It can
        // only add its row when JuBaoPenId equals ActivityZhaoCaiMao.
        if (vServerConfig.JuBaoPenId != nActivityId)
            return;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)EFunctionOpenID.EFOID_JuBaoPen);
        var bFuncOpen = functionBase == null || functionBase.UnlockParam <= GameManager.gameManager.PlayerDataPool.AttrData.Level;
        if (vCurTime >= vServerConfig.JuBaoPenStartTime && vCurTime < vServerConfig.JuBaoPenEndTime && bFuncOpen)
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            RecycleItem(vMenu);
        }
    }

    public void AddStarWishActivity()
    {
        int nActivityId = (int)EActivityBaseID.ActivityXingYunShuangDan;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }

        //判断活动是否超出开服天
        if (!Utils.IsActCanOpen(nActivityId))
        {
            return;
        }

        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // The end is pushed back one day, so a StarWishEndTime of 10 March 00:00 keeps the row
        // until 11 March 00:00. StarWishId must also equal this ID.
        var endTime = vServerConfig.StarWishEndTime.AddDays(1);
        if (vCurTime >= vServerConfig.StarWishStartTime && vCurTime < endTime && vServerConfig.StarWishId == nActivityId)
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);

            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            RecycleItem(vMenu);
        }
    }

    public void AddGreetingCardActivity()
    {
        int nActivityId = (int)EActivityBaseID.ActivityGreetingCart;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }
        // Players below the row's ShowLevel return before any change. Otherwise the same window
        // and configured-ID test applies as for StarWish, without the extra day.
        if (GameManager.gameManager.PlayerDataPool.m_AttrData.m_nLevel < info.ShowLevel)
        {
            return;
        }

        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var endTime = vServerConfig.GreetingCardEndTime;
        if (vCurTime >= vServerConfig.GreetingCardStartTime && vCurTime < endTime && vServerConfig.GreetingCardId == nActivityId)
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);

            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            RecycleItem(vMenu);
        }
    }

    public void AddCardTreasureHuntActivity()
    {
        //检查是否屏蔽其功能
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_CardTreasureHunt))
        {
            return;
        }
        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // After the bit gate, the CardTreasureHunt window decides between adding and recycling.
        if (vCurTime >= vServerConfig.CardTreasureHuntStartTime && vCurTime < vServerConfig.CardTreasureHuntEndTime)
        {
            FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById((int)EActivityBaseID.ActivityCardTreasureHunt);
            if (csv_activity != null && !IsContains((int)EActivityBaseID.ActivityCardTreasureHunt))
            {
                m_RunTimeDataList.Add(csv_activity);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem((int)EActivityBaseID.ActivityCardTreasureHunt);
            RecycleItem(vMenu);
        }
    }

    public void AddCardRankActivity()
    {
        //检查是否屏蔽其功能
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_CardRankActivity))
        {
            return;
        }
        //检查是否屏蔽活动任务
        if(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFID_ShowCardRankAct))
        {
            return;
        }

        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (vCurTime >= vServerConfig.CardRankActivityStartTime && vCurTime < vServerConfig.CardRankActivityContinueTime)
        {
            FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById((int)EActivityBaseID.ActivityCardRankActivity);
            if (csv_activity != null && !IsContains((int)EActivityBaseID.ActivityCardRankActivity))
            {
                m_RunTimeDataList.Add(csv_activity);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem((int)EActivityBaseID.ActivityCardRankActivity);
            RecycleItem(vMenu);
        }
    }

    public void AddMarryPerfectLoverActivity()
    {
        //检查是否屏蔽其功能
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_MarryPerfectLoverActivity))
        {
            return;
        }
        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // After the bit gate, the MarryPerfectLover window decides between adding and recycling.
        if (vCurTime >= vServerConfig.MarryPerfectLoverStart && vCurTime < vServerConfig.MarryPerfectLoverEnd)
        {
            FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById((int)EActivityBaseID.ActivityMarryPerfectLover);
            if (csv_activity != null && !IsContains((int)EActivityBaseID.ActivityMarryPerfectLover))
            {
                m_RunTimeDataList.Add(csv_activity);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem((int)EActivityBaseID.ActivityMarryPerfectLover);
            RecycleItem(vMenu);
        }
    }

    public void AddMeiRiTeHuiActivity()
    {
        // Midnight of the server open date plus nDay gives the cutoff. A server opened on 1 March
        // at 15:00 gets a cutoff of 8 March 00:00.
        DateTime vStart = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
            GameManager.gameManager.ServerCfg.ServerOpenDate.Month,
            GameManager.gameManager.ServerCfg.ServerOpenDate.Day);

        FB_ClientConfig vClientConfig = FB_ClientConfigProvider.Instance.GetDataById(8002);
        int nDay = 7;
        vStart = vStart.AddDays(nDay);
        DateTime vEnd = new DateTime(ServerTimeHelper.CurServerTime * 10000);

        // Up to the cutoff, the row shows from 00:01 until the end of each day: at 00:00:30 it is
        // recycled, at 10:00 it is added. After the cutoff it is recycled.
        if(vStart >= vEnd)
        {
            DateTime vDay0 = new DateTime(vEnd.Year, vEnd.Month, vEnd.Day).AddMinutes(1);
            DateTime vDay1 = new DateTime(vEnd.Year, vEnd.Month, vEnd.Day).AddDays(1);
            if (vEnd >= vDay0 && vEnd < vDay1)
            {
                FB_ActivityBase vActivityBase = FB_ActivityBaseProvider.Instance.GetDataById((int)EActivityBaseID.ActMeiRiTeHui);
                // A row that IsActCanOpen rejects returns without recycling.
                if(vActivityBase != null && !Utils.IsActCanOpen(vActivityBase.ID))
                {
                    return;
                }
                if (vActivityBase != null && !IsContains((int)EActivityBaseID.ActMeiRiTeHui))
                {
                    m_RunTimeDataList.Add(vActivityBase);
                }
            }
            else
            {
                ActivityMenuItem vMenu = GetMenuItem((int)EActivityBaseID.ActMeiRiTeHui);
                RecycleItem(vMenu);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem((int)EActivityBaseID.ActMeiRiTeHui);
            RecycleItem(vMenu);
        }
    }

    public void AddAllPeopleTreasureActivity()
    {
        int nActivityId = (int)EActivityBaseID.ActivityAllPeopleTreasure;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if(info == null)
        {
            return;
        }
        //判断活动是否超出开服天
        if (!Utils.IsActCanOpen(nActivityId))
        {
            return;
        }

        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // The TreasureHunt window decides between adding and recycling.
        if (vCurTime >= vServerConfig.TreasureHuntStartTime && vCurTime < vServerConfig.TreasureHuntEndTime)
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            RecycleItem(vMenu);
        }
    }

    /// <summary>
    /// Counts as sold out unless at least one item still has purchases left (LimitBuyNum minus
    /// BuyCount above 0) and an ItemValidTime that has not passed. An empty relic list counts as
    /// sold out, and items missing from the shop table are ignored.
    /// </summary>
    bool CheckTaiGuYiBaoItemIsSellOut()
	{
		bool bSellOut = true;
		for (int i = 0; i < GameManager.gameManager.PlayerDataPool.TaiGuRelicData.Count; i++)
		{
			Shark.FB_TaiGuRelicShopItem csv = FB_TaiGuRelicShopItemProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.TaiGuRelicData[i].TabId);
			if (csv != null)
			{
				if (csv.LimitBuyNum - GameManager.gameManager.PlayerDataPool.TaiGuRelicData[i].BuyCount > 0)
				{
					DateTime vEndTime = new DateTime(GameManager.gameManager.PlayerDataPool.TaiGuRelicData[i].ItemValidTime * 10000);
					DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
					if (vEndTime >= vCurTime)
					{
						bSellOut = false;
						break;
					}
				}
			}
		}
		return bSellOut;
	}

	public void AddYunGouActivity()
	{
		//检查是否屏蔽其功能
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_YunGou))
		{
			return;
		}
		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		FB_ActivityBase info = null;
		// Outside the YunGou window the row is removed from the list by reference rather than
		// through RecycleItem, so its item binding is not cleared here.
		if (vCurTime >= vServerConfig.YunGouStartTime && vCurTime < vServerConfig.YunGouEndTime)
		{
			info = FB_ActivityBaseProvider.Instance.GetDataById(1002);
			if (info != null && !IsContains(1002))
			{
				m_RunTimeDataList.Add(info);
			}
		}
		else
		{
			info = FB_ActivityBaseProvider.Instance.GetDataById(1002);
			if (info != null)
			{
				m_RunTimeDataList.Remove(info);
			}
		}
	}

	public void AddLimitSpecialDiscountBtn()
	{
		var acIfo = FB_ActivityBaseProvider.Instance.GetDataById(1060);
		if (acIfo == null) return;
		bool bOpen = false;
		List<FB_TimeLimitBag> vList = FB_TimeLimitBagProvider.Instance.ListData;
		//检查是否屏蔽其功能
		if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_PickUp))
		{
			for (int i = 0; i < vList.Count; i++)
			{
				if (LimitSpecialDiscount.CheckOpenState(vList[i]))
				{
					bOpen = true;
					break;
				}
			}
		}
		if (bOpen)
		{
			if (IsContains((int)EActivityBaseID.ActivityLimitSpecialDiscount) == false)
			{
				m_RunTimeDataList.Add(acIfo);
			}
		}
		else
		{
			ActivityMenuItem vMenu = GetMenuItem((int)EActivityBaseID.ActivityLimitSpecialDiscount);
			if (vMenu.ActivityData != null)
			{
				RecycleItem(vMenu);
			}
		}
	}

    public void AddPurchaseRestitutBtn()
    {
        var open = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
            (int)EFunctionOpenID.EFOID_LingYuanGou);
        var info = FB_ActivityBaseProvider.Instance.GetDataById(1061);
        var now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var sConfig = GameManager.gameManager.ServerCfg;
        var start = sConfig.LingYuanGouStart;
        var end = sConfig.LingYuanGouEnd;
        // Opening normally needs the LingYuanGou bit and the window.
        open = open && (now >= start && now < end);
        var datas = GameManager.gameManager.PlayerDataPool.LingYuanGouData;
        // Any LingYuanGou record with state 0 forces the row open, whatever the bit and the window
        // say.
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].state == 0)
            {
                open = true;
                break;
            }
        }

        if (open)
        {
            if (!IsContains(1061))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            var menu = GetMenuItem(1061);
            if (menu.ActivityData != null)
            {
                RecycleItem(menu);
            }
        }
    }
    
	void AddDorveraKunDuoBaoBtn()
	{
        int nActivityId = (int)EActivityBaseID.ActivityDorveraKunDuoBao;
        GC_DorveraKunDuoBao vQKDBInfo = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData;
		ActivityMenuItem vMenu;
		// ActContinueTime is divided by 10000 to compare it in CurServerTime units. The row shows
		// while that end is ahead and RewList holds fewer entries than RewItemListListLength on
		// row 1 of the DorveraKunDuoBao table.
		if (vQKDBInfo != null && (vQKDBInfo.ActContinueTime / 10000L) > ServerTimeHelper.CurServerTime)
		{
			//已开启转盘活动
			var vQKDBRow = FB_DorveraKunDuoBaoBaseProvider.Instance.GetDataById(1);
			int rewardCount = vQKDBRow.RewItemListListLength;
			if (vQKDBInfo.DuoBaoData.RewList.Count < rewardCount)
			{
				if (!IsContains(nActivityId))
				{
					FB_ActivityBase vActivityInfo = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
					m_RunTimeDataList.Add(vActivityInfo);
				}
			}
			else
			{
				//不活动
				vMenu = GetMenuItem(nActivityId);
				if (vMenu.ActivityData != null)
				{
					RecycleItem(vMenu);
				}
			}
		}
		else
		{
			//不活动
			vMenu = GetMenuItem(nActivityId);
			if(vMenu.ActivityData != null)
			{
				RecycleItem(vMenu);
			}
		}
	}

	public void AddLevelRewardBtn()
	{
        int nActivityId = (int)EActivityBaseID.ActivityLevelReward;
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_LevelCompensate))
		{
			return;
		}
        FB_ActivityBase vData = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (null == vData)
            return;
		DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
		DateTime vStarTime = vServerConfig.LevelRewardStart;
		DateTime vEndTime = vServerConfig.LevelRewardEnd;
		// Unlike most windows here, the end is included (<=).
		bool bInTime = (vCurTime >= vStarTime && vCurTime <= vEndTime);
		bool bOk = false;
		if(bInTime)
		{
			MissionContainer vLevelRewardFlag = GameManager.gameManager.MissionManager.Missions;
			bool bFlag = vLevelRewardFlag.GetMissionFlagById(EMissionFlagId.EMFID_LevelCompensateFlag);
			int nId = vLevelRewardFlag.GetMissionDataById(EMissionDataId.EMDID_LevelCompensateNtf);
			bool bHavaData = FB_LevelCompensateProvider.Instance.GetDataById(nId) != null;
			// Inside the window, the row shows only while the compensation flag is clear and the
			// ID stored in mission data names an existing LevelCompensate row.
			bOk = !bFlag && bHavaData;
		}
		if(bOk)
		{
			if (!IsContains(nActivityId))
			{
				m_RunTimeDataList.Add(vData);
			}
		}
		else
		{
			ActivityMenuItem vMenu = GetMenuItem(nActivityId);
			if(vMenu.ActivityData != null)
			{
				RecycleItem(vMenu);
			}
		}
	}

    void AddLuckyRollBtn()
    {
        var open = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.EFOID_LuckyRoll);
        var info = FB_ActivityBaseProvider.Instance.GetDataById(2002);
        var now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var sConfig = GameManager.gameManager.ServerCfg;
        var start = sConfig.LuckyRollStartTime;
        var end = sConfig.LuckyRollEndTime;
        // Row 2002 needs the LuckyRoll bit and now inside the LuckyRoll window. Otherwise a bound
        // item is recycled.
        if (open && now >= start && now < end)
        {
            if (!IsContains(2002))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            var menu = GetMenuItem(2002);
            if (menu.ActivityData != null)
            {
                RecycleItem(menu);
            }
        }
    }

    void AddActivityPrayBtn()
    {
        var info = FB_ActivityBaseProvider.Instance.GetDataById(3103);
        if (info == null)
            return;

        var open = true;
        // A FunctionBaseID of 0 or below means no bit check. Otherwise the bit and the pray window
        // must both pass.
        if (info.FunctionBaseID > 0)
        {
            open = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID);
        }
        var now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var sConfig = GameManager.gameManager.ServerCfg;
        var start = sConfig.ActivityPrayStartTime;
        var end = sConfig.ActivityPrayEndTime;
        open = open && (now >= start && now < end);
        
        if (open)
        {
            if (!IsContains(3103))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            var menu = GetMenuItem(3103);
            if (menu.ActivityData != null)
            {
                RecycleItem(menu);
            }
        }
    }

    void AddActivityNewRechargeBtnList()
    {
        // Handles three consecutive base IDs starting at ActivityNewRecharge. IDs missing from the
        // table are skipped by the early return.
        for (int i = 0; i < 3; i++)
        {
            AddNewRechargeBtnByBaseID((int)EActivityBaseID.ActivityNewRecharge + i);
        }
    }

    void AddNewRechargeBtnByBaseID(int baseId)
    {
        var info = FB_ActivityBaseProvider.Instance.GetDataById(baseId);
        if (info == null)
            return;

        var open = true;
        if (info.FunctionBaseID > 0)
        {
            open = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID);
        }
        // Time comes from IsOpenActivityByBaseId, and the function gate from the row's
        // FunctionBaseID when it is positive.
        var timeOpen = IsOpenActivityByBaseId(baseId);
        
        if (open && timeOpen)
        {
            if (!IsContains(baseId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            var menu = GetMenuItem(baseId);
            if (menu != null)
            {
                RecycleItem(menu);
            }
        }
    }

    void AddActivityMergeRankBtnList() 
    {
        // Ten consecutive IDs starting at ActivityMergeRank. Each one is timed by the player's
        // MergeConsumeRankData.
        for (int i = 0; i < 10; i++)
        {
            AddMergeRankBtnByBaseID((int)EActivityBaseID.ActivityMergeRank + i);
        }
    }

    void AddMergeRankBtnByBaseID(int baseId)
    {
        var info = FB_ActivityBaseProvider.Instance.GetDataById(baseId);
        if (info == null)
            return;

        var open = true;
        if (info.FunctionBaseID > 0)
        {
            open = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID);
        }
        var timeOpen = GameManager.gameManager.PlayerDataPool.MergeConsumeRankData.IsOpenActivityByBaseId(baseId);
        if (open && timeOpen)
        {
            if (!IsContains(baseId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            var menu = GetMenuItem(baseId);
            if (menu != null)
            {
                RecycleItem(menu);
            }
        }
    }

    /// <summary>
    /// True when any NewRechargeActivities entry for this ID contains now. StartTime and EndTime
    /// are used directly as DateTime ticks. A null list or no matching entry gives false.
    /// </summary>
    public bool IsOpenActivityByBaseId(int baseId)
    {
        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        if (null == vServerConfig.NewRechargeActivities)
        {
            return false;
        }
        for (int i = 0; i < vServerConfig.NewRechargeActivities.Count; i++)
        {
            if (vServerConfig.NewRechargeActivities[i].BaseId == baseId)
            {
                DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                DateTime vOpenTime = new DateTime(vServerConfig.NewRechargeActivities[i].StartTime);
                DateTime vEndTime = new DateTime(vServerConfig.NewRechargeActivities[i].EndTime);
                if (vCurTime >= vOpenTime && vCurTime < vEndTime)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// EFOID_MAX and EMFID_MAX mean the check is skipped. A cleared bit or a set mission flag
    /// returns early without recycling. Inside [tStart, tEnd) the row is added once; outside it the
    /// item is recycled.
    /// </summary>
    public void AddOrDelAcBaseMenu(int acId, DateTime tStart, DateTime tEnd, EFunctionOpenID funcOpenId = EFunctionOpenID.EFOID_MAX, EMissionFlagId mfId = EMissionFlagId.EMFID_MAX)
    {
        if (funcOpenId != EFunctionOpenID.EFOID_MAX && !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)funcOpenId))
        {
            return;
        }
        if (mfId != EMissionFlagId.EMFID_MAX && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(mfId))
        {
            return;
        }
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (vCurTime >= tStart && vCurTime < tEnd)
        {
            FB_ActivityBase csv_activity = FB_ActivityBaseProvider.Instance.GetDataById(acId);
            if (csv_activity != null && !IsContains(acId))
            {
                m_RunTimeDataList.Add(csv_activity);
                // Adding the ActivityTreasureHuntId row also runs
                // CG_OpenSearchAncientSealUI_RetHandler.Execute, once per addition.
                if(acId == GameManager.gameManager.ServerCfg.ActivityTreasureHuntId)
                {
                    CG_OpenSearchAncientSealUI_RetHandler.Execute();
                }
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(acId);
            RecycleItem(vMenu);
        }
    }

    void AddBlackCardGeActivity() 
    {
        int nActivityId = (int)EActivityBaseID.ActivityBlackCardGe;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }

        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)EFunctionOpenID.EFOID_BlackCardGe);
        // Function open is level based here. The row then needs either the ticket window or the
        // bonus window to contain now.
        var bFuncOpen = functionBase == null || functionBase.UnlockParam <= GameManager.gameManager.PlayerDataPool.AttrData.Level;
        if (bFuncOpen &&((vCurTime >= vServerConfig.BlackCardTicketStartTime && vCurTime < vServerConfig.BlackCardTicketEndTime) ||
           (vCurTime >= vServerConfig.BlackCardBonusStartTime && vCurTime < vServerConfig.BlackCardBonusEndTime)))
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            RecycleItem(vMenu);
        }
    }

    public void AddJianBaoGeActivity()
    {
        //活动ABTest
        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        // The ID comes from JianActivityBaseId in server config, so the row that shows follows the
        // server's setting.
        int nActivityId = vServerConfig.JianActivityBaseId;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }
        if (info.FunctionBaseID > 0)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID))
            {
                return;
            }
        }
        var dataId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_SYHJianBaoGe);
        // The mission data picks a SYHJianBaoGe row. Without one, the method returns early without
        // recycling.
        FB_SYHJianBaoGe cfg = FB_SYHJianBaoGeProvider.Instance.GetDataById(dataId);
        if (cfg == null)
        {
            return;
        }

        bool bOk = false;

        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Needs now inside the window and a server level of at least the row's LevelLimit. Failing
        // either recycles the item.
        if (vCurTime >= vServerConfig.JianBaoGeStartTime && vCurTime < vServerConfig.JianBaoGeEndTime
            && GameManager.gameManager.PlayerDataPool.ServerLevel >= cfg.LevelLimit)
        {
            bOk = true;
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }

        if (!bOk)
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            RecycleItem(vMenu);
        }
    }

    public void AddNiuDanJiActivity()
    {
        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        // Same layout as AddJianBaoGeActivity for NiuDanJi. The config row must exist, but only
        // the window decides between adding and recycling.
        int nActivityId = vServerConfig.NiuDanJiActivityBaseId;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }
        if (info.FunctionBaseID > 0)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID))
            {
                return;
            }
        }
        var dataId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_SYHNiuDanJi);
        FB_SYHNiuDanJi cfg = FB_SYHNiuDanJiProvider.Instance.GetDataById(dataId);
        if (cfg == null)
        {
            return;
        }

        bool bOk = false;

        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (vCurTime >= vServerConfig.NiuDanJiStartTime && vCurTime < vServerConfig.NiuDanJiEndTime)
        {
            bOk = true;
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }

        if (!bOk)
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            RecycleItem(vMenu);
        }
    }

    public void AddGanEnHuiKuiActivity()
    {
        int nBaseId = 2806;
        // IsXianshiActOopen decides. When closed, the item is recycled and the method returns;
        // when open, 2806 is added once.
        if (!ActivityUtils.IsXianshiActOopen(nBaseId, 26))
        {
            ActivityMenuItem vMenu = GetMenuItem(nBaseId);
            RecycleItem(vMenu);
            return;
        }

        if (!IsContains(nBaseId))
        {
            m_RunTimeDataList.Add(FB_ActivityBaseProvider.Instance.GetDataById(nBaseId));
        }
    }

    public void AddXianShiTeMaiActivity()
    {
        int nBaseId = 2803;
        // Same rule for 2803: closed recycles, open adds once.
        if (!ActivityUtils.IsXianshiActOopen(nBaseId, 23))
        {
            ActivityMenuItem vMenu = GetMenuItem(nBaseId);
            RecycleItem(vMenu);
            return;
        }

        if (!IsContains(nBaseId))
        {
            m_RunTimeDataList.Add(FB_ActivityBaseProvider.Instance.GetDataById(nBaseId));
        }
    }

    public void AddJingPinTeHuiActivity()
    {
        int nBaseId = 2805;
        // Same shape for 2805, with an extra early return when the table has no such row.
        if (null == FB_ActivityBaseProvider.Instance.GetDataById(nBaseId)) { return; }
        if (!ActivityUtils.IsXianshiActOopen(nBaseId, 25))
        {
            ActivityMenuItem vMenu = GetMenuItem(nBaseId);
            RecycleItem(vMenu);
            return;
        }

        if (!IsContains(nBaseId))
        {
            m_RunTimeDataList.Add(FB_ActivityBaseProvider.Instance.GetDataById(nBaseId));
        }
    }

    void AddXianShiMiaoShaActivity() 
    {
        int nBaseId = 2801;
        var xianshiOpen = ActivityUtils.IsXianshiActOopen(nBaseId, 21);
        var buyFlag = GameManager.gameManager.PlayerDataPool.XianShiMiaoShaData.IsBought();
        // 2801 shows while IsXianshiActOopen holds and XianShiMiaoShaData reports no purchase yet.
        if (xianshiOpen && !buyFlag)
        {
            if (!IsContains(nBaseId))
            {
                m_RunTimeDataList.Add(FB_ActivityBaseProvider.Instance.GetDataById(nBaseId));
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nBaseId);
            if (null != vMenu)
            {
                RecycleItem(vMenu);
            }
        }
    }

    void AddActivityZaDanBtn()
    {
        var info = FB_ActivityBaseProvider.Instance.GetDataById(3101);
        var open = true;
        // 3101 is gated by its function bit when FunctionBaseID is positive, and by the egg
        // window.
        if (info.FunctionBaseID > 0)
        {
            open = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID);
        }
        var now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var sConfig = GameManager.gameManager.ServerCfg;
        var start = sConfig.ActivityEggStartTime;
        var end = sConfig.ActivityEggEndTime;
        open = open && (now >= start && now < end);

        if (open)
        {
            if (!IsContains(3101))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            var menu = GetMenuItem(3101);
            if (menu != null)
            {
                RecycleItem(menu);
            }
        }
    }

    void AddActivityAppleBtn()
    {
        var info = FB_ActivityBaseProvider.Instance.GetDataById(3102);
        var open = true;
        // 3102 uses the same gates, with the apple window.
        if (info.FunctionBaseID > 0)
        {
            open = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID);
        }
        var now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        var sConfig = GameManager.gameManager.ServerCfg;
        var start = sConfig.ActivityAppleStartTime;
        var end = sConfig.ActivityAppleEndTime;
        open = open && (now >= start && now < end);

        if (open)
        {
            if (!IsContains(3102))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            var menu = GetMenuItem(3102);
            if (menu != null)
            {
                RecycleItem(menu);
            }
        }
    }

    void AddActivityDaZhiGouBtnList()
    {
        // Fifty consecutive IDs starting at ActivityBuyTempGroupStart. IDs missing from the table
        // are skipped.
        for (int i = 0; i < 50; i++)
        {
            AddActivityDaZhiGouBtnByBaseID((int)EActivityBaseID.ActivityBuyTempGroupStart + i);
        }
    }

    void AddActivityDaZhiGouBtnByBaseID(int baseId)
    {
        var info = FB_ActivityBaseProvider.Instance.GetDataById(baseId);
        if (info == null)
            return;

        var open = true;
        if (info.FunctionBaseID > 0)
        {
            open = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID);
        }
        var timeOpen = GameManager.gameManager.PlayerDataPool.ActivityDaZhiGouData.IsOpenActivityByBaseId(baseId);
        var bought = GameManager.gameManager.PlayerDataPool.ActivityDaZhiGouData.IsBought(baseId);

        // Shown while the function bit passes, ActivityDaZhiGouData reports the ID open and the
        // player has not bought it.
        if (open && timeOpen && !bought)
        {
            if (!IsContains(baseId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            var menu = GetMenuItem(baseId);
            if (menu != null)
            {
                RecycleItem(menu);
            }
        }
    }

    void AddJuBaoActivity() 
    {
        int nActivityId = (int)EActivityBaseID.ActivityJuBaoPen2;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }
        // Needs IsActCanOpen, then a JuBaoPen config object whose StartTime and EndTime are
        // DateTime ticks. A null config leaves everything as it is.
        if (!Utils.IsActCanOpen(info.ID)) { return; }

        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        if (vServerConfig.JuBaoPen != null)
        {
            DateTime vStart = new DateTime(vServerConfig.JuBaoPen.StartTime);
            DateTime vEnd = new DateTime(vServerConfig.JuBaoPen.EndTime);
            if (vCurTime >= vStart && vCurTime < vEnd)
            {
                if (!IsContains(nActivityId))
                {
                    m_RunTimeDataList.Add(info);
                }
            }
            else
            {
                ActivityMenuItem vMenu = GetMenuItem(nActivityId);
                if (null != vMenu)
                {
                    RecycleItem(vMenu);
                }
            }
        }
    }

    void AddBaiWanJiJieActivity()
    {
        int nActivityId = (int)EActivityBaseID.ActivityBaiWanJiJie;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }

        if (info.FunctionBaseID > 0)
        {
            if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID))
            {
                return;
            }
        }

        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        var vStart = vServerConfig.BaiWanJiJieStartTime;
        var vEnd = vServerConfig.BaiWanJiJieEndTime;
        var timeOk = (vCurTime >= vStart && vCurTime < vEnd);
        // Besides the window, the row waits until 00:01 each day. At 00:00:40 it is recycled, at
        // 00:01:00 it is added.
        var pointOpenTime = new DateTime(vCurTime.Year, vCurTime.Month, vCurTime.Day).AddMinutes(1);

        if (timeOk && vCurTime >= pointOpenTime)
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            if (null != vMenu)
            {
                RecycleItem(vMenu);
            }
        }
    }

    void AddBaiWanJiJieActivity2()
    {
        int nActivityId = (int)EActivityBaseID.ActivityBaiWanJiJie2;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }

        if (info.FunctionBaseID > 0)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID))
            {
                return;
            }
        }

        DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        ServerConfig vServerConfig = GameManager.gameManager.ServerCfg;
        var vStart = vServerConfig.BaiWanJiJieStartTime2;
        var vEnd = vServerConfig.BaiWanJiJieEndTime2;
        var timeOk = (vCurTime >= vStart && vCurTime < vEnd);
        // Same 00:01 daily rule, applied to the second BaiWanJiJie window.
        var pointOpenTime = new DateTime(vCurTime.Year, vCurTime.Month, vCurTime.Day).AddMinutes(1);

        if (timeOk && vCurTime >= pointOpenTime)
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            if (null != vMenu)
            {
                RecycleItem(vMenu);
            }
        }
    }

    void AddXingYuRacingActivity()
    {
        int nActivityId = (int)EActivityBaseID.ActivityXYRacing;
        FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
        if (info == null)
        {
            return;
        }

        if (info.FunctionBaseID > 0)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, info.FunctionBaseID))
            {
                return;
            }
        }

        // The row is added when CheckFuncOpenTime returns false and recycled when it returns true.
        var timeOk = GameManager.gameManager.XingYuRacingManager.CheckFuncOpenTime();
        if (!timeOk)
        {
            if (!IsContains(nActivityId))
            {
                m_RunTimeDataList.Add(info);
            }
        }
        else
        {
            ActivityMenuItem vMenu = GetMenuItem(nActivityId);
            if (null != vMenu)
            {
                RecycleItem(vMenu);
            }
        }
    }

    /// <summary>
    /// Rebuilds the three server-configured entries: treasure hunt, red bag and WGQiBao. A missing
    /// row, or a FunctionBaseID of -1, gives EFOID_MAX, so no bit check is done. No mission flag is
    /// set for any of them.
    /// </summary>
    private void InitConfigVar()
    {
        if (null == m_AcBaseMenuList)
        {
            m_AcBaseMenuList = new List<AcBaseMenu>();
        }
        else
        {
            m_AcBaseMenuList.Clear();
        }

        ServerConfig sConfig = GameManager.gameManager.ServerCfg;
        FB_ActivityBase tFB_ActivityBase;

        EFunctionOpenID funcOpenId = EFunctionOpenID.EFOID_MAX;
        tFB_ActivityBase = FB_ActivityBaseProvider.Instance.GetDataById(sConfig.ActivityTreasureHuntId);
        if (tFB_ActivityBase != null && tFB_ActivityBase.FunctionBaseID != -1)
            funcOpenId = (EFunctionOpenID)tFB_ActivityBase.FunctionBaseID;
        m_AcBaseMenuList.Add(InitAcBaseMenu(sConfig.ActivityTreasureHuntId, sConfig.ActivityTreasureHuntStart, sConfig.ActivityTreasureHuntEnd, funcOpenId));

        funcOpenId = EFunctionOpenID.EFOID_MAX;
        tFB_ActivityBase = FB_ActivityBaseProvider.Instance.GetDataById(sConfig.AcRedBagId);
        if (tFB_ActivityBase != null && tFB_ActivityBase.FunctionBaseID != -1)
            funcOpenId = (EFunctionOpenID)tFB_ActivityBase.FunctionBaseID;
        m_AcBaseMenuList.Add(InitAcBaseMenu(sConfig.AcRedBagId, sConfig.AcRedBagStart, sConfig.AcRedBagEnd, funcOpenId));

        funcOpenId = EFunctionOpenID.EFOID_MAX;
        tFB_ActivityBase = FB_ActivityBaseProvider.Instance.GetDataById(sConfig.AcWGQiBaoBaseId);
        if (tFB_ActivityBase != null && tFB_ActivityBase.FunctionBaseID != -1)
            funcOpenId = (EFunctionOpenID)tFB_ActivityBase.FunctionBaseID;
        m_AcBaseMenuList.Add(InitAcBaseMenu(sConfig.AcWGQiBaoBaseId, sConfig.AcWGQiBaoStartTime, sConfig.AcWGQiBaoEndTime, funcOpenId));
    }

    void ResetConfigVar()
    {
        m_AcBaseMenuList = null;
    }

    /// <summary>
    /// Packs the arguments into an AcBaseMenu record. Its defaults mean no function or mission
    /// gate.
    /// </summary>
    AcBaseMenu InitAcBaseMenu(int acId, DateTime tStart, DateTime tEnd, 
        EFunctionOpenID funcOpenId = EFunctionOpenID.EFOID_MAX, EMissionFlagId mfId = EMissionFlagId.EMFID_MAX)
    {
        return new AcBaseMenu { AcID = acId, tStart = tStart, tEnd = tEnd, funcOpenId = funcOpenId, mfId = mfId };
    }

    /// <summary>
    /// The null check covers the time between OnDisable and the next OnEnable. Each record goes
    /// through AddOrDelAcBaseMenu in list order.
    /// </summary>
    private void CheckConfigAcBaseMenu()
    {
        if (null != m_AcBaseMenuList)
        {
            for(int i=0; i < m_AcBaseMenuList.Count; ++i)
            {
                AcBaseMenu acBase = m_AcBaseMenuList[i];
                AddOrDelAcBaseMenu(acBase.AcID, acBase.tStart, acBase.tEnd, acBase.funcOpenId, acBase.mfId);
            }
        }
    }

    /// <summary>
    /// Runs when new server config arrives: rebuilds the configured entries from it, applies them
    /// and rebinds items. It does not re-sort the list or run SetDropBtn.
    /// </summary>
    void RefreshConfigVar()
    {
        InitConfigVar();
        CheckConfigAcBaseMenu();
        UpdateActivityList();
    }

    /// <summary>
    /// Runs once from Awake. It hides the drop root and collects the non-negative child IDs of each
    /// parent in m_DropMenuID. Parents missing from the table add no children.
    /// </summary>
    void InitDropData()
    {
        m_DropOpendedID = new List<int>();
        m_InitDropListID = new List<int>();
        m_DropDataList = new List<FB_ActivityBase>();
        m_DropObjList = new List<ActivityMenuItem>();
        m_DropListRoot.SetActive(false);
        for (int i = 0; i < m_DropMenuID.Count; i++)
        {
            int id = m_DropMenuID[i];
            FB_ActivityBase info = FB_ActivityBaseProvider.Instance.GetDataById(id);
            if (info != null)
            {
                for (int j = 0; j < info.DropBtnIDListLength; j++)
                {
                    var nowid = info.GetDropBtnIDList(j);
                    if (nowid >= 0)
                    {
                        m_InitDropListID.Add(nowid);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Every runtime row whose ID is a known child is copied into m_DropDataList and
    /// m_DropOpendedID and then removed from m_RunTimeDataList. With no children open, every parent
    /// item is recycled. Otherwise grid children are bound in order and each parent is listed or
    /// recycled.
    /// </summary>
    void SetDropBtn()
    {
        m_DropObjList.Clear();
        m_DropDataList.Clear();
        m_DropOpendedID.Clear();
        int count = 0;
        for (int i = 0; i < m_RunTimeDataList.Count; i++)
        {
            if (m_InitDropListID.Contains(m_RunTimeDataList[i].ID))
            {
                count++;
                m_DropOpendedID.Add(m_RunTimeDataList[i].ID);
                m_DropDataList.Add(m_RunTimeDataList[i]);

            }
        }

        for (int i = 0; i < m_DropOpendedID.Count; i++)
        {
            // Searches from the end and removes one row for each recorded ID.
            for (int j = m_RunTimeDataList.Count - 1; j < m_RunTimeDataList.Count; j--)
            {
                if (m_RunTimeDataList[j] != null && m_RunTimeDataList[j].ID == m_DropOpendedID[i])
                {
                    m_RunTimeDataList.Remove(m_RunTimeDataList[j]);
                    break;
                }
            }
        }

        if(m_DropOpendedID.Count == 0)
        {
            for (int i = 0; i < m_DropMenuID.Count; i++)
            {
                var info = FB_ActivityBaseProvider.Instance.GetDataById(m_DropMenuID[i]);
                if (info == null)
                {
                    continue;
                }
                ActivityMenuItem vScript = GetMenuItem(info.ID);
                if (vScript != null && vScript.ActivityData != null)
                {
                    RecycleItem(vScript);
                }
            }
        }
        else
        {
            // Sorting only reorders the ID list. The grid follows m_DropDataList, which keeps
            // runtime order.
            m_DropOpendedID.Sort((x, y) => { return x - y; });
            Transform dropGridTrans = m_DropGrid.transform;
            // Grows the grid to at least count children. New children start inactive and are only
            // shown by OnShowDropList.
            if (dropGridTrans.childCount < count)
            {
                int defcount = count - dropGridTrans.childCount;
                for (int i = 0; i < defcount; i++)
                {
                    NGUITools.AddChild(m_DropGrid.gameObject, m_ItemRoot).SetActive(false);
                }
            }
            for (int i = 0; i < dropGridTrans.childCount; i++)
            {
                var dropBtnObj = dropGridTrans.GetChild(i).gameObject;
                // Child i is bound to row i and named after it. Children beyond the bound rows are
                // hidden, so a shrinking list leaves them unused.
                if (i < m_DropDataList.Count)
                {
                    var info = m_DropDataList[i];
                    var script = CheckAndAddComp<ActivityMenuItem>(dropBtnObj, true, null);
                    script.InitItem(info, i);
                    dropBtnObj.name = info.Name;
                    m_DropObjList.Add(script);
                }
                else
                {
                    dropBtnObj.SetActive(false);
                }
            }
            m_DropGrid.Reposition();

            for (int i = 0; i < m_DropMenuID.Count; i++)
            {
                var info = FB_ActivityBaseProvider.Instance.GetDataById(m_DropMenuID[i]);
                if (info == null)
                {
                    continue;
                }
                var count2 = 0;
                for (int j = 0; j < info.DropBtnIDListLength; j++)
                {
                    var nowid = info.GetDropBtnIDList(j);
                    // Counts this parent's positive child IDs that are open now. At least one
                    // keeps the parent listed, none recycles it.
                    if (nowid > 0 && m_DropOpendedID.Contains(nowid))
                    {
                        count2++;
                    } 
                }
                if (count2 > 0)
                {
                    if (!IsContains(m_DropMenuID[i]))
                    {
                        m_RunTimeDataList.Add(info);
                    }
                }
                else
                {
                    ActivityMenuItem vScript = GetMenuItem(info.ID);
                    if (vScript.ActivityData != null)
                        RecycleItem(vScript);
                }
            }
        }
    }
    /// <summary>
    /// Side of the parent that the drop list opens toward. It only changes the x offset that
    /// PlayTween uses.
    /// </summary>
    public enum DropListAnchors
    {
        Left = 0,
        Center = 1,
        Right = 2
    }
    /// <summary>
    /// Horizontal offset. Left uses +66, Center 0 and Right -66.
    /// </summary>
    private const float COMMON_WIDTH = -66;
    /// <summary>
    /// Row height. Each row of three is 80 units, and the value is negative because rows go
    /// downward.
    /// </summary>
    private const float COMMON_HEIGHT = -80;
    /// <summary>
    /// A second click on the same parent closes its list. A click on another parent while a list is
    /// visible caches it and closes first, and OnFinished then reopens with the cached parent.
    /// Otherwise it shows this parent's children, sizes the background to the rows and tweens the
    /// list in.
    /// </summary>
    private void OnShowDropList(ActivityMenuItem vItem, DropListAnchors anchors)
    {
        if(vItem == null)
        {
            return;
        }
        if (m_ShowDropRootItem != null)
        {
            // With an open parent or the clicked item lacking data, the click is ignored.
            if(vItem.ActivityData == null || m_ShowDropRootItem.ActivityData == null)
            {
                return;
            }
            if (vItem.ActivityData.ID == m_ShowDropRootItem.ActivityData.ID)//同一个下拉
            {
                CloseDropList();
                return ;
            }
        }
        if(m_DropListRoot.activeSelf)
        {
            m_CacheItem = vItem;
            m_CacheAnchors = anchors;
            CloseDropList();
            return;
        }
        m_CacheItem = null;
        m_DropListItemCount = 0;
        m_ShowDropRootItem = vItem;
        var x = 0f;
        switch (anchors)
        {
            case DropListAnchors.Left:
                x = -COMMON_WIDTH;
                break;
            case DropListAnchors.Center:
                x = 0;
                break;
            case DropListAnchors.Right:
                x = COMMON_WIDTH;
                break;
        };
        ActivityMenuItem l;
        // The clicked parent's DropBtnIDList. Only grid items with one of these IDs are activated,
        // and the rest are hidden.
        var dropList = FBTools.GetListInt(vItem.ActivityData.GetDropBtnIDList, vItem.ActivityData.DropBtnIDListLength);
        for (int i = 0;i< m_DropObjList.Count;i++)
        {
            l = m_DropObjList[i];
            if(l != null && l.ActivityData != null)
            {
                var open = dropList.Contains(l.ActivityData.ID);
                if (open)
                {
                    m_DropListItemCount += 1;
                }
                l.gameObject.SetActive(open);
            }
        }

        m_Line = 1;
        if (m_DropListItemCount > 0)
        {
            // Rounds up to rows of three. 4 children give 1 row plus a remainder, so 2 rows and a
            // count of 6. 0 children keep one row.
            m_Line = m_DropListItemCount / 3;
            if (m_DropListItemCount % 3 != 0)
            {
                m_Line += 1;
            }
            m_DropListItemCount = m_Line * 3;
        }
        m_DropListRoot.SetActive(true);
        m_DropGrid.Reposition();
        var pos = vItem.transform.localPosition;
        pos.x += x;
        // The panel sits 60 below the parent (-80 + 20). The x offset is only stored in
        // m_ShowItemPos for the tween.
        pos.y += (COMMON_HEIGHT + 20);
        m_DropPanel.transform.localPosition = new Vector3(0, pos.y, 0);
        m_ShowItemPos = pos;
        m_DropBgSprite.gameObject.SetActive(true);
        // The background is 198 wide and 80 per row. For 2 rows it is 160 tall, centred at y =
        // (2-1)*(-80)/2 - 14 = -54.
        m_DropBgSprite.SetRect(0, 0, 198, 80 * m_Line);
        pos = m_DropBgSprite.transform.localPosition;
        pos.x = 0;
        pos.y = (m_Line - 1) * COMMON_HEIGHT / 2 - 14;
        m_DropBgSprite.transform.localPosition = pos;
        PlayTween(true);
    }

    /// <summary>
    /// Plays the reverse tween when the list is visible or still opening, and OnFinished then hides
    /// the root. The open parent is cleared only while it still has data.
    /// </summary>
    private void CloseDropList()
    {
        if(m_DropListRoot.activeSelf || m_Forward)
        {
            PlayTween(false);
        }
        if(m_ShowDropRootItem == null || m_ShowDropRootItem.ActivityData == null)
        {
            return;
        }
        m_ShowDropRootItem = null;
    }

    /// <summary>
    /// The tweens are fetched once, and OnFinished is registered only on that first fetch, so it
    /// runs once per tween end. Each play snaps the list to (x, 70) and tweens between that point
    /// and (x, 0), in either direction.
    /// </summary>
    private void PlayTween(bool forward)
    {
        Vector3 vFrom = Vector3.zero;
        vFrom.x = m_ShowItemPos.x;
        if(m_TwAlpha == null || m_TwPos == null)
        {
            m_TwAlpha = m_DropListRoot.GetComponent<TweenAlpha>();
            m_TwPos = m_DropListRoot.GetComponent<TweenPosition>();
            m_TwPos.onFinished.Add(new EventDelegate(OnFinished));
        }
        m_TwPos.to = vFrom;
        vFrom.y = 70;
        m_TwPos.from = vFrom;
        m_DropListRoot.transform.localPosition = vFrom;
        m_DropBgSprite.gameObject.SetActive(true);
        m_TwAlpha.Play(forward);
        m_TwPos.Play(forward);
        m_Forward = forward;
    }

    /// <summary>
    /// After opening, it keeps the background shown. After closing, it deactivates the drop root.
    /// If a parent was cached by OnShowDropList, its list is opened now, and that call clears the
    /// cache.
    /// </summary>
    private void OnFinished()
    {
        if (m_Forward)
        {
            m_DropBgSprite.gameObject.SetActive(true);
        }
        else
        {
            m_DropListRoot.SetActive(m_Forward);
        }
        if(m_CacheItem != null)
        {
            OnShowDropList(m_CacheItem, m_CacheAnchors);
        }
    }

    /// <summary>
    /// Desktop or editor: on a left mouse press it raycasts through the UI camera. A hit tagged
    /// FunctionMenu whose parent is DropGrid, MenuRoot or DropList keeps the list open, and
    /// anything else closes it. Touch: any moving, ended or stationary touch keeps the list, so
    /// only fresh touches are raycast, and the list closes when none of them hits the menu.
    /// </summary>
    public void CheckToClose()
    {
        bool bIsNotSelf = true;
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (GameManager.gameManager.PhysicHelper.GetMouseButtonDown((int)EMouseButtonType.Left))
            {
                var input = Input.mousePosition;
                var hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(input));
                foreach(var rayHit in hits)
                {
                    var lGameObj = rayHit.collider.gameObject;
                    var lName = lGameObj.transform.parent.name;
                    if (lGameObj.CompareTag("FunctionMenu"))
                    {
                        if(lName.Equals("DropGrid") || lName.Equals("MenuRoot") || lName.Equals("DropList"))
                        {
                            bIsNotSelf = false;
                            break;
                        }
                    }
                }
                if (bIsNotSelf)
                {
                    CloseDropList();
                }
            }
        }
        else if (Input.touchCount > 0)
        {
            for(int i=0;i< Input.touchCount;++i)
            {
                var touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                {
                    bIsNotSelf = false;
                    break;
                }
                var hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                foreach(var rayHit in hits)
                {
                    var lGameObj = rayHit.collider.gameObject;
                    var lName = lGameObj.transform.parent.name;
                    if (lGameObj.CompareTag("FunctionMenu"))
                    {
                        if (lName.Equals("DropGrid") || lName.Equals("MenuRoot") || lName.Equals("DropList"))
                        {
                            bIsNotSelf = false;
                            break;
                        }
                    }
                }
                if (!bIsNotSelf)
                {
                    break;
                }
            }
            if (bIsNotSelf)
            {
                CloseDropList();
            }
        }
    }

    /// <summary>
    /// Calls Tikc_Minute(true) on the item of every row that shows now, using the same visibility
    /// rule as UpdateActivityList. Drop children are not skipped here.
    /// </summary>
    void UpdateActivityMenuRedPoint()
    {
        for (int i = 0; i < m_RunTimeDataList.Count; i++)
        {
            FB_ActivityBase vData = m_RunTimeDataList[i];
            if (vData.IsStillShow || m_IsOpen)
            {
                bool bFirst;
                ActivityMenuItem vMenu = GetMenuItem(vData.ID, out bFirst);
                // GetMenuItem may take a free item for a row without a bound item, in the same way
                // UpdateActivityList would.
                vMenu.Tikc_Minute(true);
            }
        }
    }

    /// <summary>
    /// True until the first OnEnable has run its check. While true, the initial fill does not play
    /// first-open tweens.
    /// </summary>
    private bool m_First = true;
    /// <summary>
    /// -1 until the first refresh, then 1 to 7 with Sunday as 7, matching slot / 10000.
    /// </summary>
    private int m_DayOfWeek = -1;

    /// <summary>
    /// Rows shown in the bar, sorted by SortWeight after each rebuild. Every Add* method,
    /// RecycleItem and SetDropBtn edits it.
    /// </summary>
    private List<FB_ActivityBase> m_RunTimeDataList;

    /// <summary>
    /// Starts true, so every runtime row shows and Update runs before any open or close event.
    /// </summary>
    private bool m_IsOpen = true;
    /// <summary>
    /// Number of drop-list rows computed by the last OnShowDropList. It sets the background height
    /// and offset.
    /// </summary>
    private int m_Line = 1;

    /// <summary>
    /// Parent position plus the anchor offset, set by OnShowDropList. PlayTween uses its x.
    /// </summary>
    private Vector3 m_ShowItemPos = Vector3.zero;
}
