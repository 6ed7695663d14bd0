/*
 * Shows a popup list of the bag items that can be put into one slot of the compound panel.
 * GetEquipList filters the bag by the panel's compound type ID, star count and quality, leaves out
 * items already placed in a slot, and sorts the rest by Id, highest first. Init builds one
 * PetEquipTableItem row per result. Clicking a row puts its item into the target PetEquipItemInfo,
 * refreshes the parent panel and closes this UI.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class PetSelectEquipListPanel : ComponentBase
{
	public UIScrollView m_scrollView;

	public UIGrid m_grid;

	public GameObject m_prfbTableItem;

	private CItemContainer m_backPack = null;

	private UISprite m_BG;

	private GameObject itemRoot01;

	private UILabel m_TittleLab;

	public CItem m_equipInfo;

	private PetEquipItemInfo m_equipItemInfo;

	private PetEquipCompoundPanel m_parentPanel;

	private PetEquipTableItem m_currentTableItem;

	/// <summary>
	/// This is read through the game manager on every access, so each loop step below sees the
	/// current bag data.
	/// </summary>
	private static ShenShouData ShenShouData => GameManager.gameManager.PlayerDataPool.ShenShouData;

	public override void Awake()
	{
		SetAttributes();
	}

	private void SetAttributes()
	{
		AttributeList attrList = GetAttrList();
		m_scrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
		m_grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
		// Index 5 of the attribute list is the close button, and index 6 is hidden. The background
		// height is fixed at 390.
		m_prfbTableItem = attrList.m_lstGameObj[8];
		m_BG = attrList.m_lstSprite[0];
		attrList.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
		// Makes sure the row template carries a PetEquipTableItem before any rows are built from
		// it.
		CheckAndAddComp<PetEquipTableItem>(m_prfbTableItem);
		attrList.m_lstGameObj[6].SetActive(value: false);
		m_BG.height = 390;
		m_TittleLab = attrList.m_lstLabel[0];
		m_TittleLab.text = StrDictionary.GetClientDictionaryString(2003073);
		// The node is created only once and is then passed to the grid's hide and get-child calls
		// in Init.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
	}

	public void CloseBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIManager.CloseUI(482);
	}

	/// <summary>
	/// There is one star/quality pair for each compound type: 501 needs 2 stars and quality 5, 502
	/// needs 3 and 5, 503 needs 3 and 6, 504 needs 4 and 6. Any other type ID gives an empty list.
	/// Null bag entries and items with no config row are skipped.
	/// </summary>
	public static List<SMDShenShouItem> GetEquipList(PetEquipCompoundPanel vCompoundPanel, bool bExlusiveBindEquip)
	{
		List<SMDShenShouItem> list = new List<SMDShenShouItem>();
		// The compound type must be non-null, because its ID is read on every pass through the
		// loop.
		FB_ItemCompoundType equipCompoundType = vCompoundPanel.GetEquipCompoundType();
		for (int i = 0; i < ShenShouData.ShenShouBagList.Count; i++)
		{
			if (ShenShouData.ShenShouBagList[i] == null)
			{
				continue;
			}
			FB_ShenShouEquipBase dataById = FB_ShenShouEquipBaseProvider.Instance.GetDataById(ShenShouData.ShenShouBagList[i].Id);
			if (dataById != null)
			{
				if (equipCompoundType.ID == 501 && ShenShouData.ShenShouBagList[i].StarCount == 2 && dataById.Quality == 5)
				{
					CheckAddEquip(list, vCompoundPanel, ShenShouData.ShenShouBagList[i], bExlusiveBindEquip);
				}
				if (equipCompoundType.ID == 502 && ShenShouData.ShenShouBagList[i].StarCount == 3 && dataById.Quality == 5)
				{
					CheckAddEquip(list, vCompoundPanel, ShenShouData.ShenShouBagList[i], bExlusiveBindEquip);
				}
				if (equipCompoundType.ID == 503 && ShenShouData.ShenShouBagList[i].StarCount == 3 && dataById.Quality == 6)
				{
					CheckAddEquip(list, vCompoundPanel, ShenShouData.ShenShouBagList[i], bExlusiveBindEquip);
				}
				if (equipCompoundType.ID == 504 && ShenShouData.ShenShouBagList[i].StarCount == 4 && dataById.Quality == 6)
				{
					CheckAddEquip(list, vCompoundPanel, ShenShouData.ShenShouBagList[i], bExlusiveBindEquip);
				}
			}
		}
		// The comparison y.Id - x.Id sorts in descending order: Ids 3, 9 and 5 come out as 9, 5,
		// 3.
		list.Sort((SMDShenShouItem x, SMDShenShouItem y) => y.Id - x.Id);
		return list;
	}

	private static void CheckAddEquip(List<SMDShenShouItem> lst, PetEquipCompoundPanel vParent, SMDShenShouItem vCItem, bool bExlusiveBindEquip)
	{
		// Items that the parent reports as already placed in a slot are left out, so one item
		// cannot fill two slots.
		if (!vParent.IsThisEquipInSlot(vCItem))
		{
			lst.Add(vCItem);
		}
	}

	/// <summary>
	/// Init must run after Awake, which binds m_grid and itemRoot01. For example, with three
	/// eligible items three rows are fetched, activated and filled.
	/// </summary>
	public void Init(PetEquipCompoundPanel vParent, PetEquipItemInfo vEquipItemInfo)
	{
		m_parentPanel = vParent;
		m_equipItemInfo = vEquipItemInfo;
		m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
		List<SMDShenShouItem> equipList = GetEquipList(vParent, bExlusiveBindEquip: false);
		// Existing rows are hidden first, so rows left over from a longer earlier list do not stay
		// visible.
		NGUITools.HideChildren(m_grid, itemRoot01);
		for (int i = 0; i < equipList.Count; i++)
		{
			GameObject child = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbTableItem);
			child.SetActive(value: true);
			PetEquipTableItem petEquipTableItem = CheckAndAddComp<PetEquipTableItem>(child);
			if (petEquipTableItem != null)
			{
				petEquipTableItem.Selected = false;
				// Assigning onClick replaces the handler, so a reused row calls TableItemOnClick
				// only once.
				UIEventListener.Get(child).onClick = TableItemOnClick;
				petEquipTableItem.Init(equipList[i]);
			}
		}
		// The grid is repositioned after the rows are activated, so the layout matches this list,
		// and the scroll view then returns to its start.
		m_grid.Reposition();
		m_scrollView.ResetPosition();
		// An empty list shows a tip, but the panel stays open.
		if (equipList.Count == 0)
		{
			MessageTipManager.ShowTips(1565);
		}
		equipList.Clear();
		equipList = null;
	}

	private void TableItemOnClick(GameObject vGo)
	{
		if (vGo == null)
		{
			return;
		}
		PetEquipTableItem petEquipTableItem = CheckAndAddComp<PetEquipTableItem>(vGo);
		if (petEquipTableItem != null)
		{
			m_currentTableItem = petEquipTableItem;
			ConfirmPutIn();
		}
	}

	private void ConfirmPutIn()
	{
		// The clicked row's item is put into the slot chosen in Init. The parent's rate and
		// breathing are then refreshed before this panel closes.
		m_equipItemInfo.SetSate(PetEquipItemInfo.EState.Item, m_currentTableItem.m_equipInfo);
		m_parentPanel.UpdateRate();
		m_parentPanel.SyncAllBreathing();
		CloseBtnOnClick();
	}

	private void CanelPutIn()
	{
		CloseBtnOnClick();
	}
}
