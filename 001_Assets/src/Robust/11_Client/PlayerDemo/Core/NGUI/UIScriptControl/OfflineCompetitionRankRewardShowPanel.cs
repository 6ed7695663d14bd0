/*
 * Hosts the offline competition reward window, whose three tabs each list the FB_ArenaReward table
 * rows of one RewardType in a scrolling grid. A tab is chosen by clicking it, with the button name
 * parsed as the index, or by the Event_OfflineCompetitionRewardShowPanel event. Both paths
 * highlight the tab and call SetIndex, which fills the grid. m_lastSelectBtn records the
 * highlighted tab. After a reward is claimed, another event redraws the tab 1 list without moving
 * the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.LogicObj;
using Shark;

public class OfflineCompetitionRankRewardShowPanel : ComponentBase
{
	private GameObject m_rankRewardBtn;
	private GameObject m_topRankRewardBtn;
	private GameObject m_challengeRewardBtn;
	private GameObject m_grid;
	private GameObject m_rewardItem;
	private UICommonTitle m_title;

	/// <summary>
	/// Null until the first tab click or SwitchPanel call, so after Awake fills tab 0 all three
	/// tabs are still drawn unselected.
	/// </summary>
	private GameObject m_lastSelectBtn;
	private void InitInspector()
	{
		List<GameObject> gos = GetAttrList().m_lstGameObj;
		m_rankRewardBtn = gos[0];
		m_topRankRewardBtn = gos[1];
		m_challengeRewardBtn = gos[2];
		m_grid = gos[3];
		m_rewardItem = gos[4];
		m_title = CheckAndAddComp<UICommonTitle>(gos[5]);
        m_title.Init(846, true, false, MONEYTYPE.BIND_TOKEN, MONEYTYPE.CONTRIBUTION, MONEYTYPE.BIND_ASUKA, MONEYTYPE.UNKNOWN);

        UIEventListener.Get (m_rankRewardBtn).onClick = OnTableItemClick;
		UIEventListener.Get (m_topRankRewardBtn).onClick = OnTableItemClick;
		UIEventListener.Get(m_challengeRewardBtn).onClick = OnTableItemClick;
        SetTableState (m_rankRewardBtn, false);
		SetTableState(m_topRankRewardBtn, false);
		SetTableState(m_challengeRewardBtn, false);
	}

	public override void Awake ()
	{
		InitInspector();
		OnEnable();
        SetIndex(0, true);
    }

	public override void OnEnable ()
	{
		// Each RegisterEvent here has a matching UnRegisterEvent in OnDisable.
		CEventManager.Instance.RegisterEvent<int> (EEventType.Event_OfflineCompetitionRewardShowPanel, SwitchPanel);
		CEventManager.Instance.RegisterEvent (EEventType.Event_OfflineCompetitionUpdatePanelAfterGetReward, UpdataPanelAfterGetReward);
	}

	public override void OnDisable ()
	{
		CEventManager.Instance.UnRegisterEvent<int> (EEventType.Event_OfflineCompetitionRewardShowPanel, SwitchPanel);
		CEventManager.Instance.UnRegisterEvent (EEventType.Event_OfflineCompetitionUpdatePanelAfterGetReward, UpdataPanelAfterGetReward);
	}

	private void OnTableItemClick(GameObject go)
	{
		// Clicking the tab that is already selected does nothing, not even the sound.
		if (m_lastSelectBtn == go) {
			return;
		}

		GameManager.gameManager.SoundManager.PlaySoundEffect (22021, 1f);
		int index = 0;
		// The tab button's GameObject name must be its index: "0", "1" or "2". A non-numeric name
		// stops here after the sound has played and changes no selection.
		if (!int.TryParse (go.name, out index)) {
			return;
		}
		SetTableState (go, true);
		if (m_lastSelectBtn != null) {
			SetTableState (m_lastSelectBtn, false);
		}
		m_lastSelectBtn = go;
		SetIndex (index);
	}

	private void SwitchPanel(int index)
	{
		// Values other than 0 to 2 change no highlight. SetIndex then leaves the grid untouched
		// apart from the reposition.
		switch (index) {
		case 0:
			SetTableState (m_rankRewardBtn, true);
			if (m_lastSelectBtn != null && m_lastSelectBtn != m_rankRewardBtn) {
				SetTableState (m_lastSelectBtn, false);
			}
			m_lastSelectBtn = m_rankRewardBtn;
			break;
		case 1:
			SetTableState (m_topRankRewardBtn, true);
			if (m_lastSelectBtn != null && m_lastSelectBtn != m_topRankRewardBtn) {
				SetTableState (m_lastSelectBtn, false);
			}
			m_lastSelectBtn = m_topRankRewardBtn;
			break;
		case 2:
			SetTableState (m_challengeRewardBtn, true);
			if (m_lastSelectBtn != null && m_lastSelectBtn != m_challengeRewardBtn) {
				SetTableState (m_lastSelectBtn, false);
			}
			m_lastSelectBtn = m_challengeRewardBtn;
			break;
		}
		SetIndex (index);
	}

	private void UpdataPanelAfterGetReward()
	{
		// Redraws the RewardType 2 list so the claimed markers refresh. Passing false keeps the
		// current layout and scroll position.
		SetIndex(1, false);
	}

	/// <summary>
	/// Swaps the child objects "UnSelectedBg" and "SelectedBg". A missing child is skipped.
	/// </summary>
	private void SetTableState(GameObject go, bool isClick = false)
	{
		Transform unSelect = go.transform.Find ("UnSelectedBg");
		if (unSelect != null) {
			unSelect.gameObject.SetActive (!isClick);
		}
		Transform select = go.transform.Find ("SelectedBg");
		if (select != null) {
			select.gameObject.SetActive (isClick);
		}
	}

	private void SetTableRedPoint(GameObject go, bool isActive)
	{
		Transform redPoint = go.transform.Find ("RedPoint");
		if (redPoint != null) {
			redPoint.gameObject.SetActive (isActive);
		}
	}

	/// <summary>
	/// The tab index maps to RewardType index + 1, so index 1 lists the rows with RewardType 2 in
	/// table order. Grid children are reused in order, and new ones are cloned from m_rewardItem
	/// when the grid runs short. Leftover children are hidden, so the grid never shrinks.
	/// </summary>
	private void SetIndex(int index, bool isRePositino = true)
	{
		List<FB_ArenaReward> rewards = FB_ArenaRewardProvider.Instance.ListData;
		switch (index) {
		case 0:
			int tempNum1 = 0;
			for (int i = 0; i < rewards.Count; i++) {
				if (rewards [i].RewardType == index + 1) {
					GameObject tempObj;
					if (tempNum1 < m_grid.transform.childCount) {
						tempObj = m_grid.transform.GetChild (tempNum1).gameObject;
					} else {
						tempObj = NGUITools.AddChild (m_grid, m_rewardItem);
					}
					if (!tempObj.activeSelf) {
						tempObj.SetActive (true);
					}
					// Tabs 0 and 1 use the two-argument Init: index 0 hides the claim area and
					// index 1 shows it.
					CheckAndAddComp<OfflineCompetitionRankRewardShowItem> (tempObj).Init (rewards [i], index);
					tempNum1++;
				}
			}
			for (int i = tempNum1; i < m_grid.transform.childCount; i++) {
				m_grid.transform.GetChild (i).gameObject.SetActive (false);
			}
			break;
		case 1:
			int tempNum2 = 0;
			for (int i = 0; i < rewards.Count; i++) {
				if (rewards [i].RewardType == index + 1) {
					GameObject tempObj;
					if (tempNum2 < m_grid.transform.childCount) {
						tempObj = m_grid.transform.GetChild (tempNum2).gameObject;
					} else {
						tempObj = NGUITools.AddChild (m_grid, m_rewardItem);
					}
					if (!tempObj.activeSelf) {
						tempObj.SetActive (true);
					}
					CheckAndAddComp<OfflineCompetitionRankRewardShowItem> (tempObj).Init (rewards [i], index);
					tempNum2++;
				}
			}
			for (int i = tempNum2; i < m_grid.transform.childCount; i++) {
				m_grid.transform.GetChild (i).gameObject.SetActive (false);
			}
			break;
		case 2:
			int tempNum3 = 0;
			// Tab 2 collects its rows first and uses the one-argument Init, which shows
			// description text and no button.
			List<FB_ArenaReward> chanlleng_reward = new List<FB_ArenaReward>();
			chanlleng_reward.Clear();
			for (int i = 0; i < rewards.Count; i++) {
				if (rewards [i].RewardType == index + 1) {
					chanlleng_reward.Add(rewards[i]);
				}
			}
			for (int i = 0; i < chanlleng_reward.Count; i++) {
				GameObject tempObj;
				if (tempNum3 < m_grid.transform.childCount) {
					tempObj = m_grid.transform.GetChild (tempNum3).gameObject;
				} else {
					tempObj = NGUITools.AddChild (m_grid, m_rewardItem);
				}
				if (!tempObj.activeSelf) {
					tempObj.SetActive (true);
				}
				CheckAndAddComp<OfflineCompetitionRankRewardShowItem> (tempObj).Init (chanlleng_reward[i]);
				tempNum3++;
			}
			for (int i = tempNum3; i < m_grid.transform.childCount; i++) {
				m_grid.transform.GetChild (i).gameObject.SetActive (false);
			}
			break;
		}


		// Reposition lays out the visible rows again, and ResetPosition scrolls the parent
		// UIScrollView back to its start.
		if (isRePositino) {
			m_grid.GetComponent<UIGrid> ().Reposition ();
			m_grid.transform.parent.GetComponent<UIScrollView> ().ResetPosition ();
		}
	}
}
