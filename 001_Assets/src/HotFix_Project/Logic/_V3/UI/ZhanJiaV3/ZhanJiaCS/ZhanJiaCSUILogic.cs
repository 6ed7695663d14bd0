/*
 * Main window for the cross-server mode, with four tab pages. GetTabBtns sets up the title and
 * diamond tabs, opens the cached tab and requests rank data. InitPageOfCommond attaches the page
 * component for a tab index. Tab controls count from 0 while ZhanJiaCSTabType counts from 1, so
 * ids are shifted by one in each direction. The model scene is loaded or reused in Awake, and
 * OnDestroy destroys it unless Event_SetNeedShowScene has asked to keep it.
 */
using Shark;

public class ZhanJiaCSUILogic : PopUIControl
{
    private UICommonTitle m_ComTitle;
    private UICommonRightDiamondTabs m_TabsCtrl;
    private AttributeList m_AttrList;

    private ZhanJiaCSMain m_ZhanJiaCSMain;
    private ZhanJiaCSPaint m_ZhanJiaCSPaintPanel;
    private ZhanJiaCSRank m_ZhanJiaCSRank;
    private ZhanJiaCSReward m_ZhanJiaCSReward;

    /// <summary>
    /// Set to false through Event_SetNeedShowScene to keep the model scene after close; GetTabBtns
    /// resets it to true.
    /// </summary>
    private bool m_isNeedDeleteScene = true;
    
    /// <summary>
    /// Page ids count from 1 and a tab control id is one less; for example, control id 1 is Paint.
    /// </summary>
    private enum ZhanJiaCSTabType
    {
        Main = 1,
        Paint = 2,
        WorldRank = 3,
        RankReward = 4
    }

    private UISprite m_Name;

    protected override int SubPanelBaseId => 8000;
    protected override bool IsCommonTabs => true;

    protected override void GetTabBtns()
    {
        m_isNeedDeleteScene = true;
        MainPanel = transform;
        // InitInspector creates m_TabsCtrl, which the tab switch in Start and the red point check
        // both need, so it has to run first.
        InitInspector();
        OnEnable();
        Start();
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.SendLookRankMessage();
        CheckPaintRedPoint();
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckPaintRedPoint, CheckPaintRedPoint);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetNeedShowScene, SetNeedDeleteScene);
        // A panel switch re-runs Start, which reopens the cached tab.
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, Start);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckPaintRedPoint, CheckPaintRedPoint);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetNeedShowScene, SetNeedDeleteScene);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, Start);
        // Also fires Event_ControlMenuEffect_ZhanJiaCS with false each time the handlers are
        // removed.
        CEventManager.Instance.FireEvent(EEventType.Event_ControlMenuEffect_ZhanJiaCS, false);
    }

    protected override void InitPageOfCommond(int nIndex, UnityEngine.GameObject go)
    {
        if (go == null)
        {
            LogModule.ErrorLog("ZhanJiaCSUILogic InitPageOfCommond nindex = " + nIndex);
            return;
        }
        // For the matching index, the page component is attached through CheckAndAddComp, added to
        // the component list, then initialized.
        switch (nIndex)
        {
            case (int)ZhanJiaCSTabType.Main:
                m_ZhanJiaCSMain = this.CheckAndAddComp<ZhanJiaCSMain>(go, false);
                AddCompentList(m_ZhanJiaCSMain);
                m_ZhanJiaCSMain.ProcessInit();
                break;
            case (int)ZhanJiaCSTabType.Paint:
                m_ZhanJiaCSPaintPanel = this.CheckAndAddComp<ZhanJiaCSPaint>(go, false);
                AddCompentList(m_ZhanJiaCSPaintPanel);
                m_ZhanJiaCSPaintPanel.ProcessInit();
                break;
            case (int)ZhanJiaCSTabType.WorldRank:
                m_ZhanJiaCSRank = this.CheckAndAddComp<ZhanJiaCSRank>(go, false);
                AddCompentList(m_ZhanJiaCSRank);
                m_ZhanJiaCSRank.ProcessInit();
                break;
            case (int)ZhanJiaCSTabType.RankReward:
                m_ZhanJiaCSReward = this.CheckAndAddComp<ZhanJiaCSReward>(go, false);
                AddCompentList(m_ZhanJiaCSReward);
                m_ZhanJiaCSReward.ProcessInit();
                break;
            default:
                break;
        }
    }

    public override void Awake()
    {
        base.Awake();
        // HideBoss has to wait for the scene: it runs in the load callback when the scene is still
        // loading, or at once when it is already loaded.
        if (!GameManager.gameManager.ZhanJiaManager.IsLoaded)
        {
            GameManager.gameManager.ZhanJiaManager.LoadModelScene(LoadFinish);
        }
        else
        {
            GameManager.gameManager.ZhanJiaManager.HideBoss();
        }
    }

    private void LoadFinish()
    {
        GameManager.gameManager.ZhanJiaManager.HideBoss();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (m_isNeedDeleteScene)
        {
            GameManager.gameManager.ZhanJiaManager.DestroyScene();
        }
    }

    private void SetNeedDeleteScene(bool isNeed)
    {
        m_isNeedDeleteScene = isNeed;
    }
    
    private void InitInspector()
    {
        m_AttrList = GetAttrList();
        m_ComTitle = this.CheckAndAddComp<UICommonTitle>(m_AttrList.m_lstGameObj[0]);
        m_ComTitle.Init(592, moneyType1: MONEYTYPE.MONEYTYPE_BONUS, moneyType2: MONEYTYPE.MONEYTYPE_BONUS_CIRCLE, moneyType3: MONEYTYPE.MONEYTYPE_ALL);
        m_ComTitle.closeCallBack = ClosePanel;
        
        m_TabsCtrl = this.CheckAndAddComp<UICommonRightDiamondTabs>(m_AttrList.m_lstGameObj[1]);
        m_TabsCtrl.functionOpenCallBack = IsOpenTab;
        m_TabsCtrl.InitTabs(m_ComTitle);
        m_Name = m_AttrList.m_lstSprite[0];
    }

    private bool IsOpenTab(int id)
    {
        // Paint (control id 1) stays closed while the season id is below 2; for example, it is
        // closed in season 1.
        if (id == (int) ZhanJiaCSTabType.Paint - 1 && GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId < 2)
        {
            return false;
        }
        return true;
    }
    
    private void Start()
    {
        var cacheUIInfo = UIManager.GetCacheUIInfo();
        // A negative cache value means no tab was stored, so the first tab opens.
        if (cacheUIInfo >= 0)
        {
            SwitchTab(cacheUIInfo);
        }
        else
        {
            SwitchTab(0);
        }
    }

    /// <summary>
    /// 选项卡操作
    /// </summary>
    private void SwitchTab(int nTableId)
    {
        if (m_TabsCtrl != null)
        {
            m_TabsCtrl.SwitchTab(nTableId);

            // The control id plus one gives the page id. Ids outside 0 to 3 match no case, so no
            // page changes, but the id is still cached.
            switch ((ZhanJiaCSTabType)(nTableId + 1))
            {
                case ZhanJiaCSTabType.Main:
                    SetPanelActiveOfCommond((int) ZhanJiaCSTabType.Main);
                    m_Name.spriteName = "name_0";
                    break;
                case ZhanJiaCSTabType.Paint:
                    SetPanelActiveOfCommond((int) ZhanJiaCSTabType.Paint);
                    m_Name.spriteName = "name_3";
                    break;
                case ZhanJiaCSTabType.WorldRank:
                    SetPanelActiveOfCommond((int) ZhanJiaCSTabType.WorldRank);
                    m_Name.spriteName = "name_1";
                    break;
                case ZhanJiaCSTabType.RankReward:
                    SetPanelActiveOfCommond((int) ZhanJiaCSTabType.RankReward);
                    m_Name.spriteName = "name_2";
                    break;
            }
        }
        // Runs even when m_TabsCtrl is null, so the id is cached and the sound plays either way.
        UIManager.AddCacheUIInfo(nTableId);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    public void ClosePanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        SetMainPanelClose();
        RemoveAllTab();
    }

    private void CheckPaintRedPoint()
    {
        // Paint's red point shows if either the reward check or the mission check reports one.
        var isShow = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingRewardRedPoint()
                     || GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingMissionRedPoint();
        if (m_TabsCtrl != null)
        {
            m_TabsCtrl.SetRedPointState((int)ZhanJiaCSTabType.Paint - 1, isShow);
        }
    }
}
