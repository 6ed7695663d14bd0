/*
 * Builds the buttons from a hidden template, one per EPolicesType value, and keeps them in
 * m_Items. While the page is enabled it listens for the clear-highlight, switch-type and reward
 * events. The switch handler records the chosen type and shows its enum name. The finished-goal
 * label is refilled from PlayerData.CombatUpData on each enable and on each reward event.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 活动界面（ActivityUIControl）的“支线挑战”页签（ActivityTabType.ResourceGet）：左侧每个提升途径（EPolicesType）一个 CombatUpItem 按钮，
/// 点一个时它发 Event_SetCombatUpAllFalse（本页把其它按钮取消高亮）与 Event_SwitctCombatUpPanel(途径)，本页记下并显示所选途径；
/// 已达成的目标数取自 PlayerData.CombatUpData，达成新目标（Event_InitCombatUpReward）时刷新。
/// AttributeList：m_lstGameObj[0] 按钮的 UIGrid，[1] 按钮模板；m_lstLabel[0] 所选途径名，[1] 已达成目标数。
/// </summary>
public class CombatUpResourceLogic : ComponentBase
{
	private UIGrid m_Grid;
	private GameObject m_ItemTemplate;
	private UILabel m_TypeLabel;
	private UILabel m_FinishLabel;
	private readonly List<CombatUpItem> m_Items = new List<CombatUpItem>();
	private int m_CurType = -1;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		if (attrList == null)
		{
			return;
		}
		// Both the grid and the template are needed; with fewer than two objects no buttons are
		// built.
		if (attrList.m_lstGameObj.Count > 1)
		{
			m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
			m_ItemTemplate = attrList.m_lstGameObj[1];
			if (m_ItemTemplate != null)
			{
				// The template itself stays hidden, so only its clones appear as buttons.
				m_ItemTemplate.SetActive(false);
			}
		}
		m_TypeLabel = attrList.m_lstLabel.Count > 0 ? attrList.m_lstLabel[0] : null;
		m_FinishLabel = attrList.m_lstLabel.Count > 1 ? attrList.m_lstLabel[1] : null;
		InitItems();
	}

	private void InitItems()
	{
		if (m_Grid == null || m_ItemTemplate == null)
		{
			return;
		}
		// Buttons follow Enum.GetValues order, which is sorted by the enum's underlying values.
		// Each button is given its type as an int and starts unhighlighted.
		foreach (EPolicesType type in Enum.GetValues(typeof(EPolicesType)))
		{
			GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_ItemTemplate);
			go.SetActive(true);
			CombatUpItem item = CheckAndAddComp<CombatUpItem>(go);
			item.InitItem((int)type);
			item.SetSelectFalse();
			m_Items.Add(item);
		}
		m_Grid.Reposition();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_SetCombatUpAllFalse, SetCombatUpAllFalse);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SwitctCombatUpPanel, SwitchType);
		CEventManager.Instance.RegisterEvent(EEventType.Event_InitCombatUpReward, UpdateFinishCount);
		// Handlers are registered first, so any switch event raised by this click reaches
		// SwitchType. m_CurType stays -1 until SwitchType runs, so the first button is clicked on
		// each enable until a type has been chosen.
		if (m_CurType < 0 && m_Items.Count > 0)
		{
			m_Items[0].ItemBtnOnClick();
		}
		UpdateFinishCount();
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetCombatUpAllFalse, SetCombatUpAllFalse);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SwitctCombatUpPanel, SwitchType);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitCombatUpReward, UpdateFinishCount);
	}

	private void SetCombatUpAllFalse()
	{
		for (int i = 0; i < m_Items.Count; i++)
		{
			m_Items[i].SetSelectFalse();
		}
	}

	private void SwitchType(int nType)
	{
		m_CurType = nType;
		// A value outside EPolicesType prints as its number.
		UIManager.SetLabel(m_TypeLabel, ((EPolicesType)nType).ToString());
	}

	private void UpdateFinishCount()
	{
		List<int> finish = GameManager.gameManager.PlayerDataPool.CombatUpData.GetFinishList();
		// A null finish list shows 0.
		UIManager.SetLabel(m_FinishLabel, (finish != null ? finish.Count : 0).ToString());
	}
}
