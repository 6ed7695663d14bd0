/*
 * Hosts a window of treasure sub-panels that are switched by a diamond tab strip. GetTabBtns
 * builds the title and tabs, then picks the opening tab from the cached UI value. Later tab
 * changes arrive as Event_OnDiamondTabSelect and Event_SwitchPanel events. Each tab tag maps to a
 * TreasureUIEnum panel index, and InitPageOfCommond attaches and initialises the component for a
 * given panel index and object. Tab red points are recomputed from player data when events are
 * registered and on each rune red-point event. Multi-touch stays off from setup until
 * UnRegisterEvent turns it back on.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.GlobeDefine;

public class TreasureUI : PopUIControl
{
    private ItemTreasurePanel m_ItemTreasure;
    private RunesTreasurePanel m_RunesTreasure;
    private EquipTreasurePanel m_EquipTreasure;
    private ShenPuTreasurePanel m_ShenPuTreasurePanel;
    private ItemTreasureWarehousePanel m_ItemTreasureWarehouse;
    private TreasureShopPanel m_TreasureShop;

	private ChaoFanTreasurePanel m_ChaoFanTreasurePanel;
    private HuaShenTreasurePanel m_HuaShenTreasurePanel;
    private LingBaoTreasure m_LingBaoTreasurePanel;
    private ZhanHunTreasure m_ZhanHunTreasurePanel;


    protected override bool IsCommonTabs
    {
        get { return true; }
    }

    protected override int SubPanelBaseId
    {
        get { return 1901; }
    }

    /// <summary>
    /// Serves as both the length of m_panelArr and the modulus that turns the cached UI value into
    /// a tab index in SwitchPanel.
    /// </summary>
    private const int MAX_FB_COUNT = 10;
    /// <summary>
    /// Setup entry: finds the panel container, builds the title and tabs, then selects the opening
    /// tab. InitInspector has to run before Start, because the tab switch reached from Start goes
    /// through m_Tab.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = this.transform.Find("PanelContainer");
        m_panelArr = new int[MAX_FB_COUNT];
        InitInspector();
        Start();
        Input.multiTouchEnabled = false;
    }

    private UICommonTitle m_Title;
    private UICommonRightDiamondTabs m_Tab;
    private GameObject m_CurTabObj;
    private void InitInspector()
    {
        // Slot 0 of the attribute object list is the title bar and slot 1 is the tab strip, so the
        // prefab must keep that order.
        List<GameObject> _list = GetAttrList().m_lstGameObj;
        m_Title = CheckAndAddComp<UICommonTitle>(_list[0]);
        m_Title.Init(250, true, true, Shark.MONEYTYPE.MONEYTYPE_DIAMOND, Shark.MONEYTYPE.MONEYTYPE_HUOLI, Shark.MONEYTYPE.MONEYTYPE_JEWEL, Shark.MONEYTYPE.MONEYTYPE_NONE);
        // Closing from the title bar runs the same path as the close button handler below.
        m_Title.closeCallBack = CloseBtnOnClick;

        m_Tab = CheckAndAddComp<UICommonRightDiamondTabs>(_list[1]);
		// The open check is assigned before InitTabs, so it is already in place during that call.
		m_Tab.functionOpenCallBack = IsOpenTab;
		m_Tab.InitTabs(m_Title);
    }

    private int[] m_panelArr = new int[MAX_FB_COUNT];
    /// <summary>
    /// Runs the opening tab selection; GetTabBtns calls it once the title and tabs exist.
    /// </summary>
    private void Start()
    {
        SwitchPanel();
    }

	/// <summary>
	/// Starts as InvalidTab; SwitchPanel falls back to tab 0 only while it still holds that value.
	/// </summary>
	private GameDefine_Globe.TreasureUITag m_currentTabIndex = GameDefine_Globe.TreasureUITag.InvalidTab;
    /// <summary>
    /// While true, both tab-switch paths ignore every request.
    /// </summary>
    private bool m_bLoading = false;
	/// <summary>
	/// Chooses the tab from the cached UI value. C# keeps the sign of the remainder, so a cached 13
	/// gives tab 3, 0 gives tab 0, and -1 gives -1. A negative index takes the fallback branch,
	/// which picks tab 0 only if no tab is recorded and nothing is loading. This is also the
	/// Event_SwitchPanel handler, so other code can re-run the choice.
	/// </summary>
	void SwitchPanel()
	{
		int index = UIManager.GetCacheUIInfo() % MAX_FB_COUNT;
        if (index >= 0) {
            SwitchTabByInit(index, true);
        } else if (m_currentTabIndex == GameDefine_Globe.TreasureUITag.InvalidTab && !m_bLoading) {
            SwitchTabByInit(0, true);
        }
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RunesTreasureRedPoint, UpdateRedPoint);

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
		CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, SwitchPanel);

        // Sets the tab badges right away instead of waiting for the first red-point event.
        UpdateRedPoint();
    }
    protected override void UnRegisterEvent()
    {
        // Mirrors RegisterEvent one for one, so every handler added there is removed here when the
        // window closes.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RunesTreasureRedPoint, UpdateRedPoint);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, SwitchPanel);

        // Undoes the multi-touch switch-off done in GetTabBtns.
        Input.multiTouchEnabled = true;
    }

    /// <summary>
    /// Open check for the tab strip: RunesTreasure is reported as closed and every other id as
    /// open.
    /// </summary>
    bool IsOpenTab(int id)
    {
        if (id == (int)GameDefine_Globe.TreasureUITag.RunesTreasure) return false;
        return true;
    }

    /// <summary>
    /// Closes the main panel first, then removes all tabs.
    /// </summary>
    public void CloseBtnOnClick()
    {
        SetMainPanelClose();

        RemoveAllTab();
    }

    /// <summary>
    /// Attaches the component that matches nIndex to go, runs its ProcessInit and adds it to the
    /// component list. A null object or an index with no case does nothing. A repeat call for the
    /// same index replaces the stored field with the component returned.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
        {
            return;
        }

        switch ((TreasureUIEnum)nIndex)
        {
            case TreasureUIEnum.ItemTreasure:
                m_ItemTreasure = CheckAndAddComp<ItemTreasurePanel>(go);
                m_ItemTreasure.ProcessInit();
                AddCompentList(m_ItemTreasure);
                break;
            case TreasureUIEnum.RunesTreasure:
                m_RunesTreasure = CheckAndAddComp<RunesTreasurePanel>(go);
                m_RunesTreasure.ProcessInit();
                AddCompentList(m_RunesTreasure);
                break;
            case TreasureUIEnum.EquipTreasure:
                m_EquipTreasure = CheckAndAddComp<EquipTreasurePanel>(go);
                m_EquipTreasure.ProcessInit();
                AddCompentList(m_EquipTreasure);
                break;
            case TreasureUIEnum.ShenPu:
                m_ShenPuTreasurePanel = CheckAndAddComp<ShenPuTreasurePanel>(go);
                m_ShenPuTreasurePanel.ProcessInit();
                AddCompentList(m_ShenPuTreasurePanel);
                break;
			case TreasureUIEnum.ChaoFan:
                m_ChaoFanTreasurePanel = CheckAndAddComp<ChaoFanTreasurePanel>(go);
				m_ChaoFanTreasurePanel.ProcessInit();
                AddCompentList(m_ChaoFanTreasurePanel);
				break;
            case TreasureUIEnum.LingBao:
                m_LingBaoTreasurePanel = CheckAndAddComp<LingBaoTreasure>(go);
                m_LingBaoTreasurePanel.ProcessInit();
                AddCompentList(m_LingBaoTreasurePanel);
                break;
            case TreasureUIEnum.ZhanHun:
                m_ZhanHunTreasurePanel = CheckAndAddComp<ZhanHunTreasure>(go);
                m_ZhanHunTreasurePanel.ProcessInit();
                AddCompentList(m_ZhanHunTreasurePanel);
                break;
            case TreasureUIEnum.HuaShen:
                m_HuaShenTreasurePanel = CheckAndAddComp<HuaShenTreasurePanel>(go);
                m_HuaShenTreasurePanel.ProcessInit();
                AddCompentList(m_HuaShenTreasurePanel);
                break;
            case TreasureUIEnum.Warehouse:
                m_ItemTreasureWarehouse = CheckAndAddComp<ItemTreasureWarehousePanel>(go);
                m_ItemTreasureWarehouse.ProcessInit();
                AddCompentList(m_ItemTreasureWarehouse);
                break;
            case TreasureUIEnum.Shop:
                m_TreasureShop = CheckAndAddComp<TreasureShopPanel>(go);
                m_TreasureShop.ProcessInit();
                AddCompentList(m_TreasureShop);
                break;
        }
    }

    /// <summary>
    /// Recomputes the tab badges. The rune tab lights when the free draw time has been reached and
    /// the rune activation mission value is at least 101. The warehouse tab lights when the
    /// warehouse list has one or more entries. The ShenPu tab lights when StarSoulData.FreeCount is
    /// above zero.
    /// </summary>
    public void UpdateRedPoint()
    {
        if (GameManager.gameManager.PlayerDataPool.FreeRunesTreasureTime <= ServerTimeHelper.CurServerTime 
                && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MDI_ACTIVATION_FUNC_RUNE_TREASURE) >= 101)
        {
            this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.RunesTreasure, true);
        }
        else
        {
            this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.RunesTreasure, false);
        }
        if (GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.m_WarehouseList.GetList().Count >= 1)
        {
            this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.WarehouseTag, true);
        }
        else
        {
            this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.WarehouseTag, false);
        }

        this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.ShenPuTreasure, GameManager.gameManager.PlayerDataPool.StarSoulData.FreeCount > 0);
        // The remaining tabs take their state straight from the UpAndRedPointManager checks;
        // TreasureTag is driven by CheckJiPinTreansure.
        bool isShow = GameManager.Instance.UpAndRedPointManager.CheckChaoFanTreasureHunt();
        this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.ChaoFanTreasure, isShow);
        isShow = GameManager.Instance.UpAndRedPointManager.CheckHuaShenTreasureHunt();
        this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.HuaShenTreasure, isShow);
        isShow = GameManager.Instance.UpAndRedPointManager.CheckLingBaoTreasureHunt();
        this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.LingBaoTreasure, isShow);
        isShow = GameManager.Instance.UpAndRedPointManager.CheckZhanHunTreasureHunt();
        this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.ZhanHunTreasure, isShow);
        isShow = GameManager.Instance.UpAndRedPointManager.CheckJiPinTreansure();
        this.m_Tab.SetRedPointState((int)GameDefine_Globe.TreasureUITag.TreasureTag, isShow);

    }

    /// <summary>
    /// Switch used for the opening selection; isInit is passed on so no click sound plays. The int
    /// serves as both the tab-strip id and a TreasureUITag, so the two share one numbering.
    /// </summary>
    private void SwitchTabByInit(int type, bool isInit = false)
    {
        if (m_bLoading) {
            return;
        }
        this.m_Tab.SwitchTab(type);
        GameDefine_Globe.TreasureUITag tab = (GameDefine_Globe.TreasureUITag)type;
        SetActiveContentTab(tab, isInit);
    }

	/// <summary>
	/// Handler for Event_OnDiamondTabSelect. It works like SwitchTabByInit but always plays the
	/// click sound.
	/// </summary>
	private void SwitchTab(int type)
	{
        if (m_bLoading) {
            return;
        }
		this.m_Tab.SwitchTab(type);
		GameDefine_Globe.TreasureUITag tab = (GameDefine_Globe.TreasureUITag)type;
		SetActiveContentTab(tab);
	}
	

	/// <summary>
	/// Maps a tab tag to its panel index and activates that panel. ChaoFanTreasureId is cleared on
	/// every switch, even for a tag with no case; such a tag activates nothing.
	/// </summary>
	private void SetActiveContentTab(GameDefine_Globe.TreasureUITag tabIndex, bool isInit = false)
	{
        GameManager.gameManager.PlayerDataPool.ChaoFanTreasureId = 0;
		switch (tabIndex) {
			case GameDefine_Globe.TreasureUITag.TreasureTag:
				SetPanelActiveOfCommond((int)TreasureUIEnum.ItemTreasure);
				break;
			case GameDefine_Globe.TreasureUITag.RunesTreasure:
				SetPanelActiveOfCommond((int)TreasureUIEnum.RunesTreasure);
				break;
			case GameDefine_Globe.TreasureUITag.EquipTreasure:
				SetPanelActiveOfCommond((int)TreasureUIEnum.EquipTreasure);
				break;
			case GameDefine_Globe.TreasureUITag.ShenPuTreasure:
				SetPanelActiveOfCommond((int)TreasureUIEnum.ShenPu);
				break;
            case GameDefine_Globe.TreasureUITag.ChaoFanTreasure:
				SetPanelActiveOfCommond((int)TreasureUIEnum.ChaoFan);
				break;
            case GameDefine_Globe.TreasureUITag.LingBaoTreasure:
                SetPanelActiveOfCommond((int)TreasureUIEnum.LingBao);
                break;
            case GameDefine_Globe.TreasureUITag.ZhanHunTreasure:
                SetPanelActiveOfCommond((int)TreasureUIEnum.ZhanHun);
                break;
            case GameDefine_Globe.TreasureUITag.HuaShenTreasure:
                SetPanelActiveOfCommond((int)TreasureUIEnum.HuaShen);
                break;
            case GameDefine_Globe.TreasureUITag.WarehouseTag:
                SetPanelActiveOfCommond((int)TreasureUIEnum.Warehouse);
                break;
            case GameDefine_Globe.TreasureUITag.ShopTag:
                SetPanelActiveOfCommond((int)TreasureUIEnum.Shop);
                break;
        }

		// Only user-driven switches play the sound; the opening selection stays silent.
		if (isInit == false) {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        }
	}
}
