/*
 * Runs a pop-up with three tabs (realm, chapter and practice) that share one right-side tab strip
 * and one common title bar. GetTabBtns finds the references, opens the starting tab from the
 * cached UI info and then sets each tab's red point. Tab switches go through SwitchTab, which also
 * stores the chosen index in UIManager's cache. The base class supplies each page object through
 * InitPageOfCommond, which attaches that tab's panel component. Events raised elsewhere can switch
 * tabs, rerun the start logic or refresh red points, and RegisterEvent and UnRegisterEvent must
 * stay paired handler for handler.
 */
using System.Collections;
using Shark;
using UnityEngine;

public class RealmRootUI : PopUIControl {
	/// <summary>
	/// The values double as tab-strip indices, page indices for SetPanelActiveOfCommond, and the
	/// literal red point indices 0, 1 and 2 used below.
	/// </summary>
	enum TabType {
		InvalidTab = -1, RealmTab = 0, ChapterTab = 1,XiuLianTab = 2


	};

	private RealmPanel m_RealmPanel;
	private CombatUpAnalyzeLogic m_ChapterPanel;
	private RealmXiuLianPanel m_XiuLianPanel;

	private UICommonTitle m_Title;
	private UICommonRightDiamondTabs m_Tab;

	private UITexture m_bg1;
	private UITexture m_bg2;
	private UITexture m_bg3;
	private GameObject m_effectRoot;

	protected override bool IsCommonTabs {
		get { return true; }
	}

	protected override int SubPanelBaseId {
		get { return 1101; }
	}

	/// <summary>
	/// InitInspector must run first, because InitStart and the red point updates all use m_Tab and
	/// the background textures it assigns.
	/// </summary>
	protected override void GetTabBtns() {
		MainPanel = transform.Find("MainPanel");
		InitInspector();
		InitStart();
		UpdateRealmPracticeRedPoint();
		UpdateChapterRedPoint();
		UpdateRealmPanelRedPoint();
	}

	/// <summary>
	/// Slots are positional: game objects 0, 1 and 2 are the title, the tab strip and the effect
	/// root, and textures 0 to 2 are the per-tab backgrounds, all hidden until a tab shows its own.
	/// </summary>
	private void InitInspector() {
		var containerList = GetAttrList();
		var containerGos = containerList.m_lstGameObj;

		m_Title = CheckAndAddComp<UICommonTitle>(containerGos[0]);
		m_Title.Init(46, false, true, MONEYTYPE.MT_GOLD, MONEYTYPE.MT_BLOODSPIRIT, MONEYTYPE.MT_DIAMONDS);
		m_Title.closeCallBack = CloseBtnOnClick;

		m_Tab = CheckAndAddComp<UICommonRightDiamondTabs>(containerGos[1]);
		m_Tab.InitTabs(m_Title, false);

		m_effectRoot = containerGos[2];

		m_bg1 = containerList.m_lstTexture[0];
		m_bg1.gameObject.SetActive(false);
		m_bg2 = containerList.m_lstTexture[1];
		m_bg2.gameObject.SetActive(false);
		m_bg3 = containerList.m_lstTexture[2];
		m_bg3.gameObject.SetActive(false);
	}

	public void CloseBtnOnClick() {
		SetMainPanelClose();
		RemoveAllTab();
	}

	void InitStart() {
		// The last digit of the cached value picks the tab, so 12 % 10 gives 2, the practice tab;
		// in C# a negative cache such as -1 keeps its sign, giving -1 and the realm tab.
		var index = UIManager.GetCacheUIInfo() % 10;
		if (index >= 0) {
			SwitchTab(index);
		}
		else {
			SwitchTab((int)TabType.RealmTab);
		}
		
	}

	/// <summary>
	/// Unlike SwitchTab, this does not update the cache and passes isInit false, so the
	/// jump-to-current-chapter event is queued.
	/// </summary>
	void SwitchToChapterTab() {
		m_Tab.SwitchTab((int)TabType.ChapterTab);
		SetActiveContentTab(TabType.ChapterTab, false);
	}

	private void SwitchTab(int type) {
		m_Tab.SwitchTab(type);
		SetActiveContentTab((TabType)type);
		UIManager.AddCacheUIInfo(type);
	}

	/// <summary>
	/// isInit matters only for the chapter tab, where false queues the jump event.
	/// </summary>
	private void SetActiveContentTab(TabType tabIndex , bool isInit = true) {
		m_bg1.gameObject.SetActive(tabIndex == TabType.RealmTab);
		m_bg2.gameObject.SetActive(tabIndex == TabType.ChapterTab);
		m_bg3.gameObject.SetActive(tabIndex == TabType.XiuLianTab);

		switch (tabIndex) {
			case TabType.InvalidTab: break;
			case TabType.RealmTab:
				m_effectRoot.SetActive(true);
				SetPanelActiveOfCommond((int)TabType.RealmTab);
				break;
			case TabType.ChapterTab:
				m_effectRoot.SetActive(false);
				SetPanelActiveOfCommond((int)TabType.ChapterTab);
				if (!isInit) {
					AddAndProcessCoroutine(DelayFireEvent(isInit));
				}
				break;
			case TabType.XiuLianTab:
				m_effectRoot.SetActive(true);
				SetPanelActiveOfCommond((int)TabType.XiuLianTab);
				break;
		}
	}

	IEnumerator DelayFireEvent(bool isInit) {
		// Waiting for the end of the frame lets the freshly activated chapter page exist before
		// the jump event reaches it.
		yield return new WaitForEndOfFrame();
		//定位到当前章节
		CEventManager.Instance.FireEvent(EEventType.Event_JumpToCurentChapter, isInit);
		yield break;
	}

	/// <summary>
	/// A null page returns early and leaves the backgrounds unchanged.
	/// </summary>
	protected override void InitPageOfCommond(int nIndex, GameObject go) {
		if (go == null) {
			return;
		}

		m_bg1.gameObject.SetActive(nIndex == (int)TabType.RealmTab);
		m_bg2.gameObject.SetActive(nIndex == (int)TabType.ChapterTab);
		m_bg3.gameObject.SetActive(nIndex == (int)TabType.XiuLianTab);

		switch (nIndex) {
			case (int)TabType.RealmTab:
				m_RealmPanel = CheckAndAddComp<RealmPanel>(go);
				AddCompentList(m_RealmPanel);
				break;
			case (int)TabType.ChapterTab:
				m_ChapterPanel = CheckAndAddComp<CombatUpAnalyzeLogic>(go);
				AddCompentList(m_ChapterPanel);
				break;
			case (int)TabType.XiuLianTab:
				m_XiuLianPanel = CheckAndAddComp<RealmXiuLianPanel>(go);
				AddCompentList(m_XiuLianPanel);
				break;
		}
	}

	protected override void RegisterEvent() {
		CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchToChapterTabInRealm, SwitchToChapterTab);
		CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_RealmRedPoint, UpdateRedPoint);
		CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, InitStart);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRealmPracticeRedPoint, UpdateRealmPracticeRedPoint);
	}

	protected override void UnRegisterEvent() {
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchToChapterTabInRealm, SwitchToChapterTab);
		CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_RealmRedPoint, UpdateRedPoint);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, InitStart);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRealmPracticeRedPoint, UpdateRealmPracticeRedPoint);
	}

	/// <summary>
	/// tabType is a raw tab-strip index taken from the event.
	/// </summary>
	void UpdateRedPoint(int tabType, bool isShow) {
		m_Tab.SetRedPointState(tabType, isShow);
	}
	
	/// <summary>
	/// 境界界面上的 状态增幅上升红点处理
	/// </summary>
	void UpdateRealmPanelRedPoint() {
		m_Tab.SetRedPointState(0, GameManager.gameManager.PlayerDataPool.RealmData.IsCanPromote());
		
	}

	/// <summary>
	/// 章节界面红点处理
	/// </summary>
	void UpdateChapterRedPoint() {
		var missionCount = 5;
		// Integer division rounds the current chapter up to the next multiple of five: chapter 7
		// gives (7 / 5 + 1) * 5 = 10 entries scanned, and chapter 0 gives 5.
		missionCount = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_CURRENTCHAPTERID) / 5 + 1) * 5;
		var isNew = false;
		var index = 0;
		var subClass = FB_StrengthenSubClassProvider.Instance.ListData;
		// index rises once per entry, null ones included, so it tracks i; the scan stops at the
		// first entry with flag value 1 or an unclaimed reward.
		for (var i = 0; i < subClass.Count; ++i) {
			if (index >= missionCount) {
				break;
			}
			var vStrengthen = subClass[i];
			if (vStrengthen != null) {
				if (GameManager.Instance.MissionManager.Missions.GetMissionDataById((EMissionDataId)vStrengthen.FlagID) == 1 || WhetherHaveUnReceived(vStrengthen)) {
					 isNew = true;
					break;
				}
			}
			++index;
		}
		
		m_Tab.SetRedPointState(1, isNew);
	}

	void UpdateRealmPracticeRedPoint() {
		m_Tab.SetRedPointState(2, GameManager.gameManager.UpAndRedPointManager.CheckRealmPracticeRedPoint());
	}

	public bool WhetherHaveUnReceived(FB_StrengthenSubClass vStrengthen) {
		var result = false;
		// Slots holding -1 are skipped.
		for (var i = 0; i < vStrengthen.MissionIDListLength; ++i) {
			if (vStrengthen.GetMissionIDList(i) != -1) {
				var strengthentbase = FB_StrengthenBaseProvider.Instance.GetDataById(vStrengthen.GetMissionIDList(i));
				if (strengthentbase != null) {
					//闯关已经完成     并且没有领取
					if ((GameManager.gameManager.PlayerDataPool.CombatUpData.GetFinishList()?.Contains(strengthentbase.ID)??false) && !(GameManager.gameManager.PlayerDataPool.RealmAddAttributeID?.Contains(strengthentbase.ID)??true)) {
						result = true;
						break;
					}
				}
			}
		}
		return result;
	}
}
