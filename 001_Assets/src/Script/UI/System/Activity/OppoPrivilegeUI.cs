/*
 * Runs a panel of platform privilege rewards: a daily launch reward, a weekly VIP reward and a
 * seven-day sign-in row. Awake binds the prefab objects by attribute index and fills each reward
 * grid from FB_OppoReward rows and their FB_BagTreasure packets. Rows 1 to 7 are the sign-in days,
 * row 8 is the launch reward and rows 9 to 20 are VIP levels. Awake then registers event handlers
 * and requests VIP info. Claim buttons check mission data locally, then either show a tip or send
 * a CG_DrawOppoReward_Ask. Incoming events repaint claimed, missed and button states through
 * UpdateRewardStae, UpdateLaunchState and InitVipReward, and OnDisable unregisters them and
 * removes the button effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shark;
using Games.Item;
using static GfxLogicBrige;
using System;

public class OppoPrivilegeUI : ComponentBase
{
    //按钮变量
    public GameObject m_launchGameCenterBtn;
    public GameObject m_launchDailyBtn;
    public GameObject m_vipBtn;
    public GameObject m_dailySignBtn;
    public GameObject m_retryBtn;

    //领取标识变量
    public GameObject m_launchDailyDraw = null;
    public GameObject m_vipDraw = null;
    public GameObject m_dailyDraw = null;

    public UIGrid m_launchGrid;
    public UIGrid m_vipGrid;
    public Transform m_vipGridTr;
    public UIGrid m_signGrid1;
    public UIGrid m_signGrid2;

    public UILabel m_vipTitleLabel;
    public UILabel m_vipTipsLabel;

    /// <summary>
    /// Sign-in cells in grid1-then-grid2 order. List index i matches weekday bit i of the daily
    /// mission mask, with Monday as bit 0 and Sunday as bit 6.
    /// </summary>
    private List<OppoDailySignItem> m_listDailySignItem;

    /// <summary>
    /// Used both as the effect path suffix and as the effect group name, so one RemoveByGroupName
    /// call in OnDisable covers every effect AddBtnEffect creates.
    /// </summary>
    string EFFECT_NAME = "BG_UI_lingqu_huodong_pop_01";

    #region ComponentBase实现

    public override void Awake()
    {
        SetAttributes();

        // The VIP grid, VIP button, VIP claimed mark and retry button stay hidden until a VIP info
        // result reaches InitVipReward.
        m_vipGrid.gameObject.SetActive(false);
        m_vipBtn.SetActive(false);
        m_vipDraw.SetActive(false);
        m_retryBtn.SetActive(false);

        BillingManager.Instance.OppoPrintPoint(EOppoPrintType.EPT_Visit);

        // Both reward grids are filled, and m_listDailySignItem is built, before OnEnable below
        // registers the handler that reads that list in UpdateRewardStae.
        InitDailyLaunchReward();
        InitDailySignReward();

        AddBtnEffect();

        // OnEnable registers the three event handlers. Start then sets the waiting text and asks
        // ChanConnector for VIP info.
        OnEnable();

        Start();
    }

    private void SetAttributes()
    {
        // Indices 0 to 14 are fixed slots: five buttons, three claimed marks, four grids, two
        // labels and the close button. Reordering the prefab's list breaks every lookup below.
        AttributeList lstAttr = GetAttrList();

        //按鈕初始化
        m_launchGameCenterBtn = lstAttr.m_lstGameObj[0];
        m_launchDailyBtn = lstAttr.m_lstGameObj[1];
        m_vipBtn = lstAttr.m_lstGameObj[2];
        m_dailySignBtn = lstAttr.m_lstGameObj[3];
        m_retryBtn = lstAttr.m_lstGameObj[4];
        //领取标识初始化
        m_launchDailyDraw = lstAttr.m_lstGameObj[5];
        m_vipDraw = lstAttr.m_lstGameObj[6];
        m_dailyDraw = lstAttr.m_lstGameObj[7];
        //Grid初始化
        m_launchGrid = lstAttr.m_lstGameObj[8].GetComponent<UIGrid>();
        m_vipGrid = lstAttr.m_lstGameObj[9].GetComponent<UIGrid>();
        m_vipGridTr = m_vipGrid.transform;
        m_signGrid1 = lstAttr.m_lstGameObj[10].GetComponent<UIGrid>();
        m_signGrid2 = lstAttr.m_lstGameObj[11].GetComponent<UIGrid>();
        //Label初始化
        m_vipTitleLabel = lstAttr.m_lstGameObj[12].GetComponent<UILabel>();
        m_vipTipsLabel = lstAttr.m_lstGameObj[13].GetComponent<UILabel>();

        UIButton CloseBtn = lstAttr.m_lstGameObj[14].GetComponent<UIButton>();

        CloseBtn.onClick.Add(new EventDelegate(this.CloseBtnOnClick));
        m_launchGameCenterBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.LaunchGameCenterBtnOnClick));

        m_launchDailyBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.DailyLaunchRewardBtnOnClick));
        m_vipBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.VipRewardBtnOnClick));
        m_dailySignBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.DailySignRewardBtnOnClick));
        m_retryBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.RetryBtnOnClick));


        // Every child of both sign grids gets an OppoDailySignItem here. InitDailySignReward later
        // reads those components back in the same order.
        List<Transform> lstTransform = m_signGrid1.GetChildList();
        int nSize = lstTransform.Count;
        for (int i = 0; i < nSize; i++)
        {
            CheckAndAddComp<OppoDailySignItem>(lstTransform[i].gameObject);
        }

        lstTransform = m_signGrid2.GetChildList();
        nSize = lstTransform.Count;
        for (int i = 0; i < nSize; i++)
        {
            CheckAndAddComp<OppoDailySignItem>(lstTransform[i].gameObject);
        }
    }

    private void AddBtnEffect()
    {
        EffectManager.Instance.CreateEffect("UIEffect/" + EFFECT_NAME, m_launchDailyBtn, 0, EFFECT_NAME);
        EffectManager.Instance.CreateEffect("UIEffect/" + EFFECT_NAME, m_vipBtn, 0, EFFECT_NAME);
        EffectManager.Instance.CreateEffect("UIEffect/" + EFFECT_NAME, m_dailySignBtn, 0, EFFECT_NAME);
    }

    private void InitDailyLaunchReward()
    {
        // Row 8 is the launch reward. If that row is missing, the grid keeps its prefab children
        // and only the launch button state is refreshed.
        FB_OppoReward vReward = FB_OppoRewardProvider.Instance.GetDataById(8);
        if (vReward == null)
        {
            UpdateLaunchState();
            return;
        }

        FB_BagTreasure vTreasure = FB_BagTreasureProvider.Instance.GetDataById(vReward.PacketId);
        if (vTreasure != null)
        {
            int i = 0;
            // Fills at most three slots (indices 0 to 2) and stops early at an item id of -1. The
            // launch grid needs a child for each index it fills.
            for (; i < vTreasure.ItemListLength; ++i)
            {
                int nItemID = vTreasure.GetItemList(i);

                if (-1 == nItemID)
                {
                    break;
                }
                if(i > 2)
                {
                    break;
                }

                UIItemCtrl childItemCtrl = CheckAndAddComp<UIItemCtrl>(m_launchGrid.transform.GetChild(i).gameObject);

                if (null != childItemCtrl.gameObject)
                {
                    CItem vItem = new CItem();
                    vItem.ItemId = nItemID;
                    vItem.ItemShowGetPath = false;
                    vItem.BindFlag = true;
                    vItem.ItemCount = vTreasure.GetItemNumList(i);

                    childItemCtrl.ChangeItem(vItem);
                    childItemCtrl.SetShowGetWay(false);
                }
            }

            //删除过多的物品
            for (; i < m_launchGrid.transform.childCount; ++i)
            {
                // Children from the first unfilled index onward are destroyed. For example, a
                // two-item packet in a three-child grid stops with i at 2 and destroys child 2.
                Destroy(m_launchGrid.transform.GetChild(i).gameObject);
            }

            m_launchGrid.Reposition();
        }

        UpdateLaunchState();
    }

    private void InitDailySignReward()
    {
        // The list is rebuilt from scratch on each call, from both grids' children in order.
        m_listDailySignItem = new List<OppoDailySignItem>();

        Transform trans = m_signGrid1.transform;
        for (int i = 0; i < trans.childCount; ++i)
        {
            m_listDailySignItem.Add(CheckAndAddComp<OppoDailySignItem>(trans.GetChild(i).gameObject));
        }
        trans = m_signGrid2.transform;
        for (int i = 0; i < trans.childCount; ++i)
        {
            m_listDailySignItem.Add(CheckAndAddComp<OppoDailySignItem>(trans.GetChild(i).gameObject));
        }

        // Needs at least seven sign cells in total. Cell i shows the first item of the packet in
        // reward row i + 1. If that row is missing, the cell keeps what the prefab set.
        for (int i = 0; i < 7; ++i)
        {
            OppoDailySignItem signitem = m_listDailySignItem[i];

            FB_OppoReward vReward = FB_OppoRewardProvider.Instance.GetDataById(i + 1);
            if (vReward == null)
            {
                continue;
            }
            FB_BagTreasure vTreasure = FB_BagTreasureProvider.Instance.GetDataById(vReward.PacketId);

            CItem vItem = new CItem();
            vItem.ItemId = vTreasure.GetItemList(0);
            vItem.ItemCount = vTreasure.GetItemNumList(0);
            vItem.ItemShowGetPath = false;
            vItem.BindFlag = true;

            signitem.m_itemCtrl.ChangeItem(vItem);
            signitem.m_itemCtrl.SetShowGetWay(false);
            signitem.m_drawSign.SetActive(false);
        }

        // Paints the claimed and missed marks and the sign button from the daily bit mask and
        // today's weekday.
        UpdateRewardStae(true, EOppoRewardType.EORT_DailySign, EOppoRetType.EORT_Fail);
    }

    private void InitVipReward(bool bIsSuccess, int nVipLevel, string vipName)
    {
        // A failed VIP lookup shows an error tip and the retry button, and the VIP grid stays
        // hidden.
        if (bIsSuccess == false)
        {
            m_vipTipsLabel.text = StrDictionary.GetClientDictionaryString(1667035);
            m_retryBtn.SetActive(true);
            return;
        }

        m_vipGrid.gameObject.SetActive(true);

        string strVipTitle = String.Empty;
        // The level picks a title tier: 0 or below, 1 to 3, 4 to 6, 7 to 9, or 10 and above. A
        // further dictionary string is appended to that title.
        if (nVipLevel <= 0)
        {
            strVipTitle = StrDictionary.GetClientDictionaryString(1667036);
        }
        else if(nVipLevel >= 1 && nVipLevel <= 3)
        {
            strVipTitle = StrDictionary.GetClientDictionaryString(1667037);
        }
        else if(nVipLevel >= 4 && nVipLevel <= 6)
        {
            strVipTitle = StrDictionary.GetClientDictionaryString(1667038);
        }
        else if(nVipLevel >= 7 && nVipLevel <= 9)
        {
            strVipTitle = StrDictionary.GetClientDictionaryString(1667039);
        }
        else if(nVipLevel >= 10)
        {
            strVipTitle = StrDictionary.GetClientDictionaryString(1667040);
        }
        m_vipTitleLabel.text = strVipTitle + StrDictionary.GetClientDictionaryString(1667041);

        // The reward row is 9 plus the level, with the level capped at 11. Level 0 reads row 9,
        // level 5 reads row 14, and level 15 reads row 20.
        int nRewardId = nVipLevel;
        if (nRewardId > 11) nRewardId = 11; // 可能vip大于11级了所以这里处理一下
        FB_OppoReward vReward = FB_OppoRewardProvider.Instance.GetDataById(9 + nRewardId);
        if (vReward != null)
        {
            FB_BagTreasure vTreasure = FB_BagTreasureProvider.Instance.GetDataById(vReward.PacketId);
            if (vTreasure != null)
            {
                int i = 0;
                // Same fill rule as the launch grid, but with up to four slots (indices 0 to 3).
                // The VIP grid needs a child for each index it fills.
                for (; i < vTreasure.ItemListLength; ++i)
                {
                    int nItemID = vTreasure.GetItemList(i);

                    if (-1 == nItemID)
                    {
                        break;
                    }
                    if(i > 3)
                    {
                        break;
                    }

                    UIItemCtrl childItemCtrl = CheckAndAddComp<UIItemCtrl>(m_vipGridTr.GetChild(i).gameObject);

                    if (null != childItemCtrl.gameObject)
                    {
                        CItem vItem = new CItem();
                        vItem.ItemId = nItemID;
                        vItem.ItemShowGetPath = false;
                        vItem.BindFlag = true;
                        vItem.ItemCount = vTreasure.GetItemNumList(i);

                        childItemCtrl.ChangeItem(vItem);
                        childItemCtrl.SetShowGetWay(false);
                    }
                }

                //删除过多的物品
                for (; i < m_vipGridTr.childCount; ++i)
                {
                    Destroy(m_vipGridTr.GetChild(i).gameObject);
                }

                // Reposition runs in a coroutine after one yield. The grid is then laid out after
                // the Destroy calls above, which Unity carries out at the end of the frame.
                AddAndProcessCoroutine(DelayToInitVipReward());
            }
        }

        // UpdateRewardStae then chooses between the claim button and the claimed mark from the
        // weekly mission data, replacing the mark set just above.
        m_vipTipsLabel.gameObject.SetActive(false);
        m_retryBtn.SetActive(false);
        m_vipDraw.SetActive(true);
        UpdateRewardStae(true, EOppoRewardType.EORT_WeeklyVip, EOppoRetType.EORT_Fail);
    }
    #endregion

    private void Start()
    {
        RequestVipInfo();
    }

    private void RequestVipInfo()
    {
        // Shows a waiting text while the request is out. RetryBtnOnClick reuses this same path.
        m_vipTipsLabel.text = StrDictionary.GetClientDictionaryString(1667042);
        ChanConnector.RequestOppoVipInfo();
    }

    //自定义方法
    public void CloseBtnOnClick()
    {
        UIManager.CloseUI(EUIWindowType.OppoPrivilegeUI);
    }

    public void LaunchGameCenterBtnOnClick()
    {
        BillingManager.Instance.OppoPrintPoint(EOppoPrintType.EPT_StartEnter);

        ChanConnector.LaunchOppoGameCenter();
    }

    public void DailyLaunchRewardBtnOnClick()
    {
        // If the reward is already claimed for today, a tip is shown and no message is sent.
        if (IsDailyLaunchRewardDraw())
        {
            MessageTipManager.ShowTips(1667043);
            return;
        }

        SendMsg(EOppoRewardType.EORT_DailyStartGame);
    }

    public void VipRewardBtnOnClick()
    {
        if (IsVipWeeklyRewardDraw())
        {
            MessageTipManager.ShowTips(1667044);
            return;
        }

        SendMsg(EOppoRewardType.EORT_WeeklyVip);
    }

    //是否已经领取过vip的活动
    private bool IsVipWeeklyRewardDraw()
    {
        // The stored value counts as claimed when the weekly refresh check returns it unchanged.
        // The daily launch check below uses the same rule with a daily refresh.
        int nRewardId = GetMissionMD(EMissionDataId.EMDI_OPPO_PRIVILEGE_VIP);
        int refreshId = TimeCheckHelp.CheckRefreshTime(nRewardId, ERefreshType.ERT_Week); // 每周刷新
        return nRewardId == refreshId;
    }

    //是否已经领取过玩家每日登录的活动
    private bool IsDailyLaunchRewardDraw()
    {
        int nRewardId = GetMissionMD(EMissionDataId.EMDI_OPPO_PRIVILEGE_LAUNCH);
        int refreshId = TimeCheckHelp.CheckRefreshTime(nRewardId, ERefreshType.ERT_Day); // 每日刷新
        return nRewardId == refreshId;
    }
    
    private bool IsDailySignRewardDraw()
    {
        // CurServerTime is multiplied by 10000 into DateTime ticks, so it is read as milliseconds
        // counted from year 1. Sunday (0) is remapped to 7, so Monday is 1.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        int nWeek = (int)curTime.DayOfWeek;
        if (nWeek == 0)
        {
            nWeek = 7;
        }

        // Bit nWeek - 1 of the daily mask stands for today. For example, Wednesday gives nWeek 3
        // and tests bit 2.
        return BitOperator.GetBitFlag(GetMissionMD(EMissionDataId.EMDI_OPPO_PRIVILEGE_DAILY), (nWeek - 1));
    }

    //发送领取活动信息
    private void SendMsg(EOppoRewardType type)
    {
        // The reward type is sent as its integer enum value.
        CG_DrawOppoReward_Ask vReward = new CG_DrawOppoReward_Ask();
        vReward.RewardType = (int)type;

        NetworkSystem.Instance.SendMessage(vReward);
    }

    public void DailySignRewardBtnOnClick()
    {
        if (IsDailySignRewardDraw())
        {
            MessageTipManager.ShowTips(1667045);
            return;
        }
        SendMsg(EOppoRewardType.EORT_DailySign);
    }

    #region 分更新events
    private void UpdateVipReward(bool bSuccess, int nVipLevel, string vipLevelName)
    {
        InitVipReward(bSuccess, nVipLevel, vipLevelName);
    }

    IEnumerator DelayToInitVipReward()
    {
        // Yields once before laying out the grid, so the grid sees the destroyed children gone.
        yield return 1;
        m_vipGrid.Reposition();
    }

    public void RetryBtnOnClick()
    {
        RequestVipInfo();
    }

    private void UpdateRewardStae(bool bInit, EOppoRewardType rewardType, EOppoRetType result)
    {
        // Uses the same millisecond-to-ticks conversion and Sunday-as-7 weekday as
        // IsDailySignRewardDraw.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);

        switch (rewardType)
        {
            case EOppoRewardType.EORT_DailySign:
                int nWeek = (int)curTime.DayOfWeek;
                if (nWeek == 0)
                {
                    nWeek = 7;
                }

                OppoDailySignItem signItem;
                int nDayMask = GetMissionMD(EMissionDataId.EMDI_OPPO_PRIVILEGE_DAILY);
                // For each cell: a clear bit on a day before today shows the missed mark, a set
                // bit shows the claimed mark, and any other case hides both. Example: on Wednesday
                // with mask 1, cell 0 is claimed, cell 1 is missed, and cells 2 onward are blank.
                for (int i = 0; i < m_listDailySignItem.Count; ++i)
                {
                    signItem = m_listDailySignItem[i];
                    if (BitOperator.GetBitFlag(nDayMask, i) == false && i < (nWeek - 1))
                    {
                        signItem.m_missSign.SetActive(true);
                        signItem.m_drawSign.SetActive(false);
                    }
                    else if (BitOperator.GetBitFlag(nDayMask, i) == true)
                    {
                        signItem.m_missSign.SetActive(false);
                        signItem.m_drawSign.SetActive(true);
                    }
                    else
                    {
                        signItem.m_missSign.SetActive(false);
                        signItem.m_drawSign.SetActive(false);
                    }
                }

                // Today's bit decides whether the claimed mark or the sign button is shown.
                if (BitOperator.GetBitFlag(nDayMask, nWeek - 1) == true)
                {
                    m_dailyDraw.SetActive(true);
                    m_dailySignBtn.SetActive(false);
                }
                else
                {
                    m_dailyDraw.SetActive(false);
                    m_dailySignBtn.SetActive(true);
                }
                break;
            case EOppoRewardType.EORT_DailyStartGame:
                UpdateLaunchState();
                break;
            case EOppoRewardType.EORT_WeeklyVip:
                if (IsVipWeeklyRewardDraw() == true)
                {
                    m_vipBtn.SetActive(false);
                    m_vipDraw.SetActive(true);
                }
                else
                {
                    m_vipBtn.SetActive(true);
                    m_vipDraw.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reads one mission data value by id. Every claimed check in this panel goes through it.
    /// </summary>
    private static int GetMissionMD(EMissionDataId eMissionDataId)
    {
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(eMissionDataId);
    }

    private void UpdateLaunchState()
    {
        // The daily launch claim appears only when the game came from the game center. Otherwise
        // only the button that opens the game center is shown.
        if (ChanConnector.IsFromOppoGameCenter() == true)
        {
            m_launchGameCenterBtn.SetActive(false);

            if (IsDailyLaunchRewardDraw() == true)
            {
                m_launchDailyDraw.SetActive(true);
                m_launchDailyBtn.SetActive(false);
            }
            else
            {
                m_launchDailyDraw.SetActive(false);
                m_launchDailyBtn.SetActive(true);
            }
        }
        else
        {
            m_launchGameCenterBtn.SetActive(true);
            m_launchDailyDraw.SetActive(false);
            m_launchDailyBtn.SetActive(false);
        }
    }

    #endregion

    #region MonoBehaviour接口

    public override void OnEnable()
    {
        // VIP info results go to UpdateVipReward, reward state updates go to UpdateRewardStae, and
        // launch state updates go to UpdateLaunchState. OnDisable removes the same three handlers.
        GfxEventManager.RegisterEvent<bool, int, string>(GfxEventType.Gfx_OnOppoVipInfo, UpdateVipReward);
        CEventManager.Instance.RegisterEvent<bool, EOppoRewardType, EOppoRetType>(EEventType.Event_UpdateOppoRewardState, UpdateRewardStae);
        GfxEventManager.RegisterEvent(GfxEventType.Gfx_UpdateOppoLaunchStat, UpdateLaunchState);

    }

    /// <summary>
    /// Unregisters the handlers and removes the effects first. It then clears the click lists of
    /// the five reward buttons before dropping all references.
    /// </summary>
    public override void OnDestroy()
    {
        //释放本地资源
        OnDisable();
        m_launchGameCenterBtn.GetComponent<UIButton>().onClick.Clear();
        m_launchDailyBtn.GetComponent<UIButton>().onClick.Clear();
        m_vipBtn.GetComponent<UIButton>().onClick.Clear();
        m_dailySignBtn.GetComponent<UIButton>().onClick.Clear();
        m_retryBtn.GetComponent<UIButton>().onClick.Clear();

        m_launchGameCenterBtn = null;
        m_launchDailyBtn = null;
        m_vipBtn = null;
        m_dailySignBtn = null;
        m_retryBtn = null;

        m_launchDailyDraw = null;
        m_vipDraw = null;
        m_dailyDraw = null;

        m_launchGrid = null;
        m_vipGrid = null;
        m_vipGridTr = null;
        m_signGrid1 = null;
        m_signGrid2 = null;

        m_vipTitleLabel = null;
        m_vipTipsLabel = null;
    }

    public override void OnDisable()
    {
        GfxEventManager.UnRegisterEvent<bool, int, string>(GfxEventType.Gfx_OnOppoVipInfo, UpdateVipReward);
        CEventManager.Instance.UnRegisterEvent<bool, EOppoRewardType, EOppoRetType>(EEventType.Event_UpdateOppoRewardState, UpdateRewardStae);
        GfxEventManager.UnRegisterEvent(GfxEventType.Gfx_UpdateOppoLaunchStat, UpdateLaunchState);

        // Removes the three button effects through their shared group name.
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME);
    }

    #endregion
}
