/*
 * Hosts the skill-related panels as tabs of a common popup. GetTabBtns builds the title bar and
 * the diamond tab bar, then calls Start to choose the first tab. Start uses the cached UI value if
 * there is one, otherwise the StarSky tab if that function is open, otherwise tab 0. SwitchTab
 * turns a zero-based tab index into a one-based page ID, and InitPageOfCommond attaches that
 * page's panel component. SwitchTab also stores the tab in the UI cache as tab × 1000 and keeps
 * the lower three digits. Events registered in RegisterEvent refresh the red dots on tab indices
 * 1, 4 and 5, and can arm a one-shot request to open the TianFu reset panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Shark;
public class SkillTabCtrlLogic : PopUIControl
{
    // 技能面板
    public AutoSkillPanel m_SkillPanel;
    /// <summary>
    /// 神通界面
    /// </summary>
    public ShenTongUI m_ShenTongPanel;
    /// <summary>
    /// 被动技能
    /// </summary>
    public PassiveSkillUI m_PassiveSkillPanel;

    public StarSkyUILogic m_StarSkySkillPanel;
    public ShenTongPlanUI m_ShenTongPlanPanel;

    /// <summary>
    /// 天赋面板
    /// </summary>
    public TianFuUI m_TianFuPanel;

    /// <summary>
    /// Set by the ShowResetTianFuPanel event. It is consumed and cleared the next time page 6 is
    /// initialized, which opens the reset panel once.
    /// </summary>
    private bool m_IsBagSwitch = false;

    public UICommonRightDiamondTabs commonTab;

    private UITexture m_bg1;
    private UITexture m_bg2;


    /// <summary>
    /// The values match the page IDs used in InitPageOfCommond: 1 skill, 2 ShenTong, 3 ShenTong
    /// plan, 4 passive, 5 StarSky, 6 TianFu.
    /// </summary>
    private enum TabType
    {
        SkillPanel = 1,
        ShenTong = 2,
        ShenTongPlan = 3,
        PassiveSkillPanel = 4,
        StarSky = 5,
        TianFuPanel = 6,

    }

    protected override int SubPanelBaseId
    {
        get { return 300; }
    }

    protected override bool IsCommonTabs
    {
        get { return true; }
    }

    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanelInfo");

        // InitInspector must run before Start, because SwitchTab uses commonTab, m_bg1 and m_bg2,
        // which are assigned there.
        InitInspector();
        Start();


    }

    //==============================================================
    protected override void InitRedPointFunc()
    {
        UpdateShenTongRed();
        UpdateStarSkyRedPoint();
        UpdateTianFuRedPoint();
    }
    protected override void RegisterEvent()
    {
        // Each handler registered here is unregistered in UnRegisterEvent with the same delegate
        // and event type.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShenTongRed, UpdateShenTongRed);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateStarSky, UpdateStarSkyRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTianFu, UpdateTianFuRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowResetTianFuPanel, ShowResetTianFuPanel);

    }
    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShenTongRed, UpdateShenTongRed);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateStarSky, UpdateStarSkyRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTianFu, UpdateTianFuRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowResetTianFuPanel, ShowResetTianFuPanel);
    }
    //--------------------------------------------------------------

    private void Start()
    {
        int cacheUIAll = UIManager.GetCacheUIInfo();
        // A negative cache value means nothing is cached. A cached 2007 reopens tab 2007 / 1000 =
        // 2.
        if (cacheUIAll >= 0)
        {
            SwitchTab(cacheUIAll/1000);
            return;
        }

        //==============================
        if(BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFuncionOpen.eFuncionOpen_Star))
        {
            SwitchTab((int)TabType.StarSky);
            return;
        }


        SwitchTab(0);
        //==============================
    }

    #region 生成UI
    /// <summary>
    /// 生成UI
    /// </summary>
    private void InitInspector()
    {
        AttributeList uiObjs = GetAttrList();
        List<UnityEngine.GameObject> comGameObjs = uiObjs.m_lstGameObj;

        //公共标题
        UICommonTitle comTitle = this.CheckAndAddComp<UICommonTitle>(comGameObjs[(int)ECommonPanelObj.Title]);
        comTitle.Init((int)eUIID.Skill, true,false,
            Shark.MONEYTYPE.MONEY_BINDYUANBAO, Shark.MONEYTYPE.MONEY_BINDCURRENCY);

        comTitle.closeCallBack = CloseBtnOnClick;

        //标签栏
        commonTab = this.CheckAndAddComp<UICommonRightDiamondTabs>(comGameObjs[(int)ECommonPanelObj.Tabs]);

        // The tab bar asks IsOpenTab whether a tab ID may be used.
        commonTab.functionOpenCallBack = IsOpenTab;

        commonTab.InitTabs(comTitle);

        m_bg1 = uiObjs.m_lstTexture[0];
        m_bg1.gameObject.SetActive(false);
        m_bg2 = uiObjs.m_lstTexture[1];
        m_bg2.gameObject.SetActive(false);
    }

    //true：可以 false：不行
    bool IsOpenTab(int id)
    {
        // IDs 1 and 2 stay locked while the current mission ID is below 101. All other IDs are
        // always allowed.
        if(id == 1 || id == 2)
        {
            if(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMissionDataIdCurMissionId) < 101)
            {
                return false;
            }
        }

        return true;
         
    }

    public void CloseBtnOnClick()
    {
        SetMainPanelClose();
        RemoveAllTab();
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
        {
            return;
        }

        // Page 6 uses the second background texture and every other page uses the first.
        m_bg1.gameObject.SetActive(nIndex != 6);
        m_bg2.gameObject.SetActive(nIndex == 6);

        switch (nIndex)
        {
            case 1:
                m_SkillPanel = this.CheckAndAddComp<AutoSkillPanel>(go);
                m_SkillPanel.ProcessInit(null);
                AddCompentList(m_SkillPanel);
                break;
            case 2:
                m_ShenTongPanel = this.CheckAndAddComp<ShenTongUI>(go);
                m_ShenTongPanel.ProcessInit(null);
                AddCompentList(m_ShenTongPanel);
                break;
            case 3:
                m_ShenTongPlanPanel = this.CheckAndAddComp<ShenTongPlanUI>(go);
                m_ShenTongPlanPanel.ProcessInit(null);
                AddCompentList(m_ShenTongPlanPanel);
                break;

            case 4:
                m_PassiveSkillPanel = this.CheckAndAddComp<PassiveSkillUI>(go);
                m_PassiveSkillPanel.ProcessInit(null);
                AddCompentList(m_PassiveSkillPanel);
                break;

            case 5:
                m_StarSkySkillPanel = this.CheckAndAddComp<StarSkyUILogic>(go);
                m_StarSkySkillPanel.ProcessInit(null);
                AddCompentList(m_StarSkySkillPanel);

                break;
            case 6:
                m_TianFuPanel = this.CheckAndAddComp<TianFuUI>(go);
                m_TianFuPanel.ProcessInit(null);
                AddCompentList(m_TianFuPanel);

                // Opens the reset panel only when the event armed the flag. The flag is cleared
                // first, so the panel opens once per event.
                if (m_IsBagSwitch)
                {
                    m_IsBagSwitch = false;
                    m_TianFuPanel.OnOpenResetPanelBtnClick(gameObject);
                }

                break;

        }
    }
    #endregion

    private void SwitchTab(int tabIndex)
    {
        commonTab.SwitchTab(tabIndex);

        // Tab index 6 shows the second background texture and any other index shows the first.
        if (tabIndex == 6)
        {
            m_bg1.gameObject.SetActive(false);
            m_bg2.gameObject.SetActive(true);
        }
        else
        {
            m_bg1.gameObject.SetActive(true);
            m_bg2.gameObject.SetActive(false);
        }

        // Tab index n opens page n + 1. For example, tab 4 opens page 5 (StarSky). Tabs 1 and 2
        // also play sound effect 21046.
        switch (tabIndex)
        {
            case 0:
                SetPanelActiveOfCommond(1);
                break;
            case 1:
                SetPanelActiveOfCommond(2);
                GameManager.gameManager.SoundManager.PlaySoundEffect(21046, 1.0f);
                break;
            case 3:
                SetPanelActiveOfCommond(4);
                break;
            case 4:
                SetPanelActiveOfCommond(5);
                break;

            case 2:
                SetPanelActiveOfCommond(3);
                GameManager.gameManager.SoundManager.PlaySoundEffect(21046, 1.0f);
                break;
            case 5:
                SetPanelActiveOfCommond(6);
                break;
        }

        // Replaces the thousands part and keeps the lower three digits. With a cached 2007,
        // switching to tab 4 stores 4007. With no cached value, tab 4 stores 4000.
        int cacheValue = UIManager.GetCacheUIInfo();
        if (cacheValue >= 0)
        {
            //==========1000 表示 按钮的ui索引
            UIManager.AddCacheUIInfo(tabIndex * 1000 +  (cacheValue % 1000));

            return;
        }

        UIManager.AddCacheUIInfo(tabIndex * 1000);
    }

    // 展示天赋面板中的重置面板
    private void ShowResetTianFuPanel()
    {
        m_IsBagSwitch = true;
    }

    public void UpdateShenTongRed()
    {
        // The red-dot indices are tab indices. Through SwitchTab's n + 1 mapping, tab 1 is the
        // ShenTong page, tab 4 is StarSky and tab 5 is TianFu.
        bool hasRedPoint = ShenTongUI.CheckRedPoint_1();
        commonTab.SetRedPointState(1, hasRedPoint);
    }

    public void UpdateStarSkyRedPoint()
    {
        bool hasRedPoint = GameManager.gameManager.PlayerDataPool.StarSoulData.CanShowStarSkyRedPoint();
        commonTab.SetRedPointState(4, hasRedPoint);
    }

    public void UpdateTianFuRedPoint()
    {
        bool hasRedPoint = GameManager.gameManager.PlayerDataPool.TianFuData.CanAnyLevelUp();
        commonTab.SetRedPointState(5, hasRedPoint);
    }
}
