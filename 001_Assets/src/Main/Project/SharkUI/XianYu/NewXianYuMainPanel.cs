/*
 * Hosts the time-limited activity popup with five tabs: fireworks, all-people push, spending rank,
 * and two festival shops. Setup runs from the GetTabBtns override, which binds inspector
 * references, requests rank data, shows or hides tab tags by each activity's open window, and then
 * selects the cached tab or the first open activity. Each page's logic component is created in the
 * InitPage override, and tab switches go through SetActiveContentTab, which records the choice in
 * the UI cache. Three game events trigger a red point refresh or a jump to the fireworks or shop
 * tab.
 */
using System.Collections.Generic;
using Shark;
using Shark.Packet;
using UnityEngine;
using static Games.GlobeDefine.GameDefine_Globe;

using System;


// 主面板
public class NewXianYuMainPanel : PopUIControl {
    #region 大组件面板相关

    // 右侧子标签面板
    private GameObject RightTabBtns;

    // 烟花活动面板
    private FireWorksLogic m_FireWorkPanel;

    // 全民推手活动逻辑
    private ActivityAllPeopleLogic m_AllPeoplePanel;

    // 消费排行活动逻辑
    private CostRankActivityLogic m_RankPanel;

    // 秘卷商店
    private FestivalShopLogic m_MiJuanPanel;

    // 秘宝商店
    private FestivalShopLogic m_MiBaoPanel;

    /// <summary>
    /// Page container root, which OnClickClose deactivates.
    /// </summary>
    private GameObject m_panelContainer;

    /// <summary>
    /// Grid of tab tags. It is repositioned after tags are shown or hidden so the visible tags
    /// close up.
    /// </summary>
    private UIGrid m_Grid;

    private GameObject m_FireWorksTag;

    private GameObject m_AllPeopleTag;

    private GameObject m_RankTag;

    private GameObject m_MiJuanTag; //秘卷商店
    private GameObject m_MiBaoTag; //秘宝商店

    // 当前选中标签
    private ENewXianYuPanelTag m_currentTabIndex;

    private ActivityTimeManager ActivityTimeManager {
        get { return GameManager.gameManager.PlayerDataPool.ActivityTimeManager; }
    }

    protected override int SubPanelBaseId {
        get { return 15000; }
    }

    protected override void GetTabBtns() {
        // MainPanel and RightTabButtons are base-class members, found by path under this
        // transform.
        MainPanel = transform.Find("PanelContainer");
        RightTabButtons = transform.Find("Scroll View/RightTabBtns");
        // Order matters: InitInspector fills the tag and grid fields that CheckActivityState and
        // Start read.
        InitInspector();
        GetActivityRankData();
        CheckActivityState();
        Start();
    }

    #endregion

    #region 功能实现

    /// <summary>
    /// Only the all-people tab and the two shop tabs get red point checks here. The fireworks and
    /// rank tabs have none.
    /// </summary>
    protected override void InitRedPointFunc() {
        SetPageRedPoint((int)ENewXianYuPanelTag.AllPeopleTag,
            GameManager.gameManager.UpAndRedPointManager.CheckActivityAllPeople);
        SetPageRedPoint((int)ENewXianYuPanelTag.MiJuanTag,
            GameManager.gameManager.UpAndRedPointManager.CheckMiJuanShop);
        SetPageRedPoint((int)ENewXianYuPanelTag.MiBaoTag,
            GameManager.gameManager.UpAndRedPointManager.CheckMiBaoShop);
    }

    #endregion

    #region 注册/反注册事件

    /// <summary>
    /// Each handler registered here is removed in UnRegisterEvent with the same delegate, so the
    /// two lists must stay in step.
    /// </summary>
    protected override void RegisterEvent() {
        CEventManager.Instance.RegisterEvent(EEventType.Event_XianYuRedPoint, CheckRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenFireWorks, SwitchFireWorks);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenShop, SwitchShop);
    }

    protected override void UnRegisterEvent() {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_XianYuRedPoint, CheckRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenFireWorks, SwitchFireWorks);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenShop, SwitchShop);
    }

    #endregion

    public override void OnDestroy() {
        base.OnDestroy();
    }

    /// <summary>
    /// Indices are fixed. Objects: 0 is the tab bar, 1–5 are the five tags, 6 is the page
    /// container, and 7 holds the grid. Buttons: 0 is close, and 1–5 are the five tab switches. The
    /// prefab's AttributeList must keep this order.
    /// </summary>
    private void InitInspector() {
        AttributeList baseAttribute = transform.GetComponent<AttributeList>();
        List<GameObject> goList = baseAttribute.m_lstGameObj;
        RightTabBtns = goList[0];
        m_panelContainer = goList[6];
        m_Grid = goList[7].GetComponent<UIGrid>();
        m_FireWorksTag = goList[1];
        m_AllPeopleTag = goList[2];
        m_RankTag = goList[3];
        m_MiJuanTag = goList[4];
        m_MiBaoTag = goList[5];
        List<UIButton> goBtnList = baseAttribute.m_lstUIButton;
        goBtnList[0].onClick.Add(new EventDelegate(OnClickClose));
        goBtnList[1].onClick.Add(new EventDelegate(SwitchFireWorkTag));
        goBtnList[2].onClick.Add(new EventDelegate(SwitchAllPeopleTag));
        goBtnList[3].onClick.Add(new EventDelegate(SwitchRankTag));
        goBtnList[4].onClick.Add(new EventDelegate(SwitchMiJuanTag));
        goBtnList[5].onClick.Add(new EventDelegate(SwitchMiBaoTag));
    }


    private void Start() {
        // 打开上次的页面
        int cacheIndex = UIManager.GetCacheUIInfo();
        // A cached value above 0 reopens that tab with the click sound, while 0 or less counts as
        // nothing cached.
        if (cacheIndex > 0) {
            SwitchTab((ENewXianYuPanelTag)cacheIndex);
            return;
        }

        // Without a cache, a tab is picked only when none is selected, and if no activity is open,
        // nothing is selected.
        if (m_currentTabIndex == ENewXianYuPanelTag.InvalidTab) {
            ENewXianYuPanelTag floatIndex = GetActivity();
            if (floatIndex != ENewXianYuPanelTag.InvalidTab) {
                SetActiveContentTab(floatIndex);
            }
        }
    }

    /// <summary>
    /// For each page index, this finds or adds the logic component on go, runs ProcessInit, adds it
    /// to the component list, and then lets the page bind go. Null pages and unknown indices do
    /// nothing.
    /// </summary>
    protected override void InitPage(int nIndex, GameObject go, UIPageControl page) {
        if (page == null) {
            return;
        }

        switch (nIndex) {
            case (int)ENewXianYuPanelTag.RankTag:
                m_RankPanel = CheckAndAddComp<CostRankActivityLogic>(go, false);
                m_RankPanel.ProcessInit();
                AddCompentList(m_RankPanel);
                page.InitControl(go);
                break;
            case (int)ENewXianYuPanelTag.AllPeopleTag:
                m_AllPeoplePanel = CheckAndAddComp<ActivityAllPeopleLogic>(go, false);
                m_AllPeoplePanel.ProcessInit();
                AddCompentList(m_AllPeoplePanel);
                page.InitControl(go);
                // Fired after the all-people page exists so it receives an update.
                CEventManager.Instance.FireEvent(EEventType.Event_ActivityAllPeopleUpdate);
                break;
            case (int)ENewXianYuPanelTag.FireWorkTag:
                m_FireWorkPanel = CheckAndAddComp<FireWorksLogic>(go, false);
                m_FireWorkPanel.ProcessInit();
                AddCompentList(m_FireWorkPanel);
                page.InitControl(go);
                break;
            case (int)ENewXianYuPanelTag.MiJuanTag:
                m_MiJuanPanel = CheckAndAddComp<FestivalShopLogic>(go, false);
                m_MiJuanPanel.ProcessInit();
                // Both shops reuse FestivalShopLogic and differ in trigger type, refresh item id,
                // open window from ServerCfg, and the player's shop info.
                m_MiJuanPanel.InitShop(ETriggerActivityype.ETriggerActivitypeMotifySecretScrollShop,
                    EMissionDataId.SecretScorllRefreshItemId, GameManager.gameManager.ServerCfg.MiJuanShopStartTime,
                    GameManager.gameManager.ServerCfg.MiJuanShopEndTime,
                    GameManager.gameManager.PlayerDataPool.FestivalShopInfo4);
                AddCompentList(m_MiJuanPanel);
                page.InitControl(go);
                break;
            case (int)ENewXianYuPanelTag.MiBaoTag:
                m_MiBaoPanel = CheckAndAddComp<FestivalShopLogic>(go, false);
                m_MiBaoPanel.ProcessInit();
                m_MiBaoPanel.InitShop(ETriggerActivityype.ETriggerActivitypeMotifySecretTreasure,
                    EMissionDataId.SecretTreasureRefreshItemId, GameManager.gameManager.ServerCfg.MiBaoShopStartTime,
                    GameManager.gameManager.ServerCfg.MiBaoShopEndTime,
                    GameManager.gameManager.PlayerDataPool.FestivalShopInfo5);
                AddCompentList(m_MiBaoPanel);
                page.InitControl(go);
                break;
        }
    }

    /// <summary>
    /// Sends the rank data request during setup and again on every CheckRedPoint call. Nothing here
    /// waits for the reply.
    /// </summary>
    public void GetActivityRankData() {
        CG_TimeLimitActivity_Ask _TimeLimitActivity_Ask = new CG_TimeLimitActivity_Ask();
        _TimeLimitActivity_Ask.TimeLimitActivityId = 4;
        NetworkSystem.Instance.SendMessage(_TimeLimitActivity_Ask);
    }

    /// <summary>
    /// Default-tab priority is fireworks, then rank, then all people, then the MiJuan shop, then
    /// the MiBao shop. The first open one wins.
    /// </summary>
    public ENewXianYuPanelTag GetActivity() {
        if (IsOpenActivityFireWorks()) {
            return ENewXianYuPanelTag.FireWorkTag;
        }

        if (IsOpenActivityRank()) {
            return ENewXianYuPanelTag.RankTag;
        }

        if (IsOpenActivityAllPeople()) {
            return ENewXianYuPanelTag.AllPeopleTag;
        }

        if (IsOpenActivityMiJuan()) {
            return ENewXianYuPanelTag.MiJuanTag;
        }

        if (IsOpenActivityMiBao()) {
            return ENewXianYuPanelTag.MiBaoTag;
        }

        return ENewXianYuPanelTag.InvalidTab;
    }

    /// <summary>
    /// All five checks use the same half-open window: start inclusive, end exclusive. Server
    /// milliseconds are turned into ticks by multiplying by 10,000, and the ServerCfg bounds are
    /// already DateTime.
    /// </summary>
    public bool IsOpenActivityFireWorks() {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime startTime = playerServerCfg.ActivityFireWorksStart;
        DateTime endTime = playerServerCfg.ActivityFireWorksEnd;
        if (nowTime >= startTime && nowTime < endTime) {
            return true;
        }

        return false;
    }

    public bool IsOpenActivityAllPeople() {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;

        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime startTime = playerServerCfg.ActivityAllPeopleStart;
        DateTime endTime = playerServerCfg.ActivityAllPeopleEnd;
        if (nowTime >= startTime && nowTime < endTime) {
            return true;
        }

        return false;
    }

    public bool IsOpenActivityRank() {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime startTime = playerServerCfg.ActivityRankStart;
        DateTime endTime = playerServerCfg.ActivityRankEnd;
        if (nowTime >= startTime && nowTime < endTime) {
            return true;
        }

        return false;
    }

    public bool IsOpenActivityMiJuan() {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime startTime = playerServerCfg.MiJuanShopStartTime;
        DateTime endTime = playerServerCfg.MiJuanShopEndTime;
        if (nowTime >= startTime && nowTime < endTime) {
            return true;
        }

        return false;
    }

    public bool IsOpenActivityMiBao() {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime startTime = playerServerCfg.MiBaoShopStartTime;
        DateTime endTime = playerServerCfg.MiBaoShopEndTime;
        if (nowTime >= startTime && nowTime < endTime) {
            return true;
        }

        return false;
    }

    //检测是否有活动，没活动时就隐藏天招的标题
    private void CheckActivityState() {
        // CheckRedPoint runs first, which sends another rank data request. Only the fireworks,
        // all-people and rank tags are toggled here, and the shop tags keep their current state.
        CheckRedPoint();
        if (IsOpenActivityFireWorks() == false) {
            m_FireWorksTag.SetActive(false);
        } else {
            m_FireWorksTag.SetActive(true);
        }

        if (IsOpenActivityAllPeople() == false) {
            m_AllPeopleTag.SetActive(false);
        } else {
            m_AllPeopleTag.SetActive(true);
        }

        if (IsOpenActivityRank() == false) {
            m_RankTag.SetActive(false);
        } else {
            m_RankTag.SetActive(true);
        }

        // Reposition so the remaining visible tags close any gaps.
        m_Grid.Reposition();
    }

    #region 切换页面

    /// <summary>
    /// Hides the rank, all-people and fireworks pages and leaves the two shop pages as they are.
    /// </summary>
    private void CloseAllPanel() {
        m_RankPanel.SetRootObjActive(false);
        m_AllPeoplePanel.SetRootObjActive(false);
        m_FireWorkPanel.SetRootObjActive(false);
    }

    /// <summary>
    /// This is the single path for selecting a tab. SetPanel runs for the five known tags, but the
    /// current tab is recorded even for any other value.
    /// </summary>
    private void SetActiveContentTab(ENewXianYuPanelTag tabIndex) {
        switch (tabIndex) {
            case ENewXianYuPanelTag.RankTag:
                SetPanel((int)ENewXianYuPanelTag.RankTag);
                break;
            case ENewXianYuPanelTag.AllPeopleTag:
                SetPanel((int)ENewXianYuPanelTag.AllPeopleTag);
                break;
            case ENewXianYuPanelTag.FireWorkTag:
                SetPanel((int)ENewXianYuPanelTag.FireWorkTag);
                break;
            case ENewXianYuPanelTag.MiJuanTag:
                SetPanel((int)ENewXianYuPanelTag.MiJuanTag);
                break;
            case ENewXianYuPanelTag.MiBaoTag:
                SetPanel((int)ENewXianYuPanelTag.MiBaoTag);
                break;
        }

        m_currentTabIndex = tabIndex;
        UIManager.GetCacheUIInfo();
        // Caching the index lets Start reopen this tab the next time the panel is set up.
        UIManager.AddCacheUIInfo((int)m_currentTabIndex);
        m_Grid.Reposition();
    }

    /// <summary>
    /// Shows InactiveBtn when nActive is false and ActivityBtn when it is true, skipping either
    /// child if it is missing.
    /// </summary>
    private void SetTabBtn(Transform trans, bool nActive) {
        Transform btnTrans = null;
        btnTrans = trans.Find("InactiveBtn");
        if (btnTrans != null) {
            btnTrans.gameObject.SetActive(!nActive);
        }

        btnTrans = trans.Find("ActivityBtn");
        if (btnTrans != null) {
            btnTrans.gameObject.SetActive(nActive);
        }
    }

    #endregion

    #region 切换标签按钮点击响应函数

    /// <summary>
    /// Unlike the Switch...Tag handlers, this switches even when the tab is already current.
    /// </summary>
    private void SwitchTab(ENewXianYuPanelTag type) {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.SOUND_BTN_2);
        SetActiveContentTab(type);
    }

    /// <summary>
    /// Handler for Event_OpenFireWorks that does nothing outside the fireworks window.
    /// </summary>
    public void SwitchFireWorks() {
        if (IsOpenActivityFireWorks()) {
            SwitchTab(ENewXianYuPanelTag.FireWorkTag);
        }
    }

    #endregion

    #region 按钮点击响应函数

    /// <summary>
    /// Closes the base main panel, removes all tabs and hides the container before asking UIManager
    /// to close this UI.
    /// </summary>
    public void OnClickClose() {
        SetMainPanelClose();
        RemoveAllTab();
        m_panelContainer.SetActive(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.SOUND_BTN_1);
        UIManager.CloseUI(UIInfo.XYMainPanel);
    }

    public void RemakeBtn() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.SOUND_BTN_2);
    }

    /// <summary>
    /// A click on the current tab only plays the sound, so SetActiveContentTab and the cache write
    /// are skipped.
    /// </summary>
    public void SwitchFireWorkTag() {
        RemakeBtn();
        if (m_currentTabIndex != ENewXianYuPanelTag.FireWorkTag) {
            SetActiveContentTab(ENewXianYuPanelTag.FireWorkTag);
        }
    }

    public void SwitchAllPeopleTag() {
        RemakeBtn();
        if (m_currentTabIndex != ENewXianYuPanelTag.AllPeopleTag) {
            SetActiveContentTab(ENewXianYuPanelTag.AllPeopleTag);
        }
    }

    public void SwitchRankTag() {
        RemakeBtn();
        if (m_currentTabIndex != ENewXianYuPanelTag.RankTag) {
            SetActiveContentTab(ENewXianYuPanelTag.RankTag);
        }
    }

    public void SwitchMiJuanTag() {
        RemakeBtn();
        if (m_currentTabIndex != ENewXianYuPanelTag.MiJuanTag) {
            SetActiveContentTab(ENewXianYuPanelTag.MiJuanTag);
        }
    }

    public void SwitchMiBaoTag() {
        RemakeBtn();
        if (m_currentTabIndex != ENewXianYuPanelTag.MiBaoTag) {
            SetActiveContentTab(ENewXianYuPanelTag.MiBaoTag);
        }
    }


    /// <summary>
    /// Handler for Event_OpenShop. It opens only the MiJuan shop, and only within that shop's
    /// window.
    /// </summary>
    public void SwitchShop() {
        if (IsOpenActivityMiJuan()) {
            SwitchTab(ENewXianYuPanelTag.MiJuanTag);
        }
    }

    #endregion


    #region 红点

    /// <summary>
    /// Handler for Event_XianYuRedPoint, also called from CheckActivityState. It re-requests rank
    /// data and then passes -1 to the base RefreshRedPoint.
    /// </summary>
    private void CheckRedPoint() {
        GetActivityRankData();
        RefreshRedPoint(-1);
    }

    #endregion
}
