/*
 * Runs the gem-inlay screen. It lists eligible equipped items on the left, binds the selected
 * item's slots to the middle slot widgets, and fills a right-hand list with backpack diamonds that
 * match slot 0's set type. Clicks send inlay, replace and take-off requests to the server. The
 * replies arrive as events that refresh the widgets and queue a fly-in animation. While any
 * animation is queued, slot and diamond clicks are ignored. A one-key mode walks every row and
 * slot with its own cursor fields, sending one request at a time and resuming from each finished
 * animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Games.Item;
using NGUI;
using Shark;
using SuperPlayer;
using UnityEngine;

public class InlayPanel : ComponentBase
{
	private UIScrollView m_leftScrollView;

	private UIGrid m_leftGrid;

	private GameObject m_prfbLeftSubTableItem;

	private GameObject m_prfbLeftTableItem;

	private GameObject m_leftTitle;

	private GameObject m_rightContentContainer;

	private UIItemCtrl m_rightEquip;

	public GameObject m_diamondLevelUpPanel;

	private GameObject m_selectDiamondListPanel;

	private GameObject m_slotContainer;

	private GameObject m_effectPoint;

	private UILabel m_tipsLabel;

	private UICommonTitle title;

	private GameObject itemRoot01;

	private GameObject itemRoot02;

	private GameObject m_BtnOneKey;

	private UILabel m_BtnLabel;

	private UILabel m_PrivilegeStateLabel;

	private UIGrid rightDiamondList;

	private GameObject rightDiamondListItem;

	private GameObject noSlot;

	/// <summary>
	/// Per-equip-point slot and CuiLian arrays that every method reads by the adjusted equip point;
	/// RefreshDiamondList re-reads it from the player data pool.
	/// </summary>
	private InlayData m_inlayData;

	/// <summary>
	/// Index of the selected left row, -1 before any selection; the compound buttons copy it into
	/// InlayData.SelectedEquipIndex.
	/// </summary>
	private int m_leftSelectIndex;

	private int m_midSelectIndex;

	/// <summary>
	/// Equipped items ordered by their Component value, built once in Awake; the left list order
	/// and the hint scans follow this order.
	/// </summary>
	private List<CItem> m_equipList;

	/// <summary>
	/// Left rows in display order; each row's Index equals its position here, which is why code can
	/// address rows as m_leftList[Index].
	/// </summary>
	private List<Dorvera_item_1> m_leftList;

	/// <summary>
	/// One SlotItemInfo per slot-container child, in child order; slot i of the selected equipment
	/// is always bound to position i, so SlotIndex and list position agree.
	/// </summary>
	private List<SlotItemInfo> m_slotItemInfoList;

	/// <summary>
	/// Running inlay animations. While it is non-empty, SelectSlotItem, TakeOffDiamond and Inlay
	/// return early; each animation dequeues one entry when it ends, and OnDisable stops them all.
	/// </summary>
	private Queue<Coroutine> flyingCoroutine = new Queue<Coroutine>();

	private Dorvera_item_1 m_leftSelectItem;

	/// <summary>
	/// Makes the first SelectLeftTable call honor InlayData.SelectedEquipIndex and skip the hint
	/// refresh; cleared after that first selection.
	/// </summary>
	private bool m_isFirstTime = true;

	/// <summary>
	/// Set to false to silence the click sound for one code-driven row click; LeftTableItemOnClick
	/// sets it back to true.
	/// </summary>
	private bool isPlayLeftTagSound = true;

	private CItemContainer m_backPack;

	private Vector3 m_mindScrollViewOrgPosit;

	private bool m_bIsMidScrollViewInited;

	private FB_RoleBaseAttr m_RoleBaseAttr;

	/// <summary>
	/// When true, OnDisable keeps the selections stored in InlayData instead of clearing them.
	/// </summary>
	private bool m_isGoToCompound;

	/// <summary>
	/// Five scratch entries written by SetHorizTableItem in sorted slot order, so it relies on slot
	/// arrays of at most five entries; GetCurrentDiamondCount counts the non-zero ones.
	/// </summary>
	private List<int> m_horizDiamonds;

	private int leftBitNum;

	private int rightBitNum;

	/// <summary>
	/// True only during Awake's own call to OnEnable, so that call skips restoring the selection;
	/// OnEnable clears it.
	/// </summary>
	private bool m_isAwake;

	/// <summary>
	/// Left row that was selected when an animation was queued; if the selection differs when the
	/// animation resolves, the slot widget is not updated.
	/// </summary>
	private Dorvera_item_1 m_flyingItem;

	/// <summary>
	/// Reused buffer of backpack diamonds whose set type matches slot 0; rebuilt on each
	/// RefreshDiamondList.
	/// </summary>
	private List<CItem> vListDiamond;

	private int CurrentDiamondType { get; set; }

	/// <summary>
	/// One-key cursor over m_leftList; -1 means no one-key run is active.
	/// </summary>
	private int m_OneKeyLeftIndex = -1;

	/// <summary>
	/// Row where the one-key run started; the run ends when the row cursor wraps back to it.
	/// </summary>
	private int m_OneKeyLeftIndexEnd = -1;

	/// <summary>
	/// One-key cursor over the current row's slots, reset to 0 on each row change.
	/// </summary>
	private int m_OneKeySlotIndex = -1;

	/// <summary>
	/// False from the moment one-key sends a request until that request's animation finishes, which
	/// blocks a new one-key start in between.
	/// </summary>
	private bool m_SingleOpOver = true;

	/// <summary>
	/// Orders diamonds highest level first: Compare on levels 3 and 5 returns 5 - 3 = 2, so the
	/// level-5 entry is placed ahead.
	/// </summary>
	private class SortedByDiamondLevel : IComparer<FB_DiamondBase>
	{
		public int Compare(FB_DiamondBase x, FB_DiamondBase y)
		{
			return y.DiamondLevel - x.DiamondLevel;
		}
	}

	/// <summary>
	/// Reads fixed slots of the AttributeList by index, so the prefab layout must match these
	/// positions. It wires the buttons, builds the left list and finally runs OnEnable.
	/// </summary>
	public override void Awake()
	{
		m_isAwake = true;
		leftBitNum = Utils.GetBitNumOfItemShowTypeList(1002);
		rightBitNum = Utils.GetBitNumOfItemShowTypeList(1101);
		// Indices 0 to 16 of m_lstGameObj and 0 to 1 of m_lstLabel are assumed present; index 12
		// is not read here.
		AttributeList attrList = base.transform.GetComponent<AttributeList>();
		m_leftScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
		m_leftGrid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
		m_prfbLeftSubTableItem = attrList.m_lstGameObj[2];
		m_prfbLeftTableItem = attrList.m_lstGameObj[3];
		m_leftTitle = attrList.m_lstGameObj[4];
		m_rightContentContainer = attrList.m_lstGameObj[5];
		m_rightEquip = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[6]);
		m_diamondLevelUpPanel = attrList.m_lstGameObj[7];
		m_selectDiamondListPanel = attrList.m_lstGameObj[8];
		m_slotContainer = attrList.m_lstGameObj[9];
		m_effectPoint = attrList.m_lstGameObj[10];
		m_tipsLabel = attrList.m_lstGameObj[11].GetComponent<UILabel>();
		rightDiamondList = attrList.m_lstGameObj[13].GetComponent<UIGrid>();
		rightDiamondListItem = attrList.m_lstGameObj[14];
		noSlot = attrList.m_lstGameObj[15];
		// Two empty nodes that FillLeftScrollView and RefreshDiamondList pass to
		// NGUITools.HideChildren and GetChild on every refill of the left grid and diamond list.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		if (itemRoot02 == null)
		{
			itemRoot02 = UIManager.CreateEmptyNode(base.gameObject);
		}
		m_BtnOneKey = attrList.m_lstGameObj[16];
		UIEventListener.Get(m_BtnOneKey).onClick = OnClickOnKeyInlay;
		m_BtnLabel = attrList.m_lstLabel[0];
		m_PrivilegeStateLabel = attrList.m_lstLabel[1];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(delegate
		{
			ShopHelper.OpenShopBuyItemById(109000001);
		}));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(delegate
		{
			// The callback runs after UI 211 is shown, so it sets the current item and switches
			// the panel's tab only once the panel exists.
			UIManager.ShowUI(211, delegate
			{
				GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = 109000001;
				CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, 2);
			});
		}));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickPrivilege));
		// Ensures each slot's first grandchild has a SlotItemInfo before DiamondLevelUpPanel and
		// the slot list are set up.
		for (int i = 0; i < m_slotContainer.transform.childCount; i++)
		{
			CheckAndAddComp<SlotItemInfo>(m_slotContainer.transform.GetChild(i).GetChild(0).gameObject);
		}
		CheckAndAddComp<DiamondLevelUpPanel>(m_diamondLevelUpPanel);
		m_horizDiamonds = new List<int>();
		for (int j = 0; j < 5; j++)
		{
			m_horizDiamonds.Add(0);
		}
		m_isGoToCompound = false;
		m_leftSelectIndex = -1;
		m_midSelectIndex = -1;
		m_RoleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(Singleton<ObjManager>.GetInstance().MainPlayer.BaseAttr.RoleBaseID);
		m_bIsMidScrollViewInited = false;
		m_leftList = new List<Dorvera_item_1>();
		m_slotItemInfoList = new List<SlotItemInfo>();
		// Collects the same components in child order; this order is what makes list position
		// equal SlotIndex.
		for (int k = 0; k < m_slotContainer.transform.childCount; k++)
		{
			m_slotItemInfoList.Add(CheckAndAddComp<SlotItemInfo>(m_slotContainer.transform.GetChild(k).GetChild(0).gameObject));
		}
		m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
		m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
		m_equipList = (from item in GameManager.gameManager.PlayerDataPool.EquipPack.ItemList
			orderby item.GetEquipAttrTab.Component
			select item).ToList();
		BindDiamondItemEvents();
		m_tipsLabel.text = StrDictionary.GetClientDictionaryString(1645);
		EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_baoshi_01", m_effectPoint, 0, "WS_UI_baoshi_01", -1, null, false);
		EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_baoshi_donghua_01", m_slotContainer, 0, "WS_UI_baoshi_donghua_01", -1, null, false);
		// With no eligible equipment every slot is shown as LOCK, with its lock text and hint
		// hidden, and no row gets selected.
		if (IsHasCanInlayEquip())
		{
			FillLeftScrollView();
		}
		else
		{
			for (int l = 0; l < m_slotItemInfoList.Count; l++)
			{
				m_slotItemInfoList[l].TableItemType = SlotItemInfo.eTableItemType.LOCK;
				m_slotItemInfoList[l].m_lockTipsLabel.gameObject.SetActive(false);
				m_slotItemInfoList[l].ShowHint(false);
			}
		}
		// Called explicitly with m_isAwake still true, so events are registered and the button and
		// privilege label are set, but no row is reselected.
		OnEnable();
	}

	/// <summary>
	/// Returns true as soon as one equipped item has an adjusted equip point other than 10; an
	/// empty equipment list gives false.
	/// </summary>
	private bool IsHasCanInlayEquip()
	{
		for (int i = 0; i < m_equipList.Count; i++)
		{
			CItem cItem = m_equipList[i];
			if (m_inlayData.AdjustEquipPoint(cItem) != 10)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rebuilds the left list from m_equipList, skipping adjusted point 10, and gives each row a
	/// slot preview built with isInit true. It ends with a first-time hint check that also
	/// auto-selects a row.
	/// </summary>
	private void FillLeftScrollView()
	{
		NGUITools.HideChildren(m_leftGrid.gameObject, itemRoot01);
		m_leftList.Clear();
		m_leftSelectItem = null;
		int leftIndex = 0;
		for (int i = 0; i < m_equipList.Count; i++)
		{
			CItem cItem = m_equipList[i];
			if (m_inlayData.AdjustEquipPoint(cItem) != 10)
			{
				GameObject child = NGUITools.GetChild(m_leftGrid.gameObject, itemRoot01, m_prfbLeftTableItem);
				Dorvera_item_1 leftItem = CheckAndAddComp<Dorvera_item_1>(child);
				m_leftList.Add(leftItem);
				leftItem.m_itemCtrl.ChangeItem(cItem, leftBitNum);
				leftItem.m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
				leftItem.m_itemCtrl.SetEquiped(true);
				leftItem.m_nameLabel.text = cItem.GetName();
				string itemNameColor = Utils.GetItemNameColor(cItem.GetQuality());
				leftItem.m_nameLabel.color = Utils.GetColorByString(itemNameColor);
				leftItem.ShowHint(false);
				// Index counts only the rows added, so it matches the row's position in m_leftList
				// rather than its position in m_equipList.
				leftItem.Index = leftIndex++;
				leftItem.m_equipInfo = cItem;
				UIEventListener.Get(child).onClick = LeftTableItemOnClick;
				SetHorizTableItem(leftItem, -1);
			}
		}
		m_leftGrid.RepositionNow = true;
		CheckShowLeftTableItemHint(true);
	}

	/// <summary>
	/// Linear search returning the first row whose equipment maps to the given adjusted point, or
	/// null if none does.
	/// </summary>
	private Dorvera_item_1 GetLeftTableItemByEquipPoint(int equipPoint)
	{
		for (int i = 0; i < m_leftList.Count; i++)
		{
			Dorvera_item_1 leftItem = m_leftList[i];
			if (m_inlayData.AdjustEquipPoint(leftItem.m_equipInfo) == equipPoint)
			{
				return leftItem;
			}
		}
		return null;
	}

	private void ClearLeftScrollViewHints()
	{
		for (int i = 0; i < m_leftList.Count; i++)
		{
			m_leftList[i].ShowHint(false);
		}
	}

	private void ClearMidScrollViewHints()
	{
		for (int i = 0; i < m_slotItemInfoList.Count; i++)
		{
			m_slotItemInfoList[i].ShowHint(false);
		}
	}

	/// <summary>
	/// Only the first call with hintIndex 0 clicks the row, silently. Every first-time call
	/// increments hintIndex, which tells the caller a candidate was handled.
	/// </summary>
	private void FirstTimeLeftClick(bool isFirstTime, Dorvera_item_1 leftItem, ref int hintIndex)
	{
		if (isFirstTime)
		{
			if (hintIndex == 0)
			{
				isPlayLeftTagSound = false;
				LeftTableItemOnClick(leftItem.gameObject);
			}
			hintIndex++;
		}
	}

	/// <summary>
	/// Matches by equipment reference and slot index. Slot widgets are bound only to the selected
	/// equipment, so other equipment gets null.
	/// </summary>
	private SlotItemInfo GetSlotItemInfo(CItem vEquip, int nSlotIndex)
	{
		int count = m_slotItemInfoList.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_slotItemInfoList[i].m_equipInfo == vEquip && m_slotItemInfoList[i].SlotIndex == nSlotIndex)
			{
				return m_slotItemInfoList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Runs two passes over the equipment. The first lights left rows that have an unlocked empty
	/// slot with a matching bag diamond, or a filled slot with a higher-level replacement, and
	/// remembers the first row of each kind. On first use it clicks one of them; the selection
	/// happens between the passes, so the second pass lights middle slots already bound to the
	/// newly selected equipment.
	/// </summary>
	private void CheckShowLeftTableItemHint(bool isFirstTime)
	{
		if (m_equipList.Count <= 0)
		{
			return;
		}
		ClearLeftScrollViewHints();
		ClearMidScrollViewHints();
		Dorvera_item_1 upgradeItem = null;
		Dorvera_item_1 inlayItem = null;
		int hintIndex = 0;
		for (int i = 0; i < m_equipList.Count; i++)
		{
			int equipPoint = m_inlayData.AdjustEquipPoint(m_equipList[i]);
			if (equipPoint == 10)
			{
				continue;
			}
			FB_DiamondSet diamondSet = FB_DiamondSetProvider.Instance.GetDataById(equipPoint);
			for (int j = 0; j < m_inlayData.m_Data[equipPoint].SlotArray.Count; j++)
			{
				if (!InlayData.IsSlotUnLock(m_equipList[i], equipPoint, j))
				{
					continue;
				}
				Dorvera_item_1 leftTableItemByEquipPoint = GetLeftTableItemByEquipPoint(equipPoint);
				int slotDiamondId = m_inlayData.m_Data[equipPoint].SlotArray[j];
				if (slotDiamondId == 0)
				{
					if (m_inlayData.IsBagHasThisTypeDiamond(diamondSet.GetSlotTypeList(j)) && leftTableItemByEquipPoint != null)
					{
						leftTableItemByEquipPoint.ShowHint(true);
						if (inlayItem == null)
						{
							inlayItem = leftTableItemByEquipPoint;
						}
					}
					continue;
				}
				int slotIndex = -1;
				if (m_inlayData.IsHasMoreHighLvlToReplace(slotDiamondId, out slotIndex))
				{
					if (upgradeItem == null)
					{
						upgradeItem = leftTableItemByEquipPoint;
					}
					leftTableItemByEquipPoint.ShowHint(true);
				}
			}
		}
		// An inlay candidate takes priority over an upgrade candidate for the automatic first
		// click.
		if (inlayItem == null)
		{
			if (upgradeItem != null)
			{
				FirstTimeLeftClick(isFirstTime, upgradeItem, ref hintIndex);
			}
		}
		else
		{
			FirstTimeLeftClick(isFirstTime, inlayItem, ref hintIndex);
		}
		// If no candidate was clicked on first use, the first row is selected so the panel never
		// opens without a selection.
		if (isFirstTime && hintIndex == 0 && m_leftList.Count > 0)
		{
			isPlayLeftTagSound = false;
			Dorvera_item_1 firstLeftItem = m_leftList[0];
			LeftTableItemOnClick(firstLeftItem.gameObject);
		}
		for (int k = 0; k < m_equipList.Count; k++)
		{
			int equipPoint = m_inlayData.AdjustEquipPoint(m_equipList[k]);
			if (equipPoint == 10)
			{
				continue;
			}
			FB_DiamondSet diamondSet = FB_DiamondSetProvider.Instance.GetDataById(equipPoint);
			if (diamondSet == null)
			{
				continue;
			}
			for (int l = 0; l < m_inlayData.m_Data[equipPoint].SlotArray.Count; l++)
			{
				if (!InlayData.IsSlotUnLock(m_equipList[k], equipPoint, l))
				{
					continue;
				}
				int slotDiamondId = m_inlayData.m_Data[equipPoint].SlotArray[l];
				if (slotDiamondId == 0)
				{
					if (m_inlayData.IsBagHasThisTypeDiamond(diamondSet.GetSlotTypeList(l)))
					{
						SlotItemInfo slotItemInfo = GetSlotItemInfo(m_equipList[k], l);
						if (slotItemInfo != null)
						{
							slotItemInfo.ShowHint(true);
						}
					}
					continue;
				}
				int replaceSlotIndex = -1;
				if (m_inlayData.IsHasMoreHighLvlToReplace(slotDiamondId, out replaceSlotIndex))
				{
					SlotItemInfo hintSlot = GetSlotItemInfo(m_equipList[k], l);
					if (hintSlot != null)
					{
						hintSlot.ShowHint(true);
					}
				}
				else
				{
					SlotItemInfo hintSlot = GetSlotItemInfo(m_equipList[k], l);
					if (m_inlayData.GetLevelUpDiamondDataByCurrId(slotDiamondId) == null && hintSlot != null)
					{
						hintSlot.ShowHint(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Any manual row click stops a running one-key pass as a break, which resets the button label,
	/// before switching rows.
	/// </summary>
	private void LeftTableItemOnClick(GameObject go)
	{
		if (isPlayLeftTagSound)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		}
		else
		{
			isPlayLeftTagSound = true;
		}
		EndOneKey(isBreak: true);
		SelectLeftTable(go);
	}

	/// <summary>
	/// Selects a row, binds the right equipment icon and slot widgets, scrolls the row into view
	/// and refreshes the diamond list. On the first call a selection stored in InlayData (as the
	/// compound buttons store it) replaces the clicked object.
	/// </summary>
	private SlotCheckResult SelectLeftTable(GameObject go)
	{
		Dorvera_item_1 selectItem;
		if (m_isFirstTime)
		{
			if (m_inlayData.SelectedEquipIndex != -1 && m_inlayData.SelectedEquipIndex < m_leftGrid.transform.childCount)
			{
				selectItem = CheckAndAddComp<Dorvera_item_1>(m_leftGrid.transform.GetChild(m_inlayData.SelectedEquipIndex).gameObject);
			}
			else
			{
				selectItem = CheckAndAddComp<Dorvera_item_1>(go);
			}
		}
		else
		{
			selectItem = CheckAndAddComp<Dorvera_item_1>(go);
		}
		// Clicking the already selected row skips rebinding, but it still scrolls and refreshes
		// the diamond list below.
		if (!selectItem.Selected)
		{
			if (m_leftSelectItem != null)
			{
				m_leftSelectItem.Selected = false;
			}
			m_leftSelectItem = selectItem;
			selectItem.Selected = true;
			m_leftSelectIndex = selectItem.Index;
			m_rightEquip.ChangeItem(selectItem.m_equipInfo, rightBitNum);
			m_rightEquip.SetNoneBtnOnClick();
			m_rightEquip.SetShowGetWay(false);
			m_rightEquip.SetEquiped(true);
			SetRightPanelInfo(selectItem.m_equipInfo);
			if (m_isFirstTime)
			{
				m_isFirstTime = false;
			}
			else
			{
				CheckShowLeftTableItemHint(isFirstTime: false);
			}
		}
		// Example with cellHeight 100, Index 6 and clip offset y 0: scrollY is 600, above 454, so
		// the clip offset becomes 554 - 100 - 600 = -146 and the local y becomes 600 + 100 - 564 =
		// 136.
		float scrollY = selectItem.Index * m_leftGrid.cellHeight + m_leftScrollView.GetComponent<UIPanel>().clipOffset.y;
		if (scrollY > 554f - m_leftGrid.cellHeight)
		{
			m_leftScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 554f - m_leftGrid.cellHeight - selectItem.Index * m_leftGrid.cellHeight);
			m_leftScrollView.transform.localPosition = new Vector3(0f, selectItem.Index * m_leftGrid.cellHeight + m_leftGrid.cellHeight - 564f, 0f);
		}
		else if (scrollY < 0f)
		{
			m_leftScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, -selectItem.Index * m_leftGrid.cellHeight);
			m_leftScrollView.transform.localPosition = new Vector3(0f, selectItem.Index * m_leftGrid.cellHeight - 10f, 0f);
		}
		SelectChangableSlot();
		RefreshDiamondList();
		// Always returns NoCanInlay; callers in this file ignore the value.
		return SlotCheckResult.NoCanInlay;
	}

	/// <summary>
	/// Grades one row (equip given) or the bound slot widgets (equip null). It tracks the lowest
	/// inlaid diamond level and then looks in the backpack for a diamond of the set type with a
	/// higher level. The default compareLevel of 999 means no filled slot was seen. Example: slots
	/// at levels 2 and 4 with a level-3 bag diamond of that type give OnlyUpgrade, because 3 &gt;
	/// 2.
	/// </summary>
	private SlotCheckResult SelectChangableSlot(Dorvera_item_1 equip = null)
	{
		int compareLevel = 999;
		eDiamondSetType eDiamondSetType = eDiamondSetType.diamondset_default;
		SlotCheckResult result = SlotCheckResult.NoCanInlay;
		if (equip != null)
		{
			int equipPoint = m_inlayData.AdjustEquipPoint(equip.m_itemCtrl.Item);
			List<int> slotArray = m_inlayData.m_Data[equipPoint].SlotArray;
			FB_DiamondSet diamondSet = FB_DiamondSetProvider.Instance.GetDataById(equipPoint);
			// The set type for the upgrade check comes from slot 0 alone.
			eDiamondSetType = (eDiamondSetType)diamondSet.GetSlotTypeList(0);
			for (int i = 0; i < slotArray.Count; i++)
			{
				FB_DiamondBase diamondBase = FB_DiamondBaseProvider.Instance.GetDataById(slotArray[i]);
				if (!InlayData.IsSlotUnLock(equip.m_itemCtrl.Item, equipPoint, i))
				{
					continue;
				}
				if (slotArray[i] == 0)
				{
					// The first unlocked empty slot without a matching bag diamond ends the scan,
					// so slots after it are not considered.
					if (!m_inlayData.IsBagHasThisTypeDiamond(diamondSet.GetSlotTypeList(i)))
					{
						break;
					}
					result = SlotCheckResult.CanInlay;
				}
				else if (result != 0)
				{
					int diamondLevel = diamondBase.DiamondLevel;
					if (diamondLevel < compareLevel)
					{
						compareLevel = diamondLevel;
					}
				}
			}
		}
		else
		{
			bool typeChecked = false;
			// Walks the slot widgets only while each widget is named by its own index ("0", "1",
			// …) and stops at the first mismatch.
			for (int j = 0; j < m_slotContainer.transform.childCount && !(m_slotContainer.transform.GetChild(j).GetChild(0).gameObject.name != j.ToString()); j++)
			{
				GameObject slotGo = m_slotContainer.transform.GetChild(j).GetChild(0).gameObject;
				SlotItemInfo slotItemInfo = CheckAndAddComp<SlotItemInfo>(slotGo);
				if (!typeChecked)
				{
					typeChecked = true;
					eDiamondSetType = slotItemInfo.DiamondSetType;
					// The first widget's set type decides everything. If the bag has no diamond of
					// that type, the initial result is returned at once.
					if (!m_inlayData.IsBagHasThisTypeDiamond((int)slotItemInfo.DiamondSetType))
					{
						return result;
					}
				}
				if (slotItemInfo.TableItemType == SlotItemInfo.eTableItemType.CAN_INLAY)
				{
					result = SlotCheckResult.CanInlay;
					break;
				}
				if (slotItemInfo.TableItemType == SlotItemInfo.eTableItemType.DIAMOND_INLAYED)
				{
					int diamondLevel2 = FB_DiamondBaseProvider.Instance.GetDataById(slotItemInfo.m_itemCtrl.Item.ItemId).DiamondLevel;
					if (diamondLevel2 < compareLevel)
					{
						compareLevel = diamondLevel2;
					}
				}
			}
		}
		// Runs only when result is not the enum's zero member; it can turn any such result into
		// OnlyUpgrade.
		if (result != 0)
		{
			for (int k = 0; k < GameManager.gameManager.PlayerDataPool.BackPack.ItemList.Count; k++)
			{
				if (!GameManager.gameManager.PlayerDataPool.BackPack.ItemList[k].IsDiamond())
				{
					continue;
				}
				FB_DiamondBase bagDiamondBase = FB_DiamondBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.BackPack.ItemList[k].ItemId);
				if (bagDiamondBase != null && bagDiamondBase.SetType == (int)eDiamondSetType && bagDiamondBase.DiamondLevel > compareLevel)
				{
					result = SlotCheckResult.OnlyUpgrade;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Rebuilds the right list from backpack diamonds whose set type equals slot 0's. Each row is
	/// initialized for slot 0's equipment and SlotIndex, so m_slotItemInfoList must not be empty.
	/// The no-slot marker shows when nothing matched.
	/// </summary>
	private void RefreshDiamondList()
	{
		m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
		m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
		List<CItem> itemList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
		if (vListDiamond == null)
		{
			vListDiamond = new List<CItem>();
		}
		vListDiamond.Clear();
		for (int i = 0; i < itemList.Count; i++)
		{
			if (itemList[i].IsDiamond())
			{
				FB_DiamondBase dataById = FB_DiamondBaseProvider.Instance.GetDataById(itemList[i].ItemId);
				if (dataById != null && dataById.SetType == (int)m_slotItemInfoList[0].DiamondSetType)
				{
					vListDiamond.Add(itemList[i]);
				}
			}
		}
		NGUITools.HideChildren(rightDiamondList.gameObject, itemRoot02);
		// Sorts by ItemId descending, then by CuiLianLevel descending, so the first child is what
		// SelectSlotItem and DoOneKey inlay.
		vListDiamond.Sort((CItem x, CItem y) => SortByCuiLianCount(x, y));
		for (int j = 0; j < vListDiamond.Count; j++)
		{
			GameObject child = NGUITools.GetChild(rightDiamondList.gameObject, itemRoot02, rightDiamondListItem);
			DiamondTableItem diamondTableItem = CheckAndAddComp<DiamondTableItem>(child);
			if (diamondTableItem != null)
			{
				diamondTableItem.item_diamond = vListDiamond[j];
				UIEventListener.Get(child).onClick = DiamondTableItemOnClick;
				diamondTableItem.Init(vListDiamond[j].ItemId, vListDiamond[j].ItemCount, bIsLevelUp: false, m_slotItemInfoList[0].m_equipInfo, m_slotItemInfoList[0].SlotIndex, vListDiamond[j].CuiLianLevel);
			}
		}
		rightDiamondList.Reposition();
		rightDiamondList.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		noSlot.SetActive(vListDiamond.Count <= 0);
	}

	/// <summary>
	/// Example: ItemIds 5 and 7 return 7 - 5 = 2, putting 7 first. With equal ids, CuiLian 1 versus
	/// 3 puts level 3 first.
	/// </summary>
	private int SortByCuiLianCount(CItem citem1, CItem citem2)
	{
		if (citem1.ItemId != citem2.ItemId)
		{
			return citem2.ItemId - citem1.ItemId;
		}
		return citem2.CuiLianLevel - citem1.CuiLianLevel;
	}

	private void BindDiamondItemEvents()
	{
		int childCount = m_slotContainer.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			UIEventListener.Get(m_slotContainer.transform.GetChild(i).GetChild(0).gameObject).onClick = SlotItemOnClick;
		}
	}

	private void SlotItemOnClick(GameObject vGo)
	{
		SelectSlotItem(vGo);
	}

	/// <summary>
	/// Ignored while an animation runs. An inlaid slot is taken off. An empty diamond list opens
	/// get-path tips for a fixed item. A CAN_INLAY slot is filled with the first row of the diamond
	/// list. A LOCK slot does nothing.
	/// </summary>
	private void SelectSlotItem(GameObject vGo)
	{
		if (flyingCoroutine.Count <= 0)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
			SlotItemInfo slotItemInfo = CheckAndAddComp<SlotItemInfo>(vGo);
			if (slotItemInfo.TableItemType != SlotItemInfo.eTableItemType.LOCK)
			{
				if (slotItemInfo.TableItemType == SlotItemInfo.eTableItemType.DIAMOND_INLAYED)
				{
					TakeOffDiamond(slotItemInfo.m_equipInfo, slotItemInfo.SlotIndex, slotItemInfo.m_itemCtrl.Item.ItemId);
				}
				else if (rightDiamondList.transform.childCount <= 0)
				{
					CItem vItem = new CItem
					{
						ItemId = 109000001
					};
					Singleton<TipsManager>.Instance.ShowOnlyGetPathTips(UIRoot.list[0].transform.InverseTransformPoint(slotItemInfo.transform.position), vItem);
				}
				else if (slotItemInfo.TableItemType == SlotItemInfo.eTableItemType.CAN_INLAY)
				{
					Inlay(rightDiamondList.GetChild(0).gameObject, slotItemInfo.SlotIndex);
				}
			}
		}
	}

	/// <summary>
	/// Refuses while an animation runs or when the backpack has no free cell (tip 1617). The server
	/// reply is handled by UpdateTakeOffInfo through the registered event.
	/// </summary>
	private void TakeOffDiamond(CItem equip, int slotIndex, int diamondId)
	{
		if (flyingCoroutine.Count > 0)
		{
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0)
		{
			MessageTipManager.ShowTips(1617);
			return;
		}
		int equipRingIdx = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipRingIdx(equip);
		// The server equip point is Component plus the ring index, the same formula Inlay uses.
		NetworkSystem.Instance.SendMessage(new CG_DiamondTakeOff_Ask
		{
			equipPoint = equip.GetEquipAttrTab.Component + equipRingIdx,
			slotIndex = slotIndex,
			diamondId = diamondId
		});
	}

	/// <summary>
	/// Handles a click on a diamond row. The first sound plays before any early return. A row whose
	/// arrow is shown opens the level-up panel instead of inlaying. Otherwise the equip point is
	/// validated, a free slot is preferred, and failing that the first slot holding a lower-level
	/// diamond is replaced. Tip 2040129 shows when no request was sent.
	/// </summary>
	private void Inlay(GameObject vGo, int slotIndex = -1)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (vGo == null || flyingCoroutine.Count > 0)
		{
			return;
		}
		DiamondTableItem diamondTableItem = CheckAndAddComp<DiamondTableItem>(vGo);
		if (diamondTableItem == null)
		{
			return;
		}
		if (diamondTableItem.m_arrow.activeSelf)
		{
			UIAnimationUtil.AddPopUIAnimation(1, m_diamondLevelUpPanel.gameObject, enableCollider: false, null, null);
			CheckAndAddComp<DiamondLevelUpPanel>(m_diamondLevelUpPanel).Init(diamondTableItem.m_equipInfo, diamondTableItem.m_equipInfo.GetEquipAttrTab.Component, diamondTableItem.SlotIndex, diamondTableItem.DiamondId);
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		int equipRingIdx = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipRingIdx(diamondTableItem.m_equipInfo);
		int equipPoint = diamondTableItem.m_equipInfo.GetEquipAttrTab.Component + equipRingIdx;
		// Valid equip points are 0 to 15, and 10 is rejected separately with its own tip.
		if (equipPoint <= -1 || equipPoint >= 16)
		{
			MessageTipManager.ShowTips(1614);
			return;
		}
		if (equipPoint == 10)
		{
			MessageTipManager.ShowTips(1613);
			return;
		}
		if (!m_backPack.IsHaveItem(diamondTableItem.DiamondId))
		{
			MessageTipManager.ShowTips(1618);
			return;
		}
		// m_slotItemInfoList[slotIndex] works because list position equals SlotIndex. A given slot
		// that is not CAN_INLAY leaves isSent false and falls through to the replace path.
		bool isSent = slotIndex >= 0 && m_slotItemInfoList[slotIndex].TableItemType == SlotItemInfo.eTableItemType.CAN_INLAY;
		if (slotIndex < 0)
		{
			for (int i = 0; i < m_slotItemInfoList.Count; i++)
			{
				if (m_slotItemInfoList[i].TableItemType == SlotItemInfo.eTableItemType.CAN_INLAY)
				{
					isSent = true;
					slotIndex = m_slotItemInfoList[i].SlotIndex;
					break;
				}
			}
		}
		if (isSent)
		{
			NetworkSystem.Instance.SendMessage(new CG_DiamondInlay_Ask
			{
				equipPoint = equipPoint,
				slotIndex = slotIndex,
				diamondId = diamondTableItem.DiamondId,
				isReplace = false,
				diamondGuid = diamondTableItem.item_diamond.ItemGuid
			});
		}
		else
		{
			// The replace path requires a free backpack cell, the same check TakeOffDiamond makes.
			if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0)
			{
				MessageTipManager.ShowTips(1617);
				return;
			}
			for (int j = 0; j < m_slotItemInfoList.Count; j++)
			{
				if (m_slotItemInfoList[j].m_itemCtrl?.Item == null || diamondTableItem.m_itemCtrl?.Item == null)
				{
					continue;
				}
				FB_DiamondBase slotDiamondBase = FB_DiamondBaseProvider.Instance.GetDataById(m_slotItemInfoList[j].m_itemCtrl.Item.ItemId);
				if (slotDiamondBase != null)
				{
					FB_DiamondBase tableDiamondBase = FB_DiamondBaseProvider.Instance.GetDataById(diamondTableItem.m_itemCtrl.Item.ItemId);
					if (tableDiamondBase != null && slotDiamondBase.DiamondLevel < tableDiamondBase.DiamondLevel)
					{
						isSent = true;
						NetworkSystem.Instance.SendMessage(new CG_DiamondInlay_Ask
						{
							equipPoint = equipPoint,
							slotIndex = m_slotItemInfoList[j].SlotIndex,
							diamondId = diamondTableItem.DiamondId,
							isReplace = true,
							diamondGuid = diamondTableItem.item_diamond.ItemGuid
						});
						break;
					}
				}
			}
		}
		if (!isSent)
		{
			MessageTipManager.ShowTips(2040129);
		}
	}

	private void DiamondTableItemOnClick(GameObject vGo)
	{
		Inlay(vGo);
	}

	/// <summary>
	/// Binds slot widgets 0..n-1 to the equipment's n slots. Widgets beyond n keep their previous
	/// state. Unlocked slots become inlaid or empty. An empty slot's text embeds type name string
	/// 1636 + type - 1, so type 1 uses 1636 and type 2 uses 1637.
	/// </summary>
	private void SetRightPanelInfo(CItem vEquip)
	{
		int equipPoint = m_inlayData.AdjustEquipPoint(vEquip);
		List<int> slotArray = m_inlayData.m_Data[equipPoint].SlotArray;
		for (int i = 0; i < slotArray.Count; i++)
		{
			SlotItemInfo slotItemInfo = m_slotItemInfoList[i];
			FB_DiamondSet dataById = FB_DiamondSetProvider.Instance.GetDataById(equipPoint);
			slotItemInfo.DiamondSetType = (eDiamondSetType)dataById.GetSlotTypeList(i);
			slotItemInfo.m_equipInfo = vEquip;
			slotItemInfo.SlotIndex = i;
			if (InlayData.IsSlotUnLock(vEquip, equipPoint, i))
			{
				if (slotArray[i] != 0)
				{
					slotItemInfo.TableItemType = SlotItemInfo.eTableItemType.DIAMOND_INLAYED;
					slotItemInfo.SetDiamondInfo(slotArray[i], m_inlayData.m_Data[equipPoint].CuiLianArray[i]);
				}
				else
				{
					slotItemInfo.TableItemType = SlotItemInfo.eTableItemType.CAN_INLAY;
					slotItemInfo.m_emptyTipsLabel.text = StrDictionary.GetClientDictionaryString(1634, StrDictionary.GetClientDictionaryString(1636 + dataById.GetSlotTypeList(i) - 1));
				}
			}
			else
			{
				slotItemInfo.TableItemType = SlotItemInfo.eTableItemType.LOCK;
				// The branch order matters: slot 3 always shows the VIP-level text. Slot 4 shows
				// the VIP7 text only for non-ShenZhuang equipment, because ShenZhuang is tested
				// first.
				if (i == 3)
				{
					slotItemInfo.m_lockTipsLabel.text = StrDictionary.GetClientDictionaryString(1643, dataById.UnlockGodVIPLevel);
				}
				else if (vEquip.GetEquipAttrTab.IsShenZhuang)
				{
					slotItemInfo.m_lockTipsLabel.text = StrDictionary.GetClientDictionaryString(1633, dataById.GetShenZhuangUnLockLevelList(i));
				}
				else if (i == 4)
				{
					slotItemInfo.m_lockTipsLabel.text = StrDictionary.GetClientDictionaryString(1643, dataById.UnlockGodVIP7Level);
				}
				else
				{
					slotItemInfo.m_lockTipsLabel.text = StrDictionary.GetClientDictionaryString(1633, dataById.GetUnlockGodWordLevelList(i));
				}
			}
		}
	}

	/// <summary>
	/// Saves the current selections and sets m_isGoToCompound so OnDisable keeps them while UI 211
	/// is open.
	/// </summary>
	public void QuickCompoundBtnOnClick()
	{
		m_isGoToCompound = true;
		m_inlayData.SelectedEquipIndex = m_leftSelectIndex;
		m_inlayData.SelectedSlotIndex = m_midSelectIndex;
		UIManager.ShowUI(211, OnShowQuickCompoundPanel);
	}

	public void NormalCompoundBtnOnClick()
	{
		m_isGoToCompound = true;
		m_inlayData.SelectedEquipIndex = m_leftSelectIndex;
		m_inlayData.SelectedSlotIndex = m_midSelectIndex;
		UIManager.ShowUI(211, OnShowNormalCompoundPanel);
	}

	/// <summary>
	/// After UI 211 is shown, hands it the start delegate; the shown delegate body is empty.
	/// </summary>
	private void OnShowNormalCompoundPanel(bool bSucc, object[] param)
	{
		GameObject uIByUIInfo = UIManager.GetUIByUIInfo(211);
		if (uIByUIInfo != null)
		{
			CheckAndAddComp<DiamondCompoundPanel>(uIByUIInfo).SetNormalOnStartDelegate(SetNormalCompoundParams);
		}
	}

	private void SetNormalCompoundParams()
	{
	}

	private void OnShowQuickCompoundPanel(bool bSucc, object[] param)
	{
		GameObject uIByUIInfo = UIManager.GetUIByUIInfo(211);
		if (uIByUIInfo != null)
		{
			CheckAndAddComp<DiamondCompoundPanel>(uIByUIInfo).SetQuickOnStartDelegate(SetQuickCompoundParams);
		}
	}

	private void SetQuickCompoundParams()
	{
	}

	public void ShopBtnOnClick()
	{
	}

	public void HelpTipsBtnOnClick()
	{
		// The dictionary text stores line breaks as a literal backslash-n, which is turned into
		// real newlines here.
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(1601).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(1600));
	}

	/// <summary>
	/// Counts non-zero entries in m_horizDiamonds, so the result reflects the equipment passed to
	/// the most recent SetHorizTableItem call.
	/// </summary>
	private int GetCurrentDiamondCount()
	{
		int diamondCount = 0;
		for (int i = 0; i < m_horizDiamonds.Count; i++)
		{
			if (m_horizDiamonds[i] != 0)
			{
				diamondCount++;
			}
		}
		return diamondCount;
	}

	/// <summary>
	/// Orders slot indexes as unlocked filled first, then unlocked empty, then the rest. Example:
	/// slot array [7,0,9,0] with only slot 3 locked gives [0,2,1,3].
	/// </summary>
	private List<int> GetSortedIndexList(CItem vEquip, List<int> lstSlotArray)
	{
		List<int> indexList = new List<int>();
		int equipPoint = m_inlayData.AdjustEquipPoint(vEquip);
		for (int i = 0; i < lstSlotArray.Count; i++)
		{
			if (lstSlotArray[i] != 0 && InlayData.IsSlotUnLock(vEquip, equipPoint, i))
			{
				indexList.Add(i);
			}
		}
		for (int j = 0; j < lstSlotArray.Count; j++)
		{
			if (lstSlotArray[j] == 0 && InlayData.IsSlotUnLock(vEquip, equipPoint, j))
			{
				indexList.Add(j);
			}
		}
		for (int k = 0; k < lstSlotArray.Count; k++)
		{
			if (indexList.IndexOf(k) == -1)
			{
				indexList.Add(k);
			}
		}
		return indexList;
	}

	/// <summary>
	/// Fills a left row's horizontal slot preview in sorted slot order. With isInit it adds a new
	/// child per slot; otherwise it reuses child i, which must already exist.
	/// </summary>
	private void SetHorizTableItem(Dorvera_item_1 leftItem, int slotIndex, bool isInit = true)
	{
		HorzSlotItem horzSlotItem = null;
		int equipPoint = m_inlayData.AdjustEquipPoint(leftItem.m_equipInfo);
		List<int> slotArray = m_inlayData.m_Data[equipPoint].SlotArray;
		List<int> sortedIndexList = GetSortedIndexList(leftItem.m_equipInfo, slotArray);
		for (int i = 0; i < sortedIndexList.Count; i++)
		{
			int sortedSlot = sortedIndexList[i];
			if (isInit)
			{
				GameObject go = NGUITools.AddChild(leftItem.m_grid.gameObject, m_prfbLeftSubTableItem, destroyImmediateByTime: false);
				horzSlotItem = CheckAndAddComp<HorzSlotItem>(go);
			}
			else
			{
				horzSlotItem = CheckAndAddComp<HorzSlotItem>(leftItem.m_grid.transform.GetChild(i).gameObject);
			}
			// Position i of m_horizDiamonds receives the diamond of sorted slot i, not of slot i.
			m_horizDiamonds[i] = slotArray[sortedSlot];
			if (InlayData.IsSlotUnLock(leftItem.m_equipInfo, equipPoint, sortedSlot))
			{
				if (slotArray[sortedSlot] == 0)
				{
					horzSlotItem.TableItemType = HorzSlotItem.eTableItemType.CAN_INLAY;
					horzSlotItem.DiamondId = 0;
					continue;
				}
				horzSlotItem.TableItemType = HorzSlotItem.eTableItemType.DIAMOND_INLAYED;
				FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(slotArray[sortedSlot]);
				CItem diamondItem = new CItem
				{
					ItemId = dataById.Id
				};
				horzSlotItem.m_itemCtrl.ChangeItem(diamondItem);
				horzSlotItem.m_itemCtrl.SetShowGetWay(false);
				horzSlotItem.DiamondId = dataById.Id;
			}
			else
			{
				horzSlotItem.TableItemType = HorzSlotItem.eTableItemType.LOCK;
			}
		}
	}

	/// <summary>
	/// Sets the combat power delay to 0.7 before updating. The one-key button is only re-evaluated
	/// when no one-key run is active.
	/// </summary>
	private void UpdateInlayInfo(GC_DiamondInlay_Ret vMsg)
	{
		GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.7f;
		CommonUpdateInlayInfo(vMsg.equipPoint, vMsg.slotIndex, vMsg.diamondId);
		if (m_OneKeyLeftIndex == -1)
		{
			UpdateBtnOneKeyState();
		}
	}

	/// <summary>
	/// For each row matching the equip point, it refreshes the preview. If the middle slot widget
	/// at that index is bound to this equipment, it queues a fly-in animation starting at the
	/// diamond row with the same id, or with no source row if none matches.
	/// </summary>
	private void CommonUpdateInlayInfo(int nEquipPoint, int nSlotIndex, int diamondId)
	{
		for (int i = 0; i < m_leftList.Count; i++)
		{
			if (m_inlayData.AdjustEquipPoint(m_leftList[i].m_equipInfo) == nEquipPoint)
			{
				SetHorizTableItem(m_leftList[i], nSlotIndex, isInit: false);
				SlotItemInfo slotItem = m_slotItemInfoList[nSlotIndex];
				if (slotItem.m_equipInfo != m_leftList[i].m_equipInfo)
				{
					continue;
				}
				bool foundDiamond = false;
				for (int j = 0; j < rightDiamondList.transform.childCount; j++)
				{
					DiamondTableItem diamondTableItem = CheckAndAddComp<DiamondTableItem>(rightDiamondList.GetChild(j).gameObject);
					if (diamondTableItem.DiamondId == diamondId)
					{
						m_flyingItem = m_leftSelectItem;
						flyingCoroutine.Enqueue(StartCoroutineManager.inst.ProcessFun(InlaySuccessAnim(nEquipPoint, nSlotIndex, diamondTableItem, slotItem)));
						foundDiamond = true;
						break;
					}
				}
				if (!foundDiamond)
				{
					m_flyingItem = m_leftSelectItem;
					flyingCoroutine.Enqueue(StartCoroutineManager.inst.ProcessFun(InlaySuccessAnim(nEquipPoint, nSlotIndex, null, slotItem)));
				}
			}
		}
	}

	/// <summary>
	/// Flies a clone of the diamond icon to the slot, then updates the slot, hints and sound. If no
	/// one-key run is active, it chooses the row to select next. Finally it releases the queue
	/// entry and resumes one-key if it is running.
	/// </summary>
	private IEnumerator InlaySuccessAnim(int nEquipPoint, int nSlotIndex, DiamondTableItem from, SlotItemInfo to)
	{
		GameObject ufo = null;
		if (from != null)
		{
			ufo = UnityEngine.Object.Instantiate(from.m_itemCtrl.gameObject, to.transform);
			Transform countLabelTr = ufo.transform.Find("ItemCountTxt/label");
			if (countLabelTr != null)
			{
				UILabel countLabel = countLabelTr.GetComponent<UILabel>();
				if (countLabel != null)
				{
					countLabel.text = "";
				}
			}
			// The list is rebuilt after the clone is made, so the flying copy survives the source
			// row being hidden or reused.
			RefreshDiamondList();
			TweenPosition tweenPosition = ufo.AddComponent<TweenPosition>();
			tweenPosition.from = to.transform.InverseTransformPoint(from.m_itemCtrl.transform.position);
			tweenPosition.to = Vector3.zero;
			float distance = Mathf.Sqrt(tweenPosition.from.x * tweenPosition.from.x + tweenPosition.from.y * tweenPosition.from.y);
			// Speed is 1100 units per second: a start offset of (330, 440) is 550 away and takes
			// 0.5 s.
			tweenPosition.duration = distance / 1100f;
			yield return new WaitForSeconds(tweenPosition.duration);
		}
		else
		{
			RefreshDiamondList();
		}
		if (m_flyingItem == m_leftSelectItem)
		{
			List<int> slotArray = m_inlayData.m_Data[nEquipPoint].SlotArray;
			to.TableItemType = SlotItemInfo.eTableItemType.DIAMOND_INLAYED;
			to.SetDiamondInfo(slotArray[nSlotIndex], m_inlayData.m_Data[nEquipPoint].CuiLianArray[nSlotIndex]);
			to.ResetEffect();
			GameManager.gameManager.SoundManager.PlaySoundEffect(22037);
			CheckShowLeftTableItemHint(isFirstTime: false);
			int curIndex = m_leftSelectIndex;
			int index = 0;
			if (ufo != null)
			{
				ufo.transform.SetParent(null);
				UnityEngine.Object.Destroy(ufo);
			}
			yield return new WaitForSeconds(0.5f);
			if (m_OneKeyLeftIndex == -1)
			{
				List<SlotCheckResult> checkResults = new List<SlotCheckResult>();
				// Starting from row 0, picks the first row whose result is the enum's zero member.
				// If none exists and the current row is not OnlyUpgrade, picks the first
				// OnlyUpgrade row; otherwise it stays on the current row.
				SlotCheckResult slotCheckResult = SelectChangableSlot(m_leftList[curIndex]);
				if (slotCheckResult != 0)
				{
					checkResults.Add(SelectChangableSlot(m_leftList[index]));
					while (checkResults[index] != 0)
					{
						index++;
						if (index >= m_leftList.Count)
						{
							if (slotCheckResult != SlotCheckResult.OnlyUpgrade)
							{
								index = 0;
								// checkResults holds one entry per row by this point, so indexing
								// it up to Count - 1 is in range.
								while (checkResults[index] != SlotCheckResult.OnlyUpgrade)
								{
									index++;
									if (index >= m_leftList.Count)
									{
										index = curIndex;
										break;
									}
								}
							}
							else
							{
								index = curIndex;
							}
							break;
						}
						checkResults.Add(SelectChangableSlot(m_leftList[index]));
					}
				}
				else
				{
					index = curIndex;
				}
				SelectLeftTable(m_leftList[index].gameObject);
			}
			flyingCoroutine.Dequeue();
			m_flyingItem = null;
			m_SingleOpOver = true;
			if (m_OneKeyLeftIndex >= 0)
			{
				DoOneKey();
			}
		}
		else
		{
			if (ufo != null)
			{
				ufo.transform.SetParent(null);
				UnityEngine.Object.Destroy(ufo);
			}
			flyingCoroutine.Dequeue();
			m_flyingItem = null;
			m_SingleOpOver = true;
		}
	}

	/// <summary>
	/// For each row matching the reply's equip point, it refreshes the preview. If the slot widget
	/// at that index is bound to this equipment, the whole right panel is rebound and a sound
	/// plays. Hints, the diamond list and the one-key button are then reset.
	/// </summary>
	private void UpdateTakeOffInfo(GC_DiamondTakeOff_Ret vMsg)
	{
		for (int i = 0; i < m_leftList.Count; i++)
		{
			Dorvera_item_1 leftItem = m_leftList[i];
			if (m_inlayData.AdjustEquipPoint(leftItem.m_equipInfo) != vMsg.equipPoint)
			{
				continue;
			}
			SetHorizTableItem(leftItem, vMsg.slotIndex, isInit: false);
			for (int j = 0; j < m_slotItemInfoList.Count; j++)
			{
				SlotItemInfo slotItemInfo = m_slotItemInfoList[j];
				if (j == vMsg.slotIndex && slotItemInfo.m_equipInfo == leftItem.m_equipInfo)
				{
					slotItemInfo.TableItemType = SlotItemInfo.eTableItemType.CAN_INLAY;
					SetRightPanelInfo(slotItemInfo.m_equipInfo);
					GameManager.gameManager.SoundManager.PlaySoundEffect(21019);
					break;
				}
			}
		}
		CheckShowLeftTableItemHint(isFirstTime: false);
		RefreshDiamondList();
		m_BtnOneKey.SetActive(true);
		m_BtnLabel.text = StrDictionary.GetClientDictionaryString(60000042);
	}

	private void UpdateDiamondLevelUp(GC_DiamondLevelUp_Ret vMsg)
	{
		CommonUpdateInlayInfo(vMsg.equipPoint, vMsg.slotIndex, vMsg.curDiamondId);
	}

	/// <summary>
	/// Registers the server reply events. Except during Awake's own call, it reselects a row using
	/// the same next-row search as InlaySuccessAnim, keeping the saved row when its result is the
	/// enum's zero member.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<GC_DiamondInlay_Ret>(EEventType.Event_UpdateDiamondInlayInfo, UpdateInlayInfo);
		CEventManager.Instance.RegisterEvent<GC_DiamondTakeOff_Ret>(EEventType.Event_UpdateDiamondTakeOffInfoForInlayPanel, UpdateTakeOffInfo);
		CEventManager.Instance.RegisterEvent<GC_DiamondLevelUp_Ret>(EEventType.Event_DiamondLevelUp, UpdateDiamondLevelUp);
		CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeShader, HideEffectPanel);
		if (!m_isAwake && m_leftSelectIndex >= 0 && m_leftSelectIndex < m_leftList.Count)
		{
			int index = 0;
			List<SlotCheckResult> checkResults = new List<SlotCheckResult>();
			SlotCheckResult slotCheckResult = SelectChangableSlot(m_leftList[m_leftSelectIndex]);
			if (slotCheckResult != 0)
			{
				checkResults.Add(SelectChangableSlot(m_leftList[index]));
				while (checkResults[index] != 0)
				{
					if (++index >= m_leftList.Count)
					{
						if (slotCheckResult != SlotCheckResult.OnlyUpgrade)
						{
							index = 0;
							while (checkResults[index] != SlotCheckResult.OnlyUpgrade)
							{
								if (++index >= m_leftList.Count)
								{
									index = m_leftSelectIndex;
									break;
								}
							}
						}
						else
						{
							index = m_leftSelectIndex;
						}
						break;
					}
					checkResults.Add(SelectChangableSlot(m_leftList[index]));
				}
			}
			else
			{
				index = m_leftSelectIndex;
			}
			SelectLeftTable(m_leftList[index].gameObject);
		}
		else
		{
			m_isAwake = false;
		}
		UpdateBtnOneKeyState();
		CheckPrivilege();
	}

	/// <summary>
	/// Unregisters the events and stops every queued animation. The InlayData selections are
	/// cleared unless the compound panel was opened from here.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<GC_DiamondInlay_Ret>(EEventType.Event_UpdateDiamondInlayInfo, UpdateInlayInfo);
		CEventManager.Instance.UnRegisterEvent<GC_DiamondTakeOff_Ret>(EEventType.Event_UpdateDiamondTakeOffInfoForInlayPanel, UpdateTakeOffInfo);
		CEventManager.Instance.UnRegisterEvent<GC_DiamondLevelUp_Ret>(EEventType.Event_DiamondLevelUp, UpdateDiamondLevelUp);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeShader, HideEffectPanel);
		while (flyingCoroutine.Count > 0)
		{
			StartCoroutineManager.inst.StopCoroutine(flyingCoroutine.Dequeue());
		}
		flyingCoroutine.Clear();
		if (!m_isGoToCompound)
		{
			m_inlayData.ClearSelections();
		}
	}

	public override void OnDestroy()
	{
		OnDisable();
	}

	private void HideEffectPanel()
	{
	}

	/// <summary>
	/// Shows the one-key button when any left row has an unlocked empty slot and the backpack holds
	/// a diamond of slot 0's current set type. The type is taken from the bound slot widget, not
	/// from that row's own slot.
	/// </summary>
	private void UpdateBtnOneKeyState()
	{
		bool canInlay = false;
		for (int i = 0; i < m_leftList.Count; i++)
		{
			int equipPoint = m_inlayData.AdjustEquipPoint(m_leftList[i].m_equipInfo);
			List<int> slotArray = m_inlayData.m_Data[equipPoint].SlotArray;
			for (int j = 0; j < slotArray.Count; j++)
			{
				if (InlayData.IsSlotUnLock(m_leftList[i].m_equipInfo, equipPoint, j) && slotArray[j] == 0)
				{
					List<CItem> itemList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
					for (int k = 0; k < itemList.Count; k++)
					{
						if (!itemList[k].IsDiamond())
						{
							continue;
						}
						FB_DiamondBase dataById = FB_DiamondBaseProvider.Instance.GetDataById(itemList[k].ItemId);
						if (dataById != null && dataById.SetType == (int)m_slotItemInfoList[0].DiamondSetType)
						{
							canInlay = true;
							break;
						}
					}
					if (!canInlay)
					{
						continue;
					}
				}
				if (canInlay)
				{
					break;
				}
			}
		}
		m_BtnOneKey.gameObject.SetActive(canInlay);
	}

	/// <summary>
	/// Acts as a toggle. While a run is active, a click breaks it. Otherwise, once the last single
	/// request has finished, a run starts at the selected row and slot 0.
	/// </summary>
	private void OnClickOnKeyInlay(GameObject go)
	{
		if (m_OneKeyLeftIndex > -1)
		{
			EndOneKey(isBreak: true);
		}
		else
		{
			if (!m_SingleOpOver)
			{
				return;
			}
			m_OneKeyLeftIndex = m_leftSelectItem.Index;
			m_OneKeyLeftIndexEnd = m_OneKeyLeftIndex;
			m_OneKeySlotIndex = 0;
			DoOneKey();
		}
	}

	/// <summary>
	/// Advances the cursor slot by slot and row by row, wrapping to row 0, and sends at most one
	/// request per call. The cursor moves past the sent slot before the break, so the call from the
	/// next finished animation continues from there. Example: with 3 rows starting at row 1, rows
	/// 1, 2 and 0 are visited, and the wrap back to 1 ends the run.
	/// </summary>
	private void DoOneKey()
	{
		while (m_OneKeyLeftIndex >= 0 && m_OneKeyLeftIndexEnd >= 0 && m_OneKeySlotIndex >= 0)
		{
			int key = m_inlayData.AdjustEquipPoint(m_leftList[m_OneKeyLeftIndex].m_equipInfo);
			FB_DiamondSet diamondSet = FB_DiamondSetProvider.Instance.GetDataById(key);
			List<int> slotArray = m_inlayData.m_Data[key].SlotArray;
			List<CItem> itemList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
			bool hasDiamond = false;
			for (int i = 0; i < itemList.Count; i++)
			{
				if (!itemList[i].IsDiamond())
				{
					continue;
				}
				FB_DiamondBase diamondBase = FB_DiamondBaseProvider.Instance.GetDataById(itemList[i].ItemId);
				if (diamondBase != null && diamondBase.SetType == diamondSet.GetSlotTypeList(m_OneKeySlotIndex))
				{
					hasDiamond = true;
					break;
				}
			}
			bool isSent = false;
			// A slot qualifies only if it is unlocked, empty, and the backpack has a diamond of
			// that slot's own type. The diamond sent is the first row of the refreshed right list.
			if (InlayData.IsSlotUnLock(m_leftList[m_OneKeyLeftIndex].m_equipInfo, key, m_OneKeySlotIndex) && slotArray[m_OneKeySlotIndex] == 0 && hasDiamond)
			{
				if (m_OneKeyLeftIndex != m_leftSelectItem.Index)
				{
					SelectLeftTable(m_leftList[m_OneKeyLeftIndex].gameObject);
				}
				DiamondTableItem diamondTableItem = CheckAndAddComp<DiamondTableItem>(rightDiamondList.transform.GetChild(0).gameObject);
				m_SingleOpOver = false;
				NetworkSystem.Instance.SendMessage(new CG_DiamondInlay_Ask
				{
					equipPoint = key,
					slotIndex = m_OneKeySlotIndex,
					diamondId = diamondTableItem.DiamondId,
					isReplace = false,
					diamondGuid = diamondTableItem.item_diamond.ItemGuid
				});
				m_BtnLabel.text = StrDictionary.GetClientDictionaryString(70100001);
				isSent = true;
			}
			if (m_OneKeySlotIndex < slotArray.Count - 1)
			{
				m_OneKeySlotIndex++;
			}
			else
			{
				m_OneKeySlotIndex = 0;
				m_OneKeyLeftIndex = ((m_OneKeyLeftIndex != m_leftList.Count - 1) ? (m_OneKeyLeftIndex + 1) : 0);
				if (m_OneKeyLeftIndex == m_OneKeyLeftIndexEnd)
				{
					EndOneKey(isBreak: false);
					break;
				}
			}
			if (isSent)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Resets all cursors to -1. A break restores the button label and leaves the button shown; a
	/// normal finish hides the button.
	/// </summary>
	private void EndOneKey(bool isBreak)
	{
		m_OneKeySlotIndex = -1;
		m_OneKeyLeftIndex = -1;
		m_OneKeyLeftIndexEnd = -1;
		if (isBreak)
		{
			m_BtnLabel.text = StrDictionary.GetClientDictionaryString(70100000);
		}
		else
		{
			m_BtnOneKey.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Uses the first Type 16 gift met while iterating the provider's data. The label reflects
	/// whether the mission value is above 0. The button shows only when the server level lies
	/// within WorldLv 0 and 1, both ends included.
	/// </summary>
	private void CheckPrivilege()
	{
		FB_IapGift2 fB_IapGift = null;
		foreach (KeyValuePair<int, FB_IapGift2> datum in FB_IapGift2Provider.Instance.GetData())
		{
			if (datum.Value.Type == 16)
			{
				fB_IapGift = datum.Value;
				break;
			}
		}
		if (fB_IapGift == null)
		{
			return;
		}
		FB_RMB dataById = FB_RMBProvider.Instance.GetDataById(fB_IapGift.GetRmbIdList(0));
		if (dataById != null)
		{
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.MDId);
			m_PrivilegeStateLabel.text = ((missionDataById > 0) ? StrDictionary.GetClientDictionaryString(40000032) : StrDictionary.GetClientDictionaryString(40000031));
			int serverLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
			bool active = serverLevel >= fB_IapGift.GetWorldLvList(0) && serverLevel <= fB_IapGift.GetWorldLvList(1);
			GetAttrList().m_lstUIButton[2].gameObject.SetActive(active);
		}
	}

	private void OnClickPrivilege()
	{
		// Caches the UI info for UI 824 before showing it.
		UIManager.AddCacheUIInfoToUI(824, 4);
		UIManager.ShowUI(824);
	}
}
