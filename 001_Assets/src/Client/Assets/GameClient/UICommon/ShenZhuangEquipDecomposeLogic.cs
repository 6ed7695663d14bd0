/*
 * Lets the player pick equipment from the backpack to break down, and sends the chosen item GUIDs
 * to the server. Awake wires widgets from an AttributeList by index, creates the lists, binds the
 * buttons and then calls Start, which fills the item grid and reads the tier filter from config.
 * The filtered, sorted m_ShowEquipList drives the grid. The selection is held in two parallel
 * lists: items, used to total the yield, and GUIDs, used to mark cells and build the request.
 * Choosing a filter tier runs UpdateView, which clears the selection before rebuilding the grid.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class ShenZhuangEquipDecomposeLogic : ComponentBase
{
	private UIScrollView m_Scroll_EquipList;

	private UIGrid m_Grid_EquipList;

	private UIScrollView m_Scroll_FliterList;

	private UIGrid m_Grid_FliterList;

	private GameObject itemRoot01;

	/// <summary>
	/// Maps a tier level to a client dictionary string id for its filter label; InitFliter fills it
	/// from config 40001.
	/// </summary>
	private Dictionary<int, int> m_FliterLvnameStrs;

	/// <summary>
	/// Bit number for show type 2003, passed to every UIItemCtrl.ChangeItem call so grid cells
	/// render the same way.
	/// </summary>
	private int m_EquipItemCtrlBitNum;

	/// <summary>
	/// Kept in step with m_DecomposeGuidList by OnSelectItem and Btn_All_OnClick; UpdateSelectMoney
	/// sums FenJieCount over this list.
	/// </summary>
	private List<CItem> m_DecomposeList;

	private List<CItem> m_ShowEquipList;

	/// <summary>
	/// GUIDs of the selected items; used to re-mark cells after a rebuild and sent as the decompose
	/// request.
	/// </summary>
	private List<long> m_DecomposeGuidList;

	private int m_Exp;

	private const int BAGCOUNT = 60;

	/// <summary>
	/// 0 shows every tier; any other value shows only equipment whose JieLvl is at or below it.
	/// </summary>
	private int CurSelectJieLv;

	private bool CurIsSelectAll;

	private int CurSelectPreExp;

	private GameObject m_Panel_ItemScroll;

	private GameObject m_Panel_ItemList;

	private GameObject m_Panel_Fliter;

	private GameObject m_Item_FliterItem;

	private GameObject m_Panel_FliterScroll;

	private GameObject m_Panel_FliterList;

	private GameObject m_Obj_FliterArrowClosed;

	private GameObject m_Obj_FliterArrowOpened;

	private GameObject m_Obj_AllTrue;

	private GameObject m_Obj_UICommonTitle7;

	private GameObject m_Obj_EffectPoint;

	private GameObject m_SquareItemBig;

	private UILabel m_Lb_Fliter;

	private UILabel m_Lb_AddExp;

	private UIButton m_Btn_FliterClose;

	private UIButton m_Btn_Fliter;

	private UIButton m_Btn_All;

	private UIButton m_Btn_Decompose;

	private UIButton m_Btn_Close;

	private CItemContainer m_BackPack
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.BackPack;
        }
    }

	/// <summary>
	/// InitAttributes must run first, because InitData calls GetComponent on the panels it assigns
	/// and BindEvents needs its buttons; Start is then called directly, so the grid is built during
	/// Awake.
	/// </summary>
	public override void Awake()
	{
		InitAttributes();
		InitData();
		BindEvents();
		OnEnable();
		Start();
	}

	private void InitData()
	{
		// Computed once and reused for every cell refresh.
		m_EquipItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(2003);
		m_Scroll_EquipList = m_Panel_ItemScroll.GetComponent<UIScrollView>();
		m_Grid_EquipList = m_Panel_ItemList.GetComponent<UIGrid>();
		m_Scroll_FliterList = m_Panel_FliterScroll.GetComponent<UIScrollView>();
		m_Grid_FliterList = m_Panel_FliterList.GetComponent<UIGrid>();
		m_DecomposeList = new List<CItem>();
		m_ShowEquipList = new List<CItem>();
		m_DecomposeGuidList = new List<long>();
		m_FliterLvnameStrs = new Dictionary<int, int>();
		// itemRoot01 is passed to the NGUITools helpers that hide and reuse grid cells, and
		// OnDestroy destroys its children.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		CurSelectJieLv = 0;
	}

	private void Start()
	{
		// The filter label is set in InitFliter, after the tier map is filled, because
		// UpdateFliterShowValue reads that map.
		UpdateView();
		InitFliter();
	}

	private void UpdateView()
	{
		SetDecomposeBag();
		GetShowEquipList();
		UpdateEquipList();
	}

	private void InitFliter()
	{
		// StringParam holds entries separated by '#', each "tier_stringId"; for example
		// "3_100#5_200" yields {3:100, 5:200}. A repeated tier keeps its first entry, an entry
		// with no '_' adds nothing, and a non-numeric part makes int.Parse throw.
		FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(40001);
		string[] fliterEntries = dataById.StringParam.Split('#');
		for (int i = 0; i < fliterEntries.Length; i++)
		{
			string[] entryParts = fliterEntries[i].Split('_');
			int jieLv = 0;
			if (entryParts.Length != 0)
			{
				jieLv = int.Parse(entryParts[0]);
				if (!m_FliterLvnameStrs.ContainsKey(jieLv) && entryParts.Length > 1)
				{
					m_FliterLvnameStrs.Add(jieLv, int.Parse(entryParts[1]));
				}
			}
		}
		UIChecker.SetActive(m_Obj_FliterArrowClosed, true);
		UIChecker.SetActive(m_Obj_FliterArrowOpened, false);
		UpdateFliterShowValue();
	}

	private void UpdateFliterShowValue()
	{
		// If the selected tier has no entry, the label keeps its previous text.
		if (m_FliterLvnameStrs.ContainsKey(CurSelectJieLv))
		{
			m_Lb_Fliter.text = StrDictionary.GetClientDictionaryString(m_FliterLvnameStrs[CurSelectJieLv]);
		}
	}

	private void InitFliterListItem()
	{
		// Rows are built only once and reused each time the filter panel opens.
		if (m_Grid_FliterList.transform.childCount > 0)
		{
			return;
		}
		List<int> jieLvList = new List<int>(m_FliterLvnameStrs.Keys);
		jieLvList.Sort();
		// Walks the sorted tiers backwards, so the highest tier appears on top; keys {0,3,5} give
		// rows 5, 3, 0. Each row's name holds its tier for OnFliterItemClick to parse.
		for (int index = jieLvList.Count - 1; index >= 0; index--)
		{
			GameObject filterItemGo = NGUITools.AddChild(m_Grid_FliterList.gameObject, m_Item_FliterItem);
			string clientDictionaryString = StrDictionary.GetClientDictionaryString(m_FliterLvnameStrs[jieLvList[index]]);
			filterItemGo.name = jieLvList[index].ToString();
			filterItemGo.transform.GetChild(0).GetComponent<UILabel>().text = clientDictionaryString;
			UIEventListener.Get(filterItemGo).onClick = OnFliterItemClick;
			UIChecker.SetActive(filterItemGo, true);
		}
		m_Grid_FliterList.Reposition();
		m_Scroll_FliterList.ResetPosition();
	}

	private void OnFliterItemClick(GameObject go)
	{
		int jieLv = 0;
		if (!int.TryParse(go.name, out jieLv))
		{
			return;
		}
		CurSelectJieLv = jieLv;
		// UpdateView clears the selection, so UpdateSelectMoney then shows 0 and disables the
		// decompose button.
		UpdateView();
		UpdateSelectMoney();
		Btn_FliterClose_OnClick();
		UpdateFliterShowValue();
	}

	private void SetDecomposeBag()
	{
		// Resets the All toggle and both selection lists together, so they stay in step.
		SetIsSelectAll(false);
		m_DecomposeList.Clear();
		m_DecomposeGuidList.Clear();
		CurSelectPreExp = 0;
	}

	private void GetShowEquipList()
	{
		m_ShowEquipList.Clear();
		List<CItem> equipList = new List<CItem>();
		equipList.AddRange(GetBagListNoOrder());
		equipList.Sort(CompareBagUnit);
		m_ShowEquipList = equipList;
	}

	private List<CItem> GetBagListNoOrder()
	{
		List<CItem> equipList = new List<CItem>();
		List<CItem> itemList = m_BackPack.ItemList;
		int count = itemList.Count;
		for (int i = 0; i < count; i++)
		{
			FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(itemList[i].ItemId);
			if (dataById != null && !dataById.IsShenZhuang && itemList[i].IsShenZhuangStrengthenEquip() && (CurSelectJieLv == 0 || CurSelectJieLv >= dataById.JieLvl))
			{
				equipList.Add(itemList[i]);
			}
		}
		return equipList;
	}

	/// <summary>
	/// Items without equip data sort after others. The rest sort by ascending JieLvl, then by
	/// descending Component: tier 2 precedes tier 4, and among equal tiers Component 3 precedes
	/// Component 1.
	/// </summary>
	private int CompareBagUnit(CItem x, CItem y)
	{
		FB_EquipAttr xEquipAttr = FB_EquipAttrProvider.Instance.GetDataById(x.ItemId);
		if (xEquipAttr == null)
		{
			return 1;
		}
		FB_EquipAttr yEquipAttr = FB_EquipAttrProvider.Instance.GetDataById(y.ItemId);
		if (yEquipAttr == null)
		{
			return -1;
		}
		if (xEquipAttr.JieLvl != yEquipAttr.JieLvl)
		{
			return xEquipAttr.JieLvl - yEquipAttr.JieLvl;
		}
		if (xEquipAttr.Component != yEquipAttr.Component)
		{
			return yEquipAttr.Component - xEquipAttr.Component;
		}
		return 0;
	}

	private void UpdateEquipList()
	{
		List<CItem> showEquipList = m_ShowEquipList;
		// Hides the existing cells first, so cells left over from a longer earlier list do not
		// stay visible.
		NGUITools.HideChildren(m_Grid_EquipList, itemRoot01, 0);
		int count = showEquipList.Count;
		int shownCount = 0;
		// Fills exactly 60 cells. Items past the sixtieth are not shown, and cells past the item
		// count are cleared with ChangeItem(null). Cells whose GUID is still in the selection are
		// marked again.
		for (int i = 0; i < 60; i++)
		{
			GameObject child = NGUITools.GetChild(m_Panel_ItemList, itemRoot01, m_SquareItemBig);
			UIItemCtrl uIItemCtrl = this.CheckAndAddComp<UIItemCtrl>(child);
			if (i < count)
			{
				uIItemCtrl.ChangeItem(showEquipList[i], m_EquipItemCtrlBitNum);
				UIEventListener.Get(child).onClick = OnSelectItem;
				if (m_DecomposeGuidList.Contains(showEquipList[i].ItemGuid))
				{
					uIItemCtrl.SetSelect(true);
				}
			}
			else
			{
				uIItemCtrl.ChangeItem(null);
			}
			shownCount++;
		}
		// Any grid children beyond the 60 cells used are deactivated.
		if (shownCount < m_Grid_EquipList.transform.childCount)
		{
			for (int j = shownCount; j < m_Grid_EquipList.transform.childCount; j++)
			{
				UIChecker.SetActive(m_Grid_EquipList.transform.GetChild(j).gameObject, false);
			}
		}
		m_Grid_EquipList.Reposition();
		m_Scroll_EquipList.ResetPosition();
	}

	/// <summary>
	/// Syncs each active cell's highlight with m_DecomposeGuidList, skipping cells with no item or
	/// a negative GUID.
	/// </summary>
	private void UpdateAllEquipSelectState()
	{
		for (int i = 0; i < m_Grid_EquipList.transform.childCount; i++)
		{
			GameObject equipItemGo = m_Grid_EquipList.transform.GetChild(i).gameObject;
			if (!equipItemGo.activeSelf)
			{
				continue;
			}
			UIItemCtrl uIItemCtrl = this.CheckAndAddComp<UIItemCtrl>(equipItemGo);
			if (!(uIItemCtrl == null) && uIItemCtrl.Item != null && uIItemCtrl.Item.ItemGuid >= 0)
			{
				if (m_DecomposeGuidList.Contains(uIItemCtrl.Item.ItemGuid))
				{
					uIItemCtrl.SetSelect(true);
				}
				else
				{
					uIItemCtrl.SetSelect(false);
				}
			}
		}
	}

	private void OnSelectItem(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIItemCtrl uIItemCtrl = this.CheckAndAddComp<UIItemCtrl>(go);
		// Empty cells and items with a negative GUID cannot be selected.
		if (uIItemCtrl == null || uIItemCtrl.Item == null || uIItemCtrl.Item.ItemGuid < 0)
		{
			return;
		}
		// Toggles the item, adding it to or removing it from both lists so they stay paired.
		if (uIItemCtrl.IsSelect)
		{
			m_DecomposeGuidList.Remove(uIItemCtrl.Item.ItemGuid);
			m_DecomposeList.Remove(uIItemCtrl.Item);
			uIItemCtrl.SetSelect(false);
		}
		else
		{
			if (!m_DecomposeGuidList.Contains(uIItemCtrl.Item.ItemGuid))
			{
				m_DecomposeGuidList.Add(uIItemCtrl.Item.ItemGuid);
			}
			if (!m_DecomposeList.Contains(uIItemCtrl.Item))
			{
				m_DecomposeList.Add(uIItemCtrl.Item);
			}
			uIItemCtrl.SetSelect(true);
		}
		// The All check mark shows once the selection count reaches the shown count; an empty
		// shown list (0 >= 0) also shows it.
		bool isAllSelected = m_DecomposeGuidList.Count >= m_ShowEquipList.Count;
		UIChecker.SetActive(m_Obj_AllTrue, isAllSelected);
		UpdateSelectMoney();
	}

	private void UpdateSelectMoney()
	{
		// Sums FenJieCount over the selected items that have equip data; the decompose button is
		// enabled only when this total is positive.
		int fenJieTotal = 0;
		for (int i = 0; i < m_DecomposeList.Count; i++)
		{
			CItem cItem = m_DecomposeList[i];
			FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(cItem.ItemId);
			if (dataById != null)
			{
				fenJieTotal += dataById.FenJieCount;
			}
		}
		m_Lb_AddExp.text = GetMoneyBigCount(fenJieTotal);
		m_Btn_Decompose.isEnabled = fenJieTotal > 0;
	}

	/// <summary>
	/// Scales large amounts with unit strings, using integer division that truncates. Amounts of
	/// 10^16, 10^12 or 10^8 and up are divided by that power. From 1,000,000 up they are divided by
	/// 10,000, so 2,500,000 gives "250" plus string 1663033. Smaller or negative amounts print as
	/// is.
	/// </summary>
	public static string GetMoneyBigCount(long nMoney)
	{
		if (nMoney / 10000000000000000L > 0)
		{
			nMoney /= 10000000000000000L;
			return nMoney + StrDictionary.GetClientDictionaryString(1663030);
		}
		if (nMoney / 1000000000000L > 0)
		{
			nMoney /= 1000000000000L;
			return nMoney + StrDictionary.GetClientDictionaryString(1663031);
		}
		if (nMoney / 100000000 > 0)
		{
			nMoney /= 100000000;
			return nMoney + StrDictionary.GetClientDictionaryString(1663032);
		}
		if (nMoney / 1000000 > 0)
		{
			nMoney /= 10000;
			return nMoney + StrDictionary.GetClientDictionaryString(1663033);
		}
		return nMoney.ToString();
	}

	private void SetIsSelectAll(bool bIsSelect)
	{
		CurIsSelectAll = bIsSelect;
		UIChecker.SetActive(m_Obj_AllTrue.gameObject, CurIsSelectAll);
	}

	public override void OnDestroy()
	{
		// Destroys the pooled cells before the widget references are cleared.
		NGUITools.DestroyChildren(itemRoot01.transform);
		itemRoot01 = null;
		PartMemberDispose();
		OnDisable();
	}

	public override void OnEnable()
	{
	}

	public override void OnDisable()
	{
	}

	private void Btn_FliterClose_OnClick()
	{
		UIChecker.SetActive(m_Panel_Fliter, false);
	}

	private void Btn_Fliter_OnClick()
	{
		// Builds the filter rows lazily, on the first opening.
		if (m_Grid_FliterList.transform.childCount == 0)
		{
			InitFliterListItem();
		}
		UIChecker.SetActive(m_Panel_Fliter, true);
	}

	private void Btn_All_OnClick()
	{
		// A second press clears the whole selection. The first press adds every shown item with a
		// non-negative GUID, including items beyond the 60 visible cells.
		if (CurIsSelectAll)
		{
			SetDecomposeBag();
		}
		else
		{
			SetIsSelectAll(true);
			for (int i = 0; i < m_ShowEquipList.Count; i++)
			{
				CItem cItem = m_ShowEquipList[i];
				if (cItem.ItemGuid >= 0)
				{
					if (!m_DecomposeGuidList.Contains(cItem.ItemGuid))
					{
						m_DecomposeGuidList.Add(cItem.ItemGuid);
					}
					if (!m_DecomposeList.Contains(cItem))
					{
						m_DecomposeList.Add(cItem);
					}
				}
			}
		}
		UpdateAllEquipSelectState();
		UpdateSelectMoney();
	}

	private void Btn_Decompose_OnClick()
	{
		// With nothing selected, shows tip 7230 and sends nothing.
		if (m_DecomposeGuidList.Count == 0)
		{
			MessageTipManager.ShowTips(7230);
			return;
		}
		CG_EquipFenJie_Ask cG_EquipFenJie_Ask = new CG_EquipFenJie_Ask();
		cG_EquipFenJie_Ask.FenJieList.AddRange(m_DecomposeGuidList);
		NetworkSystem.Instance.SendMessage(cG_EquipFenJie_Ask);
		// Closes the panel straight after sending, without waiting for a reply.
		Btn_Close_OnClick();
	}

	private void Btn_Close_OnClick()
	{
		UIManager.CloseUI(EResUI.ShenZhuangEquipDecompose);
	}

	private void InitAttributes()
	{
		// Indices must match the order of the widgets in the prefab's AttributeList; a reordered
		// prefab assigns the wrong widgets.
		AttributeList attrList = base.transform.GetComponent<AttributeList>();
		m_Panel_ItemScroll = attrList.m_lstGameObj[0];
		m_Panel_ItemList = attrList.m_lstGameObj[1];
		m_Panel_Fliter = attrList.m_lstGameObj[2];
		m_Item_FliterItem = attrList.m_lstGameObj[3];
		m_Panel_FliterScroll = attrList.m_lstGameObj[4];
		m_Panel_FliterList = attrList.m_lstGameObj[5];
		m_Obj_FliterArrowClosed = attrList.m_lstGameObj[6];
		m_Obj_FliterArrowOpened = attrList.m_lstGameObj[7];
		m_Obj_AllTrue = attrList.m_lstGameObj[8];
		m_Obj_UICommonTitle7 = attrList.m_lstGameObj[9];
		m_Obj_EffectPoint = attrList.m_lstGameObj[10];
		m_SquareItemBig = attrList.m_lstGameObj[11];
		m_Lb_Fliter = attrList.m_lstLabel[0];
		m_Lb_AddExp = attrList.m_lstLabel[1];
		m_Btn_FliterClose = attrList.m_lstUIButton[0];
		m_Btn_Fliter = attrList.m_lstUIButton[1];
		m_Btn_All = attrList.m_lstUIButton[2];
		m_Btn_Decompose = attrList.m_lstUIButton[3];
		m_Btn_Close = attrList.m_lstUIButton[4];
	}

	private void BindEvents()
	{
		// Each button calls its handler through an EventDelegate wrapper.
		m_Btn_FliterClose.onClick.Add(new EventDelegate(delegate
		{
			Btn_FliterClose_OnClick();
		}));
		m_Btn_Fliter.onClick.Add(new EventDelegate(delegate
		{
			Btn_Fliter_OnClick();
		}));
		m_Btn_All.onClick.Add(new EventDelegate(delegate
		{
			Btn_All_OnClick();
		}));
		m_Btn_Decompose.onClick.Add(new EventDelegate(delegate
		{
			Btn_Decompose_OnClick();
		}));
		m_Btn_Close.onClick.Add(new EventDelegate(delegate
		{
			Btn_Close_OnClick();
		}));
	}

	private void PartMemberDispose()
	{
		// Clears the widget references after OnDestroy has used itemRoot01.
		m_Panel_ItemScroll = null;
		m_Panel_ItemList = null;
		m_Panel_Fliter = null;
		m_Item_FliterItem = null;
		m_Panel_FliterScroll = null;
		m_Panel_FliterList = null;
		m_Obj_FliterArrowClosed = null;
		m_Obj_FliterArrowOpened = null;
		m_Obj_AllTrue = null;
		m_Obj_UICommonTitle7 = null;
		m_Obj_EffectPoint = null;
		m_SquareItemBig = null;
		m_Lb_Fliter = null;
		m_Lb_AddExp = null;
		m_Btn_FliterClose = null;
		m_Btn_Fliter = null;
		m_Btn_All = null;
		m_Btn_Decompose = null;
		m_Btn_Close = null;
	}
}
