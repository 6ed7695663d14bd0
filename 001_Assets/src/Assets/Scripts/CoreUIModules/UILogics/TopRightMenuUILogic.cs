/*
 * Drives the top-right menu bar. Awake clones one GameMenuItem per FB_TopRightMenu row.
 * UpdateMenuList then picks the rows that are visible from player, mission, server-time and
 * channel state, and UpdateListBySort lays them out in two right-to-left rows ordered by SortId.
 * Refreshes come from a repeating timer, from registered game events and from a check in Update at
 * server midnight. Red points are debounced through CheckAllRedPoint and DelayCheckAll, and
 * SetRedPoint needs m_RunTimeDataList and m_RunTimeObjList to stay index-aligned. Closing the menu
 * moves non-sticky rows into m_TmpDataList so only those tween away, and an event toggles a drop
 * panel of community buttons.
 */
using System;
using System.Collections.Generic;
using Engine.Utility;
using ILRuntime.Runtime;
using UnityEngine;
using Shark;

/// <summary>
/// Awake calls InitInspector, InitMenuItemList, OnEnable and Start itself, so the order of those
/// calls inside Awake is the setup order that the rest of the class depends on.
/// </summary>
public class TopRightMenuUILogic : ComponentBase
{
    /// <summary>
    /// Horizontal spacing between buttons in a row. InitInspector overwrites this initializer with
    /// 66 before any layout runs, so a button at index i ends up at x = -66 * i.
    /// </summary>
    private int COMMON_WIDTH = 63; 
    /// <summary>
    /// Vertical offset of the second row: buttons whose row has a non-zero RowNum are placed at y =
    /// -COMMON_HEIGHT, that is -70.
    /// </summary>
    private int COMMON_HEIGHT = 70; 
    
    public int ExpMdId = 984;
    public int MoneyMdId = 983;
    
    /// <summary>
    /// Orders menu rows by ascending SortId through subtraction. This relies on SortId values being
    /// small enough that their difference fits in an int.
    /// </summary>
    public class MenuItemCompare : IComparer<Shark.FB_TopRightMenu>
    {
        public int Compare(Shark.FB_TopRightMenu x, Shark.FB_TopRightMenu y)
        {
            return x.SortId - y.SortId;
        }
    }
    
    private enum EMenumType
    {
        Type_Invalid = -1,
        Type_ShowUI = 0,
        Type_Blood = 1,
        Type_Pvp = 2,
        Type_ZhuQue = 3,
        Type_ZhiYin = 4,
    }
    
    private enum ESignType
    {
        Type_DailySign = -1,
        Type_SevenDay = 0,
        Type_LevelUp = 1,
        Type_OnLine = 2,
        Type_Lottery = 3,
        Type_FirstPuch = 4,
        Type_Festival = 5,
        Type_PayGift = 6,
        Type_ConsumeGift = 7,
        Type_FindReward = 8,
    }
    
    private GameObject m_MenuRoot;
    private GameObject m_MenuGameItem;
    private GameObject m_DropPanel;
    private GameObject m_BG;
    /// <summary>
    /// Master list of every button created in InitMenuItemList, one per table row and in table
    /// order. GetMenuData and GetGameMenuItem search it linearly by row ID.
    /// </summary>
    private List<GameMenuItem> m_GameMenuList; 
    /// <summary>
    /// Rows visible after the last UpdateMenuList, or the sticky subset kept by OnCloseMenu. Its
    /// order defines the index that m_RunTimeObjList must follow.
    /// </summary>
    private List<Shark.FB_TopRightMenu> m_RunTimeDataList;
    /// <summary>
    /// Holds the button for each entry of m_RunTimeDataList at the same index and is rebuilt by
    /// UpdateListBySort. SetRedPoint maps a row to its button through this alignment.
    /// </summary>
    private List<GameMenuItem> m_RunTimeObjList;
    /// <summary>
    /// Rows that were visible when the menu closed but are not sticky. StartTweenEffect plays their
    /// close tween and, on reopening, their open tween.
    /// </summary>
    private List<Shark.FB_TopRightMenu> m_TmpDataList;
    private ServerTimeHelper m_ServerTimeHelper;
    /// <summary>
    /// IDs of menu rows whose first-show tween is still pending. Each one plays once in
    /// UpdateListBySort and is then removed.
    /// </summary>
    private List<int> m_FirstOpenItemList;
    
    /// <summary>
    /// IDs of red-pointed rows that are not sticky, refilled by SetRedPoint on each DelayCheckAll.
    /// When it is non-empty, the collapsed menu shows its summary red point.
    /// </summary>
    private List<int> m_RedPoinList;
    /// <summary>
    /// Extra request for the collapsed-menu red point, set through Event_SetActivityRedPointFlag.
    /// It is cleared whenever DelayCheckAll runs while the menu is open.
    /// </summary>
    private bool m_ActivityRedPointFlag = false;
    
    private float m_FixedTime = 0f;
    /// <summary>
    /// Set by the timer callback and cleared at the start of UpdateMinuteExecute. Update starts a
    /// refresh whenever it finds this true.
    /// </summary>
    private bool m_IsUpdating = false;

    /// <summary>
    /// Set by refresh events. IsEventTriggerUpdate lets Update act on it at most once a second,
    /// measured against lastTriggerUpdateTime.
    /// </summary>
    private bool mIsEventTrigger;
    private float lastTriggerUpdateTime;
    /// <summary>
    /// Resolves scene references from the AttributeList on this object, whose m_lstGameObj must
    /// hold the menu root, the button template and the drop panel at indices 0, 1 and 2. The three
    /// community buttons under DropList/DropGrid are wired only when their transforms are found by
    /// name.
    /// </summary>
    private void InitInspector()
    {
        COMMON_WIDTH = 66;
        COMMON_HEIGHT = 70;
        ExpMdId = 984;
        MoneyMdId = 983;
        m_ClosePos = new Vector3(5000f, 5000f, 0f);
        m_GameMenuList = new List<GameMenuItem>();
        m_RunTimeDataList = new List<Shark.FB_TopRightMenu>();
        m_RunTimeObjList = new List<GameMenuItem>();
        m_TmpDataList = new List<Shark.FB_TopRightMenu>();
        m_FirstOpenItemList = new List<int>();
        m_RedPoinList = new List<int>();

        m_IsOpen = true;
        
        
        var attrObjList = transform.GetComponent<AttributeList>().m_lstGameObj;
        m_MenuRoot = attrObjList[0];
        m_MenuGameItem = attrObjList[1];
        m_DropPanel = attrObjList[2];
        m_BG=m_DropPanel.transform.Find("DropList/CloseBg")?.gameObject;
        m_BG.GetComponent<UIButton>()?.onClick.Add(new EventDelegate(OnCloseBtnClick));
        // The drop panel starts hidden. SetCommunityActvity toggles it, and the close background
        // hides it again.
        m_DropPanel.gameObject.SetActive(false);
        var item = m_DropPanel.transform.Find("DropList/DropGrid");
        if (item!=null)
        {
            var tmpTran = item.transform.Find("FansBtn");
            if (tmpTran!=null)
            {
                tmpTran.GetComponent<UIButton>().onClick.Add(new EventDelegate(FansBtnOnClick));
            }
            tmpTran = item.transform.Find("LineBtn");
            if (tmpTran!=null)
            {
                tmpTran.GetComponent<UIButton>().onClick.Add(new EventDelegate(LineBtnOnClick));
            }
            tmpTran = item.transform.Find("QuestionBtn");
            if (tmpTran!=null)
            {
                tmpTran.GetComponent<UIButton>().onClick.Add(new EventDelegate(QuestionBtnOnClick));
            }
        }
    }

    /// <summary>
    /// Parking position for buttons that are not laid out. OnCloseMenu treats any button with a
    /// local x of 1000 or more as parked, so this value must stay above that threshold.
    /// </summary>
    private Vector3 m_ClosePos = new Vector3(5000f, 5000f, 0f);
    /// <summary>
    /// InitInspector must run first, because InitMenuItemList clones m_MenuGameItem under
    /// m_MenuRoot, and the first UpdateMinuteExecute needs those buttons. That first refresh uses
    /// only the static ServerTimeHelper.CurServerTime; the m_ServerTimeHelper instance created
    /// afterwards is first read by IsZeroTimeUpdate from Update.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        // These replace the lists InitInspector just created with fresh empty ones before
        // InitMenuItemList fills m_GameMenuList.
        m_GameMenuList = new List<GameMenuItem>();
        m_RunTimeDataList = new List<Shark.FB_TopRightMenu>();
        m_RunTimeObjList = new List<GameMenuItem>();
        m_TmpDataList = new List<Shark.FB_TopRightMenu>();
        InitMenuItemList();
        OnEnable();
        Start();
        UpdateMinuteExecute();
        m_ServerTimeHelper = new ServerTimeHelper();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    
    private void Start()
    {
        StartCheck();
    }
    
    /// <summary>
    /// True only during the first 100 ms after server midnight. Update calls it every frame, so
    /// each frame that lands inside that window triggers a refresh as the day rolls over.
    /// </summary>
    private bool IsZeroTimeUpdate()
    {
        DateTime cur = m_ServerTimeHelper.GetCurDateTime();
        return cur.Hour == 0 && cur.Minute == 0 && cur.Second == 0 && cur.Millisecond < 100;
    }
    
    private float m_fTimeCheck = -1f;
    private float m_fTimeCheckGap = 1f;
    /// <summary>
    /// Each frame, refreshes when the timer flagged one, when an event refresh is due, or at server
    /// midnight. It then runs the pending red-point check once its scheduled time has passed.
    /// </summary>
    public override void Update()
    {
        if (m_IsUpdating || IsEventTriggerUpdate() || IsZeroTimeUpdate())
        {
            UpdateMinuteExecute();
        }
        if (m_fTimeCheck > 0 && m_fTimeCheck < Time.time)
        {
            // Reset to -1 before DelayCheckAll so that each scheduling runs the check once; a
            // CheckAllRedPoint call made afterwards schedules a new one.
            m_fTimeCheck = -1f;
            DelayCheckAll();
        }
    }

    /// <summary>
    /// Every handler registered here has a matching UnRegisterEvent in OnDisable, using the same
    /// method, so an added event needs both lines. Several refresh events share
    /// OnEventTriggerUpdate.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnMenuOpen, OnOpenMenu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnMenuClose, OnCloseMenu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTopRightMenu, OnEventTriggerUpdate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckAllRedPoint, CheckAllRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowPvpBtn, OnEventTriggerUpdate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_IsOpenKaifu, OnEventTriggerUpdate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckChongZhoRedPoint,CheckChongZhiRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckAllRedPoint_RightNow,DelayCheckAll);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowFunctionQiPao, ShowFunctionQiPao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCommonActivityMenu, UpdateListBySort);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_AddTopRightFirstOpenDataId, UpdateFirstOpenDataList);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetActivityRedPointFlag, SetActivityRedPointFlag);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CommunityActivity, SetCommunityActvity);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnMenuOpen, OnOpenMenu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnMenuClose, OnCloseMenu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTopRightMenu, OnEventTriggerUpdate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckAllRedPoint, CheckAllRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowPvpBtn, OnEventTriggerUpdate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_IsOpenKaifu, OnEventTriggerUpdate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckChongZhoRedPoint,CheckChongZhiRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckAllRedPoint_RightNow,DelayCheckAll);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowFunctionQiPao, ShowFunctionQiPao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCommonActivityMenu, UpdateListBySort);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_AddTopRightFirstOpenDataId, UpdateFirstOpenDataList);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetActivityRedPointFlag, SetActivityRedPointFlag);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CommunityActivity, SetCommunityActvity);
    }
    
    public override void OnDestroy()
    {
        // Unregisters all handlers added in OnEnable when the object is destroyed.
        OnDisable();
    }
    /// <summary>
    /// Starts true so that Awake's first UpdateMinuteExecute builds the list; UpdateMinuteExecute
    /// does nothing while this is false.
    /// </summary>
    private bool m_IsOpen = true;
    /// <summary>
    /// Acts only when the menu is closed. It rebuilds the visible rows, lays them out, plays the
    /// open tween on the rows collapsed at close, and schedules a red-point check so the summary
    /// red point is turned off.
    /// </summary>
    private void OnOpenMenu()
    {
        if (m_IsOpen == false)
        {
            m_IsOpen = true;
            UpdateMenuList();
            UpdateListBySort();
            StartTweenEffect(true);
            CheckAllRedPoint();
        }
    }
    /// <summary>
    /// On closing, m_TmpDataList receives a copy of all visible rows. m_RunTimeDataList is then
    /// rebuilt from rows that are IsStillShow and currently laid out (x below 1000, so not at
    /// m_ClosePos), and those rows are removed from m_TmpDataList, leaving only the rows that tween
    /// away. Example: visible rows 1, 2 and 9 with only row 9 sticky give m_RunTimeDataList = [9]
    /// and m_TmpDataList = [1, 2].
    /// </summary>
    private void OnCloseMenu()
    {
        if (m_IsOpen == true)
        {
            m_IsOpen = false;
            m_TmpDataList.Clear();
            m_TmpDataList.AddRange(m_RunTimeDataList);
            m_RunTimeDataList.Clear();
            for (int i = 0; i < m_GameMenuList.Count; i++)
            {
                Shark.FB_TopRightMenu data = m_GameMenuList[i].MenuData;
                if (data.IsStillShow && m_GameMenuList[i].transform.localPosition.x < 1000)
                {
                    GetGameMenuItem(data.ID);
                    if (!m_RunTimeDataList.Contains(data))
                    {
                        m_RunTimeDataList.Add(data);
                        m_TmpDataList.Remove(data);
                    }
                }
            }
            StartTweenEffect(false);
            CheckAllRedPoint();
        }
        
    }
    
    /// <summary>
    /// Plays OnOpen or OnClose on the button of every row in m_TmpDataList; rows without a button
    /// are skipped. The list is not cleared here, so after reopening it still holds the rows from
    /// the last close until the next close replaces them.
    /// </summary>
    private void StartTweenEffect(bool bIsOpen)
    {
        if (bIsOpen == true)
        {
            if (m_TmpDataList.Count > 0)
            {
                for (int i = 0; i < m_TmpDataList.Count; i++)
                {
                    GameMenuItem tmpMenuItem = GetGameMenuItem(m_TmpDataList[i].ID);
            
                    if (tmpMenuItem != null)
                    {
                        tmpMenuItem.OnOpen();
                    }
                }
            }
        }
        else
        {
            if (m_TmpDataList.Count > 0)
            {
                for (int i = 0; i < m_TmpDataList.Count; i++)
                {
                    GameMenuItem tmpMenuItem = GetGameMenuItem(m_TmpDataList[i].ID);
            
                    if (tmpMenuItem != null)
                    {
                        tmpMenuItem.OnClose();
                    }
                }
            }
        }
    }


    /// <summary>
    /// 设置首次开启标志位
    /// </summary>
    /// <param name="nFuncId"></param>
    private void UpdateFirstOpenDataList(int nFuncId)
    {
        // Maps a function id to the first menu row that uses it as FunctionBaseID and queues that
        // row's ID for the first-show tween. An unknown id or an already queued row leaves the
        // list unchanged.
        int tmpId = -1;
        for (int i = 0; i < m_GameMenuList.Count; i++)
        {
            if (m_GameMenuList[i].MenuData.FunctionBaseID == nFuncId)
            {
                tmpId = m_GameMenuList[i].MenuData.ID;
                break;
            }
        }
        if (tmpId != -1 && !m_FirstOpenItemList.Contains(tmpId))
        {
            m_FirstOpenItemList.Add(tmpId);
        }
    }
    
    /// <summary>
    /// Creates one button per table row as a child of m_MenuRoot, starting at the local origin and
    /// initialised in the open state. Which buttons appear, and where, is decided later by
    /// UpdateMenuList and UpdateListBySort.
    /// </summary>
    public void InitMenuItemList()
    {
        List<Shark.FB_TopRightMenu> listData = FB_TopRightMenuProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            Shark.FB_TopRightMenu data = listData[i];
            GameObject item = NGUITools.AddChild(m_MenuRoot, m_MenuGameItem, false);
            item.transform.localPosition = Vector3.zero;
            GameMenuItem gameMenuItem =  this.CheckAndAddComp<GameMenuItem>(item);

            gameMenuItem.InitItem(data, true);
            if (!m_GameMenuList.Contains(gameMenuItem))
            {
                m_GameMenuList.Add(gameMenuItem);
            }
        }
    }

    /// <summary>
    /// Linear search of m_GameMenuList by row ID. Returns null when no button carries that ID,
    /// including when the list is empty.
    /// </summary>
    private Shark.FB_TopRightMenu GetMenuData(int nId)
    {
        if (m_GameMenuList.Count > 0)
        {
            for (int i = 0; i < m_GameMenuList.Count; i++)
            {
                Shark.FB_TopRightMenu tmpData = m_GameMenuList[i].MenuData;
                if (tmpData.ID == nId)
                {
                    return tmpData;
                }
            }
        }
       
        return null;
    }
    
    /// <summary>
    /// Same search, returning the button. StartTweenEffect checks the result for null, while
    /// UpdateListBySort expects every visible row to have a button.
    /// </summary>
    private GameMenuItem GetGameMenuItem(int nId)
    {
        if (m_GameMenuList.Count > 0)
        {
            for (int i = 0; i < m_GameMenuList.Count; i++)
            {
                if (m_GameMenuList[i].MenuData.ID == nId)
                {
                    return m_GameMenuList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Rebuilds m_RunTimeDataList from scratch. Type_DynamicUIVisiable rows are always visible.
    /// Type_TimeLimitUIVisiable and Type_HideByFirstFuncOpen rows are considered only if their
    /// function-open bit is set or their FunctionBaseID is -1, each under a per-ID rule, and rows
    /// of any other Type are never shown. The result follows m_GameMenuList order, not SortId.
    /// </summary>
    private void UpdateMenuList()
    {
        m_RunTimeDataList.Clear();
        if (m_GameMenuList.Count > 0 )
        {
            for (int i = 0; i < m_GameMenuList.Count; i++)
            {
                Shark.FB_TopRightMenu item = m_GameMenuList[i].MenuData;

                if (item.Type == (int)Shark.ETopRightMenuType.Type_DynamicUIVisiable)
                {
                    if (!m_RunTimeDataList.Contains(item))
                    {
                        m_RunTimeDataList.Add(item);
                    }
                }
                else if (item.Type == (int)Shark.ETopRightMenuType.Type_TimeLimitUIVisiable ||
                         item.Type == (int)Shark.ETopRightMenuType.Type_HideByFirstFuncOpen)
                {
                    // This branch covers rows whose function the player has unlocked. IDs without
                    // a rule below fall through to the final else and are shown unconditionally.
                    if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen      , item.FunctionBaseID))
                    {
                        if (!m_RunTimeDataList.Contains(item))
                        {
                            //小怪物ICON显示时机修改
                            if (item.ID == 5)
                            {
                                //CheckTowerRadPoint这个函数也有使用这个取法（顺延用的）。
                                int towerMissionId = GameManager.gameManager.MissionManager.Missions
                                    .GetMissionDataById(Shark.EMissionDataId.EMID_MaxCopyTower);
                                // The tower counter is normalised before the comparison. 1 becomes
                                // 101, and a value whose last two digits exceed 8, such as 1409,
                                // rolls over to (14 + 1) * 100 + 1 = 1501. The row stays visible
                                // while the result is below 1508, so 1507 shows it and 1508 hides
                                // it.
                                if (towerMissionId == 1)
                                {
                                    towerMissionId = 101;
                                }
                                if (towerMissionId % 100 > 8)
                                {
                                    towerMissionId = (towerMissionId / 100 + 1) * 100 + 1;
                                }
                                if (towerMissionId < 1508)//寻宝在1508关卡显示
                                {
                                    m_RunTimeDataList.Add(item);
                                }
                            }
                            else if (item.ID == 12)
                            {

                                // The seven-day row stays while fewer than 14 login days are
                                // counted; after that it stays only while SevenDaysRedPoint still
                                // finds an unclaimed day.
                                if (GetSevenMaxDays() < 14 || SevenDaysRedPoint() == true)
                                {
                                    m_RunTimeDataList.Add(item);
                                }
                            }
                            else if (item.ID == 52)
                            {
                                if (ShowShenWangZhanLing() == true)
                                {
                                    m_RunTimeDataList.Add(item);
                                }
                            }
                            else if (item.FunctionBaseID == 552)
                            {
                                // Shown only once the player's InheritData.SectionId has reached
                                // the number of FB_TheInherit rows and the level is at least 500.
                                var inheritPoints = FB_TheInheritProvider.Instance.ListData;
                                if (!(GameManager.gameManager.PlayerDataPool.InheritData.SectionId <
                                      inheritPoints.Count) && GameManager.Instance.PlayerDataPool.AttrData.Level >= 500)
                                {
                                    m_RunTimeDataList.Add(item);
                                }
                            }
                            else if (item.ID == 54)
                            {
                                var tmpData = GameManager.gameManager.PlayerDataPool.VipHaoliData;
                                // Shown while there is no VipHaoliData or its entry at index 6
                                // still has Reward false. The indexer needs Data to hold at least
                                // seven entries.
                                if (tmpData == null || tmpData.Data[6].Reward == false)
                                {
                                    m_RunTimeDataList.Add(item);
                                }
                            }
                            else if (item.ID == 56)
                            {
                                Shark.FB_RMB tmpData =
                                    FB_RMBProvider.Instance.GetDataById(42003);
                                if (tmpData == null)
                                {
                                    // When the config row is missing, continue skips the rest of
                                    // this row's handling, including the FunctionBaseID -1 block
                                    // below.
                                    continue;
                                }
                                // Shown while the counter named by the config row's MDId is zero
                                // or negative.
                                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)(tmpData.MDId)) <= 0
 && !m_RunTimeDataList.Contains(item))
                                {
                                    m_RunTimeDataList.Add(item);
                                }
                            }
                            else if (item.ID == 18)
                            {
                                if (isOpenKaiFuPanel() && !m_RunTimeDataList.Contains(item))
                                {
                                    m_RunTimeDataList.Add(item);
                                }
                            }
                            else if (item.ID == 57)
                            {
                                if (isShowChouChong())
                                {
                                    m_RunTimeDataList.Add(item);
                                }
                            }
                            else
                            {
                                m_RunTimeDataList.Add(item);
                            }
                        }
                        else if (item.ID == 57)
                        {
                            // When row 57 is already in the list, it is removed again once
                            // isShowChouChong turns false.
                            if (!isShowChouChong())
                            {
                                m_RunTimeDataList.Remove(item);
                            }
                        }
                    }
                    
                    //Function表中找不到辅助菜单按钮
                    if (item.FunctionBaseID == -1)
                    {
                        // Rows with FunctionBaseID -1 bypass the function-open check and use these
                        // ID rules instead. For row 10, bits 1 to 3 of the first-pay pick mask are
                        // tested: a mask of 14 (bits 1, 2 and 3 set) counts as all picked and
                        // hides the row. A mask of 6 leaves bit 3 clear and keeps the row shown,
                        // provided EMID_RMB is above zero.
                        if (item.ID == 10)//天道密藏
                        {
                            bool bAllPick = true;
                            for (int j = 1; j <= 3; j++)
                            {
                                if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)
                                            (int)(Shark.EMissionDataId.EMID_FirstPay_PickReward)) &
                                        (1 << j)) == 0)
                                {
                                    bAllPick = false;
                                    break;
                                }
                            }
                            if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMID_RMB) > 0) &&
                                (bAllPick == false))
                            { 
                                m_RunTimeDataList.Add(item);
                            }
                        }else if (item.ID == 18)
                        {
                            if (isOpenKaiFuPanel() && !m_RunTimeDataList.Contains(item))
                            {
                                m_RunTimeDataList.Add(item);
                            }
                        }else if (item.ID == 20)
                        {
                            // Shown until the operation award counter equals exactly 127, and only
                            // once function EGFO_162 is open.
                            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMID_Operation_Get_Award) !=
                                127)
                            {
                                if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int) Shark.EGameFunctionOpen.EGFO_162) &&
                                    !m_RunTimeDataList.Contains(item))
                                {
                                    m_RunTimeDataList.Add(item);
                                }
                            }

                        }
                        else if (item.ID == 21)
                        {
                            // Row 21 depends on the channel-id test in isYSDK, and row 23 on the
                            // one in IsOppoChannel.
                            if (isYSDK() && !m_RunTimeDataList.Contains(item))
                            {
                                m_RunTimeDataList.Add(item);
                            }
                        }
                        else if (item.ID == 22)
                        {
                            if (ActivityUtils.IsOpenOtherWorldFunc() && !m_RunTimeDataList.Contains(item))
                            {
                                m_RunTimeDataList.Add(item);
                            }
                        }
                        else if (item.ID == 23)
                        {
                            if (IsOppoChannel()&& !m_RunTimeDataList.Contains(item))
                            {
                                m_RunTimeDataList.Add(item);
                            }
                        }else if (item.ID == 25)
                        {
                            // Row 25 is always shown when it reaches this block.
                            if (!m_RunTimeDataList.Contains(item))
                            {
                                m_RunTimeDataList.Add(item);
                            }
                        }
                        else if  (item.ID == 50)
                        {
                            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 100)
                            {
                                    m_RunTimeDataList.Add(item);
                            }
                        }
                        else if (item.ID == 27)
                        {
                            // Row 27 is hidden while GfxLogicBrige reports IsTiShenFu.
                            if (GfxLogicBrige.Instance.IsTiShenFu() == false)
                            {
                                m_RunTimeDataList.Add(item);
                            }
                        }
                        else  if (item.ID == 54)
                        {
                            var tmpData = GameManager.gameManager.PlayerDataPool.VipHaoliData;
                            if (tmpData == null || tmpData.Data[6].Reward == false)
                            {
                                m_RunTimeDataList.Add(item);
                            }
                        }
                        else if (item.ID == 56)
                        {
                            Shark.FB_RMB tmpData =
                                FB_RMBProvider.Instance.GetDataById(42003);
                            if (tmpData != null &&
                                GameManager.gameManager.MissionManager.Missions.GetMissionDataById(
                                    (Shark.EMissionDataId) (tmpData.MDId)) <= 0
                                && !m_RunTimeDataList.Contains(item))
                            {
                                m_RunTimeDataList.Add(item);
                            }
                            
                        }
                        else if (!m_RunTimeDataList.Contains(item))
                        {
                            m_RunTimeDataList.Add(item);
                        }
                    }
                    
                }
            }
        }
    }

    private bool isYSDK()
    {
        // Compares the channel id string with a fixed value; the result gates row 21.
        return ChanConnector.GetChannelId() == "1210";
    }
    
    public bool isShowChouChong()
    {
        // Returns the inverse of IsGetAllNewShouChongReward, so the row stays while any of the new
        // first-recharge gifts is still unmet or unclaimed.
        bool bIsGetAllReward = IsGetAllNewShouChongReward();
        if (bIsGetAllReward == true)
        {
            return false;
        }
        return true;
    }

    private bool IsGetAllNewShouChongReward()
    {
        // Walks gift rows 700 to 702. Row 700 needs any recharge, and the others need a recharge
        // total of at least their Param. Each gift's claim bit is ID - 699, so rows 700, 701 and
        // 702 test bits 1, 2 and 3. Returns false at the first gift not yet reached or not yet
        // claimed; missing rows are skipped, so with none present the result is true.
        int curRecharge = GameManager.gameManager.MissionManager.Missions
            .GetMissionDataById(Shark.EMissionDataId.EMID_RMB);
        for (int i = 700; i <= 702; i++)
        {
            Shark.FB_OperationActivityGift tmpData =
                FB_OperationActivityGiftProvider.Instance.GetDataById(i);
            if (tmpData != null)
            {
                bool bIsRecharge = false;
                if (tmpData.ID == 700)
                {
                    bIsRecharge = curRecharge > 0;
                }
                else
                {
                    bIsRecharge = curRecharge >= tmpData.Param;
                }
                // bIsReward is true when the bit is clear, meaning the gift has not been claimed
                // yet.
                bool bIsReward = ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMID_New_ShouChong_gift) & (1 << (tmpData.ID - 699))) == 0);
                if (bIsRecharge == false)
                {
                    return false;
                }

                if (bIsReward == true)
                {
                    return false;
                }
            }
        }

        return true;
    }
    
    public bool isOpenKaiFuPanel()
    {
        if (IsOpenRank() == false)
        {
            return false;
        }

        return true;
    }
    
    
    public bool IsOpenRank()
    {
        // The deadline is the server opening day at midnight plus iDay days, where iDay is 9
        // unless config row 8002 has a Param above 9. CurServerTime * 10000 treats the server time
        // as milliseconds and converts it to DateTime ticks of 100 ns. The int cast truncates
        // toward zero, so the result stays true until a full day past the deadline: 0.5 days past
        // gives -0.5, cast to 0, true; 1.2 days past gives -1, false.
        DateTime temp =new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
            GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        Shark.FB_ClientConfig fb_ClientConfig = FB_ClientConfigProvider.Instance.GetDataById(8002);
        int iDay = 9; //开服第9天开启
        if (fb_ClientConfig.Param > 9)
        {
            iDay = fb_ClientConfig.Param;
        }
        temp = temp.AddDays(iDay);
        DateTime tpTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        TimeSpan span = temp - tpTime;
        if ((int)span.TotalDays >= 0)
        {
            return true;
        }
        else
        {
            return false;   
        }
    }

    public bool IsOpenCollect()
    {
        // True while the collect-activity end, read as DateTime ticks, is positive and server time
        // has not yet passed it.
        var mEndTime = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
        if (mEndTime > 0)
        {
            DateTime start= new DateTime(mEndTime);
            DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            if (now <= start)
            {
                return true;
            }
        }
        return false;
    }

    private void CheckAllRedPoint()
    {
        // Debounce: each call pushes the pending check to one second after the latest call, so a
        // burst of events leads to a single DelayCheckAll.
        m_fTimeCheck = Time.time + m_fTimeCheckGap;
    }

    private void DelayCheckAll()
    {
        // Recomputes the red point of every row ID listed here, with rows 9 and 10 set inside
        // CheckChongZhiRedPoint. SetRedPoint also collects red-pointed non-sticky rows into
        // m_RedPoinList, which decides the summary red point while the menu is closed. While the
        // menu is open, the summary is turned off and the activity flag is consumed.
        m_RedPoinList.Clear();
        SetRedPoint(5, CheckTowerRadPoint());
        SetRedPoint(2, CheckRedPoint_FuLi());
        SetRedPoint(11, CheckOffLineRewardRedPoint());
        SetRedPoint(12, SevenDaysRedPoint());
        // Row 8 combines the wish check from UpAndRedPointManager with CheckRedPoint_WishXH.
        SetRedPoint(8, GameManager.gameManager.UpAndRedPointManager.CheckRedPoint_Wish() || (CheckRedPoint_WishXH()));
        SetRedPoint(7, CheckTreasureRadPoint());
        SetRedPoint(18, CheckRedPoint_KaiFu());
        CheckChongZhiRedPoint();
        SetRedPoint(6, GameManager.gameManager.UpAndRedPointManager.CheckWorldBoss());
        SetRedPoint(50, GameManager.gameManager.UpAndRedPointManager.CheckMondayLuckDraw());
        SetRedPoint(22, GameManager.gameManager.UpAndRedPointManager.CheckCSQingXuanRedPoint());
        SetRedPoint(51, CheckRedPoint_ZhanJia());//战甲
        SetRedPoint(52, ShenWangZhanLingRedPoint());//神王战令
        SetRedPoint( 25, CheckShenYuRedPoint());
        SetRedPoint( 53, CheckTianJiBoxRedPoint());
        SetRedPoint(3, CheckShangChengTabRedPoint());
        SetRedPoint(54, CheckVIPHaoLiRedPoint());
        SetRedPoint(57, CheckNewFirstRedPoint());
        SetRedPoint(61, CheckMoYuRedPoint());
        if (m_IsOpen == false)
        {
            if (m_RedPoinList.Count > 0 || m_ActivityRedPointFlag)
            {
                SetSpecialRedPoint(true);
            }
            else
            {
                SetSpecialRedPoint(false);
            }
        }
        else
        {
            m_ActivityRedPointFlag = false;
            SetSpecialRedPoint(false);
        }
    }

    private void SetSpecialRedPoint(bool bFlag)
    {
        // The summary red point sits on the GameMenuItem of m_MenuRoot's first child;
        // CheckAndAddComp adds the component if that child lacks one.
        var ChuChuangZongItem =
            this.CheckAndAddComp<GameMenuItem>(m_MenuRoot.transform.GetChild(0).gameObject);
        if (bFlag == true)
        {
            ChuChuangZongItem.SetRedPointTrue();
        }
        else
        {
            ChuChuangZongItem.SetRedPointFalse();
        }
        
    }
    
    /// <summary>
    /// 显示单个红点
    /// </summary>
    /// <param name="nTopRightMenuId"></param>
    /// <param name="bFlag"></param>
    private void SetRedPoint(int nTopRightMenuId, bool bFlag)
    {
        // IDs absent from the table are ignored. A non-sticky row is collected into m_RedPoinList
        // before the visibility test, so it counts even when its button is not laid out. The
        // button is then found by the row's index in m_RunTimeDataList, and the ID comparison
        // guards against the two lists drifting apart; an out-of-range index logs an error
        // instead.
        Shark.FB_TopRightMenu tmpData = FB_TopRightMenuProvider.Instance.GetDataById(nTopRightMenuId);
        if (tmpData == null)
        {
            return;
        }

   
        if (!tmpData.IsStillShow)
        {
            if (bFlag && !m_RedPoinList.Contains(nTopRightMenuId))
            {
                m_RedPoinList.Add(nTopRightMenuId);
            }
        }
     
        if (m_RunTimeDataList.Contains(tmpData))
        {
            //查找
            int nIndex = m_RunTimeDataList.IndexOf(tmpData);
            if (nIndex >= 0 && nIndex < m_RunTimeObjList.Count)
            {
                GameMenuItem item = m_RunTimeObjList[nIndex];
                if (item.MenuData.ID == nTopRightMenuId)
                {
                    if (bFlag)
                    {
                        item.SetRedPointTrue();
                    }
                    else
                    {
                        item.SetRedPointFalse();
                    }
                }
            }
            else
            {
                LogModule.ErrorLog("m_RunTimeObjList And m_RunTimeDataList Not Match");
            }
        }
    }
    
    private PlayerData PlayerData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool;
        }
    }
    
    private bool CanShowItemByLvl(Shark.FB_RMB vCurRMB)
    {
        // Each limit is ignored when it is -1. Level and VIP minimums are inclusive and maximums
        // exclusive: with ShowLevelLimit 50 and ShowLevelLimitMax 80, levels 50 to 79 pass and 49
        // or 80 fail. A row with LastGiftId stays hidden until the previous gift's ID appears as
        // an RMBID in FirstRechargeData, unless that previous row is missing from the table.
        bool bCanShow = true;
        if (vCurRMB.LastGiftId != -1)
        {
            Shark.FB_RMB vLastRMBTab = FB_RMBProvider.Instance.GetDataById(vCurRMB.LastGiftId);
            if (vLastRMBTab != null && GameManager.gameManager.PlayerDataPool.FirstRechargeData.FindIndex(a => { return a.RMBID == vLastRMBTab.ID; }) < 0)
                bCanShow = false;
        }

        if (vCurRMB.ShowLevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level &&
            vCurRMB.ShowLevelLimit != -1)
            bCanShow = false;
        if (vCurRMB.ShowVipLimit > GameManager.gameManager.PlayerDataPool.VipLvl && vCurRMB.ShowVipLimit != -1)
            bCanShow = false;

        if (vCurRMB.ShowLevelLimitMax <= GameManager.gameManager.PlayerDataPool.AttrData.Level &&
            vCurRMB.ShowLevelLimitMax != -1)
            bCanShow = false;
        if (vCurRMB.ShowVipLimitMax <= GameManager.gameManager.PlayerDataPool.VipLvl && vCurRMB.ShowVipLimitMax != -1)
            bCanShow = false;

        return bCanShow;
    }

    private bool CanShowItemByTime(Shark.FB_RMB vCurRMB)
    {
        // OnSaleTime and OffSaleTime are packed decimal values. Their digits hold, from the left,
        // the year minus 2000 and then two digits each for month, day, hour and minute. A value of
        // -1 keeps the default of one day before or after now, so that side always passes. Both
        // ends of the window are exclusive, and a row that passes is then limited by server
        // opening days.
        bool bCanShow = false;

        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime onSaleTime = curTime.AddDays(-1);
        DateTime offSaleTime = curTime.AddDays(1);

        if (vCurRMB.OnSaleTime != -1)
        {
            onSaleTime = new DateTime((int) ((vCurRMB.OnSaleTime / 100000000) + 2000),
                (int) ((vCurRMB.OnSaleTime / 1000000) % 100), (int) ((vCurRMB.OnSaleTime / 10000) % 100),
                (int) ((vCurRMB.OnSaleTime / 100) % 100), (int) (vCurRMB.OnSaleTime % 100), 0);
        }

        if (vCurRMB.OffSaleTime != -1)
        {
            offSaleTime = new DateTime((int) ((vCurRMB.OffSaleTime / 100000000) + 2000),
                (int) ((vCurRMB.OffSaleTime / 1000000) % 100), (int) ((vCurRMB.OffSaleTime / 10000) % 100),
                (int) ((vCurRMB.OffSaleTime / 100) % 100), (int) (vCurRMB.OffSaleTime % 100), 0);
        }

        if (curTime > onSaleTime && curTime < offSaleTime)
        {
            bCanShow = true;
        }


        if (bCanShow)
        {
            DateTime openServDateTime = GameManager.gameManager.ServerCfg.ServerOpenDate;
            openServDateTime = new DateTime(openServDateTime.Year, openServDateTime.Month, openServDateTime.Day);

            // OpenServiceDayAct counts the opening day as day 1, so a value of 3 starts at
            // midnight two days after opening. EndServiceDayAct ends at midnight at the start of
            // its day, so a value of 5 allows times up to four days after the opening day's
            // midnight.
            if (vCurRMB.OpenServiceDayAct > 0)
            {
                DateTime startTime = openServDateTime.AddDays(vCurRMB.OpenServiceDayAct - 1);
                bCanShow = curTime >= startTime;
            }

            if (bCanShow && vCurRMB.EndServiceDayAct > 0)
            {
                DateTime startTime = openServDateTime.AddDays(vCurRMB.EndServiceDayAct - 1);
                bCanShow = curTime <= startTime;
            }
        }

        return bCanShow;
    }

    private bool CanShowItemByBuyTime(Shark.FB_RMB vCurRMB)
    {
        // Hidden when the row has no counter (MDId below zero) or its counter has reached
        // LimitValue.
        bool bCanShow = true;
        if (vCurRMB.MDId < 0)
        {
            bCanShow = false;
        }
        else if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId) vCurRMB.MDId) >=
                 vCurRMB.LimitValue)
        {
            bCanShow = false;
        }

        return bCanShow;
    }

    private bool CanBuyItemByRefresh(Shark.FB_RMB vCurRMB)
    {
        // For daily, weekly and monthly refresh, the counter keeps a period stamp in the digits
        // above the last two and the purchase count in the last two. The count applies only when
        // that stamp equals the value from TimeCheckHelp.CheckRefreshTime; otherwise the period
        // has rolled over and buying is allowed. Example: limit 3 and a current-period counter
        // ending in 03 blocks buying. Variable and first-recharge types compare the raw counter
        // with LimitValue, and any other type is always buyable.
        bool bCanBuy = true;

        int limitedTimes = -1;
        int nMissionParam = -1;
        switch (vCurRMB.RefreshType)
        {
            case (int) Shark.ERefreshType.ERT_daily:
                if (vCurRMB.MDId < 0)
                {
                    bCanBuy = false;
                }
                else
                {
                    limitedTimes = vCurRMB.LimitValue;
                    nMissionParam = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId) vCurRMB.MDId);
                    int nTime = Shark.TimeCheckHelp.CheckRefreshTime(nMissionParam / 1000, Shark.ERefreshType.ERT_daily);
                    if (nMissionParam / 100 == nTime)
                    {
                        int count = nMissionParam % 100;
                        if ((nMissionParam % 100) >= vCurRMB.LimitValue)
                        {
                            bCanBuy = false;
                        }
                    }
                }
                break;

            case (int) Shark.ERefreshType.ERT_weekly:
                if (vCurRMB.MDId < 0)
                {
                    bCanBuy = false;
                }
                else
                {
                    limitedTimes = vCurRMB.LimitValue;
                    nMissionParam = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId) vCurRMB.MDId);
                    int nTime = Shark.TimeCheckHelp.CheckRefreshTime(nMissionParam / 1000, Shark.ERefreshType.ERT_weekly);
                    if (nMissionParam / 100 == nTime)
                    {
                        int count = nMissionParam % 100;
                        if ((nMissionParam % 100) >= vCurRMB.LimitValue)
                        {
                            bCanBuy = false;
                        }
                    }
                }
                break;

            case (int) Shark.ERefreshType.ERT_monthly:
                if (vCurRMB.MDId < 0)
                {
                    bCanBuy = false;
                }
                else
                {
                    limitedTimes = vCurRMB.LimitValue;
                    nMissionParam = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId) vCurRMB.MDId);
                    int nTime = Shark.TimeCheckHelp.CheckRefreshTime(nMissionParam / 1000, Shark.ERefreshType.ERT_monthly);
                    if (nMissionParam / 100 == nTime)
                    {
                        int count = nMissionParam % 100;
                        if ((nMissionParam % 100) >= vCurRMB.LimitValue)
                        {
                            bCanBuy = false;
                        }
                    }
                }
                break;

            case (int) Shark.ERefreshType.ERT_Variable:
            case (int) Shark.ERefreshType.ERT_FirstRechargeTimes:
                if (vCurRMB.MDId < 0)
                {
                    bCanBuy = false;
                }
                else
                {
                    limitedTimes = vCurRMB.LimitValue;
                    nMissionParam = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId) vCurRMB.MDId);
                    if (nMissionParam >= vCurRMB.LimitValue)
                    {
                        bCanBuy = false;
                    }
                }
                break;

            case (int) Shark.ERefreshType.ERT_ReName:
                break;

            case (int) Shark.ERefreshType.ERT_Fit:
                break;

            default:
                break;
        }

        return bCanBuy;
    }
    private void CheckChongZhiRedPoint()
    {
        // Sets row 9 (gifts) and row 10 (first recharge). With no recharge at all (EMID_RMB 0),
        // row 9 is forced on and row 10 is left as it was. Otherwise row 9 is on whenever mission
        // flag 197 is clear; when that flag is set, row 9 is on only if a recharge sub-check or a
        // buyable shop-2 row has a red point.
        bool bVip = GameManager.gameManager.UpAndRedPointManager.CheckVipGiftRedPoint();
        bool bInvest = GameManager.gameManager.UpAndRedPointManager.CheckVipInvcestRedPoint();
        bool bYueka = GameManager.gameManager.UpAndRedPointManager.CheckYueKaRedPoint();
        bool bInvest2 = GameManager.gameManager.UpAndRedPointManager.CheckYuanBaoInvestRedPoint() || (!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZi && GameManager.gameManager.UpAndRedPointManager.IsYuanBaoInvestOpen());
        bool bInvest3 =
            GameManager.gameManager.UpAndRedPointManager.CheckYuanBaoPlusInvestRedPoint() || (!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZiPlus && GameManager.gameManager.UpAndRedPointManager.IsYuanBaoInvestPlusOpen());
        bool bLibao = GameManager.gameManager.UpAndRedPointManager.CheckRechargeGiftRedPoint();
        bool bBoss = GameManager.gameManager.UpAndRedPointManager.CheckBOSSInvestRedPoint() || (!GameManager.gameManager.PlayerDataPool.IsOpenBOSSTouZi && GameManager.gameManager.UpAndRedPointManager.IsBOSSInvestOpen());


            //重置首充奖励
        bool bReset = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMID_RMB) == 0);
        bool bFirstRecharge = false;
        bool bPass = true;
        // bPass is true only when claim bits 1 to 3 of the first-pay pick mask are all set; once
        // all three are claimed, row 10 is no longer updated.
        for (int i = 1; i <= 3; i++)
        {
            if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMID_FirstPay_PickReward) &
                 (1 << i)) == 0)
            {
                bPass = false;
                break;
            }
        }
        if (!bReset)
        {
            DateTime firstdt = new DateTime(GameManager.gameManager.PlayerDataPool.FirstRechargeTime);
            DateTime firstDate = new DateTime(firstdt.Year,firstdt.Month,firstdt.Day);
            DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            int days = (now - firstDate).Days;
            // Reward i unlocks i - 1 whole days after the first recharge date. On that date (days
            // 0) only reward 1 can be red, from the next day reward 2, and from two days later all
            // three; any unlocked but unclaimed reward turns row 10 on.
            for (int i = 1; i <= 3; i++)
            {
                if ((now >= firstdt && days >= i- 1) &&
                    (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMID_FirstPay_PickReward) &
                     (1 << i)) == 0)
                {
                    bFirstRecharge = true;
                    break;
                }
            }
        }

        bool isInOpenDay = !bReset;
        bool isBugCardItem = false;
        //限时礼包红点
        bool bLimitTime_Gift = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((Shark.EMissionFlagId) 197);
        // Runs only when the player has recharged. It scans shop-2 rows that pass the level and
        // time filters, and weekly or monthly rows must also still have purchases left. The first
        // row that has a pending red point in PlayerDataPool and is allowed by CanBuyItemByRefresh
        // sets isBugCardItem and stops the scan.
        if (isInOpenDay)
        {
            List<Shark.FB_RMB> fb_RmbTab = FB_RMBProvider.Instance.ListData;
            for (int i = 0; i < fb_RmbTab.Count; i++)
            {
                Shark.FB_RMB curRMB = fb_RmbTab[i];
                if (curRMB == null) { continue; }
                if (CanShowItemByLvl(curRMB) && CanShowItemByTime(curRMB) && curRMB.ShopId == 2)
                {
                    if (curRMB.RefreshType == (int)Shark.ERefreshType.ERT_weekly || curRMB.RefreshType == (int)Shark.ERefreshType.ERT_monthly)
                    {
                        if (CanShowItemByBuyTime(curRMB) == false)
                        {
                            continue;
                        }
                    }


                    if (GameManager.gameManager.PlayerDataPool.GetRMBRedPoint(curRMB.ID) && CanBuyItemByRefresh(curRMB))
                    {
                        isBugCardItem = true;
                        break;
                    }
                }
            }
        }

        if (!isBugCardItem)
            isInOpenDay = false;


        bool bResult = false;
        if (bReset)
        {
            bResult = true;
        }
        else
        {
            if (bLimitTime_Gift == true)
            {
                if (bVip || bInvest || bYueka || bInvest2 || bLibao || 
                    bInvest3 || isBugCardItem || bBoss)
                {
                    bResult = true;
                }
            }
            else
            {
                bResult = true;
            }

            if (!bPass)
            {
                SetRedPoint(10, bFirstRecharge);
            }
        }
        
        SetRedPoint(9, bResult);//礼包
    }
    
    private List<Shark.FB_OperationActivityGift> GetCommonGiftList(int nGiftType)
    {
        // Returns a new list of the operation gift rows whose Type equals nGiftType, in table
        // order, and an empty list when none match.
        List<Shark.FB_OperationActivityGift> gifts = new List<Shark.FB_OperationActivityGift>();
        List<Shark.FB_OperationActivityGift> fb_OperationActivityGiftTab = FB_OperationActivityGiftProvider.Instance.ListData;
        for (int i = 0; i < fb_OperationActivityGiftTab.Count; i++)
        {
            Shark.FB_OperationActivityGift tab = fb_OperationActivityGiftTab[i];
            if (nGiftType == tab.Type)
            {
                gifts.Add(tab);
            }
        }

        return gifts;
    }
    
    //许愿面板
    public bool CheckRedPoint_WishXH()
    {

        // Requires functions EGFO_141 and EGFO_195 both to be open, and then reports whether any
        // free wish count is left.
        if (BitOperator.GetBitFlag(
            GameManager.gameManager.PlayerDataPool.FunctionOpen, //FunctionOpen
            (int)Shark.EGameFunctionOpen.EGFO_141) == false)
        {
            return false;
        }
        
        if (BitOperator.GetBitFlag(
            GameManager.gameManager.PlayerDataPool.FunctionOpen, //FunctionOpen
            (int)Shark.EGameFunctionOpen.EGFO_195) == false)
        {
            return false;
        }

        if (GameManager.gameManager.PlayerDataPool.WishXHFreeCount > 0)
        {
            return true;
        }
        return false;

    }
    
    public bool SevenDaysRedPoint()
    {
        // Requires function EGFO_162. For each LoginGift row in the activity list, bits 0 to 13 of
        // the award mask are checked for the day indexes below GetSevenMaxDays. Example: with 3
        // counted days and a mask of 3 (bits 0 and 1 set), day index 2 is unclaimed and the result
        // is true. Without any LoginGift row the result is false.
        if (BitOperator.GetBitFlag(
            GameManager.gameManager.PlayerDataPool.FunctionOpen, //FunctionOpen
            (int)Shark.EGameFunctionOpen.EGFO_162) == false)
        {
            return false;
        }
        bool bRet = false;
        List<Shark.FB_OperationActivityList> tabList = FB_OperationActivityListProvider.Instance.ListData;
        for(int i=0;i<tabList.Count;++i)
        {
            if(tabList[i].GiftType ==(int)Shark.EOperationGiftType.LoginGift)
            {
                int iCurtime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)
                    (int)Shark.EMissionDataId.EMID_LoginTime) % 100;
                int now = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)
                    (int)Shark.EMissionDataId.EMID_Operation_Get_Award);
                int gotAwardBits = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)
                    (int)Shark.EMissionDataId.EMID_Operation_Get_Award);
                for (int j = 0; j < 14; j++)
                {
                    if ((!BitOperator.GetBitFlag(gotAwardBits, j)) && (j< GetSevenMaxDays() && j<14))
                        return true;
                }

            }
        }
        return bRet;

    }

    public int GetSevenMaxDays()
    {
        // EMID_LoginTime keeps a six-digit date (two-digit year, month, day) above its last two
        // digits, which hold the login-day count. When today's date, packed the same way, is
        // greater than the stored date, today is not yet counted and one is added: a stored count
        // of 4 with an earlier date returns 5. A stored value of 0 returns 0.
        int iCurtime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)
            (int) Shark.EMissionDataId.EMID_LoginTime) % 100;

        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        int time = (curTime.Year * 10000 + curTime.Month * 100 + curTime.Day) % 1000000;
        int now = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)
            (int)Shark.EMissionDataId.EMID_LoginTime)/100;
        if (time > now && now > 0)
        {
            iCurtime++;
        }

        return iCurtime;
    }

    public bool ShowShenWangZhanLing()
    {
        return GameManager.gameManager.PlayerDataPool.ShenWangZhanLingData.IsShowZhanLingMenu();
    }
    
    public bool ShenWangZhanLingRedPoint()
    {
        return GameManager.gameManager.PlayerDataPool.ShenWangZhanLingData.CanShowZhanLingRedPoint();
    }
    
    public bool CheckTreasureRadPoint()
    {
        // 检查是否有普通仓库的物品
        if (GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.m_WarehouseList.GetList().Count >= 1)
        {
            return true;
        }
        
        
        // 检查是否免费可寻宝还未寻宝
        if (GameManager.gameManager.PlayerDataPool.StarSoulData.FreeCount > 0)
        {
            return true;
        }

        if (GameManager.Instance.UpAndRedPointManager.CheckChaoFanTreasureHunt())
        {
            return true;
        }

        if (GameManager.Instance.UpAndRedPointManager.CheckHuaShenTreasureHunt())
        {
            return true;
        }

        if (GameManager.Instance.UpAndRedPointManager.CheckLingBaoTreasureHunt())
        {
            return true;
        }

        if (GameManager.Instance.UpAndRedPointManager.CheckZhanHunTreasureHunt())
        {
            return true;
        }

        if (GameManager.Instance.UpAndRedPointManager.CheckJiPinTreansure())
        {
            return true;
        }
        
        return false;
    }
    
    public bool CheckTowerRadPoint()
    {
        bool bRet = false;

        // Applies only while IsTowerRedPoint is set. The candidate floor is the highest passed
        // plus one; 1 becomes 101, and a candidate ending in 09 moves to the next hundred's 01, so
        // after 208 the candidate 209 becomes (308 / 100) * 100 + 1 = 301. The red point shows
        // when combat power and level meet that floor's RecommendPower and LevelLimit, and a
        // missing floor row gives false.
        if (GameManager.gameManager.PlayerDataPool.IsTowerRedPoint)
        {

            bool bMonsterRedPoint = false;
            //寻宝
            int iMaxPassMissionId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMID_MaxCopyTower);
            int iRecommendMissionId = iMaxPassMissionId + 1;
            if (iRecommendMissionId == 1)
            {
                iRecommendMissionId = 101;
            }
            if (iRecommendMissionId % 100 == 9)
            {
                iRecommendMissionId = ((iMaxPassMissionId + 100) / 100) * 100 + 1;
            }

            Shark.FB_CopySceneTower fb_CopySceneTower =
                FB_CopySceneTowerProvider.Instance.GetDataById(iRecommendMissionId);
            if (fb_CopySceneTower != null)
            {
                if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= fb_CopySceneTower.RecommendPower &&
                    GameManager.gameManager.PlayerDataPool.AttrData.Level >= fb_CopySceneTower.LevelLimit)
                {
                    bMonsterRedPoint = true;
                }
            }
            bRet = bMonsterRedPoint;

        }
        return bRet;
    }
    
    public bool CheckOffLineRewardRedPoint()
    {
        // Needs the offline-reward function to be open, then reads the flag kept in
        // PlayerDataPool.
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen      , (int)(Shark.EGameFunctionOpen.EGFO_openOffLineReward)) == false)
        {
            return false;
        }
        return GameManager.gameManager.PlayerDataPool.IsOfflineRewardRedPoint;
    }
    
    
    private bool CheckRedPoint_FuLi()
    {
        // Needs function EGFO_53. Each sub-feature counts only while its own open test passes, and
        // the first open feature with a red point returns true.
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)(Shark.EGameFunctionOpen.EGFO_53)) == false)//免费福利
        {
            return false;
        }
        
        if (IsOpenKaiFuJiZi() && GameManager.gameManager.UpAndRedPointManager.CheckKaiFuJiZiRedPoint())
        {
            return true;
        }
        if (IsOpenShenWangLiLian() && GameManager.gameManager.UpAndRedPointManager.CheckShenWangLiLian())
        {
            return true;
        }
        if (IsOpenDingShiBaoXiang() && GameManager.gameManager.UpAndRedPointManager.CheckDingShiBaoXiang())
        {
            return true;
        }
        if (IsOpenSign() && GameManager.gameManager.UpAndRedPointManager.CheckSignRedPoint())
        {
            return true;
        }
        if (IsOpenShenQiRenZhu() && GameManager.gameManager.UpAndRedPointManager.CheckShenQiRenZhu())
        {
            return true;
        }
        if (IsOpenOnLine() && GameManager.gameManager.UpAndRedPointManager.CheckOnLineRedPoint())
        {
            return true;
        }
        if (IsOpenLevel() && GameManager.gameManager.UpAndRedPointManager.CheckLevelGift())
        {
            return true;
        }
        if (IsOppoChannel() && GameManager.gameManager.UpAndRedPointManager.CheckOppoRedPoint())
        {
            return true;
        }
        if (IsOpenRewardSurvey() && GameManager.gameManager.UpAndRedPointManager.CheckRewardSurveyRedPoint())
        {
            return true;
        }

        return false;
    }


    private bool IsOpenRewardSurvey()
    {
        // Open when the survey function bit is set and the survey state is not WaitCheck.
        bool isFunctionOpened = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EGameFunctionOpen.EGFO_SurveyReward);
        bool isSurveyCompleted = GameManager.gameManager.PlayerDataPool.SurveyRewardState == (int) Shark.ESurveyRewardState.WaitCheck;
        return isFunctionOpened && !isSurveyCompleted;
    }
    
    private bool IsOppoChannel()
    {
        // Compares the channel id string with a fixed value; the result gates row 23 and one of
        // the checks in CheckRedPoint_FuLi.
        return ChanConnector.GetChannelId() == "1219";
    }
    
    private bool IsOpenShenWangLiLian()
    {
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)(Shark.EGameFunctionOpen.EGFO_187)))
        {
            return true;
        }
        return false;
    }

    private bool IsOpenDingShiBaoXiang()
    {
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)(Shark.EGameFunctionOpen.EGFO_504)))
        {
            return true;
        }
        return false;
    }
    
    
    private bool IsOpenKaiFuJiZi()
    {
        // Same test as IsOpenCollect: the collect-activity end must be positive and not yet passed
        // by server time.
        var mEndTime = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
        if (mEndTime > 0)
        {
            DateTime start= new DateTime(mEndTime);
            DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            if (now <= start)
            {
                return true;
            }
        }

        return false;
    }

    private bool IsOpenLevel()
    {
        // Level gate of 30 for the level-gift red point; IsOpenSign uses 60 in the same way.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 30)
        {
            return true;
        }
        return false;
    }

    private bool IsOpenOnLine()
    {
        // Closed once the online reward value equals exactly 1023; any other value keeps it open.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMID_OnlineReward)==1023)
        {
            return false;
        }
        return true;
    }
    
    
    private bool IsOpenSign()
    {
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 60)
        {
            return true;
        }
        return false;
    }
    
    private bool IsOpenShenQiRenZhu()
    {
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)(Shark.EGameFunctionOpen.EGFO_145)))
        {
            return true;
        }
        return false;
    }

    private bool CheckRedPoint_KaiFu()
    {
        // True when either the opening ranking check or the recharge-gift check reports a red
        // point.
        if (GameManager.gameManager.UpAndRedPointManager.CheckKaiFuPaiHang() ||
            GameManager.gameManager.UpAndRedPointManager.CheckRechargeGiftRedPoint())

        {
            return true;
        }

        return false;
    }

     //战甲
    private bool CheckRedPoint_ZhanJia()
    {
        // Returns true immediately while the ZhanJia feature is not open, and false while the
        // current season id is below 2.
        if (!GameManager.gameManager.PlayerDataPool.IsOpenZhanJia)
        {
            return true;
        }
        if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId < 2)
        {
            return false;
        }

        //boss入侵
        bool bBossRedPoint = false;
        Shark.FB_CopySceneLimit curCfg = FB_CopySceneLimitProvider.Instance.GetDataById(1600);
        if (curCfg != null)
        {
            // The counter for copy scene 1600 packs a daily stamp above its last two digits and
            // today's count in them. A stale stamp counts as 0 entries, so bBossRedPoint is set
            // while AttendTimes exceeds today's count, for example AttendTimes 2 with a count of
            // 1.
            int nMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)curCfg.MDId);
            int nTime = Shark.TimeCheckHelp.CheckRefreshTime(nMission / 100, Shark.ERefreshType.ERT_daily);
            int nCurReceiveCount = nMission / 100 == nTime ? nMission % 100 : 0;
            if (curCfg.AttendTimes > nCurReceiveCount)
            {
                bBossRedPoint = true;
            }
        }
       
        // Either a painting reward or a painting mission red point (with -1 as the argument) is
        // enough for this part.
        bool bCanShowRedPoint = GameManager.gameManager.PlayerDataPool.ZhanJiaData
                                    .CheckZhanJiaPaintingRewardRedPoint()
                                || GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingMissionRedPoint(-1);

        return (!GameManager.gameManager.PlayerDataPool.IsOpenZhanJia&&bBossRedPoint)|| bCanShowRedPoint;
    }
    
    
    //神域派对
    private bool CheckShenYuRedPoint()
    {
        return GameManager.gameManager.UpAndRedPointManager.CheckShenYuRedPoint();
    }
    
    
    //魔域盛典
    private bool CheckMoYuRedPoint()
    {
        return GameManager.gameManager.PlayerDataPool.ShenYuData.RacingRewardRedPoint();
    }
    
    //天机宝阁
    private bool CheckTianJiBoxRedPoint()
    {
        return GameManager.gameManager.PlayerDataPool.TianJiBaoGeRedPoint;
    }

    //商城
    private bool CheckShangChengTabRedPoint()
    {
        return GameManager.gameManager.UpAndRedPointManager.CheckShangChengTab();
    }
    
    
    
    
    /// <summary>
    /// Id of the repeating check timer; it is -1 until StartCheck runs.
    /// </summary>
    private int m_TimerID = -1;
    private void StartCheck()
    {
        // Registers OnEveryMinuteExecute_Timer through CreateAndAddTimer and keeps the returned id
        // so StopCheck removes the same timer.
        m_TimerID = CreateAndAddTimer(0.0f, 60.0f, -1, false,
            OnEveryMinuteExecute_Timer);
    }

    private void StopCheck()
    {
        RemoveTimer(m_TimerID);
    }

    private void OnEventTriggerUpdate()
    {
        // Flags the event and also refreshes at once; that refresh clears the flag again.
        mIsEventTrigger = true;
        UpdateMinuteExecute();
    }

    private bool IsEventTriggerUpdate()
    {
        // Returns true at most once per second while the flag is set, recording the time of each
        // accepted trigger.
        if (mIsEventTrigger && Time.time - lastTriggerUpdateTime > 1f)
        {
            lastTriggerUpdateTime = Time.time;
            return true;
        }
        return false;
    }
    private void OnEveryMinuteExecute_Timer(object o)
    {
        // Sets m_IsUpdating and refreshes at once; the refresh clears the flag again.
        m_IsUpdating = true;
        UpdateMinuteExecute();
    }

    

    private void UpdateMinuteExecute()
    {
        // Both refresh flags are cleared first, so a request is consumed even while the menu is
        // closed, and nothing else happens while closed. Otherwise it fires
        // Event_ControlMenuEffect with false, rebuilds the visible rows, lays them out and
        // schedules a red-point check. The order matters because layout reads m_RunTimeDataList
        // and the red points read both runtime lists.
        m_IsUpdating = false;
        mIsEventTrigger = false;
        if (!m_IsOpen)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_ControlMenuEffect,false);
        UpdateMenuList();
        UpdateListBySort();
        CheckAllRedPoint();
    }

    private void UpdateListBySort()
    {
        // Parks every active button at m_ClosePos, then builds m_RunTimeObjList in
        // m_RunTimeDataList order so both stay index-aligned for SetRedPoint. Sorting happens only
        // in two pooled lists. Rows with RowNum 0 form the top row at y = -1 and the rest form a
        // second row at y = -COMMON_HEIGHT, each ordered by ascending SortId and placed right to
        // left.
        m_RunTimeObjList.Clear();
        for (int i = 0; i < m_GameMenuList.Count; i++)
        {
            if (m_GameMenuList[i].gameObject.activeSelf)
            {
                m_GameMenuList[i].gameObject.transform.localPosition = m_ClosePos;
            }
        }
        for (int i = 0; i < m_RunTimeDataList.Count; i++)
        {
            m_RunTimeObjList.Add(GetGameMenuItem(m_RunTimeDataList[i].ID));
        }

        var smallEntry = MyListPool<GameMenuItem>.Get();
        var bigEntry = MyListPool<GameMenuItem>.Get();
        //处理顺序 手动处理
        int Count = m_RunTimeObjList.Count;
        for (int i = 0; i < Count; i++)
        {
            GameMenuItem item = m_RunTimeObjList[i];
            // Re-initialises each button with its row and the current open state. A queued
            // first-open row plays its first-show tween here and is dequeued, so the tween plays
            // once.
            item.InitItem(m_RunTimeDataList[i], m_IsOpen);
            if (m_FirstOpenItemList.Contains(item.MenuData.ID))
            {
                item.PlayFirstShowTween();
                m_FirstOpenItemList.Remove(item.MenuData.ID);
            }

            if (item.MenuData.RowNum == 0)
            {
                smallEntry.Add(item);
            }
            else
            {
                bigEntry.Add(item);
            }
        }
        smallEntry.Sort((left, right) =>
        {
            return left.MenuData.SortId - right.MenuData.SortId;
        });
        bigEntry.Sort((left, right) =>
        {
            return left.MenuData.SortId - right.MenuData.SortId;
        });
        
        Count = smallEntry.Count;
        int tmpXOffset = 0;
        int tmpYOffset = 0;
        int yAxis = -1;
        // In both rows the resulting x is -i * COMMON_WIDTH, because both offsets stay 0; with a
        // width of 66 the third button sits at x = -132. Index is 10 + i in the top row and 20 + i
        // in the second row, and TweenPosition.from is set to the laid-out position.
        for (int i = 0; i < Count; i++)
        {
            if (i > 1)
            {
                smallEntry[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH + tmpYOffset, yAxis, 0);
                smallEntry[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH +tmpYOffset , yAxis, 0);
                smallEntry[i].Index = 10 + i;
            }
            if (i == 1)
            {
                smallEntry[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH + tmpXOffset, yAxis, 0);
                smallEntry[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH + tmpXOffset, yAxis, 0);
                smallEntry[i].Index = 10 + i;
            }
            else
            {
                smallEntry[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH,yAxis, 0);
                smallEntry[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH, yAxis, 0);
                smallEntry[i].Index = 10 + i;
            }
        }
        
        Count = bigEntry.Count;
        for (int i = 0; i < Count; i++)
        {
            if (i==0)
            {
                //首位
                bigEntry[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH,-COMMON_HEIGHT, 0);
                bigEntry[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH, -COMMON_HEIGHT, 0);
                bigEntry[i].Index = 20 + i;
            }
            else
            {
                if (i == 1)
                {
                    bigEntry[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH + tmpXOffset, -COMMON_HEIGHT, 0);
                    bigEntry[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH + tmpXOffset, -COMMON_HEIGHT, 0);
                    bigEntry[i].Index = 20 + i;
                }

                else
                {
                    bigEntry[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH + tmpYOffset, -COMMON_HEIGHT, 0);
                    bigEntry[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH + tmpYOffset, -COMMON_HEIGHT, 0);
                    bigEntry[i].Index = 20 + i;
                }
            }
        }

        // After layout the root is placed at x = 225, and all button positions are relative to it.
        m_MenuRoot.transform.localPosition = new Vector3(225f , 0f, 0f);
        
        // Both temporary lists go back to MyListPool here and must not be used afterwards.
        MyListPool<GameMenuItem>.Recycle(smallEntry);
        MyListPool<GameMenuItem>.Recycle(bigEntry);
    }

    private void ShowFunctionQiPao(int functionId)
    {
        // Shows a bubble on the first button whose row uses functionId, and only when
        // GetParamList(2) returns a positive value; the loop stops at that first match either way.
        for (int i = 0; i < m_GameMenuList.Count; i++)
        {
            GameMenuItem item = m_GameMenuList[i];
            Shark.FB_TopRightMenu data = item.MenuData;
            if (data.FunctionBaseID == functionId)
            {
                if (data.GetParamList(2) > 0)
                {
                    item.SetQiPao(true);
                }
                break;
            }
        }
    }

    private void SetActivityRedPointFlag(bool bShow)
    {
        // Kept until the next DelayCheckAll, and it lights the summary red point only while the
        // menu is closed.
        m_ActivityRedPointFlag = bShow;
    }
    
    private bool CheckVIPHaoLiRedPoint()
    {
        return GameManager.gameManager.UpAndRedPointManager.CheckVIPHaoLiRedPoint();
    }

    private bool CheckNewFirstRedPoint()
    {
        return GameManager.gameManager.UpAndRedPointManager.NewFirstRedPoimt();
    }

    #region BalanceButton
    private void OnCloseBtnClick()
    {
        m_DropPanel.SetActive(false);
    }

    void SetCommunityActvity()
    {
        // Each Event_CommunityActivity flips the drop panel between shown and hidden.
        if (m_DropPanel.activeSelf )
        {
            m_DropPanel.SetActive(false);
            return;
        }

        m_DropPanel.SetActive(true);
    }
    
    private void FansBtnOnClick()
    {
        // Each community button plays sound effect 22003 and then hands off to ChanConnector.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        ChanConnector.OpenFBFanGroup();
    }
    
    private void LineBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        ChanConnector.OpenLineComunity();
    }
    
    private void QuestionBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        ChanConnector.ShowQuestion();
    }
    #endregion
}
