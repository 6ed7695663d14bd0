/*
 * Hosts the tabbed popup for this feature: a common title bar and a right-side tab strip, with
 * each tab's page component attached and initialized in InitPageOfCommond when the base class
 * supplies its game object. GetTabBtns runs the setup in order: find MainPanel, bind the title and
 * tabs, open the cached or first tab, refresh red points, call OnEnable and send a
 * CG_XingYuData_Ask request. Tab switches from the strip's select event or the open-server-panel
 * event go through SwitchTab, which syncs the strip and activates the matching page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShenYuUILogic : PopUIControl
{
    #region 成员属性

    private ShenYuMainPanel m_ShenYuPanel;

    private ShenYuBoss m_ShenYuBoss;

    private ZhanGongReward m_ShenYuReward;

    private ShenMoJiangYuLogic m_ShenMoPanel;

    private ShenYuNotice m_ShenYuNotice;

    private RacingMainUILogic m_RacingMainUILogic;

    private UICommonTitle m_title;

    private UICommonRightDiamondTabs m_rightTabs;

    #endregion

    /// <summary>
    /// Values are tab indices. SwitchTab and InitPageOfCommond cast plain ints to this enum, so the
    /// order must match the tab strip and the page objects.
    /// </summary>
    public enum TabType
    {
        ShenYu,

        Boss,

        Reward,

        ShenMo,

        Notice,

        ShenWenJinDi,

        QingXuanBattle,

        TaiChuGuKuang
    }

    private ShenYuData m_ShenYuData
    {
        get { return GameManager.gameManager.PlayerDataPool.ShenYuData; }
    }

    protected override int SubPanelBaseId
    {
        get { return 12001; }
    }

    protected override bool IsCommonTabs
    {
        get { return true; }
    }

    protected override void GetTabBtns()
    {
        MainPanel = this.transform.Find("MainPanel");

        // InitInspector must come first, since Start and UpdateRedPoint use m_rightTabs.
        InitInspector();
        Start();
        UpdateRedPoint();
        OnEnable();

        SendXingYuDataCG();
    }

    private void InitInspector()
    {
        List<UnityEngine.GameObject> lstObj = GetAttrList().m_lstGameObj;
        m_title = CheckAndAddComp<UICommonTitle>(lstObj[0], true);

        m_rightTabs = CheckAndAddComp<UICommonRightDiamondTabs>(lstObj[1], true);
        //参数依次是 钻石 仙玉 绑仙玉 声望
        m_title.Init(628, true, true, moneyType0: Shark.MONEYTYPE.MONEYTYPE_DIAMOND,
            moneyType1: Shark.MONEYTYPE.MONEYTYPE_TITLE);
        m_title.SetMoney(Shark.MONEYTYPE.MONEYTYPE_DIAMOND, Shark.MONEYTYPE.MONEYTYPE_TITLE);
        // The tab strip receives the title after the title has been set up.
        m_rightTabs.InitTabs(m_title, false);
    }

    protected override void RegisterEvent()
    {
        // Both the strip's select event and the open-server-panel event route to SwitchTab with a
        // tab index.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, this.SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenYuRedPoint, this.UpdateRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnOpenShenYuServerPanel, this.SwitchTab);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, this.SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenYuRedPoint, this.UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnOpenShenYuServerPanel, this.SwitchTab);
    }

    void Start()
    {
        // The last digit of the cached UI info picks the tab, so 23 opens tab 3. A negative value
        // keeps its sign under %, so -7 gives -7 and tab 0 opens instead.
        int nIndex = UIManager.GetCacheUIInfo() % 10;
        if (nIndex >= 0)
        {
            SwitchTab(nIndex);
        }
        else
        {
            SwitchTab(0);
        }
    }

    /// <summary>
    /// A null object or an index outside TabType creates no page; for an index outside TabType, the
    /// index is still recorded with UIManager.AddCacheUIInfo.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, UnityEngine.GameObject go)
    {
        if (go == null)
        {
            return;
        }

        switch ((TabType)nIndex)
        {
            case TabType.ShenYu:
                m_ShenYuPanel = CheckAndAddComp<ShenYuMainPanel>(go, false);
                m_ShenYuPanel.ProcessInit(null);
                AddCompentList(m_ShenYuPanel);
                break;
            case TabType.Boss:
                m_ShenYuBoss = CheckAndAddComp<ShenYuBoss>(go, false);
                m_ShenYuBoss.ProcessInit(null);
                AddCompentList(m_ShenYuBoss);
                break;
            case TabType.Reward:
                m_ShenYuReward = CheckAndAddComp<ZhanGongReward>(go, false);
                m_ShenYuReward.ProcessInit(null);
                AddCompentList(m_ShenYuReward);
                break;
            case TabType.ShenMo:
                m_ShenMoPanel = CheckAndAddComp<ShenMoJiangYuLogic>(go, false);
                m_ShenMoPanel.ProcessInit(null);
                AddCompentList(m_ShenMoPanel);
                break;

            case TabType.Notice:
                m_ShenYuNotice = CheckAndAddComp<ShenYuNotice>(go, false);
                m_ShenYuNotice.ProcessInit(null);
                AddCompentList(m_ShenYuNotice);
                break;
            case TabType.ShenWenJinDi:
                var yiLuoZhanJingUILogic = CheckAndAddComp<YiLuoZhanJingUILogic>(go, false);
                yiLuoZhanJingUILogic.ProcessInit(null);
                AddCompentList(yiLuoZhanJingUILogic);
                break;
            case TabType.QingXuanBattle:
                var qingXuanBattleUILogic = this.CheckAndAddComp<QingXuanBattleUILogic>(go, false);
                qingXuanBattleUILogic.ProcessInit(null);
                this.AddCompentList(qingXuanBattleUILogic);
                break;
            case TabType.TaiChuGuKuang:
                var taiChuGuKuang = this.CheckAndAddComp<TaiChuGuKuang>(go, false);
                taiChuGuKuang.ProcessInit(null);
                this.AddCompentList(taiChuGuKuang);
                break;
        }

        UIManager.AddCacheUIInfo(nIndex);
    }

    /// <summary>
    /// The ShenYu tab shows a red point when salary red points may show and the salary has not been
    /// taken; the Reward tab follows RewardRedPoint. Other tabs are not touched here.
    /// </summary>
    public void UpdateRedPoint()
    {
        m_rightTabs.SetRedPointState((int)TabType.ShenYu,
            m_ShenYuData.CanShowSalaryRedPoint() && !m_ShenYuData.bGetSalary);
        m_rightTabs.SetRedPointState((int)TabType.Reward, m_ShenYuData.RewardRedPoint());
    }

    /// <summary>
    /// The strip is switched first for any index; only indices named in TabType also activate a
    /// page.
    /// </summary>
    void SwitchTab(int tabIndex)
    {
        m_rightTabs.SwitchTab(tabIndex);
        switch ((TabType)tabIndex)
        {
            case TabType.ShenYu:
                SetPanelActiveOfCommond((int)TabType.ShenYu);
                break;
            case TabType.Boss:
                SetPanelActiveOfCommond((int)TabType.Boss);
                break;
            case TabType.Reward:
                SetPanelActiveOfCommond((int)TabType.Reward);
                break;
            case TabType.ShenMo:
                SetPanelActiveOfCommond((int)TabType.ShenMo);
                break;
            case TabType.Notice:
                SetPanelActiveOfCommond((int)TabType.Notice);
                break;
            case TabType.ShenWenJinDi:
                SetPanelActiveOfCommond((int)TabType.ShenWenJinDi);
                break;
            case TabType.QingXuanBattle:
                this.SetPanelActiveOfCommond((int)TabType.QingXuanBattle);
                break;
            case TabType.TaiChuGuKuang:
                this.SetPanelActiveOfCommond((int)TabType.TaiChuGuKuang);
                break;
        }
    }

    private void SendXingYuDataCG()
    {
        // The request is sent without setting any fields.
        LogModule.DebugLog("SendXingYuDataCG");
        Shark.CG_XingYuData_Ask vMsg = new Shark.CG_XingYuData_Ask();
        Shark.NetworkSystem.Instance.SendMessage(vMsg);
    }
}
