/*
 * Hosts a popup with four tabs, whose indices are given by YuanShenTabType. GetTabBtns builds the
 * title bar and tab strip, then reopens the tab cached from an earlier visit. Selecting a tab
 * switches the strip, activates its page and caches the index times 1000. InitPageOfCommond
 * attaches the component that matches a tab index to its page object. Events from other panels
 * switch pages through SetPanel using composite ids, and refresh red points on three of the tabs.
 */
using Games.UI.MainUI;
using Shark;

public class YuanShenMainUI : PopUIControl
{
	private UICommonRightDiamondTabs tabs;



	/// <summary>
	/// The values 0 to 3 are tab indices and match the cases in InitPageOfCommond.
	/// </summary>
	public enum YuanShenTabType
	{
		LevelUpTab,
		ShenZhiJingTab,
		BossTab,
		ShenShiTab,
	}

	protected override int SubPanelBaseId
	{
		get
		{
			return 11000;
		}
	}

	protected override bool IsCommonTabs
	{
		get
		{
			return true;
		}
	}

	protected override void GetTabBtns()
	{
		Init();
		Start();
	}

	void Start()
	{
		// The cache holds the tab index times 1000, so 3000 reopens tab 3 (ShenShiTab); a negative
		// value means nothing is cached.
		int uiStatus = UIManager.GetCacheUIInfo();
		if(uiStatus >= 0)
			OnHuaShenTabClick(uiStatus / 1000);
	}

	void Init()
	{
		var attrList = GetAttrList();

		var title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[0]);

		// The title bar closes the popup through ClosePanel.
		title.Init(701, true, true,
			MONEYTYPE.MONEY_GAMEPOINT,
			MONEYTYPE.MONEY_DIAMOND,
			MONEYTYPE.MONEY_GOLD);
		title.closeCallBack = ClosePanel;
		tabs = CheckAndAddComp<UICommonRightDiamondTabs>(attrList.m_lstGameObj[1]);

		tabs.InitTabs(title, false);
		MainPanel = attrList.m_lstGameObj[2].transform;

		OnEnable();
	}

	protected override void RegisterEvent()
	{
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenShiRedPoint, UpdateShenShiRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchShenShiPanel, SwitchShenShiPanel);
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowResetShenShiPanel, ShowResetTianFuPanel);
		CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_SwitchYuanShenPanel,SwitchYuanShenPanel);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, OnHuaShenTabClick);
	}

	protected override void UnRegisterEvent()
	{
	    CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenShiRedPoint, UpdateShenShiRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchShenShiPanel, SwitchShenShiPanel);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowResetShenShiPanel, ShowResetTianFuPanel);
		CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_SwitchYuanShenPanel, SwitchYuanShenPanel);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, OnHuaShenTabClick);
	}

	void OnHuaShenTabClick(int obj)
	{
		tabs.SwitchTab(obj);
		SetPanelActiveOfCommond(obj);
		// Stored as index times 1000 so that Start can recover the index by dividing.
		UIManager.AddCacheUIInfo(obj * 1000);
	}

	protected override void InitPageOfCommond(int nIndex, UnityEngine.GameObject go)
	{
		switch (nIndex)
		{
			case (int)YuanShenTabType.LevelUpTab:
				{
					// Each case attaches its component without further setup, initializes it with
					// null and registers it with the panel; unknown indices do nothing.
					YuanShenLevel uiCmp = CheckAndAddComp<YuanShenLevel>(go,false);
					uiCmp.ProcessInit(null);
					AddCompentList(uiCmp);
				}
				break;
			case (int)YuanShenTabType.ShenZhiJingTab:
				{
					ShenZhiJingPanel uiCmp = CheckAndAddComp<ShenZhiJingPanel>(go,false);
					uiCmp.ProcessInit(null);
					AddCompentList(uiCmp);
				}
				break;
			case (int)YuanShenTabType.BossTab:
			{
				YuanShenBoss uiCmp = CheckAndAddComp<YuanShenBoss>(go,false);
				uiCmp.ProcessInit(null);
				AddCompentList(uiCmp);
			}
				break;
			case (int)YuanShenTabType.ShenShiTab:
				{
					ShenShiPanel uiCmp = CheckAndAddComp<ShenShiPanel>(go,false);
					uiCmp.ProcessInit(null);
					AddCompentList(uiCmp);
				}
				break;
			default:
				break;
		}
	}

	protected override void InitRedPointFunc()
	{
		UpdateShenShiRedPoint();
	}

	public void UpdateShenShiRedPoint()
	{
		// The Boss tab gets no red point.
		tabs.SetRedPointState((int)YuanShenTabType.LevelUpTab,GameManager.gameManager.PlayerDataPool.YuanShenData.CanShowYuanShenRedPoint());
         tabs.SetRedPointState((int)YuanShenTabType.ShenZhiJingTab, GameManager.gameManager.PlayerDataPool.YuanShenData.CanShowShenZhiJingRedPoint());
        tabs.SetRedPointState((int)YuanShenTabType.ShenShiTab, GameManager.gameManager.PlayerDataPool.ShenShiData.CanAnyLevelUp());
	}

	public void SwitchShenShiPanel()
	{
		SetPanel((int)YuanShenTabType.ShenShiTab);
	}

	void ShowResetTianFuPanel()
	{
		int childId = 1;
		// Here this is 100000 + 1 * 100 + 3 = 100103.
		int subPanelId = 100000 +  childId * 100 + (int)YuanShenTabType.ShenShiTab;
		SetPanel(subPanelId);
	}
	
	private void SwitchYuanShenPanel(int vTab,int vId)
	{
		// For example vId 2 and vTab 1 give 201.
		int subPanelId = vId *  100 + vTab;
		SetPanel(subPanelId);
	}
}
