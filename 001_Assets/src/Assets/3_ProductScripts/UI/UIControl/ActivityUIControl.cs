/*
 * Drives a pop-up window with four tabs, each backed by a sub-panel component that is created only
 * when its page object is first supplied. GetTabBtns builds the title bar and tab strip, sets the
 * tab red points, and then reopens the tab last recorded in UIManager's cached UI info. BtnOnClick
 * is the single switch point. Button presses, jump events and the tab-select event all reach it
 * with a zero-based index, and it shows the panel, writes the choice back to the cache and
 * highlights the tab. Red-point checks run again on their own events, and UnRegisterEvent detaches
 * every handler that RegisterEvent added.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using hotfix.FB;
public class ActivityUIControl : PopUIControl
{
    /// <summary>
    /// Values start at 1 to match the page numbers that InitPageOfCommond and
    /// SetPanelActiveOfCommond use. Tab indices are these values minus 1, so Find is page 2 and tab
    /// 1.
    /// </summary>
    public enum ActivityTabType
    {
        Activity = 1,
        Find,
        TianFuBaoGe,
        ResourceGet
    }

    private UICommonTitle title;

    // 活动
    private ActivityUILogic m_ActivityPanel;

    // 奇遇储宝
    private FindRewardPanel m_FindPanel;

    // 永恒宝库
    private EternalTreasureUILogic m_YongHengPanel;

    //支线挑战
    private CombatUpResourceLogic m_ResourceGetPanel;

    private UICommonRightDiamondTabs m_Tabs;

    /// <summary>
    /// Snapshot of the cached activity-id count taken in InitAttr. UnRegisterEvent compares against
    /// it to decide whether the activity menu needs refreshing.
    /// </summary>
    private int m_CacheActListCount;

    protected override int SubPanelBaseId
    {
        get
        {
            return 2600;
        }
    }

    protected override bool IsCommonTabs
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Each case gets or adds the panel component on go, registers it with the base class list, and
    /// then calls ProcessInit. A null go returns early and leaves that panel field null, so code
    /// that uses a panel must allow for that.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if(go == null)
        {
            return;
        }

        switch (nIndex)
        {
            case 1 :
                m_ActivityPanel = CheckAndAddComp<ActivityUILogic>(go);
                AddCompentList(m_ActivityPanel);
                m_ActivityPanel.ProcessInit();
                break;
            case 2 :
                m_FindPanel = CheckAndAddComp<FindRewardPanel>(go);
                AddCompentList(m_FindPanel);
                m_FindPanel.ProcessInit();
                break;
            case 3 :
                m_YongHengPanel = CheckAndAddComp<EternalTreasureUILogic>(go);
                AddCompentList(m_YongHengPanel);
                m_YongHengPanel.ProcessInit();
                break;
            case 4 :
                m_ResourceGetPanel = CheckAndAddComp<CombatUpResourceLogic>(go);
                AddCompentList(m_ResourceGetPanel);
                m_ResourceGetPanel.ProcessInit();
                break;
            default :
                break;
        }
    }

    private void InitAttr()
    {
        // Taken before the panels can change the cached list, so the comparison made on close
        // covers everything done while this window was open.
        this.m_CacheActListCount = GameManager.gameManager.PlayerDataPool.CacheActivityIds.Count;
        AttributeList sa = GetAttrList();
        title = CheckAndAddComp<UICommonTitle>(sa.m_lstGameObj[0], true);
        title.Init(142, true, true, MONEYTYPE.JIN_BI, MONEYTYPE.Max, MONEYTYPE.DIANQUAN, MONEYTYPE.INVALID);
        // The close button routes through CloseBtnOnClick, so closing always removes the tabs as
        // well as the main panel.
        title.closeCallBack = CloseBtnOnClick;

        m_Tabs = CheckAndAddComp<UICommonRightDiamondTabs>(sa.m_lstGameObj[4], true);
        // InitTabs needs the title created just above, so these two steps must stay in this order.
        m_Tabs.InitTabs(title, false);
    }

    public void CloseBtnOnClick()
    {
        SetMainPanelClose();
        RemoveAllTab();
    }

    /// <summary>
    /// MainPanel and m_Tabs must exist before the red-point checks run, because those checks skip
    /// silently when m_Tabs is null. InitStart comes last so the tab switch acts on fully built
    /// tabs.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform;
        // 属性
        InitAttr();

        CheckYongHengTabAlert();
        CheckActivityTabRedPoint();
        OnEnable();

        InitStart();
    }

    private void InitStart()
    {
        // The cache stores page numbers starting at 1, so subtracting 1 gives a tab index. A value
        // of 0 or less becomes index 0, the Activity tab.
        int index = UIManager.GetCacheUIInfo() - 1;

        if (index < 0)
        {
            index = 0;
        }

        // A cached value of 100 or more always opens ResourceGet. For example, a cached 105 gives
        // index 104, which is redirected to 3.
        if(index + 1 >= 100)
        {
            index = (int)ActivityTabType.ResourceGet - 1;
        }

        BtnOnClick(index);

        CheckFindRewardRedPoint();
    }

    private void SwitchCombatUp()
    {
        BtnOnClick((int)ActivityTabType.ResourceGet - 1);
    }

    protected override void RegisterEvent()
    {
        // Event_SwitchPanel reruns InitStart so that an external write to the cache takes effect.
        // Event_OnDiamondTabSelect passes a zero-based tab index straight to BtnOnClick.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ActivityJump, ActivityJump );
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchFind, FindJump);
        CEventManager.Instance.RegisterEvent(EEventType.Event_FindRedPoint, CheckFindRewardRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_EChangeTreasure, CheckYongHengTabAlert);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, InitStart);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, BtnOnClick);
    }

    protected override void UnRegisterEvent()
    {
        // The menu update fires only when the number of cached activity ids differs from the
        // snapshot taken at startup.
        if (m_CacheActListCount != GameManager.gameManager.PlayerDataPool.CacheActivityIds.Count)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
        }

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ActivityJump, ActivityJump);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchFind, FindJump);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_FindRedPoint, CheckFindRewardRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_EChangeTreasure, CheckYongHengTabAlert);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, InitStart);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, BtnOnClick);
        // Any goods-details pop-up that is still open is closed together with this window.
        if (UIManager.GetUIByUIInfo((int)EUIInfo.UIGoodsDetailsPopUpControl) != null)
        {
            UIManager.CloseUI((int)EUIInfo.UIGoodsDetailsPopUpControl);
        }
    }

    private void CheckYongHengTabAlert()
    {
        if(m_Tabs != null)
        {
            // Tab 2 gets a red point when EternalTreasureUILogic reports that a reward can be
            // claimed.
            m_Tabs.SetRedPointState((int)ActivityTabType.TianFuBaoGe - 1, EternalTreasureUILogic.IsCanReward());
        }
    }

    private void CheckActivityTabRedPoint()
    {
        FB_ActivityType at = FB_ActivityTypeProvider.Instance.GetDataById((int)ActivityTabType.Activity);
        // The activity ids come from the ActivityType row whose id equals the Activity tab value
        // 1. Only activities of that same type can light the red point.
        bool canShow = CanShowActRed(hotfix.FB.FBTools.GetListInt(at.GetActiveIDList, at.ActiveIDListLength), (int)ActivityTabType.Activity);

        if(m_Tabs != null)
        {
            m_Tabs.SetRedPointState((int)ActivityTabType.Activity - 1, canShow);
        }
    }

    private void CheckFindRewardRedPoint()
    {
        bool bShowRed = false;

        // A pending exp-ball claim alone is enough. Otherwise the loop checks mission data ids
        // from Found1 up to but not including Found30.
        if(GameManager.gameManager.PlayerDataPool.FindExpBallData.CheckFindExpBall())
        {
            bShowRed = true;
        }
        else
        {
            // 处于可找回次数
            for (int i = (int)EMissionDataId.FOMD_PassTheLowRewardFound1; i < (int)EMissionDataId.FOMD_PassTheLowRewardFound30; i++)
            {
                // A slot counts when the low two digits of its value are non-zero and
                // IsBindMoneyEnough is true. For example, 302 % 100 = 2.
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)i) % 100 > 0
					&& IsBindMoneyEnough())
                {
                    bShowRed = true;
                    break;
                }
            }
        }

        if(m_Tabs != null)
        {
            m_Tabs.SetRedPointState((int)ActivityTabType.Find - 1, bShowRed);
        }
    }

    /// <summary>
    /// Returns true at the first id that passes every gate, in list order. An empty list, or one
    /// holding only -1 or unknown ids, returns false.
    /// </summary>
    private bool CanShowActRed(List<int> vIdList, int nType)
    {
        for (int i = 0; i < vIdList.Count; ++i)
        {
            if (vIdList[i] == -1)
            {
                continue;
            }

            //获取活动数据
            FB_ActivityBase activeBase = FB_ActivityBaseProvider.Instance.GetDataById(vIdList[i]);
            if (activeBase == null)
            {
                continue;
            }

            // Rows that do not ask for a red point, or that belong to a different activity type,
            // never light it.
            if (!activeBase.IsRedPoint || activeBase.ActivityType != nType)
            {
                continue;
            }

            if (!ActivityUtils.CanJoinAfterSomeDayOpen(vIdList[i]))
            {
                continue;
            }

            if (!ActivityUtils.CanInsertActivity(activeBase))
            {
                continue;
            }

            int openDay, endDay;
            // This gate applies only to activities that SeverOpenedFixedAct marks; those are
            // skipped when SeverOpenedThreeDay is false.
            if (ActivityUtils.SeverOpenedFixedAct(activeBase) &&
                !ActivityUtils.SeverOpenedThreeDay(out openDay, out endDay))
            {
                continue;
            }

            if (ActivityCanShow(activeBase))
            {
                if (!ActivityUtils.CanJoinActivity(activeBase))
                {
                    continue;
                }
                else
                    return true;
            }
            else
            {
                continue;
            }
        }

        return false;
    }

    /// <summary>
    /// Any ShowType other than Level or Realm returns false, which hides the activity.
    /// </summary>
    public bool ActivityCanShow(FB_ActivityBase vData)
    {
        bool bCanShow = false;

        if (vData.ShowType == (int)ActiveShowType.Level)
        {
            //等级达到
            bCanShow = GameManager.gameManager.PlayerDataPool.AttrData.Level >= vData.ShowLevel;
        }
        else if (vData.ShowType == (int)ActiveShowType.Realm)
        {
            //境界达到
            bCanShow = GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID >= vData.ShowLevel;
        }

        return bCanShow;
    }

    /// <summary>
    /// Each mission value packs two counts: value / 100 is the item count and value % 100 is the
    /// free count. For example, 305 gives 3 and 5. An entry passes only if both the normal and VIP
    /// sums are non-zero and the player's JIN_BI balance is at least LowCost.
    /// </summary>
    private bool IsBindMoneyEnough()
    {
        List<FB_FindRewardClass> fcList = GetFindList();

        for (int j = 0; j < fcList.Count; j++)
        {
            FB_FindRewardBase findRewardBase = FB_FindRewardBaseProvider.Instance.GetDataById(fcList[j].BaseID);

            if (findRewardBase == null)
            {
                continue;
            }

            int itemCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)findRewardBase.MDId) / 100;
            int freeCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)findRewardBase.MDId) % 100;

            int itemVipCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)findRewardBase.VipMDId) / 100;
            int freeVipCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)findRewardBase.VipMDId) % 100;

            if (itemCount + itemVipCount == 0
                || freeCount + freeVipCount == 0)
            {
                continue;
            }

            if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.JIN_BI) < findRewardBase.LowCost)
            {
                continue;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Builds a new list on every call from all FindRewardClass rows, keeping the rows that are
    /// eligible at the player's current state.
    /// </summary>
    private List<FB_FindRewardClass> GetFindList()
    {
        List<FB_FindRewardClass> fcList = new List<FB_FindRewardClass>();
        List<FB_FindRewardClass> fbList = FB_FindRewardClassProvider.Instance.ListData;
        for (int i = 0; i < fbList.Count; ++i)
        {
            FB_FindRewardClass fbd = fbList[i];

            if (fbd == null)
            {
                continue;
            }

            // Rows with neither level bound are gated by the join limit of the first activity
            // linked to their base row, compared against the low four digits of FOMD_Level. For
            // example, 1020055 % 10000 = 55.
            if (fbd.MinLvl == -1 && fbd.CSLvl == -1)
            {
                FB_FindRewardBase findRewardBase = FB_FindRewardBaseProvider.Instance.GetDataById(fbd.BaseID);

                FB_ActivityBase actBase = FB_ActivityBaseProvider.Instance.GetDataById(findRewardBase.GetActicityBaseIDList(0));

                if (actBase == null )
                {
                    continue;
                }

                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.FOMD_Level) % 10000 < actBase.JoinLimit)
                {
                    continue;
                }

                fcList.Add(fbd);
                continue;
            }

            // When MinLvl is set, the level must lie within MinLvl to MaxLvl inclusive, and CSLvl
            // is not checked.
            if (fbd.MinLvl != -1)
            {
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.FOMD_Level) % 10000 < fbd.MinLvl ||
                   GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.FOMD_Level) % 10000 > fbd.MaxLvl)
                {
                    continue;
                }

                fcList.Add(fbd);
                continue;
            }

            // Rows with only CSLvl set pass only when it exactly equals the highest stage returned
            // by GetTianDaoShengYuanMax.
            if (fbd.CSLvl != -1)
            {
                if (fbd.CSLvl != GetTianDaoShengYuanMax())
                {
                    continue;
                }

                fcList.Add(fbd);
            }
        }

        return fcList;
    }

    /// <summary>
    /// Returns the largest ID minus 1 among rows that have either of their two flags set, or 0 if
    /// none is set. For example, if flags are set on IDs 2 and 4, the result is 3. A flag on ID 1
    /// also gives 0.
    /// </summary>
    private int GetTianDaoShengYuanMax()
    {
        int max = 0;
        List<FB_TianDaoShengYuan> fb = FB_TianDaoShengYuanProvider.Instance.ListData;
        for (int i = 0; i < fb.Count; i++)
        {
            int md = fb[i].ID - 1;
            bool isFlagSet = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)fb[i].MFIDA);
            if (isFlagSet && max < md)
            {
                max = md;
            }

            isFlagSet = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)fb[i].MFIDS);
            if (isFlagSet && max < md)
            {
                max = md;
            }
        }
        return max;
    }
    
    /// <summary>
    /// Stores the target activity id in PlayerDataPool and then opens the Activity tab.
    /// </summary>
    private void ActivityJump(int ActivityId)
    {
        GameManager.gameManager.PlayerDataPool.JumpToActivityId = ActivityId;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        BtnOnClick((int)ActivityTabType.Activity - 1);
    }

    public void FindJump()
    {
        BtnOnClick((int)ActivityTabType.Find - 1);
    }

    /// <summary>
    /// Only indices 0 to 3 open a panel. Any other index still updates the cache and calls
    /// SwitchTab.
    /// </summary>
    public void BtnOnClick(int tabId)
    {
        if (tabId == (int)ActivityTabType.Activity - 1)
        {
            SetPanelActiveOfCommond((int)ActivityTabType.Activity);
        }
        else if (tabId == (int)ActivityTabType.Find - 1)
        {
            SetPanelActiveOfCommond((int)ActivityTabType.Find);
        }
        else if (tabId == (int)ActivityTabType.TianFuBaoGe - 1)
        {
            SetPanelActiveOfCommond((int)ActivityTabType.TianFuBaoGe);
        }
        else if (tabId == (int)ActivityTabType.ResourceGet - 1)
        {
            SetPanelActiveOfCommond((int)ActivityTabType.ResourceGet);
        }

        // The cache stores the page number. For ResourceGet it is overwritten only when the cached
        // value is below 100, so a value of 100 or more survives and InitStart keeps sending the
        // window back to this tab.
        int recordUIInfo = UIManager.GetCacheUIInfo();
        if (tabId == (int)ActivityTabType.ResourceGet - 1)
        {
            if (recordUIInfo < 100)
            {
                UIManager.AddCacheUIInfo(tabId + 1);
            }
        }
        else
        {
            UIManager.AddCacheUIInfo(tabId + 1);
        }

        if(m_Tabs != null)
        {
            // SwitchTab runs last, so the tab highlight follows the panel that is now showing.
            m_Tabs.SwitchTab(tabId);
        }
    }
}
