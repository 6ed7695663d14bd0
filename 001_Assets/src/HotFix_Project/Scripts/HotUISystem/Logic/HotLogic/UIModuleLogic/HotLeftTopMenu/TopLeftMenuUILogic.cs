/*
 * Builds the top-left menu bar from the FB_TopLeftMenu table and keeps it current. Awake creates
 * one item object per table row. UpdateMenuList then picks the rows to show from function-open
 * bits, mission counters, player level and config tables. UpdateListBySort places the chosen items
 * in two SortId-ordered rows, and DelayCheckAll sets each item's red dot. Refreshes come from a
 * minute timer, CEventManager events and the first 100 ms after server midnight, while red-dot
 * checks are debounced through m_fTimeCheck. While collapsed, only IsStillShow rows stay on screen
 * and the first child of m_MenuRoot shows a summary dot for the hidden ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Shark;


/// <summary>
/// Lifecycle hooks are overrides of ComponentBase; Awake calls OnEnable and Start itself, so their
/// setup runs as part of Awake.
/// </summary>
public class TopLeftMenuUILogic : ComponentBase
{
    #region const
    /// <summary>
    /// Replaced by -66 in InitInspector; positions use -i * COMMON_WIDTH, so a negative width
    /// places later items at positive x (index 2 gives x = 132).
    /// </summary>
    private int COMMON_WIDTH = 76;

    /// <summary>
    /// Replaced by 70 in InitInspector; items with a nonzero RowNum are placed at y =
    /// -COMMON_HEIGHT, one row below the first.
    /// </summary>
    private int COMMON_HEIGHT = 78;

    /// <summary>
    /// Off-screen parking spot: UpdateListBySort moves every active item here before placing the
    /// listed ones, and OnCloseMenu treats x &gt;= 1000 as parked.
    /// </summary>
    private Vector3 m_ClosePos = new Vector3(5000f, 5000f, 0);

    /// <summary>
    /// Time.time at which the pending red-dot check runs; -1 means none is pending, and Update
    /// resets it to -1 before calling DelayCheckAll.
    /// </summary>
    private float m_fTimeCheck = -1f;

    /// <summary>
    /// Delay in seconds between a CheckAllRedPoint request and the DelayCheckAll run it schedules.
    /// </summary>
    private float m_fTimeCheckGap = 1f;

    /// <summary>
    /// Handle of the per-minute timer created in StartCheck, needed by StopCheck to remove it.
    /// </summary>
    private int m_TimerID = -1;

    /// <summary>
    /// Orders menu rows by ascending SortId through subtraction, the same order the lambdas in
    /// UpdateListBySort use.
    /// </summary>
    public class MenuItemCompare : IComparer<FB_TopLeftMenu>
    {
        public int Compare(FB_TopLeftMenu x, FB_TopLeftMenu y)
        {
            return x.SortId - y.SortId;
        }
    }

    /// <summary>
    /// Menu row Type values: Type_Invalid rows are always listed by UpdateMenuList, while
    /// Type_ShowUI rows go through the function-open bit and the per-ID rules.
    /// </summary>
    private enum EMenumType
    {
        Type_Invalid = -1,
        Type_ShowUI = 0,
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
    #endregion

    #region 公共字段
    /// <summary>
    /// Parent of every menu item; its first child also carries the collapsed-state summary red dot
    /// set by SetSpecialRedPoint.
    /// </summary>
    private GameObject m_MenuRoot;

    /// <summary>
    /// Template cloned under m_MenuRoot once per FB_TopLeftMenu row.
    /// </summary>
    private GameObject m_MenuGameItem;

    /// <summary>
    /// Every created item, one per table row in table order; nothing removes from it, and lookups
    /// by ID or FunctionBaseID search it linearly.
    /// </summary>
    private List<TopLeftGameMenuItem> m_GameMenuList;

    /// <summary>
    /// Rows currently listed, in table order; rebuilt by UpdateMenuList and trimmed to IsStillShow
    /// rows by OnCloseMenu.
    /// </summary>
    private List<FB_TopLeftMenu> m_RunTimeDataList;

    /// <summary>
    /// Item objects at the same indexes as m_RunTimeDataList, rebuilt by UpdateListBySort;
    /// SetRedPoint depends on this alignment.
    /// </summary>
    private List<TopLeftGameMenuItem> m_RunTimeObjList;

    /// <summary>
    /// Rows hidden by collapsing: OnCloseMenu fills it, and StartTweenEffect plays close or open
    /// tweens on the matching items.
    /// </summary>
    private List<FB_TopLeftMenu> m_TmpDataList;

    /// <summary>
    /// Read only by IsZeroTimeUpdate; the other time checks use the static
    /// ServerTimeHelper.CurServerTime.
    /// </summary>
    private ServerTimeHelper m_ServerTimeHelper;

    private int[] m_NewRechargeTabId = { 1600, 1601, 1602, 1700, 1701, 1702, 1800, 18001, 1802 };

    /// <summary>
    /// Menu IDs waiting for their first-show tween; UpdateListBySort plays each one once and then
    /// removes it.
    /// </summary>
    private List<int> m_FirstOpenItemList;

    /// <summary>
    /// Menu IDs whose red dot is on while the row is not IsStillShow; filled during DelayCheckAll
    /// and used to decide the collapsed summary dot.
    /// </summary>
    private List<int> m_RedPoinList;

    /// <summary>
    /// Set from Event_SetActivityRedPointFlag; keeps the summary dot lit while collapsed, and
    /// DelayCheckAll clears it whenever the menu is open.
    /// </summary>
    private bool m_ActivityRedPointFlag = false;

    private float m_FixedTime = 0;

    /// <summary>
    /// Set by the minute timer callback; Update runs UpdateMinuteExecute while it is true, and that
    /// call clears it.
    /// </summary>
    private bool m_IsUpdating = false;

    /// <summary>
    /// Expanded state of the menu; UpdateMinuteExecute returns early while it is false, so the
    /// layout stays frozen while collapsed.
    /// </summary>
    private bool m_IsOpen = true;

    /// <summary>
    /// Together with lastTriggerUpdateTime, limits event-driven refreshes from Update to at most
    /// one per second.
    /// </summary>
    private bool mIsEventTrigger;
    private float lastTriggerUpdateTime;
    #endregion

    #region 系统

    /// <summary>
    /// 初始化
    /// </summary>
    private void InitInspector()
    {
        // These override the field initializers, so once Awake has run the layout always uses -66
        // and 70.
        COMMON_WIDTH = -66;
        COMMON_HEIGHT = 70;

        m_GameMenuList = new List<TopLeftGameMenuItem>();
        m_RunTimeDataList = new List<FB_TopLeftMenu>();
        m_RunTimeObjList = new List<TopLeftGameMenuItem>();
        m_TmpDataList = new List<FB_TopLeftMenu>();
        m_FirstOpenItemList = new List<int>();
        m_RedPoinList = new List<int>();
        m_IsOpen = true;

        // The AttributeList order is a contract: index 0 must be the menu root and index 1 the
        // item template.
        List<GameObject> vAttrList = transform.GetComponent<AttributeList>().m_lstGameObj;

        //菜单栏键值对　Item对象
        m_MenuRoot   = vAttrList[0];

        m_MenuGameItem = vAttrList[1];
    }

    override public  void Awake()
    {
        // Order matters: InitInspector creates the lists and finds the root and template that
        // InitMenuItemList needs, and the items must exist before the first UpdateMinuteExecute
        // lays them out.
        InitInspector();

        InitMenuItemList();

        // Registers the event handlers directly; OnDestroy removes them again through OnDisable.
        OnEnable();

        Start();
        // First refresh, so the menu is filled before any timer or event fires; it relies on the
        // static server time, not on m_ServerTimeHelper, which is created on the next line.
        UpdateMinuteExecute();
        m_ServerTimeHelper = new ServerTimeHelper();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    private void Start()
    {
        StartCheck();
    }

    //在0点时 强制触发一次更新
    private bool IsZeroTimeUpdate()
    {
        // True only while server time is within the first 100 ms after midnight. Because Update
        // runs every frame, each frame that falls inside that window triggers a refresh.
        DateTime time = m_ServerTimeHelper.GetCurDateTime();
        return (time.Hour == 0 && time.Minute == 0 && time.Second == 0 && time.Millisecond < 100);
    }

    public override void Update()
    {
        // Any of three sources triggers a full refresh: the minute timer flag, the throttled event
        // flag, or the midnight window.
        if (m_IsUpdating || IsEventTriggerUpdate() || IsZeroTimeUpdate())
        {
            UpdateMinuteExecute();
        }
        // Debounced red-dot check: it fires once Time.time passes the deadline set by
        // CheckAllRedPoint, and resetting to -1 first keeps it from running again on the next
        // frame.
        if(m_fTimeCheck > 0f && m_fTimeCheck < Time.time)
        {
            m_fTimeCheck = -1f;
            DelayCheckAll();
        }
    }

    override public void OnEnable()
    {
        // Every handler registered here is removed with the same event and delegate in OnDisable,
        // so the two lists must be kept in step when events are added. Three events share
        // OnEventTriggerUpdate.
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnLeftMenuOpen, OnOpenMenu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnLeftMenuClose, OnCloseMenu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTopRightMenu, OnEventTriggerUpdate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckAllRedPoint, CheckAllRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowPvpBtn, OnEventTriggerUpdate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_IsOpenKaifu, OnEventTriggerUpdate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckChongZhoRedPoint, CheckChongZhiRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckAllRedPoint_RightNow, DelayCheckAll);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowFunctionQiPao, ShowFunctionQiPao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCommonActivityMenu, UpdateListBySort);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_AddTopRightFirstOpenDataId, UpdateFirstOpenDataList);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetActivityRedPointFlag, SetActivityRedPointFlag);
        
    }

    override public void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnLeftMenuOpen, OnOpenMenu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnLeftMenuClose, OnCloseMenu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTopRightMenu, OnEventTriggerUpdate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckAllRedPoint, CheckAllRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowPvpBtn, OnEventTriggerUpdate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_IsOpenKaifu, OnEventTriggerUpdate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckChongZhoRedPoint, CheckChongZhiRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckAllRedPoint_RightNow, DelayCheckAll);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowFunctionQiPao, ShowFunctionQiPao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCommonActivityMenu, UpdateListBySort);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_AddTopRightFirstOpenDataId, UpdateFirstOpenDataList);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetActivityRedPointFlag, SetActivityRedPointFlag);
    }

    override public void OnDestroy()
    {
        // Removes all handlers so the event manager stops calling into this component once it is
        // destroyed.
        OnDisable();
    }

    private void OnOpenMenu()
    {
        // Acts only on a state change, so repeated open events are ignored. The list is rebuilt
        // and laid out before tweening so that rows hidden by OnCloseMenu are placed again, and
        // then open tweens play on the rows kept in m_TmpDataList.
        if (!m_IsOpen)
        {
            m_IsOpen = true;
            UpdateMenuList();
            UpdateListBySort();
            StartTweenEffect(true);
            CheckAllRedPoint();
        }
    }

    private void OnCloseMenu()
    {
        if (m_IsOpen)
        {
            // Splits the shown rows: m_TmpDataList starts as a copy of all of them, and each
            // IsStillShow row that is currently placed moves back into m_RunTimeDataList and out
            // of m_TmpDataList. What remains in m_TmpDataList is what StartTweenEffect(false)
            // closes; the layout itself is not recalculated here.
            m_IsOpen = false;
            m_TmpDataList.Clear();
            m_TmpDataList.AddRange(m_RunTimeDataList);
            m_RunTimeDataList.Clear();
            for (int i = 0; i < m_GameMenuList.Count; i++)
            {
                FB_TopLeftMenu vData = m_GameMenuList[i].MenuData;
                if (vData.IsStillShow)
                {
                    // Rows parked at m_ClosePos (x = 5000) were not on screen, so they are not
                    // kept.
                    if (m_GameMenuList[i].transform.localPosition.x < 1000)
                    {
                        TopLeftGameMenuItem vItem = GetTopLeftGameMenuItem(vData.ID);

                        if (!m_RunTimeDataList.Contains(vData))
                        {
                            m_RunTimeDataList.Add(vData);
                            m_TmpDataList.Remove(vData);
                        }
                    }
                    
                }
            }
            StartTweenEffect(false);
            // Rechecks red dots after collapsing so that the summary dot reflects the shorter
            // list.
            CheckAllRedPoint();
        }        
    }

    private void StartTweenEffect(bool bIsOpen)
    {
        // Calls OnOpen or OnClose on the item of each row in m_TmpDataList; rows without a
        // matching item are skipped, and an empty list does nothing.
        if (bIsOpen)
        {
            if (m_TmpDataList.Count > 0)
            {
                for (int i = 0; i < m_TmpDataList.Count; i++)
                {
                    TopLeftGameMenuItem vItem = GetTopLeftGameMenuItem(m_TmpDataList[i].ID);
                    if (vItem != null)
                    {
                        vItem.OnOpen();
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
                    TopLeftGameMenuItem vItem = GetTopLeftGameMenuItem(m_TmpDataList[i].ID);
                    if (vItem != null)
                    {
                        vItem.OnClose();
                    }
                }
            }
        }        
    }

    private void UpdateFirstOpenDataList(int nFuncId)
    {
        int openId = -1;
        // Finds the first item whose FunctionBaseID matches and queues its menu ID for the
        // first-show tween; unknown function IDs and IDs that are already queued are ignored.
        for (int i = 0; i < m_GameMenuList.Count; i++)
        {
            if (m_GameMenuList[i].MenuData.FunctionBaseID == nFuncId)
            {
                openId = m_GameMenuList[i].MenuData.ID;
                break;
            }
        }

        if (openId != -1 && !m_FirstOpenItemList.Contains(openId))
        {
            m_FirstOpenItemList.Add(openId);
        }
    }

    #endregion

    #region 数据列表

    /// <summary>
    /// 初始化物品列表
    /// </summary>
    public void InitMenuItemList()
    {
        // Creates one item per FB_TopLeftMenu row at the root's origin and initializes it with its
        // row; nothing is placed until UpdateListBySort runs. A second call would create a second
        // set of objects, because each clone is a new item.
        List<FB_TopLeftMenu> vAllDataList = FB_TopLeftMenuProvider.Instance.ListData;
        for (int i = 0; i < vAllDataList.Count; i++)
        {
            FB_TopLeftMenu vData = vAllDataList[i];

            GameObject vItemObj = NGUITools.AddChild(m_MenuRoot, m_MenuGameItem, false);
            vItemObj.transform.localPosition = Vector3.zero;

            TopLeftGameMenuItem vMenuItem = CheckAndAddComp<TopLeftGameMenuItem>(vItemObj);
            vMenuItem.InitItem(vData, true);

            if (!m_GameMenuList.Contains(vMenuItem))
            {
                m_GameMenuList.Add(vMenuItem);
            }
        }
    }

    private FB_TopLeftMenu GetMenuData(int nId)
    {
        // Linear search over created items by menu ID; returns null when no item has that ID.
        if (m_GameMenuList.Count > 0)
        {
            for (int i = 0; i < m_GameMenuList.Count; i++)
            {
                FB_TopLeftMenu vData = m_GameMenuList[i].MenuData;
                if (vData.ID == nId)
                {
                    return vData;
                }
            }
        }

        return null;
    }

    private TopLeftGameMenuItem GetTopLeftGameMenuItem(int nId)
    {
        // Same search as GetMenuData but returns the item itself, or null when the ID has no item.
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

    private void UpdateMenuList()
    {
        // Rebuilds the listed rows in table order. Type -1 rows are always added. Type 0 rows pass
        // through two independent blocks: one gated by the row's function-open bit with per-ID
        // rules, and one for rows whose FunctionBaseID is -1. Rows with any other Type are never
        // listed.
        m_RunTimeDataList.Clear();
        if (m_GameMenuList.Count > 0)
        {
            for (int i = 0; i < m_GameMenuList.Count; i++)
            {
                FB_TopLeftMenu vData = m_GameMenuList[i].MenuData;
                if (vData.Type == (int)EMenumType.Type_Invalid) //重要功能没有类型
                {
                    if (!m_RunTimeDataList.Contains(vData))
                    {
                        m_RunTimeDataList.Add(vData);
                    }
                    continue;
                }
                if (vData.Type == (int)EMenumType.Type_ShowUI)  //需要看开启状态的
                {
                    // Tests bit FunctionBaseID of PlayerDataPool.FunctionOpen; rows whose function
                    // is not open skip the per-ID rules but still reach the FunctionBaseID == -1
                    // block below.
                    if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, vData.FunctionBaseID))
                    {
                        if (!m_RunTimeDataList.Contains(vData))
                        {
                            if (vData.ID == 5)//千层塔
                            {
                                // The record keeps a hundreds part and a layer in its last two
                                // digits. A record of 1 becomes 101, and a record whose last two
                                // digits exceed 8 moves to layer 1 of the next hundred, so 309
                                // becomes 401. The row shows only while the result is below 1508.
                                int nCurSelectTowerLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_EliteScene_Layer_Max);
                                if (nCurSelectTowerLayer == 1)//如果永远是101层
                                {
                                    nCurSelectTowerLayer = 101;
                                }
                                if (nCurSelectTowerLayer % 100 > 8)//如果9层全攻破
                                {
                                    //显示index+1层关卡
                                    nCurSelectTowerLayer = (nCurSelectTowerLayer / 100 + 1) * 100 + 1;
                                }
                                if (nCurSelectTowerLayer < 1508)
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }
                            else if (vData.ID == 12)
                            {
                                // Row 12 stays listed while fewer than 14 sign-in days are counted
                                // or an unclaimed sign-in day remains.
                                if (GetSevenMaxDays() < 14 || SevenDaysRedPoint())
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }
                            else if (vData.ID == 52)
                            {
                                if (ShowShenWangZhanLing())
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }
                            else if (vData.FunctionBaseID == 552)//仙界 500级才显示
                            {
                                List<FB_TheInherit> theInheritTable = FB_TheInheritProvider.Instance.ListData;
                                SMDInheritData data = GameManager.gameManager.PlayerDataPool.InheritData;

                                // Shown only once the inherit SectionId reaches the row count of
                                // FB_TheInherit and the player level is at least 500.
                                if (data.SectionId >= theInheritTable.Count && GameManager.Instance.PlayerDataPool.AttrData.Level >= 500)
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }
                            else if (vData.ID == 54)
                            {
                                SMDVipHaoliData vHaoliData = GameManager.gameManager.PlayerDataPool.VipHaoliData;
                                // Shown while there is no VipHaoliData or while its entry at index
                                // 6 has not been rewarded, so Data must hold at least seven
                                // entries.
                                if (vHaoliData == null || vHaoliData.Data[6].Reward == false)
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }
                            else if (vData.ID == 56)
                            {
                                FB_RMB vRmb = FB_RMBProvider.Instance.GetDataById(42003);
                                if (vRmb == null)
                                {
                                    // If RMB row 42003 is missing, this row is skipped entirely,
                                    // including the FunctionBaseID == -1 block below.
                                    continue;
                                }
                                // The purchase count stored under the RMB row's MDId must be 0 or
                                // less for the row to show.
                                int nBuyTimes = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vRmb.MDId);
                                if (nBuyTimes <= 0)
                                {
                                    if (!m_RunTimeDataList.Contains(vData))
                                    {
                                        m_RunTimeDataList.Add(vData);
                                    }
                                }
                            }
                            else if (vData.ID == 18) //开服礼包
                            {
                                if (isOpenKaiFuPanel())
                                {
                                    if (!m_RunTimeDataList.Contains(vData))
                                    {
                                        m_RunTimeDataList.Add(vData);
                                    }
                                }
                            }
                            else if (vData.ID == 57) //UI显示 新手首冲功能  当开启了全充返  并且未领取完成奖励时 替代首冲界面
                             {
                                // isShowChouChong currently returns false, so row 57 is never
                                // added here.
                                if (isShowChouChong())
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }
                            else
                            {
                                m_RunTimeDataList.Add(vData);
                            }
                                
                        }
                        else
                        {
                            // Reached only when the row is already listed; in that case row 57 is
                            // removed when isShowChouChong is false.
                            if (vData.ID == 57)//UI显示 新手首冲功能  当开启了全充返  并且未领取完成奖励时 替代首冲界面
                            {
                                if (!isShowChouChong())//关闭时刷列表
                                {
                                    m_RunTimeDataList.Remove(vData);
                                }
                            }
                        }
                    }

                    // Second block, for rows without a function ID; where a Contains check comes
                    // before an add, it stops a row accepted by both blocks from being listed
                    // twice.
                    if (vData.FunctionBaseID == -1)  //新手活动 和 活动功能通用的
                    {
                        //首冲
                        if (vData.ID == 10)
                        {
                            bool bIsGet = true;
                            // Bits 1 to 3 of the mission value each mark a claimed reward day, and
                            // bIsGet stays true only when all three are set: 14 (binary 1110)
                            // gives true, 6 (binary 0110) gives false. (0 << i2) is simply 0.
                            for (int i2 = 1; i2 <= 3; i2++)
                            {
                                int vFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_FirstRecharge_Days_RewardGet_01);
                                if ((vFlag & (1 << i2)) == (0 << i2))
                                {
                                    bIsGet = false;
                                    break;
                                }
                            }
                            int nRewardFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_FirstRecharge_Flag);
                            // Row 10 shows while MDID_FirstRecharge_Flag is positive and at least
                            // one of the three rewards is unclaimed.
                            if (nRewardFlag > 0 && !bIsGet)
                            {
                                m_RunTimeDataList.Add(vData);
                            }
                        }
                        else if (vData.ID == 18) //开服礼包
                        {
                            if (isOpenKaiFuPanel())
                            {
                                if (!m_RunTimeDataList.Contains(vData))
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }
                        }
                        else if (vData.ID == 20) //精英活动
                        {
                            int nGroupId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.PER_MATCH_ACTIVITY_3);
                            bool bOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 162);
                            // Shown while the mission value differs from 0x7f, function 162 is
                            // open and the row is not yet listed.
                            if ((nGroupId != 0x0000007f) && bOpen && !m_RunTimeDataList.Contains(vData))
                            {
                                m_RunTimeDataList.Add(vData);
                            }
                        }
                        else if (vData.ID == 21) //YSDK
                        {
                            if (isYSDK())
                            {
                                if (!m_RunTimeDataList.Contains(vData))
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }                     
                        }
                        else if (vData.ID == 22)
                        {
                            if (ActivityUtils.IsOpenOtherWorldFunc())
                            {
                                if (!m_RunTimeDataList.Contains(vData))
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }
                        }
                        else if (vData.ID == 23) // oppo
                        {
                            if (IsOppoChannel())
                            {
                                if (!m_RunTimeDataList.Contains(vData))
                                {
                                    m_RunTimeDataList.Add(vData);
                                }
                            }
                        }
                        else if (vData.ID == 25) // 幻宠神域
                        {
                            if (!m_RunTimeDataList.Contains(vData))
                            {
                                m_RunTimeDataList.Add(vData);
                            }
                        }
                        else if (vData.ID == 50) //中元活动
                        {
                            // Needs player level 100 or more.
                            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 100)
                            {
                                m_RunTimeDataList.Add(vData);
                            }
                        }
                        else if (vData.ID == 27)
                        {
                            // Hidden whenever GfxLogicBrige.Instance.IsTiShenFu() returns true.
                            if (!GfxLogicBrige.Instance.IsTiShenFu())
                            {
                                m_RunTimeDataList.Add(vData);
                            }
                        }
                        else if (vData.ID == 54)
                        {
                            SMDVipHaoliData vHaoliData = GameManager.gameManager.PlayerDataPool.VipHaoliData;
                            if (vHaoliData == null || vHaoliData.Data[6].Reward == false)
                            {
                                m_RunTimeDataList.Add(vData);
                            }
                        }
                        else if (vData.ID == 56)
                        {
                            FB_RMB vRmb = FB_RMBProvider.Instance.GetDataById(42003);
                            if (vRmb != null)
                            {
                                int nBuyTimes = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vRmb.MDId);
                                if (nBuyTimes <= 0)
                                {
                                    if (!m_RunTimeDataList.Contains(vData))
                                    {
                                        m_RunTimeDataList.Add(vData);
                                    }
                                }
                            }
                        }
                        else if (!m_RunTimeDataList.Contains(vData))
                        {
                            m_RunTimeDataList.Add(vData);
                        }
                    }
                }
            }
        }
    }

    private bool isYSDK()
    {
        // Compares the channel ID string with a fixed value; IsOppoChannel does the same with a
        // different value.
        return ChanConnector.GetChannelId() == "1210";
    }

    public bool isShowChouChong()
    {
        // IsGetAllNewShouChongReward returns true unconditionally, so this returns false. That
        // keeps row 57 out of the menu and removes it if it is already listed.
        if (IsGetAllNewShouChongReward()) return false;
        return true;
    }

    public bool isOpenKaiFuPanel()
    {
        // Gives the same result as IsOpenRank.
        if (!IsOpenRank()) return false;
        return true;
    }

    public bool IsOpenRank()
    {
        // The deadline is the server opening date at midnight plus the larger of DAY_9 and the
        // CLIENT_CONFIG_OPEN_RANK_DAYS param, so that config row must exist. CurServerTime is
        // treated as milliseconds and converted to ticks.
        DateTime serverDataTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        FB_ClientConfig data = FB_ClientConfigProvider.Instance.GetDataById((int)EClientConfig.CLIENT_CONFIG_OPEN_RANK_DAYS);
        var day = (int)EOrderDay.DAY_9;
        if (data.Param > (int)EOrderDay.DAY_9)
        {
            day = data.Param;
        }
        serverDataTime = serverDataTime.AddDays(day);
        DateTime currentTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        TimeSpan ts = serverDataTime - currentTime;
        // The cast truncates toward zero, so a gap of -0.5 days becomes 0 and still returns true;
        // the result turns false only once the current time is a full day past the deadline.
        int intDay = (int)ts.TotalDays;
        if (intDay >= 0) return true;
        return false;
    }

    public bool IsOpenCollect()
    {
        // CollectActivityEnd is used directly as DateTime ticks. Zero or a negative value returns
        // false, and the end instant itself still counts as open. IsOpenKaiFuJiZi repeats this
        // logic.
        var time = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
        if (time > 0)
        {
            DateTime endTime = new DateTime(time);
            DateTime serverDataTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            if (serverDataTime <= endTime)
            {
                return true;
            }
        }
        return false;
    }

    private void CheckAllRedPoint()
    {
        // Only schedules the check: each call moves the deadline to one second from now, so a
        // burst of requests leads to a single DelayCheckAll after the last one.
        m_fTimeCheck = Time.time + m_fTimeCheckGap;
    }

    private void DelayCheckAll()
    {
        // Clears m_RedPoinList, then recomputes every badge. Each SetRedPoint call both updates
        // the visible item and records IDs for the collapsed summary, so the summary decision
        // below must come after all of them. The charge badges are set inside
        // CheckChongZhiRedPoint.
        m_RedPoinList.Clear();
        //千层塔
        bool bTower = CheckTowerRadPoint();
        SetRedPoint((int)EHeChengMenu.eHeChengMenu_DorveraCengTa, bTower);

        //九日礼包
        bool bFuLi = CheckRedPoint_FuLi();
        SetRedPoint((int)EHeChengMenu.eHeChengMenu_9RiLiBao, bFuLi);

        //离线奖励
        bool bOffLine = CheckOffLineRewardRedPoint();
        SetRedPoint((int)EHeChengMenu.eHeChengMenu_LiXianJiangLi, bOffLine);

        //七日签到
        bool bSevenDay = SevenDaysRedPoint();
        SetRedPoint((int)EHeChengMenu.eHeChengMenu_7Ri, bSevenDay);

        //许愿池
        bool isWishingRP = GameManager.gameManager.UpAndRedPointManager.CheckRedPoint_Wish() || CheckRedPoint_WishXH();
        SetRedPoint((int)EHeChengMenu.eHeChengMenu_XvYuanChi, isWishingRP);

        //星魂系统
        bool bStarSoul = CheckTreasureRadPoint();
        SetRedPoint((int)EHeChengMenu.eHeChengMenu_StarSoul, bStarSoul);

        //系统开服（开服排行榜）
        bool bKaiFu = CheckRedPoint_KaiFu();
        SetRedPoint((int)EHeChengMenu.eChengMenu_Rank, bKaiFu);

        //充值
        CheckChongZhiRedPoint();

        //世界BOSS
        bool bWorldBoss = GameManager.gameManager.UpAndRedPointManager.CheckWorldBoss();
        SetRedPoint((int)EHeChengMenu.eChengMenu_WorldBoss, bWorldBoss);

        //幸运神殿
        bool isLuckyTemple = GameManager.gameManager.UpAndRedPointManager.CheckMondayLuckDraw();
        SetRedPoint((int)EHeChengMenu.eChengMenu_XyshenDian, isLuckyTemple);

        //超神清选
        bool bChaoshenQingXuan = GameManager.gameManager.UpAndRedPointManager.CheckCSQingXuanRedPoint();
        SetRedPoint((int)EHeChengMenu.eChengMenu_Invoably, bChaoshenQingXuan);

        //战甲引擎
        bool bZhanjiaYingqiong = CheckRedPoint_ZhanJia();
        SetRedPoint((int)EHeChengMenu.eChengMenu_ZhanJiaYinQiong, bZhanjiaYingqiong);

        //神王战令
        bool bShenWangZhanLing = ShenWangZhanLingRedPoint();
        SetRedPoint((int)EHeChengMenu.eChengMenu_ShenWangZhanLing, bShenWangZhanLing);

        //神域
        bool bShenYu = CheckShenYuRedPoint();
        SetRedPoint((int)EHeChengMenu.eChengMenu_ShenYu, bShenYu);

        //天机宝阁
        bool bTianJiBox = CheckTianJiBoxRedPoint();
        SetRedPoint((int)EHeChengMenu.eChengMenu_TianJiBaoGe, bTianJiBox);

        //商城
        bool bShangCheng = CheckShangChengTabRedPoint();
        SetRedPoint((int)EHeChengMenu.eHeChengMenu_ShangCheng, bShangCheng);

        //vip专享豪礼
        bool vip = CheckVIPHaoLiRedPoint();
        SetRedPoint((int)EHeChengMenu.eChengMenu_VipHaoli, vip);

        //新手首冲
        bool isNewFirst = CheckNewFirstRedPoint();
        SetRedPoint((int)EHeChengMenu.eHeChengMenu_ShouChong, isNewFirst);

        //魔狱
        bool bMoYu = CheckMoYuRedPoint();
        SetRedPoint((int)EHeChengMenu.eChengMenu_MoYu, bMoYu);

        //百万豪礼
        bool bBaiWanHaoLi = CheckBaiWanHaoLiRedPoint();
        SetRedPoint((int)EHeChengMenu.eChengMenu_BaiWanHaoLi, bBaiWanHaoLi);

        // While collapsed, the root's first child shows a dot if any non-IsStillShow row has one
        // or the activity flag is set. While open, the flag is cleared and the summary dot hidden,
        // because each item shows its own dot.
        if (!m_IsOpen)
        {
            if (m_RedPoinList.Count > 0)
            {
                SetSpecialRedPoint(true);
            }
            else
            {
                if (m_ActivityRedPointFlag)
                {
                    SetSpecialRedPoint(true);
                    return;
                }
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
        // Uses the first child of m_MenuRoot, which InitMenuItemList creates, so the menu table
        // must have at least one row.
        TopLeftGameMenuItem vActivityItem = CheckAndAddComp<TopLeftGameMenuItem>(m_MenuRoot.transform.GetChild(0).gameObject);
        if (bFlag)
        {
            vActivityItem.SetRedPointTrue();
        }
        else
        {
            vActivityItem.SetRedPointFalse();
        }
    }

    private void SetRedPoint(int nTopRightMenuId, bool bFlag)
    {
        // Looks up the menu row by ID, using the EHeChengMenu value as the FB_TopLeftMenu ID;
        // unknown IDs are ignored.
        FB_TopLeftMenu vData = FB_TopLeftMenuProvider.Instance.GetDataById(nTopRightMenuId);
        if (vData == null)
        {
            return;
        }

        // Rows that are not kept when collapsed feed the summary dot. A false flag never removes
        // an ID here, because DelayCheckAll clears the list at the start of each run.
        if (!vData.IsStillShow)
        {
            if(bFlag && !m_RedPoinList.Contains(nTopRightMenuId))
            {
                m_RedPoinList.Add(nTopRightMenuId);
            }
        }

        // Maps the row to its item by index in m_RunTimeDataList; rows that are not currently
        // listed get no visual change. The ID check guards against a stale m_RunTimeObjList, and
        // an index past its end is logged.
        if (m_RunTimeDataList.Contains(vData))
        {
            int nIndex = m_RunTimeDataList.IndexOf(vData);
            if (nIndex >= 0 && nIndex < m_RunTimeObjList.Count)
            {
                TopLeftGameMenuItem vMenuItem = m_RunTimeObjList[nIndex];
                if (vMenuItem.MenuData.ID == nTopRightMenuId)
                {
                    if (bFlag)
                    {
                        vMenuItem.SetRedPointTrue();
                    }
                    else
                    {
                        vMenuItem.SetRedPointFalse();
                    }
                }
            }
            else
            {
                LogModule.ErrorLog("m_RunTimeObjList And m_RunTimeDataList Not Match");
            }
        }
    }
        #endregion

        #region 红点
    private PlayerData PlayerData
    {
        // Shortcut to GameManager.gameManager.PlayerDataPool.
        get { return GameManager.gameManager.PlayerDataPool; }
    }

    bool CanShowItemByLvl(FB_RMB vCurRMB)
    {
        // Decides visibility by prerequisite gift, level and VIP. A prerequisite (LastGiftId !=
        // -1) must appear in FirstRechargeData when its RMB row exists; a missing row does not
        // block. Minimums are inclusive, maximums exclusive, and -1 disables each limit. With
        // ShowLevelLimit 50 and ShowLevelLimitMax 80, level 49 is hidden, 50 and 79 are shown, and
        // 80 is hidden.
        bool bCanShow = true;
        if (vCurRMB.LastGiftId != -1)    //这个礼包有上一个礼包来解锁显示
        {
            FB_RMB vLastRMBTab = FB_RMBProvider.Instance.GetDataById(vCurRMB.LastGiftId);
            if (vLastRMBTab != null)
            {
                if (GameManager.gameManager.PlayerDataPool.FirstRechargeData.FindIndex(a => { return a.RMBID == vLastRMBTab.ID; }) < 0)//没有购买id，表示解锁不了这个礼包
                {
                    bCanShow = false;
                }
            }
        }
        // 以下两个检查与后续引导需求->玩家等级低于某一条件时 没有必要开放该数据
        if ((vCurRMB.ShowLevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level) && (vCurRMB.ShowLevelLimit != -1))
        {
            bCanShow = false;
        }
        if ((vCurRMB.ShowVipLimit > GameManager.gameManager.PlayerDataPool.VipLvl) && (vCurRMB.ShowVipLimit != -1))
        {
            bCanShow = false;
        }

        if ((vCurRMB.ShowLevelLimitMax <= GameManager.gameManager.PlayerDataPool.AttrData.Level) && (vCurRMB.ShowLevelLimitMax != -1))
        {
            bCanShow = false;
        }
        if ((vCurRMB.ShowVipLimitMax <= GameManager.gameManager.PlayerDataPool.VipLvl) && (vCurRMB.ShowVipLimitMax != -1))
        {
            bCanShow = false;
        }
        return bCanShow;
    }
    bool CanShowItemByTime(FB_RMB vCurRMB)
    {
        // Defaults of now minus one day and now plus one day make a missing bound (-1) always
        // pass; both comparisons are strict.
        bool bCanShow = false;
        DateTime vCurServerTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime vOnTime = vCurServerTime.AddDays(-1);
        DateTime vOffTime = vCurServerTime.AddDays(1);
        if (vCurRMB.OnSaleTime != -1)
        {
            // Sale times are decimal digits in the form YYMMDDhhmm, with years counted from 2000.
            // Each field is taken by dividing and keeping the remainder by 100, and seconds are 0.
            // An out-of-range field makes the DateTime constructor throw.
            vOnTime = new DateTime((int)((vCurRMB.OnSaleTime / 1000000 / 100) + 2000), (int)((vCurRMB.OnSaleTime / 1000000) % 100), (int)((vCurRMB.OnSaleTime / 10000) % 100), (int)((vCurRMB.OnSaleTime / 100) % 100), (int)((vCurRMB.OnSaleTime / 1) % 100), 0);
        }
        if (vCurRMB.OffSaleTime != -1)
        {
            vOffTime = new DateTime((int)((vCurRMB.OffSaleTime / 1000000 / 100) + 2000), (int)((vCurRMB.OffSaleTime / 1000000) % 100), (int)((vCurRMB.OffSaleTime / 10000) % 100), (int)((vCurRMB.OffSaleTime / 100) % 100), (int)((vCurRMB.OffSaleTime / 1) % 100), 0);
        }
        if (vCurServerTime > vOnTime && vCurServerTime < vOffTime)
        {
            bCanShow = true;
        }

        if (bCanShow == true)
        {
            DateTime vServerOpenTime = GameManager.gameManager.ServerCfg.ServerOpenDate;
            vServerOpenTime = new DateTime(vServerOpenTime.Year, vServerOpenTime.Month, vServerOpenTime.Day);
            // Service day N counts from the opening day, so day 1 begins at the opening midnight
            // and day 3 two days later. The end check compares against midnight at the start of
            // day EndServiceDayAct, inclusive.
            if (vCurRMB.OpenServiceDayAct > 0)
            {
                DateTime vBegin = vServerOpenTime.AddDays(vCurRMB.OpenServiceDayAct - 1);
                bCanShow = vCurServerTime >= vBegin;
            }
            if (bCanShow == true && vCurRMB.EndServiceDayAct > 0)
            {
                DateTime vEnd = vServerOpenTime.AddDays(vCurRMB.EndServiceDayAct - 1);
                bCanShow = vCurServerTime <= vEnd;
            }
        }

        return bCanShow;
    }
    bool CanShowItemByBuyTime(FB_RMB vCurRMB)
    {
        bool bCanShow = true;
        // A negative MDId hides the item; otherwise the item is hidden once the stored count
        // reaches LimitValue.
        if (vCurRMB.MDId < 0)
        {
            bCanShow = false;
        }
        else
        {
            int vBuyNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
            if (vBuyNum >= vCurRMB.LimitValue)
            {
                bCanShow = false;
            }
        }
        return bCanShow;
    }
    bool CanBuyItemByRefresh(FB_RMB vCurRMB)//检查能否购买这个物品 但是UI底层还是判断了可以显示
    {
        // Returns false only for a negative MDId or a used-up quota in the current refresh period;
        // unknown refresh types, ERT_NOT_REFRESH and ERT_NULL all allow buying.
        bool bCanBuy = true;
        int vBuyNum = -1;
        int vRefreshResult = -1;
        switch (vCurRMB.RefreshType)
        {
            case (int)ERefreshType.ERT_WEEK:
                {
                    if (vCurRMB.MDId < 0)
                    {
                        bCanBuy = false;
                    }
                    else
                    {
                        int vTimes = vCurRMB.LimitValue;
                        vBuyNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                        // The stored value is passed to CheckRefreshTime divided by 1000, and the
                        // result is compared with the value divided by 100. Only when they match
                        // are the last two digits taken as the count in the period; a mismatch
                        // leaves buying allowed. The day and month branches do the same.
                        vRefreshResult = TimeCheckHelp.CheckRefreshTime(vBuyNum / 1000, ERefreshType.ERT_WEEK);
                        if (vBuyNum / 100 == vRefreshResult)
                        {
                            if (vBuyNum % 100 >= vCurRMB.LimitValue)
                            {
                                bCanBuy = false;
                            }
                        }
                    }
                    break;
                }
            case (int)ERefreshType.ERT_DAY:
                {
                    if (vCurRMB.MDId < 0)
                    {
                        bCanBuy = false;
                    }
                    else
                    {
                        int vTimes = vCurRMB.LimitValue;
                        vBuyNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                        vRefreshResult = TimeCheckHelp.CheckRefreshTime(vBuyNum / 1000, ERefreshType.ERT_DAY);
                        if (vBuyNum / 100 == vRefreshResult)
                        {
                            if (vBuyNum % 100 >= vCurRMB.LimitValue)
                            {
                                bCanBuy = false;
                            }
                        }
                    }
                    break;
                }
            case (int)ERefreshType.ERT_MONTH:
                {
                    if (vCurRMB.MDId < 0)
                    {
                        bCanBuy = false;
                    }
                    else
                    {
                        int vTimes = vCurRMB.LimitValue;
                        vBuyNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                        vRefreshResult = TimeCheckHelp.CheckRefreshTime(vBuyNum / 1000, ERefreshType.ERT_MONTH);
                        if (vBuyNum / 100 == vRefreshResult)
                        {
                            if (vBuyNum % 100 >= vCurRMB.LimitValue)
                            {
                                bCanBuy = false;
                            }
                        }
                    }
                    break;
                }
            case (int)ERefreshType.ERT_MISSION://因为此时不刷新 所以永远记录当前最近的累计购买次数 但是不能买了的时候 记录还是254 在判断是否小于254时会刷新
            case (int)ERefreshType.ERT_EVER:
                {
                    if (vCurRMB.MDId < 0)
                    {
                        bCanBuy = false;
                    }
                    else
                    {
                        int vTimes = vCurRMB.LimitValue;
                        vBuyNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                        // Lifetime types compare the whole stored value with LimitValue, with no
                        // period check.
                        if (vBuyNum >= vCurRMB.LimitValue)
                        {
                            bCanBuy = false;
                        }
                    }
                    break;
                }
            case (int)ERefreshType.ERT_NOT_REFRESH:
                {

                    break;
                }
            case (int)ERefreshType.ERT_NULL:
                {

                    break;
                }
        }
        return bCanBuy;
    }

    //充值系统
    private void CheckChongZhiRedPoint()
    {
        // Decides the charge entry's red dot and the gift-pack dot. When
        // PER_FIRSTRECHARGE_LOGIN_NUM is 0, the charge dot is always on. Otherwise, when the
        // ShowRecahrgeGiftGroup mission flag is set, the dot needs one of the VIP, invest, monthly
        // card, gift or shop reasons below; when the flag is not set, the dot is on.
        bool isVipGiftRP = GameManager.gameManager.UpAndRedPointManager.CheckVipGiftRedPoint();
        bool isVipInvestRP = GameManager.gameManager.UpAndRedPointManager.CheckVipInvcestRedPoint();
        bool isYueKaRP = GameManager.gameManager.UpAndRedPointManager.CheckYueKaRedPoint();
        // Each invest dot is on either when there is a reward to collect, or when the player has
        // not opened that invest yet while it is available.
        bool isYuanbaoInvestRP = GameManager.gameManager.UpAndRedPointManager.CheckYuanBaoInvestRedPoint()
            || (!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZi && GameManager.gameManager.UpAndRedPointManager.IsYuanBaoInvestOpen());
        bool isYuanbaoPlusInvestRP = GameManager.gameManager.UpAndRedPointManager.CheckYuanBaoPlusInvestRedPoint()
            || (!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZiPlus && GameManager.gameManager.UpAndRedPointManager.IsYuanBaoInvestPlusOpen());
        bool isLibao = GameManager.gameManager.UpAndRedPointManager.CheckRechargeGiftRedPoint();

        bool isBoosInvestRP = GameManager.gameManager.UpAndRedPointManager.CheckBOSSInvestRedPoint()
            || (!GameManager.gameManager.PlayerDataPool.IsOpenBOSSTouZi && GameManager.gameManager.UpAndRedPointManager.IsBOSSInvestOpen());

        bool bIsFirstRecharge = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.PER_FIRSTRECHARGE_LOGIN_NUM) == 0;

        bool bShowFirstRedPoint = false;
        bool bIsPaoMa = true;
        // bIsPaoMa is true only when bits 1 to 3 of the reward mask are all set; while it is
        // false, the gift-pack dot is written further down.
        for (int i = 1; i <= 3; i++)
        {
            if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_FirstRecharge_Days_RewardGet_01) & (1 << i)) == (0 << i))//大于0 表示这个位置满足 可以买了 
            {
                bIsPaoMa = false;
                break;
            }
        }
        if (!bIsFirstRecharge)
        {
            DateTime firstBuyTime = new DateTime(GameManager.gameManager.PlayerDataPool.FirstRechargeTime);
            DateTime dataBuy = new DateTime(firstBuyTime.Year, firstBuyTime.Month, firstBuyTime.Day);
            DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            // Counts whole days from the first purchase's date at midnight to now. Reward day i
            // becomes eligible once dayGap >= i - 1, so a purchase made yesterday gives dayGap 1
            // and makes days 1 and 2 eligible. The dot turns on at the first eligible day that is
            // still unclaimed.
            var dayGap = (curTime - dataBuy).Days;
            for (var i = 1; i <= 3; i++)
            {
                if (curTime >= firstBuyTime && dayGap >= (i - 1) && (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_FirstRecharge_Days_RewardGet_01) & (1 << i)) == (0 << i))
                {
                    bShowFirstRedPoint = true;
                    break;
                }
            }
        }

        bool bNormalRedPoint = !bIsFirstRecharge;
        bool bNewRefereshRedPoint = false;
        bool isPaoMaDengRP = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MissionFlagId_ShowRecahrgeGiftGroup);
        if (bNormalRedPoint)
        {
            // Scans shop 2 rows that pass the level, time and (for lifetime types) quota checks.
            // The first row flagged by GetRMBRedPoint that can still be bought in its refresh
            // period lights the dot and ends the scan.
            List<FB_RMB> vRMBTab = FB_RMBProvider.Instance.ListData;
            for (int i = 0; i < vRMBTab.Count; i++)
            {
                FB_RMB vCurRMB = vRMBTab[i];
                if (vCurRMB == null)//表格读取出错
                    continue;

                if (vCurRMB.ShopId != 2)//shopid=2表示这里是充值 后续应该商城情况分开来写
                    continue;
                if (CanShowItemByLvl(vCurRMB) == false)//玩家等级不符合
                    continue;
                if (CanShowItemByTime(vCurRMB) == false)//时间不符合
                    continue;
                if (vCurRMB.RefreshType == (int)ERefreshType.ERT_MISSION
                    || vCurRMB.RefreshType == (int)ERefreshType.ERT_EVER)//终身只限制买多少次 那么需要购买次数符合 否则无论记录次数是多少都表示可以购买
                {
                    if (CanShowItemByBuyTime(vCurRMB) == false)//在次数限制时间内次数不能买了
                        continue;
                }
                if (GameManager.gameManager.PlayerDataPool.GetRMBRedPoint(vCurRMB.ID))//检查红点是否有此物品 后续添加 玩家进入游戏时检查有没有新增购买数 如果有红点 没有则显示cd之类 红点表明 可以购买 
                {
                    if (CanBuyItemByRefresh(vCurRMB))
                    {
                        bNewRefereshRedPoint = true;
                        break;
                    }
                }
            }

        }
        // So bNormalRedPoint stays true only if the scan above found such a row.
        if (!bNewRefereshRedPoint)
        {
            bNormalRedPoint = false;
        }
        //红点逻辑平台差异：
        bool bIsShenhe = false;//非审核走这
        if (bIsFirstRecharge == true)
        {
            bIsShenhe = true;
        }
        else
        {
            if (isPaoMaDengRP)//审核不走这
            {
                if (isVipGiftRP || isVipInvestRP || isYueKaRP || isYuanbaoInvestRP || isLibao
                    || isYuanbaoPlusInvestRP || bNormalRedPoint || isBoosInvestRP)
                {
                    bIsShenhe = true;
                }
            }
            else//审核走这
            {
                bIsShenhe = true;
            }
            // Written only while some first-recharge reward is unclaimed; once all are claimed,
            // the gift-pack dot keeps its last value.
            if (bIsPaoMa == false)
            {
                SetRedPoint((int)EHeChengMenu.eChengMenu_Libao, bShowFirstRedPoint);
            }
        }
        SetRedPoint((int)EHeChengMenu.eChengMenu_ChongZhi, bIsShenhe);
    }

        private List<FB_OperationActivityGift> GetCommonGiftList(int nGiftType)
	    {
		    // Returns a new list of the rows with the given Type, in table order, or an empty list
		    // when none match.
		    List<FB_OperationActivityGift> vGiftList = new List<FB_OperationActivityGift>();

		    List<FB_OperationActivityGift> vAllGiftList = FB_OperationActivityGiftProvider.Instance.ListData;
		    for (int i = 0; i < vAllGiftList.Count; i++)
		    {
			    FB_OperationActivityGift vGift = vAllGiftList[i];
			    if (nGiftType == vGift.Type)
			    {
				    vGiftList.Add(vGift);
			    }
		    }

		    return vGiftList;
	    }

        public bool CheckRedPoint_WishXH()
        {
            // Needs both function bits open and at least one free draw.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenID.FUNCTION_OPEN_ID_WISHXH))
            {
                return false;
            }
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenID.FUNCTION_OPEN_ID_WISHXHLIST))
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
            // True when a GiftType 0 activity row exists and some bit j below GetSevenMaxDays()
            // (capped at 14) is clear in MDID_DailyNewSignTheYear. For example, with 3 days
            // counted and bits 0 and 1 set, bit 2 is clear and the result is true.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenID.FUNCTION_OPEN_ID_QIANDAO))
            {
                return false;
            }
            bool vNewShowFlag = false;
            List<FB_OperationActivityList> vSpecialList = FB_OperationActivityListProvider.Instance.ListData;
            for (int i = 0; i < vSpecialList.Count; i++)
            {
                if (vSpecialList[i].GiftType == 0)
                {
                    int nSign = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_DailyNewSign) % 100;
                    int nYearSign = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_DailyNewSignTheYear);
                    int nNewYearSign = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_DailyNewSignTheYear);//原根据年份领取奖励改为7日签到自动领取奖励

                    for (int j = 0; j < 14; j++)
                    {
                        if (!BitOperator.GetBitFlag(nNewYearSign, j) && j < GetSevenMaxDays() && j < 14)
                        {
                            return true;
                        }
                    }
                }
            }
            return vNewShowFlag;
        }

        public int GetSevenMaxDays()
        {
            // MDID_DailyNewSign keeps a day count in its last two digits and a YYMMDD value above
            // them. Today's value is built the same way, and if it is later than the stored one
            // (and one is stored), one more day is counted, so a count of 3 stored on an earlier
            // day yields 4.
            int nSign = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_DailyNewSign) % 100;
            DateTime vCurTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            int vNewTime = ((vCurTime.Year * 10000) + (vCurTime.Month * 100) + vCurTime.Day) % 1000000;
            int vSignTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_DailyNewSign) / 100;
            if (vNewTime > vSignTime && vSignTime > 0)
            {
                nSign += 1;
            }
            return nSign;
        }
        //神王战令菜单显示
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
            // Returns at the first source with something to claim: stored treasure, free star soul
            // draws, or one of the hunt checks.
            if (GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.m_WarehouseList.GetList().Count >= 1)
            {
                return true;
            }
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
            // Applies only when IsTowerRedPoint is set. The next layer is the record plus one, a
            // record of 0 maps to 101, and a next layer ending in 9 wraps to layer 1 of the next
            // hundred, so a record of 208 gives 301. The dot also needs that table row plus enough
            // combat power and level.
            if (GameManager.gameManager.PlayerDataPool.IsTowerRedPoint)
            {
                bool bTowerFlag = false;
                int nTowerRecord = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_EliteScene_Layer_Max);
                int nSelectTowerLayer = nTowerRecord + 1;
                if (nSelectTowerLayer == 1)
                {
                    nSelectTowerLayer = 101;
                }
                if (nSelectTowerLayer % 100 == 9)
                {
                    nSelectTowerLayer = (nTowerRecord + 100) / 100 * 100 + 1;
                }

                FB_CopySceneTower vTowerTable = FB_CopySceneTowerProvider.Instance.GetDataById(nSelectTowerLayer);
                if (vTowerTable != null && GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= vTowerTable.RecommendPower 
                    && GameManager.gameManager.PlayerDataPool.AttrData.Level >= vTowerTable.LevelLimit)
                {
                    bTowerFlag = true;
                }

                return bTowerFlag;
            }

            return false;
	    }

        public bool CheckOffLineRewardRedPoint()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenID.FUNCTION_OPEN_ID_OFFLINE_REWAED))
            {
                return false;
            }

            return GameManager.gameManager.PlayerDataPool.IsOfflineRewardRedPoint;
        }
        private bool CheckRedPoint_FuLi()
        {
            // Gated by the nine-gift function. Each sub-feature is checked only when its own open
            // test passes, and the first hit returns true.
            if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.FUNCTION_OPEN_ID_NINEGIFT))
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
            // Open while the survey function is open and its reward has not been taken.
            bool bIsOpenModule = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenID.FUNCTION_OPEN_ID_QUESTIONSURVEY);
            bool bIsGetReward = GameManager.gameManager.PlayerDataPool.SurveyRewardState == (int)GET_STATE.HAS_GET ? true : false;
            return bIsOpenModule && !bIsGetReward;
        }

        private bool IsOppoChannel()
        {
            return ChanConnector.GetChannelId() == "1219";
        }

        private bool IsOpenShenWangLiLian()
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.FUNCTION_OPEN_ID_SHENWANGLILIAIBAOXIANG))
            {
                return true;
            }
            return false;
        }
        private bool IsOpenDingShiBaoXiang()
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.FUNCTION_OPEN_ID_TIMING_TREASURE_CHEST))
            {
                return true;
            }
            return false;
        }
        private bool IsOpenKaiFuJiZi()
        {
            //开服集字
            var time = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
            // Same end-time test as IsOpenCollect.
            if (time > 0)
            {
                DateTime endTime = new DateTime(time);
                DateTime serverDataTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
                if (serverDataTime <= endTime)
                {
                    return true;
                }
            }
            return false;
        }
        private bool IsOpenLevel()
        {
            // Level 30 or above enables the level-gift check.
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 30)
            {
                return true;
            }
            return false;
        }
        private bool IsOpenOnLine()
        {
            // The online gift counts as finished when the mission value equals a fixed mask.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_OnLineDayGift) == 0x000003ff)
            {
                return false;
            }
            return true;
        }
        private bool IsOpenSign()
        {
            // The sign-in check needs level 60 or above.
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 60)
            {
                return true;
            }
            return false;
        }
        private bool IsOpenShenQiRenZhu()
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenID.FUNCTION_OPEN_ID_APPOINT))
            {
                return true;
            }
            return false;
        }

        private bool CheckRedPoint_KaiFu()
        {
            // On when either the ranking check or the recharge gift check reports a dot.
            bool vRedPointFlag = GameManager.gameManager.UpAndRedPointManager.CheckKaiFuPaiHang() || 
                GameManager.gameManager.UpAndRedPointManager.CheckRechargeGiftRedPoint();
            return vRedPointFlag;
        }


        private bool CheckRedPoint_ZhanJia()
        {
            // When IsOpenZhanJia is false, the method returns true at once, so the dot shows.
            // Otherwise a season below 2 gives false, and the result comes from the painting
            // reward and mission checks.
            if (!GameManager.gameManager.PlayerDataPool.IsOpenZhanJia)
                return true;  // 更改战甲引擎开启条件时需要综合考虑该红点

            if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId < 2)
            {
                return false;
            }
            bool bTimesRedPoint = false;
            FB_CopySceneLimit vCopySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(1600);
            if(vCopySceneLimit != null)
            {
                int vLimitTimes = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCopySceneLimit.MDId);
                // The stored value holds a period above its last two digits and a count in them;
                // the count applies only when that period matches the current ZhanJia refresh
                // period.
                int vRefreshResult = TimeCheckHelp.CheckRefreshTime(vLimitTimes / 100, ERefreshType.ERT_ZHANJIA);
      
                int nCurEliteCopyTimes = (vLimitTimes / 100 == vRefreshResult) ? (vLimitTimes % 100) : 0;
                if (vCopySceneLimit.AttendTimes > nCurEliteCopyTimes)
                {
                    bTimesRedPoint = true;
                }
            }

            bool bResult = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingRewardRedPoint()
                || GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingMissionRedPoint(-1);

            if (!GameManager.gameManager.PlayerDataPool.IsOpenZhanJia)
            {
                bResult = bTimesRedPoint || bResult;
            }

            return bResult;
        }
        private bool CheckShenYuRedPoint()
        {
            return GameManager.gameManager.UpAndRedPointManager.CheckShenYuRedPoint();
        }
        private bool CheckMoYuRedPoint()
        {
            return GameManager.gameManager.PlayerDataPool.ShenYuData.RacingRewardRedPoint();
        }
        private bool CheckTianJiBoxRedPoint()
        {
            return GameManager.gameManager.PlayerDataPool.TianJiBaoGeRedPoint;
        }
        private bool CheckBaiWanHaoLiRedPoint()
        {
            // Always false, so this badge never lights.
            return false;
        }
        private bool CheckShangChengTabRedPoint()
        {
            return GameManager.gameManager.UpAndRedPointManager.CheckShangChengTab();
        }
        #endregion

        #region 定时护卫

        /// <summary>
        /// 开始每分钟一次的检测
        /// </summary>
        private void StartCheck()
        {
            // Registers the per-minute timer, whose callback is OnEveryMinuteExecute_Timer, and
            // keeps its handle for StopCheck.
            m_TimerID = CreateAndAddTimer(0, 60, -1, false, OnEveryMinuteExecute_Timer);
        }

        /// <summary>
        /// 停止每分钟执行一次的功能
        /// </summary>
        private void StopCheck()
        {
            // Removes the timer by the handle that StartCheck stored.
            RemoveTimer(m_TimerID);
        }

        //派发事件
        private void OnEventTriggerUpdate()
        {
            // Refreshes immediately; UpdateMinuteExecute clears the flag again as its first step.
            mIsEventTrigger = true;
            UpdateMinuteExecute();
        }

        private bool IsEventTriggerUpdate()
        {
            // Returns true at most once per second and records the time of each accepted trigger.
            if(mIsEventTrigger && Time.time - lastTriggerUpdateTime > 1)
            {
                lastTriggerUpdateTime = Time.time;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 每分钟执行的动作
        /// </summary>
        /// <param name="o"></param>
        void OnEveryMinuteExecute_Timer(object o)
        {
            m_IsUpdating = true;
            UpdateMinuteExecute();
        }

        /// <summary>
        /// 更新菜单的状态内容
        /// </summary>
        private void UpdateMinuteExecute()
        {
            // Both flags are cleared before the open test, so Update does not retrigger a refresh
            // every frame while the menu is collapsed.
            m_IsUpdating = false;
            mIsEventTrigger = false;
            if (!m_IsOpen)
                return;
            // Fires Event_ControlMenuEffect with false before the rebuild.
            CEventManager.Instance.FireEvent(EEventType.Event_ControlMenuEffect, false);
            // The list must be rebuilt first because UpdateListBySort lays out m_RunTimeDataList,
            // and red dots are scheduled last so SetRedPoint sees the new parallel lists.
            UpdateMenuList();
            
            UpdateListBySort();
            CheckAllRedPoint();
        }

        //更新列表的编排
        private void UpdateListBySort()
        {
            // Parks all active items, then places only the listed rows. Row 0 items go to y = -1
            // and the others to y = -COMMON_HEIGHT, each at x = -i * COMMON_WIDTH by sorted index,
            // so with a width of -66 the x values run 0, 66, 132. Index is set to 10 + i or 20 +
            // i. Inactive items are not moved.
            m_RunTimeObjList.Clear();

            for (int i = 0; i < m_GameMenuList.Count; i++)
            {
                if (m_GameMenuList[i].gameObject.activeSelf)
                {
                    m_GameMenuList[i].gameObject.transform.localPosition = m_ClosePos;
                }
            }

            // Builds m_RunTimeObjList at the same indexes as m_RunTimeDataList, which SetRedPoint
            // relies on.
            for (int i = 0; i < m_RunTimeDataList.Count; i++)
            {
                m_RunTimeObjList.Add(GetTopLeftGameMenuItem(m_RunTimeDataList[i].ID));
            }

            // Pooled lists, returned to the pool at the end of this method, so no reference to
            // them may be kept beyond it.
            List<TopLeftGameMenuItem> vGameMenuRowDatas0 = MyListPool<TopLeftGameMenuItem>.Get();
            List<TopLeftGameMenuItem> vGameMenuRowDatas1 = MyListPool<TopLeftGameMenuItem>.Get();

            int nTotal = m_RunTimeObjList.Count;
            for (int i = 0; i < nTotal; i++)
            {
                TopLeftGameMenuItem vItem = m_RunTimeObjList[i];
                // Reinitializes each item with its row and the current open state.
                vItem.InitItem(m_RunTimeDataList[i], m_IsOpen);

                // One-shot tween for the IDs queued by UpdateFirstOpenDataList.
                if(m_FirstOpenItemList.Contains( vItem.MenuData.ID))
                {
                    vItem.PlayFirstShowTween();
                    m_FirstOpenItemList.Remove(vItem.MenuData.ID);
                }

                if (vItem.MenuData.RowNum == 0)
                {
                    vGameMenuRowDatas0.Add(vItem);
                }
                else
                {
                    vGameMenuRowDatas1.Add(vItem);
                }
            }
            // Sorts each row by ascending SortId.
            vGameMenuRowDatas0.Sort((TopLeftGameMenuItem left, TopLeftGameMenuItem right) => { return (left.MenuData.SortId - right.MenuData.SortId); });
            vGameMenuRowDatas1.Sort((TopLeftGameMenuItem left, TopLeftGameMenuItem right) => { return (left.MenuData.SortId - right.MenuData.SortId); });
            
            nTotal = vGameMenuRowDatas0.Count;
            int nWidth = 0;
            int nTotalWidth = 0;
            int nTheHeight = -1;
            // In row 0, index 1 adds nWidth and every other index ends in the else branch, so with
            // nWidth and nTotalWidth both 0 each item lands at x = -i * COMMON_WIDTH.
            // TweenPosition.from is set to the same position.
            for (int i = 0; i < nTotal; i++)
            {
                if (i > 1)
                {
                    vGameMenuRowDatas0[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH + nTotalWidth, nTheHeight, 0f);
                    vGameMenuRowDatas0[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH + nTotalWidth, nTheHeight, 0f);
                    vGameMenuRowDatas0[i].Index = 10 + i;

                }
                if(i == 1)
                {
                    vGameMenuRowDatas0[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH + nWidth, nTheHeight, 0f);
                    vGameMenuRowDatas0[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH + nWidth, nTheHeight, 0f);
                    vGameMenuRowDatas0[i].Index = 10 + i;
                }
                else
                {
                    vGameMenuRowDatas0[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH, nTheHeight, 0f);
                    vGameMenuRowDatas0[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH, nTheHeight, 0f);
                    vGameMenuRowDatas0[i].Index = 10 + i;
                }                
            }

            nTotal = vGameMenuRowDatas1.Count;
            // Row 1 follows the same x rule at y = -COMMON_HEIGHT, which is -70.
            for (int i = 0; i < nTotal; i++)
            {
                if (i == 0)
                {
                    vGameMenuRowDatas1[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH, -COMMON_HEIGHT, 0f);
                    vGameMenuRowDatas1[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH, -COMMON_HEIGHT, 0f);
                    vGameMenuRowDatas1[i].Index = 20 + i;
                }
                else if (i == 1)
                {
                    vGameMenuRowDatas1[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH + nWidth, -COMMON_HEIGHT, 0f);
                    vGameMenuRowDatas1[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH + nWidth, -COMMON_HEIGHT, 0f);
                    vGameMenuRowDatas1[i].Index = 20 + i;
                }
                else
                {
                    vGameMenuRowDatas1[i].transform.localPosition = new Vector3(-i * COMMON_WIDTH + nTotalWidth, -COMMON_HEIGHT, 0f);
                    vGameMenuRowDatas1[i].TweenPosition.from = new Vector3(-i * COMMON_WIDTH + nTotalWidth, -COMMON_HEIGHT, 0f);
                    vGameMenuRowDatas1[i].Index = 20 + i;
                }
            }

            MyListPool<TopLeftGameMenuItem>.Recycle(vGameMenuRowDatas0);
            MyListPool<TopLeftGameMenuItem>.Recycle(vGameMenuRowDatas1);
        }

    #endregion

        

        private void ShowFunctionQiPao(int functionId)
        {
            // Only the first item with the function ID is considered: its bubble shows when param
            // 2 is positive, and the search stops either way.
            for (int i = 0; i < m_GameMenuList.Count; i++)
            {        
                var item = m_GameMenuList[i];
                var data = item.MenuData;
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
            // DelayCheckAll reads this only while the menu is collapsed.
            m_ActivityRedPointFlag = bShow;
        }

        // vip专享豪礼
        private bool CheckVIPHaoLiRedPoint()
        {
            return GameManager.gameManager.UpAndRedPointManager.CheckVIPHaoLiRedPoint();
        }

        private bool CheckNewFirstRedPoint()
        {
            return GameManager.gameManager.UpAndRedPointManager.NewFirstRedPoimt();
        }

        private bool IsGetAllNewShouChongReward()
        {
            // Always true, which makes isShowChouChong return false.
            return true;
        }

}
