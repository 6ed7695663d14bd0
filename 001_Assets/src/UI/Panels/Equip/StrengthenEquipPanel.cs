/*
 * Shows per-part equipment strengthening. Each child of the slot grid whose name is a number
 * stands for one body part, and its level comes from PlayerData. The selected part's level,
 * experience and table cost fill the side labels. Refresh redraws both the grid and the selection.
 * While the page is enabled, Refresh also runs on every Event_CheckEquipStrengthenRedPoint, and
 * that is how a strengthen reply reaches the screen. The button only sends the selected part and
 * changes nothing locally.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 装备界面（TattooPanel）的“强化”页：按部位强化装备栏位。左边每个部位一格（显示强化等级），
/// 选中一格后显示它的强化等级与经验、本级强化表（FB_EquipSlotStrengthen，编号 = 部位 * 1000 + 等级）的消耗，
/// “强化”发 CG_StrengthenEquipQH_Ask；回包（GCStrengthenEquipQH）写入 PlayerData.EquipStrengthenLvl / Exp 后
/// 发 Event_CheckEquipStrengthenRedPoint，本页随之刷新。
/// AttributeList：m_lstGameObj[0] 部位格子的 UIGrid（子物体名为部位号，第一个 UILabel 显示等级）；
/// m_lstLabel[0] 选中部位的等级，[1] 经验，[2] 消耗；m_lstUIButton[0] 强化。
/// </summary>
public class StrengthenEquipPanel : ComponentBase
{
	private UIGrid m_SlotGrid;
	private UILabel m_LevelLabel;
	private UILabel m_ExpLabel;
	private UILabel m_CostLabel;
	/// <summary>
	/// Selected part number. It is -1 until the first Refresh picks the first slot whose name is
	/// numeric.
	/// </summary>
	private int m_CurComponent = -1;

	private PlayerData Player
	{
		get { return GameManager.gameManager.PlayerDataPool; }
	}

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		if (attrList == null)
		{
			return;
		}
		if (attrList.m_lstGameObj.Count > 0 && attrList.m_lstGameObj[0] != null)
		{
			m_SlotGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		}
		m_LevelLabel = attrList.m_lstLabel.Count > 0 ? attrList.m_lstLabel[0] : null;
		m_ExpLabel = attrList.m_lstLabel.Count > 1 ? attrList.m_lstLabel[1] : null;
		m_CostLabel = attrList.m_lstLabel.Count > 2 ? attrList.m_lstLabel[2] : null;
		if (attrList.m_lstUIButton.Count > 0 && attrList.m_lstUIButton[0] != null)
		{
			attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnStrengthenClick));
		}
	}

	public override void OnEnable()
	{
		// The handler is registered only while the page is enabled, so a hidden page does not
		// redraw. The Refresh call right after it picks up anything that changed while the page
		// was hidden.
		CEventManager.Instance.RegisterEvent(EEventType.Event_CheckEquipStrengthenRedPoint, Refresh);
		Refresh();
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckEquipStrengthenRedPoint, Refresh);
	}

	private void Refresh()
	{
		if (m_SlotGrid != null)
		{
			Transform grid = m_SlotGrid.transform;
			for (int i = 0; i < grid.childCount; i++)
			{
				GameObject slot = grid.GetChild(i).gameObject;
				int component;
				// Children whose name does not parse as a number are skipped and get no click
				// handler.
				if (!int.TryParse(slot.name, out component))
				{
					continue;
				}
				// Assigning onClick, rather than adding to it, keeps exactly one handler per slot
				// across repeated refreshes.
				UIEventListener.Get(slot).onClick = OnSlotClick;
				UILabel label = slot.GetComponentInChildren<UILabel>();
				if (label != null)
				{
					label.text = "+" + GetLevel(component);
				}
				if (m_CurComponent < 0)
				{
					m_CurComponent = component;
				}
			}
		}
		ShowCurrent();
	}

	private int GetLevel(int component)
	{
		List<int> lvls = Player.EquipStrengthenLvl;
		// A part outside the list, including a negative one, reads as level 0 instead of throwing.
		return component >= 0 && component < lvls.Count ? lvls[component] : 0;
	}

	private int GetExp(int component)
	{
		List<int> exps = Player.EquipStrengthenExp;
		return component >= 0 && component < exps.Count ? exps[component] : 0;
	}

	private void OnSlotClick(GameObject slot)
	{
		int component;
		if (slot != null && int.TryParse(slot.name, out component))
		{
			m_CurComponent = component;
			ShowCurrent();
		}
	}

	private void ShowCurrent()
	{
		if (m_CurComponent < 0)
		{
			return;
		}
		int level = GetLevel(m_CurComponent);
		UIManager.SetLabel(m_LevelLabel, "+" + level);
		UIManager.SetLabel(m_ExpLabel, GetExp(m_CurComponent).ToString());
		// The table id combines part and current level: part 3 at level 12 reads row 3012. When no
		// row exists, the cost label is cleared.
		FB_EquipSlotStrengthen tab = FB_EquipSlotStrengthenProvider.Instance.GetDataById(m_CurComponent * 1000 + level);
		UIManager.SetLabel(m_CostLabel, tab != null ? tab.MoneyNum.ToString() : string.Empty);
	}

	private void OnStrengthenClick()
	{
		if (m_CurComponent < 0)
		{
			return;
		}
		CG_StrengthenEquipQH_Ask ask = new CG_StrengthenEquipQH_Ask();
		// Only the part is sent. The new level and experience arrive later through the player data
		// and the redraw event.
		ask.EquipComponent = m_CurComponent;
		NetworkSystem.Instance.SendMessage(ask);
	}
}
