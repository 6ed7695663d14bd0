/*
 * Runs an equipment crafting panel: a two-level menu on the left lists compound categories and
 * their tiers, and the right side shows the target item, up to five material slots, a material
 * counter, a success rate and a craft button. Init copies the category lists, optionally filters
 * them by the player's MenPai, builds the menu and auto-selects a row, steered by the static
 * EquipJumpParam or by ItemJumpParam. Picking a tier opens a grid of candidate targets or goes
 * straight to the compound view, where SetRightInfo resets slots, material and rate. The craft
 * button checks slot counts and bind state, may ask for confirmation, then sends one of three
 * requests whose results arrive through events registered in OnEnable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Games.Item;
using hotfix.FB;
using Shark;
using UnityEngine;

public class RoleShenZhuangHeChengPanel : ComponentBase
{
	/// <summary>
	/// Binds the widgets, reads the two display bit masks and caches both scroll views' starting
	/// positions so later SpringPanel calls can snap back to them. OnEnable is then called directly
	/// so the result and material events are registered as soon as the panel wakes.
	/// </summary>
	public override void Awake()
	{
		SetAttributes();
		equipLeftItemBitNum = Utils.GetBitNumOfItemShowTypeList(1601);
		equipItemBitNum = Utils.GetBitNumOfItemShowTypeList(1604);
		m_orgScrollViewPos = m_newScrollView.transform.localPosition;
		equipPointSVPos = m_equipPointScrollView.transform.localPosition;
		OnEnable();
	}

	/// <summary>
	/// Maps the prefab's attribute list to fields by fixed index, so the order of that list is the
	/// contract: moving an entry in the prefab silently binds the wrong widget here. It also wires
	/// the compound, one-key and MenPai-filter buttons and attaches row behaviours to the three row
	/// prefabs.
	/// </summary>
	private void SetAttributes()
	{
		AttributeList attrList = GetAttrList();
		m_successfulLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();
		m_leftItemCtrl_1 = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1], true);
		m_tgtItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[2], true);
		m_leftLock_1 = attrList.m_lstGameObj[3];
		m_prfbMainTableItem = attrList.m_lstGameObj[6];
		m_prfbSubTableItem = attrList.m_lstGameObj[7];
		m_effectContainer = attrList.m_lstGameObj[8];
		m_bottomInfoContainer = attrList.m_lstGameObj[9];
		m_compoundPanel = attrList.m_lstGameObj[10];
		m_emptyPanel = attrList.m_lstGameObj[11];
		m_selectEquipPointPanel = attrList.m_lstGameObj[12];
		m_prfbEquipPointTableItem = attrList.m_lstGameObj[14];
		m_equipPointScrollView = attrList.m_lstGameObj[15].GetComponent<UIScrollView>();
		m_equipPointGrid = attrList.m_lstGameObj[16].GetComponent<UIGrid>();
		m_equipItemInfo_1 = CheckAndAddComp<ShenZhuangHeChengItemInfo>(attrList.m_lstGameObj[17], true);
		m_equipItemInfo_2 = CheckAndAddComp<ShenZhuangHeChengItemInfo>(attrList.m_lstGameObj[18], true);
		m_equipItemInfo_3 = CheckAndAddComp<ShenZhuangHeChengItemInfo>(attrList.m_lstGameObj[19], true);
		m_equipItemInfo_4 = CheckAndAddComp<ShenZhuangHeChengItemInfo>(attrList.m_lstGameObj[20], true);
		m_equipItemInfo_5 = CheckAndAddComp<ShenZhuangHeChengItemInfo>(attrList.m_lstGameObj[21], true);
		m_newScrollView = attrList.m_lstGameObj[22].GetComponent<UIScrollView>();
		m_mainGrid = attrList.m_lstGameObj[23].GetComponent<UIGrid>();
		m_subGrid = attrList.m_lstGameObj[24].GetComponent<UIGrid>();
		attrList.m_lstGameObj[25].GetComponent<UIButton>().onClick.Add(new EventDelegate(CompoundBtnOnClick));
		attrList.m_lstGameObj[27].GetComponent<UIButton>().onClick.Add(new EventDelegate(OneKeyBtnOnClick));
		CheckAndAddComp<EquipTypeItem>(m_prfbMainTableItem, true);
		CheckAndAddComp<EquipSubTableItem>(m_prfbSubTableItem, true);
		CheckAndAddComp<EquipPointTableItem>(m_prfbEquipPointTableItem, true);
		equipTips = CheckAndAddComp<EquipTipsUILogic>(attrList.m_lstGameObj[28], true);
		targetItemName = attrList.m_lstGameObj[29].GetComponent<UILabel>();
		tipsTabel = attrList.m_lstGameObj[30].GetComponent<UITable>();
		m_effectContainer2 = attrList.m_lstGameObj[31];
		m_effectContainer3 = attrList.m_lstGameObj[32];
		m_effectContainer4 = attrList.m_lstGameObj[33];
		m_effectContainer5 = attrList.m_lstGameObj[34];
		m_effectContainer6 = attrList.m_lstGameObj[35];
		m_effectContainer7 = attrList.m_lstGameObj[36];
		m_CZEffectRoot = attrList.m_lstGameObj[37];
		m_BottomTips = attrList.m_lstGameObj[38].GetComponent<UILabel>();
		m_Tanhao = attrList.m_lstGameObj[39];
		m_ComBtnLabel = attrList.m_lstGameObj[40].GetComponent<UILabel>();
		m_ComBtnMoney = attrList.m_lstGameObj[41];
		m_ComMoneyLabel = attrList.m_lstGameObj[42].GetComponent<UILabel>();
		m_ShowMenPaiLabel = attrList.m_lstGameObj[43].GetComponent<UILabel>();
		UIManager.SetLabel(m_ShowMenPaiLabel, StrDictionary.GetClientDictionaryString(194301, new object[0]));
		m_ShowMenPaiBtn = attrList.m_lstGameObj[44];
		m_ShowMenPaiBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnIsShowMenPaiBtnClick));
		m_ShowMenPaiSure = attrList.m_lstGameObj[45];
		// Each grid gets its own holder node: itemRoot01 for the target grid, itemRoot02 for the
		// main menu, itemRoot03 for the sub menu. They are created once and passed to every
		// NGUITools.GetChild and HideChildren call on the matching grid.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot02 == null)
		{
			itemRoot02 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot03 == null)
		{
			itemRoot03 = UIManager.CreateEmptyNode(gameObject);
		}
		// Collects each distinct Component value from the whole equip attribute table.
		// CheckOtherNeedTuiJian later compares this full set with what the player has equipped or
		// carries to find slots the player owns nothing for.
		List<FB_EquipAttr> listData = FB_EquipAttrProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			if (!allComponentType.Contains(listData[i].Component))
			{
				allComponentType.Add(listData[i].Component);
			}
		}
	}

	/// <summary>
	/// Points all five slot infos back at this panel; it runs on every Init, so reassigning is
	/// harmless.
	/// </summary>
	private void BindEvents()
	{
		m_equipItemInfo_1.m_parentPanel = (m_equipItemInfo_2.m_parentPanel = (m_equipItemInfo_3.m_parentPanel = (m_equipItemInfo_4.m_parentPanel = (m_equipItemInfo_5.m_parentPanel = this))));
	}

	/// <summary>
	/// Public hook that enlarges an existing BoxCollider to 95 by 95 and routes its click to
	/// EquipItemInfoOnClick.
	/// </summary>
	public void SetBtnClick(GameObject go)
	{
		if (go.GetComponent<BoxCollider>() != null)
		{
			go.GetComponent<BoxCollider>().size = new Vector3(95f, 95f, 0f);
		}
		UIEventListener.Get(go).onClick = EquipItemInfoOnClick;
	}

	/// <summary>
	/// The clicked object is a child of the slot, so the slot info is taken from its parent. Only
	/// an Empty slot opens the picker; Lock and Item slots just play the click sound.
	/// </summary>
	private void EquipItemInfoOnClick(GameObject vGo)
	{
		if (vGo == null)
		{
			return;
		}
		ShenZhuangHeChengItemInfo shenZhuangHeChengItemInfo = CheckAndAddComp<ShenZhuangHeChengItemInfo>(vGo.transform.parent.gameObject, true);
		if (shenZhuangHeChengItemInfo == null)
		{
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (shenZhuangHeChengItemInfo.GetState() == ShenZhuangHeChengItemInfo.EState.Empty)
		{
			Singleton<TipsManager>.Instance.ShowSelectShenZhuangListTips(this, shenZhuangHeChengItemInfo);
		}
	}

	/// <summary>
	/// Compares by reference, so a different CItem instance describing the same item does not count
	/// as already placed.
	/// </summary>
	public bool IsThisEquipInSlot(CItem vCItem)
	{
		return m_equipItemInfo_1.m_CItem == vCItem || m_equipItemInfo_2.m_CItem == vCItem || m_equipItemInfo_3.m_CItem == vCItem || m_equipItemInfo_4.m_CItem == vCItem || m_equipItemInfo_5.m_CItem == vCItem;
	}

	/// <summary>
	/// Switches between the three right-hand views. SelectEquipPoint and SelectStepUpPoint share
	/// the same target grid; only SelectEquipPoint fills it here, while the step-up caller fills it
	/// itself right after.
	/// </summary>
	private void SetRightPanelState(ERightPanelState eState)
	{
		if (eState == ERightPanelState.Empty)
		{
			m_emptyPanel.SetActive(true);
			m_compoundPanel.SetActive(false);
			m_selectEquipPointPanel.SetActive(false);
			return;
		}
		if (eState == ERightPanelState.SelectEquipPoint)
		{
			m_emptyPanel.SetActive(false);
			m_compoundPanel.SetActive(false);
			m_selectEquipPointPanel.SetActive(true);
			InitEquipPointScrollView();
			return;
		}
		if (eState == ERightPanelState.Compound)
		{
			m_emptyPanel.SetActive(false);
			m_compoundPanel.SetActive(true);
			m_selectEquipPointPanel.SetActive(false);
			return;
		}
		if (eState == ERightPanelState.SelectStepUpPoint)
		{
			m_emptyPanel.SetActive(false);
			m_compoundPanel.SetActive(false);
			m_selectEquipPointPanel.SetActive(true);
		}
	}

	/// <summary>
	/// Fills the target grid for a plain ShenZhuangEquip tier, one row per entry of the category's
	/// comma-separated EquipPoint text; for example "1,2,5" gives three rows with points 1, 2 and
	/// 5. It reads m_curSubTableItem.PinJie, so a tier must already be selected, which
	/// SubTableItemOnClick guarantees by calling SetSubSelctedItem first. A non-numeric entry makes
	/// int.Parse throw.
	/// </summary>
	private void InitEquipPointScrollView()
	{
		string[] equipPoints = m_curMainTableItem.m_equipCompoundType.EquipPoint.Split(new char[]
		{
			','
		});
		// The grid is reused between refreshes: a positive difference adds that many rows, a
		// negative one hands the surplus rows to HideChildren, so afterwards the first
		// equipPoints.Length children are the ones configured below.
		int countDiff = equipPoints.Length - m_equipPointGrid.transform.childCount;
		GameObject tableItemGo = null;
		EquipPointTableItem equipPointTableItem = null;
		if (countDiff > 0)
		{
			for (int i = 0; i < countDiff; i++)
			{
				tableItemGo = NGUITools.GetChild(m_equipPointGrid.gameObject, itemRoot01, m_prfbEquipPointTableItem);
				equipPointTableItem = CheckAndAddComp<EquipPointTableItem>(tableItemGo, true);
				UIEventListener.Get(equipPointTableItem.gameObject).onClick = EquipPointTableItemOnClick;
			}
		}
		else if (countDiff < 0)
		{
			NGUITools.HideChildren(m_equipPointGrid, itemRoot01, equipPoints.Length);
		}
		for (int j = 0; j < equipPoints.Length; j++)
		{
			tableItemGo = m_equipPointGrid.GetChild(j).gameObject;
			tableItemGo.SetActive(true);
			equipPointTableItem = CheckAndAddComp<EquipPointTableItem>(tableItemGo, true);
			equipPointTableItem.EquipPoint = int.Parse(equipPoints[j]);
			UIEventListener.Get(equipPointTableItem.gameObject).onClick = EquipPointTableItemOnClick;
			equipPointTableItem.Selected = false;
			CItem cItem = new CItem();
			// The target id is built from the category, the slot point and the tier, then looked
			// up in both the common item table and the equip attr table; only rows found in the
			// equip attr table get a star count and a recommendation check.
			cItem.ItemId = MakeItemId(equipPointTableItem.EquipPoint, m_curMainTableItem.m_equipCompoundType, m_curSubTableItem.PinJie);
			equipPointTableItem.m_commonItem = FB_CommonItemProvider.Instance.GetDataById(cItem.ItemId);
			FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(cItem.ItemId);
			if (dataById != null)
			{
				cItem.StartCount = dataById.StarCount;
				equipPointTableItem.m_EquipAttr = dataById;
				equipPointTableItem.SetTuiJianActive(CheckNeedShowTuiJian(dataById, equipPointTableItem.m_commonItem));
			}
			equipPointTableItem.m_itemCtrl.ChangeItem(cItem, equipPointTableItem.m_equipItemCtrlBitNum);
			equipPointTableItem.m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			equipPointTableItem.m_itemCtrl.SetShowGetWay(false);
			// m_commonItem is used without a null check, so every generated id must exist in the
			// common item table.
			equipPointTableItem.SetName(equipPointTableItem.m_commonItem.Name);
			equipPointTableItem.m_itemCtrl.m_Combat.gameObject.SetActive(false);
		}
		m_equipPointGrid.Reposition();
		// Runs after all rows are configured because it may switch on recommendation marks that
		// the per-row check left off.
		CheckOtherNeedTuiJian();
		SpringPanel.Begin(m_equipPointScrollView.gameObject, equipPointSVPos, 1000f);
	}

	/// <summary>
	/// Returns true (show the recommendation mark) unless the player already has an item for the
	/// same Component that is at least as good. Only items with RMBAttribute of -1, quality above 3
	/// and at least 2 stars are compared; an item beats the candidate with a higher JieLvl, or
	/// equal JieLvl and higher quality, or equal quality and at least as many stars. A null common
	/// item or a different MenPai (compared by the tens digit, so 31 and 35 match) returns false.
	/// </summary>
	private bool CheckNeedShowTuiJian(FB_EquipAttr nowEquipData, FB_CommonItem commonData)
	{
		if (commonData == null)
		{
			return false;
		}
		if (commonData.MenPaiRequire / 10 != Singleton<ObjManager>.GetInstance().MainPlayer.MenPai / 10)
		{
			return false;
		}
		bool hasBetterEquip = false;
		// Equipped items are checked first; the bag loop below only keeps looking while no better
		// item has been found.
		List<CItem> equipList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
		for (int i = 0; i < equipList.Count; i++)
		{
			if (equipList[i].m_vEquipInfo != null && equipList[i].m_vItemInfo != null)
			{
				if (equipList[i].m_vEquipInfo.Component == nowEquipData.Component && equipList[i].m_vEquipInfo.RMBAttribute == -1 && equipList[i].m_vItemInfo.Quality > 3 && equipList[i].StartCount >= 2)
				{
					if (equipList[i].m_vEquipInfo.JieLvl > nowEquipData.JieLvl)
					{
						hasBetterEquip = true;
					}
					else if (nowEquipData.JieLvl == equipList[i].m_vEquipInfo.JieLvl)
					{
						if (equipList[i].GetQuality() > commonData.Quality)
						{
							hasBetterEquip = true;
						}
						else if (equipList[i].GetQuality() == commonData.Quality && equipList[i].StartCount >= nowEquipData.StarCount)
						{
							hasBetterEquip = true;
						}
					}
				}
			}
		}
		List<CItem> itemList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
		for (int j = 0; j < itemList.Count; j++)
		{
			// The bag item belongs to the player's MenPai when the third digit of its id, times
			// ten, equals MenPai; for example id 283504026 has third digit 3, giving 30.
			if (int.Parse(itemList[j].GetCommonItemTab.Id.ToString().Substring(2, 1)) * 10 == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
			{
				FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(itemList[j].ItemId);
				if (dataById != null && !hasBetterEquip && dataById.Component == nowEquipData.Component && dataById.RMBAttribute == -1 && itemList[j].GetCommonItemTab.Quality > 3 && itemList[j].StartCount >= 2)
				{
					if (itemList[j].m_vEquipInfo.JieLvl > nowEquipData.JieLvl)
					{
						hasBetterEquip = true;
					}
					else if (itemList[j].m_vEquipInfo.JieLvl == nowEquipData.JieLvl)
					{
						if (itemList[j].GetQuality() > commonData.Quality)
						{
							hasBetterEquip = true;
						}
						else if (itemList[j].GetQuality() == commonData.Quality && itemList[j].StartCount >= nowEquipData.StarCount)
						{
							hasBetterEquip = true;
						}
					}
				}
			}
		}
		return !hasBetterEquip;
	}

	/// <summary>
	/// Marks every listed target whose Component the player has neither equipped nor in the bag, so
	/// slots the player owns nothing for are always recommended. It does nothing for a category of
	/// another MenPai.
	/// </summary>
	private void CheckOtherNeedTuiJian()
	{
		if (m_curMainTableItem.m_equipCompoundType == null)
		{
			return;
		}
		if (m_curMainTableItem.m_equipCompoundType.MenPai * 10 != Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
		{
			return;
		}
		List<CItem> equipList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
		List<int> equippedComponents = new List<int>();
		for (int i = 0; i < equipList.Count; i++)
		{
			FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(equipList[i].ItemId);
			if (dataById != null)
			{
				equippedComponents.Add(dataById.Component);
			}
		}
		List<CItem> itemList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
		List<int> bagComponents = new List<int>();
		for (int j = 0; j < itemList.Count; j++)
		{
			FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(itemList[j].ItemId);
			if (dataById != null)
			{
				bagComponents.Add(dataById.Component);
			}
		}
		List<int> missingComponents = new List<int>();
		for (int k = 0; k < allComponentType.Count; k++)
		{
			if (!equippedComponents.Contains(allComponentType[k]) && !bagComponents.Contains(allComponentType[k]))
			{
				missingComponents.Add(allComponentType[k]);
			}
		}
		for (int l = 0; l < m_equipPointGrid.transform.childCount; l++)
		{
			EquipPointTableItem equipPointTableItem = CheckAndAddComp<EquipPointTableItem>(m_equipPointGrid.transform.GetChild(l).gameObject, true);
			// Reads m_EquipAttr of each row, which InitEquipPointScrollView only sets when the
			// target has equip attributes.
			if (equipPointTableItem != null && missingComponents.Contains(equipPointTableItem.m_EquipAttr.Component))
			{
				equipPointTableItem.SetTuiJianActive(true);
			}
		}
	}

	/// <summary>
	/// Builds the target id by concatenating 28, MenPai, StarNum, the slot point, the tier and
	/// Quality; the D1 and D2 specifiers are minimum widths. Example: MenPai 3, StarNum 5, point 4,
	/// tier 2, Quality 6 gives "283504026". A value of 10 or more in a D1 field widens the text and
	/// shifts every later digit.
	/// </summary>
	private int MakeItemId(int nEquipPoint, FB_EquipCompoundTypeShenZhuang vEquipCompoundType, int nPinJie)
	{
		return int.Parse(string.Format("{0}{1:D1}{2:D1}{3:D2}{4:D2}{5:D1}", new object[]
		{
			28,
			vEquipCompoundType.MenPai,
			vEquipCompoundType.StarNum,
			nEquipPoint,
			nPinJie,
			vEquipCompoundType.Quality
		}));
	}

	/// <summary>
	/// Chooses the target from a plain ShenZhuangEquip row and opens the compound view;
	/// SetRightInfo then reads m_curSubTableItem, which is already set because this grid is only
	/// shown after a tier was picked.
	/// </summary>
	private void EquipPointTableItemOnClick(GameObject vGo)
	{
		if (vGo == null)
		{
			return;
		}
		EquipPointTableItem equipPointTableItem = CheckAndAddComp<EquipPointTableItem>(vGo, true);
		m_equipPoint = equipPointTableItem.EquipPoint;
		m_targetItemId = equipPointTableItem.m_commonItem.Id;
		m_targetCommonItem = equipPointTableItem.m_commonItem;
		SetRightPanelState(ERightPanelState.Compound);
		SetRightInfo(m_targetCommonItem);
	}

	/// <summary>
	/// The level used to unlock tiers and rows on this panel is the YuanShen level, not the
	/// character level.
	/// </summary>
	private int GetPlayerLevel()
	{
		return GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel;
	}

	/// <summary>
	/// Entry point that rebuilds the whole panel; it is also re-run when the MenPai filter is
	/// toggled. Leftover effects and the pending restore coroutine are cleared first, and the
	/// effect root is shown again in case a result animation had hidden it.
	/// </summary>
	public void Init(List<FB_EquipCompoundTypeShenZhuang> data, List<FB_ItemCompoundType> _data)
	{
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME5);
		if (PlayEffectEndCor != null)
		{
			StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
		}
		m_CZEffectRoot.SetActive(true);
		m_itemCompoundTypeList = data;
		m_specialCompoundTypeList = _data;
		m_mainPlayerAttr = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr;
		m_ShowMenPaiSure.SetActive(PlayerPreferenceData.IsShowMenPai);
		// The cache lists are working copies: the MenPai filter removes entries from them, while
		// the lists kept in m_itemCompoundTypeList and m_specialCompoundTypeList stay whole, so
		// toggling the filter off and calling Init again restores every entry.
		if (data != null)
		{
			m_CacheEquipData.Clear();
			m_CacheEquipData.AddRange(data);
		}
		if (_data != null)
		{
			m_CacheSpecialData.Clear();
			m_CacheSpecialData.AddRange(_data);
		}
		FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(40003);
		if (dataById != null)
		{
			TopOpenJie = dataById.Param;
		}
		BindEvents();
		// The right side starts empty with no material shortage; it is filled only once a row is
		// auto-selected by InitScrollView.
		SetRightPanelState(ERightPanelState.Empty);
		m_bIsMaterialShortage = false;
		m_bottomInfoContainer.SetActive(false);
		m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
		m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
		InitScrollView();
		// Runs after the menu is built, so the event it may fire can select a row that already
		// exists.
		CheckSelectItem();
	}

	/// <summary>
	/// If the inlay data holds a pending item id other than the configured material id, the id is
	/// consumed (reset to -1 so it fires only once), kept in ItemJumpParam for FillSubGrid to
	/// match, and an event is fired for the second page of that item's compound type. Missing table
	/// rows stop the jump after the id has already been consumed.
	/// </summary>
	private void CheckSelectItem()
	{
		int currentItemId = -1;
		FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(40002);
		if (dataById != null)
		{
			currentItemId = dataById.Param;
		}
		if (m_inlayData.CurrentItemId != -1 && m_inlayData.CurrentItemId != currentItemId)
		{
			int inlayItemId = m_inlayData.CurrentItemId;
			m_inlayData.CurrentItemId = -1;
			ItemJumpParam = inlayItemId;
			FB_ItemCompoundBase compoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(inlayItemId);
			if (compoundBase == null)
			{
				return;
			}
			FB_ItemCompoundType compoundType = FB_ItemCompoundTypeProvider.Instance.GetDataById(compoundBase.Type);
			if (compoundType == null)
			{
				return;
			}
			CEventManager.Instance.FireEvent<int, int>(EEventType.Event_SelectSecondCompoundType, 9, compoundType.SecondPage, null);
		}
	}

	/// <summary>
	/// True when nItemId is one of the formula's required ids; a plain linear scan over
	/// RequireIDList.
	/// </summary>
	private bool IsMaterialMatch(FB_ItemCompoundBase vItemCompoundBase, int nItemId)
	{
		for (int i = 0; i < vItemCompoundBase.RequireIDListLength; i++)
		{
			if (vItemCompoundBase.GetRequireIDList(i) == nItemId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rebuilds the main menu from the two cache lists: equip categories first, then special
	/// categories, each row added only when it has at least one visible tier. Selections are
	/// cleared and both grids emptied before rebuilding, so old references never point at recycled
	/// rows.
	/// </summary>
	private void InitScrollView()
	{
		m_curMainTableItem = null;
		m_curSubTableItem = null;
		NGUITools.HideChildren(m_mainGrid, itemRoot02, 0);
		NGUITools.HideChildren(m_subGrid, itemRoot03, 0);
		SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 1000f);
		GameObject mainTableItemGo = null;
		GameObject jumpTabObj = null;
		ShenZhuangEquipTypeItem shenZhuangEquipTypeItem = null;
		// EquipJumpParam packs a jump target in decimal digits: MenPai is the value divided by
		// 10000, star count is the hundreds digit plus 5, and FillSubGrid reads the tier from the
		// last two digits. Example: 30203 gives MenPai 3, star count 7 and tier 3. Any value of 0
		// or less disables the jump.
		int jumpMenPai = (EquipJumpParam > 0) ? (EquipJumpParam / 10000) : -1;
		int jumpStarNum = (EquipJumpParam > 0) ? (EquipJumpParam % 1000 / 100 + 5) : -1;
		if (m_itemCompoundTypeList != null)
		{
			if (PlayerPreferenceData.IsShowMenPai)
			{
				SetMainItemNewList();
			}
			int count = m_CacheEquipData.Count;
			for (int i = 0; i < count; i++)
			{
				FB_EquipCompoundTypeShenZhuang fb_EquipCompoundTypeShenZhuang = m_CacheEquipData[i];
				List<int> menuItemIdList = GetMenuItemIdList(fb_EquipCompoundTypeShenZhuang);
				if (menuItemIdList != null && menuItemIdList.Count > 0)
				{
					mainTableItemGo = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot02, m_prfbMainTableItem);
					mainTableItemGo.SetActive(true);
					// The row name is its index so rows can be told apart; StepUp rows below are
					// offset by the equip count to keep names unique.
					mainTableItemGo.name = i.ToString();
					shenZhuangEquipTypeItem = CheckAndAddComp<ShenZhuangEquipTypeItem>(mainTableItemGo, true);
					shenZhuangEquipTypeItem.Index = i;
					shenZhuangEquipTypeItem.Selected = false;
					shenZhuangEquipTypeItem.SetBgState(false);
					shenZhuangEquipTypeItem.IsSingle = false;
					if (shenZhuangEquipTypeItem.IsSingle)
					{
						shenZhuangEquipTypeItem.m_arrow.SetActive(false);
					}
					shenZhuangEquipTypeItem.m_equipType = ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip;
					shenZhuangEquipTypeItem.m_equipCompoundType = fb_EquipCompoundTypeShenZhuang;
					shenZhuangEquipTypeItem.SetName(fb_EquipCompoundTypeShenZhuang.Name);
					UIEventListener.Get(mainTableItemGo).onClick = MainTabSound;
					// The first row built is the fallback jump target; a row matching both the
					// jump MenPai and star count replaces it.
					if (jumpTabObj == null)
					{
						jumpTabObj = mainTableItemGo;
					}
					if (fb_EquipCompoundTypeShenZhuang.MenPai == jumpMenPai && fb_EquipCompoundTypeShenZhuang.StarNum == jumpStarNum)
					{
						jumpTabObj = mainTableItemGo;
					}
				}
			}
		}
		if (m_specialCompoundTypeList != null)
		{
			if (PlayerPreferenceData.IsShowMenPai)
			{
				SetMainSpecialNewList();
			}
			for (int j = 0; j < m_CacheSpecialData.Count; j++)
			{
				FB_ItemCompoundType fb_ItemCompoundType = m_CacheSpecialData[j];
				List<int> unNormalItemList = GetUnNormalItemList(fb_ItemCompoundType, false);
				if (unNormalItemList != null && unNormalItemList.Count > 0)
				{
					mainTableItemGo = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot02, m_prfbMainTableItem);
					mainTableItemGo.SetActive(true);
					shenZhuangEquipTypeItem = CheckAndAddComp<ShenZhuangEquipTypeItem>(mainTableItemGo, true);
					shenZhuangEquipTypeItem.Index = j;
					shenZhuangEquipTypeItem.Selected = false;
					shenZhuangEquipTypeItem.SetBgState(false);
					shenZhuangEquipTypeItem.IsSingle = (unNormalItemList.Count == 0);
					if (shenZhuangEquipTypeItem.IsSingle)
					{
						shenZhuangEquipTypeItem.m_arrow.SetActive(false);
					}
					// Page values decide the special row type: 23, 24 and 20 map to three named
					// types and any other page is treated as a ring category.
					if (fb_ItemCompoundType.Page == 23)
					{
						shenZhuangEquipTypeItem.m_equipType = ShenZhuangEquipTypeItem.EEquipType.HongMengWeapond;
					}
					else if (fb_ItemCompoundType.Page == 24)
					{
						shenZhuangEquipTypeItem.m_equipType = ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp;
					}
					else if (fb_ItemCompoundType.Page == 20)
					{
						shenZhuangEquipTypeItem.m_equipType = ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp;
						shenZhuangEquipTypeItem.Index = m_CacheEquipData.Count + j;
					}
					else
					{
						shenZhuangEquipTypeItem.m_equipType = ShenZhuangEquipTypeItem.EEquipType.ShenZhuangRing;
					}
					mainTableItemGo.name = shenZhuangEquipTypeItem.Index.ToString();
					shenZhuangEquipTypeItem.m_itemCompoundType = fb_ItemCompoundType;
					shenZhuangEquipTypeItem.SetName(fb_ItemCompoundType.Name);
					UIEventListener.Get(mainTableItemGo).onClick = MainTabSound;
					if (jumpTabObj == null)
					{
						jumpTabObj = mainTableItemGo;
					}
				}
			}
		}
		m_mainGrid.Reposition();
		// && binds tighter than ||, so this reads (last row built is a ring category) or (a jump
		// MenPai was given). In that case the jump target is clicked with the click sound muted
		// through m_StopClickEffectFlag; otherwise ShowDefaultItem picks a row. A null jump target
		// makes the click return immediately.
		if (shenZhuangEquipTypeItem != null && shenZhuangEquipTypeItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangRing || jumpMenPai > 0)
		{
			m_StopClickEffectFlag = true;
			MainTableItemOnClick(jumpTabObj);
			m_StopClickEffectFlag = false;
			return;
		}
		ShowDefaultItem();
	}

	/// <summary>
	/// Keeps only equip categories whose MenPai times ten equals the player's MenPai, for example
	/// category 3 for player 30. Walking backward lets RemoveAt run without skipping the next
	/// entry.
	/// </summary>
	private void SetMainItemNewList()
	{
		int menPai = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai;
		for (int i = m_CacheEquipData.Count - 1; i >= 0; i--)
		{
			if (m_CacheEquipData[i].MenPai * 10 != menPai)
			{
				m_CacheEquipData.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Same filter for special categories, except that a MenPai of 0 or less keeps the category for
	/// every player.
	/// </summary>
	private void SetMainSpecialNewList()
	{
		int menPai = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai;
		FB_ItemCompoundType fb_ItemCompoundType = null;
		for (int i = m_CacheSpecialData.Count - 1; i >= 0; i--)
		{
			fb_ItemCompoundType = m_CacheSpecialData[i];
			if (fb_ItemCompoundType.MenPai > 0 && fb_ItemCompoundType.MenPai * 10 != menPai)
			{
				m_CacheSpecialData.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Flips the stored preference, updates the tick mark, and rebuilds everything through Init
	/// with the unfiltered lists.
	/// </summary>
	private void OnIsShowMenPaiBtnClick()
	{
		bool isShowMenPai = PlayerPreferenceData.IsShowMenPai;
		m_ShowMenPaiSure.SetActive(!isShowMenPai);
		PlayerPreferenceData.IsShowMenPai = !isShowMenPai;
		Init(m_itemCompoundTypeList, m_specialCompoundTypeList);
	}

	/// <summary>
	/// Clicks the first suitable main row: an equip row of the player's own MenPai, else a HongMeng
	/// step-up row when ItemJumpParam equals one specific id, else a HongMeng weapon row whose
	/// compound list contains an item for the player's MenPai (tens digit compared). Only rows
	/// whose m_equipCompoundType is not null are considered. Nothing is selected if no row
	/// qualifies.
	/// </summary>
	private void ShowDefaultItem()
	{
		for (int i = 0; i < m_mainGrid.transform.childCount; i++)
		{
			ShenZhuangEquipTypeItem shenZhuangEquipTypeItem = CheckAndAddComp<ShenZhuangEquipTypeItem>(m_mainGrid.GetChild(i).gameObject, true);
			if (shenZhuangEquipTypeItem != null && shenZhuangEquipTypeItem.m_equipCompoundType != null)
			{
				if (shenZhuangEquipTypeItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
				{
					if (shenZhuangEquipTypeItem.m_equipCompoundType.MenPai * 10 == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
					{
						MainTableItemOnClick(m_mainGrid.GetChild(i).gameObject);
						break;
					}
				}
				else if (ItemJumpParam == 221180105)
				{
					if (shenZhuangEquipTypeItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp)
					{
						MainTableItemOnClick(m_mainGrid.GetChild(i).gameObject);
						break;
					}
				}
				else if (shenZhuangEquipTypeItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengWeapond && shenZhuangEquipTypeItem.m_itemCompoundType != null)
				{
					for (int j = 0; j < shenZhuangEquipTypeItem.m_itemCompoundType.CompoundIDListLength; j++)
					{
						FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(shenZhuangEquipTypeItem.m_itemCompoundType.GetCompoundIDList(j));
						if (dataById != null && dataById.MenPaiRequire / 10 == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai / 10)
						{
							MainTableItemOnClick(m_mainGrid.GetChild(i).gameObject);
							return;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles three cases: clicking the open, selected row collapses its sub menu; clicking the
	/// current but collapsed row opens it again without rebuilding; clicking another row deselects
	/// the old one, selects the new one and refills the sub menu.
	/// </summary>
	private void MainTableItemOnClick(GameObject vGo)
	{
		if (vGo == null)
		{
			return;
		}
		if (!m_StopClickEffectFlag)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		}
		if (m_curMainTableItem != null)
		{
			LogModule.DebugLog("===============");
			if (m_curMainTableItem.Selected && m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
			{
				m_curMainTableItem.Selected = false;
				m_curMainTableItem.SetBgState(true);
				m_subGrid.gameObject.SetActive(false);
				m_mainGrid.Reposition();
				return;
			}
		}
		if (m_curMainTableItem != null && m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
		{
			m_curMainTableItem.Selected = true;
			m_curMainTableItem.SetBgState(true);
			m_subGrid.gameObject.SetActive(true);
			ShiftMainDiamondTypeItemPosit(m_curMainTableItem);
			CheckExpand();
			return;
		}
		if (m_curMainTableItem != null)
		{
			m_curMainTableItem.Selected = false;
			m_curMainTableItem.SetBgState(false);
			if (!m_curMainTableItem.IsSingle)
			{
				m_subGrid.gameObject.SetActive(false);
			}
		}
		m_curMainTableItem = CheckAndAddComp<ShenZhuangEquipTypeItem>(vGo, true);
		m_curMainTableItem.Selected = true;
		m_curMainTableItem.SetBgState(true);
		m_mainGrid.Reposition();
		if (!m_curMainTableItem.IsSingle)
		{
			m_subGrid.gameObject.SetActive(true);
			// The sub menu is placed just below the chosen row using m_yOffset, which is negative
			// so the grid sits under it.
			m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3(0f, m_yOffset);
			List<int> unNormalItemList;
			if (m_curMainTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
			{
				unNormalItemList = GetMenuItemIdList(m_curMainTableItem.m_equipCompoundType);
			}
			else
			{
				unNormalItemList = GetUnNormalItemList(m_curMainTableItem.m_itemCompoundType, false);
			}
			FillSubGrid(m_curMainTableItem, unNormalItemList, true);
			CheckExpand();
		}
	}

	/// <summary>
	/// Thin forwarder; the sound is played inside MainTableItemOnClick unless m_StopClickEffectFlag
	/// mutes it.
	/// </summary>
	private void MainTabSound(GameObject go)
	{
		MainTableItemOnClick(go);
	}

	/// <summary>
	/// For categories other than ShenZhuangEquip and ShenZhuangStepUp it springs the list back to
	/// its start. For those two it scrolls only when the selected tier sits below -220 in list
	/// space: a tier at -300 moves the list up by 80.
	/// </summary>
	private void CheckExpand()
	{
		if (m_curMainTableItem != null)
		{
			if (m_curMainTableItem.m_equipType != ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip && m_curMainTableItem.m_equipType != ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
			{
				SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 7f);
				return;
			}
			if (m_curSubTableItem != null)
			{
				float itemPosY = m_curSubTableItem.transform.localPosition.y + m_subGrid.transform.localPosition.y;
				if (itemPosY < -220f)
				{
					Vector3 to = m_orgScrollViewPos + new Vector3(0f, -220f - itemPosY);
					SpringPanel.Begin(m_newScrollView.gameObject, to, 7f);
				}
			}
		}
	}

	/// <summary>
	/// Opens a gap under the selected main row for the sub menu by moving every later sibling down
	/// by the sub row count times cellHeight plus 6; for example 3 rows of height 60 move them down
	/// by 186. Both grids are repositioned first, so the shift is applied to fresh positions and
	/// does not accumulate.
	/// </summary>
	private void ShiftMainDiamondTypeItemPosit(ShenZhuangEquipTypeItem vTypeItem)
	{
		m_subGrid.Reposition();
		m_mainGrid.Reposition();
		for (int i = m_curMainTableItem.transform.GetSiblingIndex() + 1; i < m_mainGrid.transform.childCount; i++)
		{
			m_mainGrid.transform.GetChild(i).localPosition += new Vector3(0f, -1f * (float)m_subGrid.transform.childCount * m_subGrid.cellHeight - 6f);
		}
	}

	/// <summary>
	/// Returns the ids of a special category. With bIsAll every id found in the compound base table
	/// or the step-up table is kept. Otherwise a compound id is kept when the YuanShen level
	/// reaches its LevelVisible, and a step-up id is kept when at least one of its own compound
	/// entries is visible; an id present in neither table is dropped.
	/// </summary>
	private List<int> GetUnNormalItemList(FB_ItemCompoundType vItemCompoundType, bool bIsAll)
	{
		List<int> itemIdList = new List<int>();
		for (int i = 0; i < vItemCompoundType.CompoundIDListLength; i++)
		{
			int compoundIDList = vItemCompoundType.GetCompoundIDList(i);
			FB_ItemCompoundBase dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(compoundIDList);
			FB_ItemStepUpBase stepUpBase = FB_ItemStepUpBaseProvider.Instance.GetDataById(compoundIDList);
			if (bIsAll)
			{
				if (dataById != null)
				{
					itemIdList.Add(compoundIDList);
				}
				else if (stepUpBase != null)
				{
					itemIdList.Add(compoundIDList);
				}
			}
			else if (dataById != null && this.GetPlayerLevel() >= dataById.LevelVisible)
			{
				itemIdList.Add(compoundIDList);
			}
			else if (stepUpBase != null)
			{
				for (int j = 0; j < stepUpBase.CompoundIDListLength; j++)
				{
					dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(stepUpBase.GetCompoundIDList(j));
					if (dataById != null && this.GetPlayerLevel() >= dataById.LevelVisible)
					{
						itemIdList.Add(compoundIDList);
						break;
					}
				}
			}
		}
		return itemIdList;
	}

	/// <summary>
	/// Returns the tier numbers shown for an equip category, starting at 1 and capped by
	/// EquipGrade; a null category gives an empty list, so the row is not created.
	/// </summary>
	private List<int> GetMenuItemIdList(FB_EquipCompoundTypeShenZhuang m_equipCompoundType)
	{
		List<int> itemIdList = new List<int>();
		if (m_equipCompoundType == null)
		{
			return itemIdList;
		}
		this.SplitItemId(this.GetPlayerLevel(), 1, itemIdList, m_equipCompoundType.EquipGrade);
		return itemIdList;
	}

	/// <summary>
	/// Adds one tier per full 50 levels plus one, counting up from nMinJie and stopping once
	/// maxlevel is reached. Level 120 gives 3 tiers, so [1,2,3] with maxlevel 5 but [1,2] with
	/// maxlevel 2.
	/// </summary>
	private void SplitItemId(int nLevel, int nMinJie, List<int> lstRet, int maxlevel)
	{
		int jieCount = nLevel / 50 + 1;
		for (int i = 0; i < jieCount; i++)
		{
			lstRet.Add(nMinJie);
			if (nMinJie >= maxlevel)
			{
				break;
			}
			nMinJie++;
		}
	}

	/// <summary>
	/// Sets up a tier row for a weapon or ring category; its lock text uses the formula's
	/// LevelVisible as the unlock level.
	/// </summary>
	private void InitUnNormalSubGridItem(GameObject vGo, int nIndex, bool bAbountToUnlock, FB_ItemCompoundBase vItemCompoundBase, FB_CommonItem vCom, ShenZhuangEquipTypeItem.EEquipType equipType)
	{
		vGo.SetActive(true);
		UIEventListener.Get(vGo).onClick = SubTabSound;
		ShenZhuangEquipSubTableItem shenZhuangEquipSubTableItem = CheckAndAddComp<ShenZhuangEquipSubTableItem>(vGo, true);
		shenZhuangEquipSubTableItem.Selected = false;
		shenZhuangEquipSubTableItem.Index = nIndex;
		shenZhuangEquipSubTableItem.IsAboutToUnLock = bAbountToUnlock;
		shenZhuangEquipSubTableItem.m_commonItem = vCom;
		shenZhuangEquipSubTableItem.m_itemCompoundBase = vItemCompoundBase;
		shenZhuangEquipSubTableItem.m_equipType = equipType;
		CommonInitLevelItem(shenZhuangEquipSubTableItem, vItemCompoundBase.LevelVisible, bAbountToUnlock);
		shenZhuangEquipSubTableItem.SetName(vItemCompoundBase.Name);
	}

	/// <summary>
	/// Rebuilds the sub menu for one main row and, when bIsMainBtnOnClick is set, auto-selects a
	/// tier. An empty or null id list returns before anything is hidden, so earlier rows stay on
	/// screen.
	/// </summary>
	private void FillSubGrid(ShenZhuangEquipTypeItem vMainEquipTypeItem, List<int> lstItemId, bool bIsMainBtnOnClick)
	{
		if (lstItemId == null || lstItemId.Count == 0)
		{
			return;
		}
		GameObject subTableItemGo = null;
		GameObject jumpItemObj = null;
		NGUITools.HideChildren(m_subGrid, itemRoot03, 0);
		if (vMainEquipTypeItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			// The last two digits of EquipJumpParam are the tier to jump to; for 30203 that is
			// tier 3.
			int jumpItemId = (EquipJumpParam > 0) ? (EquipJumpParam % 100) : -1;
			bool bIsNormalGold = vMainEquipTypeItem.m_equipCompoundType.Quality == 6;
			int i;
			for (i = 0; i < lstItemId.Count; i++)
			{
				subTableItemGo = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
				if (jumpItemId == lstItemId[i])
				{
					jumpItemObj = subTableItemGo;
				}
				InitNormalSubGridItem(subTableItemGo, lstItemId, i, false, bIsNormalGold);
			}
			// When the highest unlocked tier is below EquipGrade, one more locked row is appended
			// to preview the next tier. Example: YuanShen level 120 and EquipGrade 5 give tiers 1
			// to 3 plus a locked tier 4 that unlocks at 150.
			if (lstItemId[lstItemId.Count - 1] < vMainEquipTypeItem.m_equipCompoundType.EquipGrade)
			{
				subTableItemGo = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
				InitNormalSubGridItem(subTableItemGo, lstItemId, i, true, bIsNormalGold);
			}
		}
		else if (vMainEquipTypeItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengWeapond || vMainEquipTypeItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangRing)
		{
			int j;
			for (j = 0; j < lstItemId.Count; j++)
			{
				FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(lstItemId[j]);
				FB_ItemCompoundBase compoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(lstItemId[j]);
				if (dataById != null && compoundBase != null)
				{
					subTableItemGo = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
					if (ItemJumpParam == compoundBase.ID)
					{
						jumpItemObj = subTableItemGo;
					}
					InitUnNormalSubGridItem(subTableItemGo, j, false, compoundBase, dataById, vMainEquipTypeItem.m_equipType);
				}
			}
			List<int> unNormalItemList = GetUnNormalItemList(vMainEquipTypeItem.m_itemCompoundType, false);
			if (j < unNormalItemList.Count)
			{
				FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(unNormalItemList[j]);
				FB_ItemCompoundBase compoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(unNormalItemList[j]);
				if (dataById != null && compoundBase != null)
				{
					subTableItemGo = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
					InitUnNormalSubGridItem(subTableItemGo, j, true, compoundBase, dataById, vMainEquipTypeItem.m_equipType);
				}
			}
		}
		else if (vMainEquipTypeItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp || vMainEquipTypeItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
		{
			// Step-up categories get one row per non-negative id found in the step-up table.
			for (int k = 0; k < lstItemId.Count; k++)
			{
				int stepUpId = lstItemId[k];
				if (stepUpId >= 0)
				{
					FB_ItemStepUpBase stepUpBase = FB_ItemStepUpBaseProvider.Instance.GetDataById(stepUpId);
					if (stepUpBase != null)
					{
						subTableItemGo = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
						this.InitStepUpSubGridItem(subTableItemGo, stepUpBase, vMainEquipTypeItem.m_equipType);
					}
				}
			}
		}
		m_subGrid.Reposition();
		if (bIsMainBtnOnClick)
		{
			int childCount = m_subGrid.transform.childCount;
			if (childCount > 0)
			{
				GameObject go = null;
				if (m_curMainTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
				{
					if (jumpItemObj != null)
					{
						go = jumpItemObj;
					}
					else if (lstItemId[lstItemId.Count - 1] < m_curMainTableItem.m_equipCompoundType.EquipGrade)
					{
						go = m_subGrid.transform.GetChild(childCount - 2).gameObject;
					}
					else
					{
						go = m_subGrid.transform.GetChild(childCount - 1).gameObject;
					}
					SubTableItemOnClick(go);
					// The jump parameter is cleared after use so reopening the category does not
					// jump again.
					EquipJumpParam = -1;
				}
				else
				{
					if (jumpItemObj != null)
					{
						go = jumpItemObj;
						// ItemJumpParam is cleared only when it actually matched a row; otherwise
						// the first row is selected and the parameter stays set.
						this.ItemJumpParam = -1;
					}
					else
					{
						go = m_subGrid.transform.GetChild(0).gameObject;
					}
					SubTableItemOnClick(go);
				}
			}
		}
		// Re-applies the gap under the selected row now that the sub menu has its final row count.
		if (m_curMainTableItem.Selected)
		{
			ShiftMainDiamondTypeItemPosit(m_curMainTableItem);
		}
	}

	/// <summary>
	/// Sets up a step-up row; these rows are never locked, so the lock icon and unlock label are
	/// hidden and the name is centred.
	/// </summary>
	private void InitStepUpSubGridItem(GameObject vGo, FB_ItemStepUpBase vBase, ShenZhuangEquipTypeItem.EEquipType m_equipType)
	{
		if (vGo == null)
		{
			return;
		}
		vGo.SetActive(true);
		UIEventListener.Get(vGo).onClick = SubTabSound;
		ShenZhuangEquipSubTableItem shenZhuangEquipSubTableItem = CheckAndAddComp<ShenZhuangEquipSubTableItem>(vGo, true);
		shenZhuangEquipSubTableItem.Selected = false;
		shenZhuangEquipSubTableItem.IsAboutToUnLock = false;
		shenZhuangEquipSubTableItem.m_equipType = m_equipType;
		shenZhuangEquipSubTableItem.ItemStepUpBase = vBase;
		shenZhuangEquipSubTableItem.SetName(vBase.Name);
		shenZhuangEquipSubTableItem.m_unSelectedNameLabel.transform.localPosition = Vector3.zero;
		shenZhuangEquipSubTableItem.m_unlockLevelLabel.gameObject.SetActive(false);
		shenZhuangEquipSubTableItem.m_lockIcon.SetActive(false);
	}

	/// <summary>
	/// The unlock level is 50 per tier above the first: tier 1 gives 0 and tier 3 gives 100.
	/// </summary>
	private int GetUnLockLevel(int nPinJie, bool bIsNormalGold)
	{
		return (nPinJie - 1) * 50;
	}

	private string GetTipsParam(int nLevel, bool bIsNeedPrefix)
	{
		return Utils.GetLvlString(nLevel, bIsNeedPrefix);
	}

	/// <summary>
	/// Sets up a plain equip tier row. A locked preview row takes the tier after the last listed
	/// one, any other row takes lstItemId[nIndex]. The name is a dictionary string found by
	/// offsetting a base id by PinJie minus 1, followed by a fixed suffix string.
	/// </summary>
	private void InitNormalSubGridItem(GameObject vGo, List<int> lstItemId, int nIndex, bool bAbountToUnlock, bool bIsNormalGold)
	{
		if (vGo == null)
		{
			return;
		}
		vGo.SetActive(true);
		UIEventListener.Get(vGo).onClick = SubTabSound;
		ShenZhuangEquipSubTableItem shenZhuangEquipSubTableItem = CheckAndAddComp<ShenZhuangEquipSubTableItem>(vGo, true);
		shenZhuangEquipSubTableItem.Selected = false;
		shenZhuangEquipSubTableItem.Index = nIndex;
		shenZhuangEquipSubTableItem.IsAboutToUnLock = bAbountToUnlock;
		shenZhuangEquipSubTableItem.m_equipType = ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip;
		if (bAbountToUnlock)
		{
			shenZhuangEquipSubTableItem.PinJie = lstItemId[lstItemId.Count - 1] + 1;
		}
		else
		{
			shenZhuangEquipSubTableItem.PinJie = lstItemId[nIndex];
		}
		int unLockLevel = GetUnLockLevel(shenZhuangEquipSubTableItem.PinJie, bIsNormalGold);
		CommonInitLevelItem(shenZhuangEquipSubTableItem, unLockLevel, bAbountToUnlock);
		shenZhuangEquipSubTableItem.SetName(StrDictionary.GetClientDictionaryString(1667064 + shenZhuangEquipSubTableItem.PinJie - 1, new object[0]) + StrDictionary.GetClientDictionaryString(1667104, new object[0]));
	}

	/// <summary>
	/// A locked row raises its name label to make room for the unlock text. Levels above 350 also
	/// show an extra icon and move the unlock text 13 units right; unlocked rows reset both labels
	/// and hide the lock icon.
	/// </summary>
	private void CommonInitLevelItem(ShenZhuangEquipSubTableItem vLvlItem, int nLevel, bool bAbountToUnlock)
	{
		if (bAbountToUnlock)
		{
			vLvlItem.m_unSelectedNameLabel.transform.localPosition = new Vector3(0f, 12f);
			vLvlItem.m_unlockLevelLabel.gameObject.SetActive(true);
			string tipsParam = GetTipsParam(nLevel, false);
			vLvlItem.m_unlockLevelLabel.text = StrDictionary.GetClientDictionaryString(7586, new object[]
			{
				tipsParam
			});
			if (nLevel > 350)
			{
				vLvlItem.m_dianFengIcon.gameObject.SetActive(true);
				vLvlItem.m_unlockLevelLabel.transform.localPosition = new Vector3(13f, -15f);
			}
			else
			{
				vLvlItem.m_dianFengIcon.gameObject.SetActive(false);
				vLvlItem.m_unlockLevelLabel.transform.localPosition = new Vector3(0f, -15f);
			}
			vLvlItem.m_lockIcon.SetActive(true);
			return;
		}
		vLvlItem.m_unSelectedNameLabel.transform.localPosition = Vector3.zero;
		vLvlItem.m_unlockLevelLabel.gameObject.SetActive(false);
		vLvlItem.m_lockIcon.SetActive(false);
	}

	/// <summary>
	/// Records the new tier and clears any result effects or pending coroutine from the previous
	/// tier, re-showing the effect root that a result animation may have hidden.
	/// </summary>
	private void SetSubSelctedItem(GameObject vGo)
	{
		m_curSubTableItem = CheckAndAddComp<ShenZhuangEquipSubTableItem>(vGo, true);
		m_curSubTableItem.Selected = true;
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME5);
		if (PlayEffectEndCor != null)
		{
			StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
		}
		m_CZEffectRoot.SetActive(true);
	}

	/// <summary>
	/// Resets the five slots to the layout of the current type, clearing any placed items. Empty
	/// slots are the ones the player may fill; locked slots stay unusable. ShenZhuangEquip opens 3
	/// slots for gold targets and 5 otherwise; the other types open 3, 1 or 3 slots, and a ring
	/// target opens 3 only at quality 4 with 2 stars, else 1. Without equip attributes for the
	/// target the slots are left as they were.
	/// </summary>
	private void ClearRightEquipInfo(bool bIsGold)
	{
		if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			m_equipItemInfo_1.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
			m_equipItemInfo_2.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
			m_equipItemInfo_3.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
			if (bIsGold)
			{
				m_equipItemInfo_4.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				m_equipItemInfo_5.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				return;
			}
			m_equipItemInfo_4.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
			m_equipItemInfo_5.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
			return;
		}
		else
		{
			FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(m_targetItemId);
			if (dataById == null)
			{
				return;
			}
			if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengWeapond)
			{
				m_equipItemInfo_1.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_2.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_3.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_4.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				m_equipItemInfo_5.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				return;
			}
			if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp)
			{
				m_equipItemInfo_1.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_2.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				m_equipItemInfo_3.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				m_equipItemInfo_4.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				m_equipItemInfo_5.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				return;
			}
			if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
			{
				m_equipItemInfo_1.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_2.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_3.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_4.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				m_equipItemInfo_5.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				return;
			}
			if (m_targetCommonItem.Quality == 4 && dataById.StarCount == 2)
			{
				m_equipItemInfo_1.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_2.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_3.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
				m_equipItemInfo_4.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				m_equipItemInfo_5.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
				return;
			}
			m_equipItemInfo_1.SetSate(ShenZhuangHeChengItemInfo.EState.Empty, null);
			m_equipItemInfo_2.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
			m_equipItemInfo_3.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
			m_equipItemInfo_4.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
			m_equipItemInfo_5.SetSate(ShenZhuangHeChengItemInfo.EState.Lock, null);
			return;
		}
	}

	/// <summary>
	/// Counts slots that hold an item; locked slots are set with a null item, so they never count.
	/// </summary>
	private int GetPutInEquipCount()
	{
		int putInCount = 0;
		if (m_equipItemInfo_1.m_CItem != null)
		{
			putInCount++;
		}
		if (m_equipItemInfo_2.m_CItem != null)
		{
			putInCount++;
		}
		if (m_equipItemInfo_3.m_CItem != null)
		{
			putInCount++;
		}
		if (m_equipItemInfo_4.m_CItem != null)
		{
			putInCount++;
		}
		if (m_equipItemInfo_5.m_CItem != null)
		{
			putInCount++;
		}
		return putInCount;
	}

	/// <summary>
	/// Unlike IsRightEquipHasBindEquip this also counts the material shown in the left control, so
	/// it covers every input of the craft.
	/// </summary>
	private bool IsHavePutInBindEquip()
	{
		int bindCount = 0;
		if (m_equipItemInfo_1.m_CItem != null && m_equipItemInfo_1.m_CItem.BindFlag)
		{
			bindCount++;
		}
		if (m_equipItemInfo_2.m_CItem != null && m_equipItemInfo_2.m_CItem.BindFlag)
		{
			bindCount++;
		}
		if (m_equipItemInfo_3.m_CItem != null && m_equipItemInfo_3.m_CItem.BindFlag)
		{
			bindCount++;
		}
		if (m_equipItemInfo_4.m_CItem != null && m_equipItemInfo_4.m_CItem.BindFlag)
		{
			bindCount++;
		}
		if (m_equipItemInfo_5.m_CItem != null && m_equipItemInfo_5.m_CItem.BindFlag)
		{
			bindCount++;
		}
		if (m_leftItemCtrl_1 != null && m_leftItemCtrl_1.Item != null && m_leftItemCtrl_1.Item.BindFlag)
		{
			bindCount++;
		}
		return bindCount > 0;
	}

	/// <summary>
	/// Recomputes m_rate from the number of placed items and writes it as a label prefix plus the
	/// rate and a percent sign. Non-gold ShenZhuangEquip: fewer than 3 gives 0, 3 gives 70, 4 gives
	/// 85, 5 gives 100; gold needs at least 3 for 100. Other types give 100 at exactly 3, 1 or 1
	/// items; ShenZhuangStepUp gives 70 at 2 and 100 at 3.
	/// </summary>
	public void UpdateRate()
	{
		if (!m_bottomInfoContainer.activeSelf)
		{
			m_bottomInfoContainer.SetActive(true);
		}
		StringBuilder stringBuilder = new StringBuilder();
		int putInEquipCount = GetPutInEquipCount();
		stringBuilder.Append(StrDictionary.GetClientDictionaryString(1667063, new object[0]));
		m_rate = 0;
		if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			if (m_bIsGoldEquip)
			{
				if (putInEquipCount >= 3)
				{
					m_rate = 100;
				}
				else
				{
					m_rate = 0;
				}
			}
			else if (putInEquipCount < 3)
			{
				m_rate = 0;
			}
			else if (putInEquipCount == 3)
			{
				m_rate = 70;
			}
			else if (putInEquipCount == 4)
			{
				m_rate = 85;
			}
			else
			{
				m_rate = 100;
			}
		}
		else
		{
			// m_rate is already reset to 0 here, so an early return leaves a zero rate while the
			// label keeps its old text.
			if (FB_EquipAttrProvider.Instance.GetDataById(m_targetCommonItem.Id) == null)
			{
				return;
			}
			if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengWeapond)
			{
				m_rate = ((putInEquipCount == 3) ? 100 : 0);
			}
			else if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp)
			{
				m_rate = ((putInEquipCount == 1) ? 100 : 0);
			}
			else if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
			{
				if (putInEquipCount == 2)
				{
					m_rate = 70;
				}
				else if (putInEquipCount == 3)
				{
					m_rate = 100;
				}
				else
				{
					m_rate = 0;
				}
			}
			else
			{
				m_rate = ((putInEquipCount == 1) ? 100 : 0);
			}
		}
		stringBuilder.Append(m_rate);
		stringBuilder.Append("%");
		m_successfulLabel.text = stringBuilder.ToString();
		stringBuilder = null;
		if (m_tgtItemCtrl.m_Bind != null)
		{
			m_tgtItemCtrl.m_Bind.SetActive(false);
		}
	}

	/// <summary>
	/// Needed material count for a target, read from parameter collection 2 at index JieLvl minus
	/// 1: jie 3 reads entry 2. A missing collection or an index outside the list gives 0.
	/// </summary>
	public static long GetMatialNeedCount(FB_CommonItem vCommonItem)
	{
		FB_ParamCollectionPublic dataById = FB_ParamCollectionPublicProvider.Instance.GetDataById(2);
		if (dataById == null)
		{
			return 0L;
		}
		int jieIndex = FB_EquipAttrProvider.Instance.GetDataById(vCommonItem.Id).JieLvl - 1;
		if (jieIndex < 0 || jieIndex >= dataById.ParamListLength)
		{
			return 0L;
		}
		return dataById.GetParamList(jieIndex);
	}

	/// <summary>
	/// Refreshes the left material control and the shortage flag; it is also called on the material
	/// update event. It does nothing without a tier, for non-gold ShenZhuangEquip and for
	/// ShenZhuangStepUp (those hide the control), without a target, or while the control is hidden.
	/// </summary>
	private void UpdateMaterial()
	{
		if (m_curSubTableItem == null)
		{
			return;
		}
		if (!m_bIsGoldEquip && m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			return;
		}
		if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
		{
			return;
		}
		if (m_targetCommonItem == null)
		{
			return;
		}
		if (!m_leftItemCtrl_1.gameObject.activeSelf)
		{
			return;
		}
		CItem cItem = null;
		cItem = new CItem();
		int haveCount = 0;
		int needCount = 0;
		if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			// Gold ShenZhuangEquip targets use the configured material id and a count that depends
			// on the target's jie; other types use the first required id and count of the selected
			// formula.
			int param = -1;
			FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(40002);
			if (dataById != null)
			{
				param = dataById.Param;
			}
			cItem.ItemId = param;
			needCount = (int)GetMatialNeedCount(m_targetCommonItem);
		}
		else
		{
			cItem.ItemId = m_curSubTableItem.m_itemCompoundBase.GetRequireIDList(0);
			needCount = m_curSubTableItem.m_itemCompoundBase.GetRequireNumList(0);
		}
		haveCount = m_backPack.GetItemCountByDataId(cItem.ItemId);
		bool bIsMaterialShortage = haveCount < needCount;
		// The preview shows the material as bound when unbound stock alone cannot cover the need
		// and bound stock exists. Example: need 5 with 3 unbound and 4 bound gives bound.
		cItem.BindFlag = !CheckUseUnBindMaterial(cItem.ItemId, needCount);
		m_leftItemCtrl_1.SetNeedCount(needCount, true, false);
		m_leftItemCtrl_1.ChangeItem(cItem, equipLeftItemBitNum);
		m_leftItemCtrl_1.SetBtnOnClickNoneBtn();
		m_leftItemCtrl_1.SetShowGetWay(true);
		UIManager.SetItemNumLabelByTowColor(m_leftItemCtrl_1.m_ItemCount, haveCount, needCount);
		m_bIsMaterialShortage = bIsMaterialShortage;
	}

	/// <summary>
	/// Rebuilds the right side for a target; each call in this panel passes m_targetCommonItem.
	/// Quality 6 marks a gold target. The order matters: slots are cleared before UpdateRate, so
	/// the rate starts from zero placed items, and the material view is set first so the shortage
	/// flag matches the new target.
	/// </summary>
	private void SetRightInfo(FB_CommonItem vCommonItem)
	{
		m_bIsGoldEquip = (vCommonItem.Quality == 6);
		if (m_bIsGoldEquip || (m_curSubTableItem.m_equipType != ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip && m_curSubTableItem.m_equipType != ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp))
		{
			if (m_leftLock_1.activeSelf)
			{
				m_leftLock_1.SetActive(false);
			}
			if (!m_leftItemCtrl_1.gameObject.activeSelf)
			{
				m_leftItemCtrl_1.gameObject.SetActive(true);
			}
			m_effectContainer2.SetActive(true);
			UpdateMaterial();
		}
		else
		{
			m_bIsMaterialShortage = false;
			if (!m_leftLock_1.activeSelf)
			{
				m_leftLock_1.SetActive(true);
			}
			m_effectContainer2.SetActive(false);
			if (m_leftItemCtrl_1.gameObject.activeSelf)
			{
				m_leftItemCtrl_1.ChangeItem(null, equipLeftItemBitNum);
				m_leftItemCtrl_1.SetBtnOnClickNoneBtn();
			}
		}
		ClearRightEquipInfo(m_bIsGoldEquip);
		UpdateRate();
		SyncAllBreathing();
		SetComBtnLabel();
		CItem cItem = new CItem();
		cItem.ItemId = m_targetCommonItem.Id;
		cItem.ItemCount = 1;
		cItem.BindFlag = false;
		FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(m_targetCommonItem.Id);
		if (dataById != null)
		{
			cItem.StartCount = dataById.StarCount;
		}
		m_tgtItemCtrl.ChangeItem(cItem, equipItemBitNum);
		m_tgtItemCtrl.SetNoneBtnOnClick();
		m_tgtItemCtrl.SetShowGetWay(false);
		m_tgtItemCtrl.m_Combat.gameObject.SetActive(false);
		targetItemName.text = Utils.GetFellowNameColor(vCommonItem.Quality) + vCommonItem.Name;
		FB_TipsEquipList tipsEquipList = FB_TipsEquipListProvider.Instance.GetDataById(vCommonItem.TipEquipDataList);
		// The tip parameter list is filtered with RejectDefaultOnList and handed back with
		// RejectDefaultRecycleList only after equipTips.Init has used it.
		List<int> listInt = FBTools.GetListInt(new FBTools.DelegateGetListValue(tipsEquipList.GetUseParamList), tipsEquipList.UseParamListLength);
		listInt = Utils.RejectDefaultOnList(listInt);
		string getTipsData = GetTipsData();
		UIManager.SetLabel(m_BottomTips, getTipsData);
		// The warning mark is shown only when the target has a tip string.
		m_Tanhao.SetActive(!string.IsNullOrEmpty(getTipsData));
		equipTips.Init(listInt, cItem, false, false, null, true, false);
		tipsTabel.Reposition();
		Utils.RejectDefaultRecycleList(listInt);
	}

	/// <summary>
	/// Only HongMeng step-up shows a cost: the label moves up, the cost turns to a fixed colour tag
	/// when the player has enough YuanBao, and otherwise uses a colour read from the dictionary
	/// inside brackets. All other types centre the label and hide the cost.
	/// </summary>
	private void SetComBtnLabel()
	{
		if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp)
		{
			m_ComBtnLabel.transform.localPosition = new Vector3(0f, 9f);
			m_ComBtnMoney.transform.localPosition = new Vector3(-17f, -12f);
			m_ComBtnMoney.SetActive(true);
			if (m_curSubTableItem != null && m_curSubTableItem.m_itemCompoundBase != null)
			{
				int costValue = m_curSubTableItem.m_itemCompoundBase.CostValue;
				m_ComMoneyLabel.text = costValue.ToString();
				if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= (long)costValue)
				{
					UIManager.SetLabelColor(m_ComMoneyLabel, "[39a947ff]");
					return;
				}
				StringBuilder stringBuilder = MyStrBuilder.Get();
				stringBuilder.Append("[");
				stringBuilder.Append(StrDictionary.GetClientDictionaryString(3712, new object[0]));
				stringBuilder.Append("]");
				string fontColorString = stringBuilder.ToString();
				MyStrBuilder.Recycle(stringBuilder);
				UIManager.SetLabelColor(m_ComMoneyLabel, fontColorString);
				return;
			}
		}
		else
		{
			m_ComBtnLabel.transform.localPosition = new Vector3(0f, 0f);
			m_ComBtnMoney.SetActive(false);
		}
	}

	public UIItemCtrl GetTargetItemCtrl()
	{
		if (m_tgtItemCtrl != null)
		{
			return m_tgtItemCtrl;
		}
		return null;
	}

	/// <summary>
	/// True when unbound stock alone covers the need or there is no bound stock, meaning the craft
	/// needs no bound material.
	/// </summary>
	private bool CheckUseUnBindMaterial(int nItemId, int nNeedCount)
	{
		return m_backPack.GetUnBindItemCountByDataId(nItemId) >= nNeedCount || m_backPack.GetBindItemCountByDataId(nItemId) <= 0;
	}

	/// <summary>
	/// Handles a tier click. The stored bind-message flag is reset so the bind prompt can appear
	/// again for the new tier. A locked row only shows its unlock level. Otherwise the row becomes
	/// the selection and, by type, opens the target grid, goes straight to the compound view, or
	/// opens the step-up target grid.
	/// </summary>
	private void SubTableItemOnClick(GameObject vGo)
	{
		if (vGo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound = false;
		ShenZhuangEquipSubTableItem shenZhuangEquipSubTableItem = CheckAndAddComp<ShenZhuangEquipSubTableItem>(vGo, true);
		if (shenZhuangEquipSubTableItem == null)
		{
			return;
		}
		if (shenZhuangEquipSubTableItem.IsAboutToUnLock)
		{
			int unlockLevel;
			if (shenZhuangEquipSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
			{
				unlockLevel = GetUnLockLevel(shenZhuangEquipSubTableItem.PinJie, shenZhuangEquipSubTableItem.m_isNormalGold);
			}
			else
			{
				unlockLevel = shenZhuangEquipSubTableItem.m_itemCompoundBase.LevelVisible;
			}
			string tipsParam = GetTipsParam(unlockLevel, true);
			MessageTipManager.ShowTips(7587, new object[]
			{
				tipsParam
			});
			return;
		}
		if (m_curSubTableItem != null && m_curSubTableItem.Selected)
		{
			m_curSubTableItem.Selected = false;
		}
		SetSubSelctedItem(vGo);
		if (shenZhuangEquipSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			SetRightPanelState(ERightPanelState.SelectEquipPoint);
			return;
		}
		if (shenZhuangEquipSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengWeapond || shenZhuangEquipSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangRing)
		{
			m_targetItemId = shenZhuangEquipSubTableItem.m_commonItem.Id;
			m_targetCommonItem = shenZhuangEquipSubTableItem.m_commonItem;
			SetRightPanelState(ERightPanelState.Compound);
			SetRightInfo(m_targetCommonItem);
			return;
		}
		if (shenZhuangEquipSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp || shenZhuangEquipSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
		{
			SetRightPanelState(ERightPanelState.SelectStepUpPoint);
			InitEquipStepUpScrollView(shenZhuangEquipSubTableItem);
		}
	}

	/// <summary>
	/// Fills the shared target grid with the targets of a step-up entry: only compound ids whose
	/// result exists in both the common item and equip attr tables, and, with the MenPai filter on,
	/// only those whose MenPaiRequire matches the player's by tens digit. Rows are reused the same
	/// way as in InitEquipPointScrollView but click into ItemStepUpTableItemOnClick.
	/// </summary>
	private void InitEquipStepUpScrollView(ShenZhuangEquipSubTableItem vSubItem)
	{
		List<int> compoundIdList = new List<int>();
		for (int i = 0; i < vSubItem.ItemStepUpBase.CompoundIDListLength; i++)
		{
			int compoundIDList = vSubItem.ItemStepUpBase.GetCompoundIDList(i);
			if (compoundIDList >= 0)
			{
				FB_ItemCompoundBase dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(compoundIDList);
				if (dataById != null)
				{
					FB_CommonItem compoundItem = FB_CommonItemProvider.Instance.GetDataById(dataById.CompoundID);
					if (compoundItem != null && FB_EquipAttrProvider.Instance.GetDataById(dataById.CompoundID) != null)
					{
						if (PlayerPreferenceData.IsShowMenPai)
						{
							int menPai = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai;
							if (compoundItem.MenPaiRequire / 10 != menPai / 10)
							{
								continue;
							}
						}
						compoundIdList.Add(compoundIDList);
					}
				}
			}
		}
		int countDiff = compoundIdList.Count - m_equipPointGrid.transform.childCount;
		GameObject tableItemGo = null;
		EquipPointTableItem equipPointTableItem = null;
		if (countDiff > 0)
		{
			for (int j = 0; j < countDiff; j++)
			{
				tableItemGo = NGUITools.GetChild(m_equipPointGrid.gameObject, itemRoot01, m_prfbEquipPointTableItem);
				equipPointTableItem = CheckAndAddComp<EquipPointTableItem>(tableItemGo, true);
				UIEventListener.Get(equipPointTableItem.gameObject).onClick = ItemStepUpTableItemOnClick;
			}
		}
		else if (countDiff < 0)
		{
			NGUITools.HideChildren(m_equipPointGrid, itemRoot01, compoundIdList.Count);
		}
		for (int k = 0; k < compoundIdList.Count; k++)
		{
			int compoundBaseId = compoundIdList[k];
			FB_ItemCompoundBase compoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(compoundBaseId);
			if (compoundBase != null)
			{
				int compoundID = compoundBase.CompoundID;
				if (compoundID >= 0)
				{
					tableItemGo = m_equipPointGrid.GetChild(k).gameObject;
					tableItemGo.SetActive(true);
					equipPointTableItem = CheckAndAddComp<EquipPointTableItem>(tableItemGo, true);
					UIEventListener.Get(equipPointTableItem.gameObject).onClick = ItemStepUpTableItemOnClick;
					equipPointTableItem.Selected = false;
					// Rows keep the formula id; the shown item is the formula's result,
					// CompoundID.
					equipPointTableItem.ItemCompoundBaseId = compoundBaseId;
					CItem cItem = new CItem();
					cItem.ItemId = compoundID;
					equipPointTableItem.m_commonItem = FB_CommonItemProvider.Instance.GetDataById(cItem.ItemId);
					FB_EquipAttr equipAttr = FB_EquipAttrProvider.Instance.GetDataById(cItem.ItemId);
					if (equipAttr != null)
					{
						cItem.StartCount = equipAttr.StarCount;
						equipPointTableItem.m_EquipAttr = equipAttr;
						equipPointTableItem.SetTuiJianActive(CheckNeedShowTuiJian(equipAttr, equipPointTableItem.m_commonItem));
					}
					equipPointTableItem.m_itemCtrl.ChangeItem(cItem, equipPointTableItem.m_equipItemCtrlBitNum);
					equipPointTableItem.m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
					equipPointTableItem.m_itemCtrl.SetShowGetWay(false);
					equipPointTableItem.SetName(equipPointTableItem.m_commonItem.Name);
					equipPointTableItem.m_itemCtrl.m_Combat.gameObject.SetActive(false);
				}
			}
		}
		m_equipPointGrid.Reposition();
		m_equipPointScrollView.ResetPosition();
	}

	/// <summary>
	/// The formula is looked up by the clicked target's item id, not by the row's stored formula
	/// id, and written into the selected tier so UpdateMaterial, SetComBtnLabel and
	/// GetItemCompoundBase read it. Without such a formula nothing changes.
	/// </summary>
	private void ItemStepUpTableItemOnClick(GameObject vGo)
	{
		if (vGo == null)
		{
			return;
		}
		EquipPointTableItem equipPointTableItem = CheckAndAddComp<EquipPointTableItem>(vGo, true);
		m_targetItemId = equipPointTableItem.m_commonItem.Id;
		m_targetCommonItem = equipPointTableItem.m_commonItem;
		FB_ItemCompoundBase dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_targetCommonItem.Id);
		if (dataById == null)
		{
			return;
		}
		m_curSubTableItem.m_itemCompoundBase = dataById;
		SetRightPanelState(ERightPanelState.Compound);
		SetRightInfo(m_targetCommonItem);
	}

	private void SubTabSound(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		SubTableItemOnClick(go);
	}

	/// <summary>
	/// Validates before crafting: a target must be chosen, materials must not be short, and enough
	/// slots must be filled (3 for ShenZhuangEquip and HongMeng weapon, 2 for ShenZhuang step-up, 1
	/// otherwise). Categories of quality 6 take their own bind prompt; otherwise only
	/// ShenZhuangEquip asks about bound items, and only if the stored flag says the message was not
	/// shown yet.
	/// </summary>
	public void CompoundBtnOnClick()
	{
		if (m_targetCommonItem == null)
		{
			MessageTipManager.ShowTips(1542, new object[0]);
			return;
		}
		if (m_bIsMaterialShortage)
		{
			MessageTipManager.ShowTips(1539, new object[0]);
			return;
		}
		int needEquipCount = 0;
		bool needBindCheck = true;
		bool hasBindEquip = false;
		if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			needEquipCount = 3;
		}
		else
		{
			if (FB_EquipAttrProvider.Instance.GetDataById(m_targetCommonItem.Id) == null)
			{
				return;
			}
			needBindCheck = false;
			if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengWeapond)
			{
				needEquipCount = 3;
			}
			else if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp)
			{
				needEquipCount = 1;
			}
			else if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
			{
				needEquipCount = 2;
			}
			else
			{
				needEquipCount = 1;
			}
		}
		if (GetPutInEquipCount() < needEquipCount)
		{
			MessageTipManager.ShowTips(1539, new object[0]);
			return;
		}
		// GetEquipCompoundType reads the current main row, so a main row must be selected before
		// this runs.
		if (GetEquipCompoundType() != null && GetEquipCompoundType().Quality == 6)
		{
			DoRougeRedEquipCompound();
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound)
		{
			needBindCheck = false;
		}
		if (needBindCheck)
		{
			if (m_equipItemInfo_1.m_CItem != null)
			{
				if (m_equipItemInfo_1.m_CItem.BindFlag)
				{
					hasBindEquip = true;
				}
			}
			if (!hasBindEquip && m_equipItemInfo_2.m_CItem != null)
			{
				if (m_equipItemInfo_2.m_CItem.BindFlag)
				{
					hasBindEquip = true;
				}
			}
			if (!hasBindEquip && m_equipItemInfo_3.m_CItem != null)
			{
				if (m_equipItemInfo_3.m_CItem.BindFlag)
				{
					hasBindEquip = true;
				}
			}
			if (!hasBindEquip && m_equipItemInfo_4.m_CItem != null)
			{
				if (m_equipItemInfo_4.m_CItem.BindFlag)
				{
					hasBindEquip = true;
				}
			}
			if (!hasBindEquip && m_equipItemInfo_5.m_CItem != null)
			{
				if (m_equipItemInfo_5.m_CItem.BindFlag)
				{
					hasBindEquip = true;
				}
			}
			if (hasBindEquip)
			{
				MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1546, new object[0]), string.Empty, new MessageBoxLogic.OnOKClick(Continue), null, NGUIText.Alignment.Center, -1, -1, null, null, null);
				return;
			}
			Continue();
			return;
		}
		else
		{
			Continue();
		}
	}

	/// <summary>
	/// Asks for confirmation when any slot or the left material is bound, then continues to the
	/// rate check either way the player agrees.
	/// </summary>
	private void DoRougeRedEquipCompound()
	{
		if (IsHavePutInBindEquip())
		{
			MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1593, new object[0]), string.Empty, new MessageBoxLogic.OnOKClick(Continue), null, NGUIText.Alignment.Center, -1, -1, null, null, null);
			return;
		}
		Continue();
	}

	/// <summary>
	/// Sends the craft request for the current type; each filled slot also plays an effect on its
	/// own container, and container2 plays for the material. Slots 4 and 5 are sent only for
	/// non-gold ShenZhuangEquip, the only case where they can be open.
	/// </summary>
	private void ConfirmCompound()
	{
		GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound = false;
		if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp)
		{
			this.SendTaiGuStepUpMsg();
			return;
		}
		if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
		{
			this.SendShenZhuangStepUpMsg();
			return;
		}
		CG_NewCompound_Ask cg_NewCompound_Ask = new CG_NewCompound_Ask();
		cg_NewCompound_Ask.ItemId = m_targetCommonItem.Id;
		cg_NewCompound_Ask.IsEquipCompound = (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip);
		if (m_equipItemInfo_1.m_CItem != null)
		{
			cg_NewCompound_Ask.MaterialEquip.Add(m_equipItemInfo_1.m_CItem.ItemGuid);
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer3, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		}
		if (m_equipItemInfo_2.m_CItem != null)
		{
			cg_NewCompound_Ask.MaterialEquip.Add(m_equipItemInfo_2.m_CItem.ItemGuid);
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer4, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		}
		if (m_equipItemInfo_3.m_CItem != null)
		{
			cg_NewCompound_Ask.MaterialEquip.Add(m_equipItemInfo_3.m_CItem.ItemGuid);
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer5, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		}
		if (!m_bIsGoldEquip && m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			if (m_equipItemInfo_4.m_CItem != null)
			{
				cg_NewCompound_Ask.MaterialEquip.Add(m_equipItemInfo_4.m_CItem.ItemGuid);
				EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer6, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
			}
			if (m_equipItemInfo_5.m_CItem != null)
			{
				cg_NewCompound_Ask.MaterialEquip.Add(m_equipItemInfo_5.m_CItem.ItemGuid);
				EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer7, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
			}
		}
		EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		NetworkSystem.Instance.SendMessage(cg_NewCompound_Ask);
	}

	/// <summary>
	/// HongMeng step-up sends the target id and the guid of slot 1 only.
	/// </summary>
	private void SendTaiGuStepUpMsg()
	{
		CG_EquipStepUp_Ask cg_EquipStepUp_Ask = new CG_EquipStepUp_Ask();
		cg_EquipStepUp_Ask.TargetId = m_targetCommonItem.Id;
		if (m_equipItemInfo_1.m_CItem != null)
		{
			cg_EquipStepUp_Ask.Guid = m_equipItemInfo_1.m_CItem.ItemGuid;
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer3, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		}
		EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		NetworkSystem.Instance.SendMessage(cg_EquipStepUp_Ask);
	}

	/// <summary>
	/// ShenZhuang step-up sends the target item id as the formula id with the guids of slots 1 to
	/// 3.
	/// </summary>
	private void SendShenZhuangStepUpMsg()
	{
		CG_ShenZhuangCompound_Ask cg_ShenZhuangCompound_Ask = new CG_ShenZhuangCompound_Ask();
		cg_ShenZhuangCompound_Ask.FormulaId = m_targetCommonItem.Id;
		if (m_equipItemInfo_1.m_CItem != null)
		{
			cg_ShenZhuangCompound_Ask.MaterialList.Add(m_equipItemInfo_1.m_CItem.ItemGuid);
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer3, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		}
		if (m_equipItemInfo_2.m_CItem != null)
		{
			cg_ShenZhuangCompound_Ask.MaterialList.Add(m_equipItemInfo_2.m_CItem.ItemGuid);
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer4, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		}
		if (m_equipItemInfo_3.m_CItem != null)
		{
			cg_ShenZhuangCompound_Ask.MaterialList.Add(m_equipItemInfo_3.m_CItem.ItemGuid);
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer5, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		}
		EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		NetworkSystem.Instance.SendMessage(cg_ShenZhuangCompound_Ask);
	}

	private bool IsRightEquipHasBindEquip()
	{
		return (m_equipItemInfo_1.m_CItem != null && m_equipItemInfo_1.m_CItem.BindFlag) || (m_equipItemInfo_2.m_CItem != null && m_equipItemInfo_2.m_CItem.BindFlag) || (m_equipItemInfo_3.m_CItem != null && m_equipItemInfo_3.m_CItem.BindFlag) || (m_equipItemInfo_4.m_CItem != null && m_equipItemInfo_4.m_CItem.BindFlag) || (m_equipItemInfo_5.m_CItem != null && m_equipItemInfo_5.m_CItem.BindFlag);
	}

	/// <summary>
	/// A rate below 100 asks the player to confirm the chance first, closing UI 88 if it is open so
	/// the confirm box is not covered; a rate of 100 crafts at once.
	/// </summary>
	private void Continue()
	{
		if (m_rate < 100)
		{
			string clientDictionaryString = StrDictionary.GetClientDictionaryString(1548, new object[]
			{
				m_rate
			});
			if (UIManager.GetUIByUIInfo(88))
			{
				UIManager.CloseUI(88, true, false, null, new object[0]);
			}
			MessageBoxLogic.OpenOKCancelBox(clientDictionaryString, string.Empty, new MessageBoxLogic.OnOKClick(ConfirmCompound), new MessageBoxLogic.OnCancelClick(Cancle), NGUIText.Alignment.Center, -1, -1, null, null, null);
			return;
		}
		ConfirmCompound();
	}

	/// <summary>
	/// Empty cancel callback: declining leaves the panel as it was.
	/// </summary>
	private void Cancle()
	{
	}

	/// <summary>
	/// Result of a compound request. SetRightInfo runs first so slots, material and rate reflect
	/// the consumed items. Failure plays the failure effect only; success with a known item hides
	/// the effect root, plays the success effects and starts a coroutine that shows the root again.
	/// </summary>
	private void UpdateCompoundResult(GC_NewCompound_Ret vMsg)
	{
		SetRightInfo(m_targetCommonItem);
		if (!vMsg.Result)
		{
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME3, m_effectContainer, 0, COMPOUND_EFFECT_NAME3, 2800, null, false);
			return;
		}
		if (FB_CommonItemProvider.Instance.GetDataById(vMsg.ItemId) == null)
		{
			return;
		}
		EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, m_effectContainer, 0, COMPOUND_EFFECT_NAME1, 2700, null, false);
		m_CZEffectRoot.SetActive(false);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
		// Stopping the earlier coroutine keeps a previous result from re-showing the root partway
		// through this animation.
		if (PlayEffectEndCor != null)
		{
			StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
		}
		EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME4, m_effectContainer, 0, COMPOUND_EFFECT_NAME4, 1666, null, false);
		PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());
		GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1f);
	}

	/// <summary>
	/// Result of a HongMeng step-up; there is no failure path here, it only plays the success
	/// sequence with its own effect.
	/// </summary>
	private void UpdateTaiGuStepUpResult(SMDEquipItem vUnit)
	{
		SetRightInfo(m_targetCommonItem);
		EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME5, m_effectContainer, 0, COMPOUND_EFFECT_NAME5, 2700, null, false);
		m_CZEffectRoot.SetActive(false);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
		if (PlayEffectEndCor != null)
		{
			StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
		}
		EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME4, m_effectContainer, 0, COMPOUND_EFFECT_NAME4, 1666, null, false);
		PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());
		GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1f);
	}

	/// <summary>
	/// Shows the effect root again 1.666 seconds after a result animation starts.
	/// </summary>
	public IEnumerator WaitForNormalCZEffect()
	{
		yield return new WaitForSeconds(1.666f);
		m_CZEffectRoot.SetActive(true);
		yield break;
	}

	/// <summary>
	/// Fills empty slots from the candidate list, in slot order and list order. It refuses when the
	/// placed count already reaches the type's capacity (5, 3 or 1). Gold or non-ShenZhuangEquip
	/// targets only try slots 1 to 3; because slots set to Lock are not Empty, only the slots
	/// ClearRightEquipInfo opened are filled.
	/// </summary>
	public void OneKeyBtnOnClick()
	{
		int slotCount;
		if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			slotCount = 5;
		}
		else if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangRing || m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengStepUp)
		{
			slotCount = 1;
		}
		else if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
		{
			slotCount = 3;
		}
		else if (m_curSubTableItem.m_equipType == ShenZhuangEquipTypeItem.EEquipType.HongMengWeapond)
		{
			slotCount = 3;
		}
		else
		{
			slotCount = 0;
		}
		if (GetPutInEquipCount() >= slotCount)
		{
			MessageTipManager.ShowTips(1697, new object[0]);
			return;
		}
		List<CItem> shenZhuangEquipList = SelectShenZhuangEquipListPanel.GetShenZhuangEquipList(this, true);
		if (shenZhuangEquipList.Count == 0)
		{
			MessageTipManager.ShowTips(1545, new object[0]);
			return;
		}
		int listIndex = 0;
		if (m_bIsGoldEquip || m_curSubTableItem.m_equipType != ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
		{
			if (m_equipItemInfo_1.GetState() == ShenZhuangHeChengItemInfo.EState.Empty)
			{
				m_equipItemInfo_1.SetSate(ShenZhuangHeChengItemInfo.EState.Item, shenZhuangEquipList[listIndex++]);
			}
			if (listIndex < shenZhuangEquipList.Count && m_equipItemInfo_2.GetState() == ShenZhuangHeChengItemInfo.EState.Empty)
			{
				m_equipItemInfo_2.SetSate(ShenZhuangHeChengItemInfo.EState.Item, shenZhuangEquipList[listIndex++]);
			}
			if (listIndex < shenZhuangEquipList.Count && m_equipItemInfo_3.GetState() == ShenZhuangHeChengItemInfo.EState.Empty)
			{
				m_equipItemInfo_3.SetSate(ShenZhuangHeChengItemInfo.EState.Item, shenZhuangEquipList[listIndex++]);
			}
		}
		else
		{
			if (m_equipItemInfo_1.GetState() == ShenZhuangHeChengItemInfo.EState.Empty)
			{
				m_equipItemInfo_1.SetSate(ShenZhuangHeChengItemInfo.EState.Item, shenZhuangEquipList[listIndex++]);
			}
			if (listIndex < shenZhuangEquipList.Count && m_equipItemInfo_2.GetState() == ShenZhuangHeChengItemInfo.EState.Empty)
			{
				m_equipItemInfo_2.SetSate(ShenZhuangHeChengItemInfo.EState.Item, shenZhuangEquipList[listIndex++]);
			}
			if (listIndex < shenZhuangEquipList.Count && m_equipItemInfo_3.GetState() == ShenZhuangHeChengItemInfo.EState.Empty)
			{
				m_equipItemInfo_3.SetSate(ShenZhuangHeChengItemInfo.EState.Item, shenZhuangEquipList[listIndex++]);
			}
			if (listIndex < shenZhuangEquipList.Count && m_equipItemInfo_4.GetState() == ShenZhuangHeChengItemInfo.EState.Empty)
			{
				m_equipItemInfo_4.SetSate(ShenZhuangHeChengItemInfo.EState.Item, shenZhuangEquipList[listIndex++]);
			}
			if (listIndex < shenZhuangEquipList.Count && m_equipItemInfo_5.GetState() == ShenZhuangHeChengItemInfo.EState.Empty)
			{
				m_equipItemInfo_5.SetSate(ShenZhuangHeChengItemInfo.EState.Item, shenZhuangEquipList[listIndex++]);
			}
		}
		UpdateRate();
		SyncAllBreathing();
	}

	/// <summary>
	/// Tip text for the bottom line; empty when no main row is selected or the target has no tip
	/// string (TipsStrId of -1).
	/// </summary>
	public string GetTipsData()
	{
		if (m_curMainTableItem == null)
		{
			return "";
		}
		FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(m_targetItemId);
		if (dataById != null && dataById.TipsStrId != -1)
		{
			return StrDictionary.GetClientDictionaryString(dataById.TipsStrId, new object[0]);
		}
		return "";
	}

	/// <summary>
	/// These getters dereference the current selection and target, so callers need a selected row,
	/// tier or target first.
	/// </summary>
	public FB_EquipCompoundTypeShenZhuang GetEquipCompoundType()
	{
		return m_curMainTableItem.m_equipCompoundType;
	}

	public FB_EquipAttr GetEquipAttr()
	{
		return FB_EquipAttrProvider.Instance.GetDataById(m_targetCommonItem.Id);
	}

	public int GetPinJie()
	{
		return m_curSubTableItem.PinJie;
	}

	public ShenZhuangEquipTypeItem.EEquipType GetEquipType()
	{
		return m_curSubTableItem.m_equipType;
	}

	public FB_ItemCompoundBase GetItemCompoundBase()
	{
		return m_curSubTableItem.m_itemCompoundBase;
	}

	public FB_ItemStepUpBase GetItemCompoundType()
	{
		return m_curSubTableItem.ItemStepUpBase;
	}

	public FB_CommonItem GetTargetCommonItem()
	{
		return m_targetCommonItem;
	}

	public void SyncAllBreathing()
	{
		m_equipItemInfo_1.SyncBreathing();
		m_equipItemInfo_2.SyncBreathing();
		m_equipItemInfo_3.SyncBreathing();
		m_equipItemInfo_4.SyncBreathing();
		m_equipItemInfo_5.SyncBreathing();
	}

	/// <summary>
	/// Registers the compound result, material refresh and step-up result handlers; Awake calls
	/// this too.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateEquipCompoundResult, new Action<GC_NewCompound_Ret>(UpdateCompoundResult));
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCompoundMaterial, new Action(UpdateMaterial));
		CEventManager.Instance.RegisterEvent<SMDEquipItem>(EEventType.Event_EquipStepUpSuccess, new Action<SMDEquipItem>(UpdateTaiGuStepUpResult));
	}

	/// <summary>
	/// Unregisters with new delegate instances over the same methods and target, which compare
	/// equal to the registered ones under .NET delegate equality. Effects and the pending coroutine
	/// are also cleared so nothing plays after the panel is hidden.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateEquipCompoundResult, new Action<GC_NewCompound_Ret>(UpdateCompoundResult));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCompoundMaterial, new Action(UpdateMaterial));
		CEventManager.Instance.UnRegisterEvent<SMDEquipItem>(EEventType.Event_EquipStepUpSuccess, new Action<SMDEquipItem>(UpdateTaiGuStepUpResult));
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME5);
		if (PlayEffectEndCor != null)
		{
			StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
		}
	}

	/// <summary>
	/// Destruction runs the same cleanup as disabling.
	/// </summary>
	public override void OnDestroy()
	{
		OnDisable();
	}

	private UILabel m_successfulLabel;

	private UIItemCtrl m_leftItemCtrl_1;

	private UIItemCtrl m_tgtItemCtrl;

	private GameObject m_leftLock_1;

	private GameObject m_prfbMainTableItem;

	private GameObject m_prfbSubTableItem;

	private GameObject m_effectContainer;

	private GameObject m_effectContainer2;

	private GameObject m_effectContainer3;

	private GameObject m_effectContainer4;

	private GameObject m_effectContainer5;

	private GameObject m_effectContainer6;

	private GameObject m_effectContainer7;

	private GameObject m_bottomInfoContainer;

	private GameObject m_compoundPanel;

	private GameObject m_emptyPanel;

	private GameObject m_selectEquipPointPanel;

	private GameObject m_prfbEquipPointTableItem;

	private UIScrollView m_equipPointScrollView;

	private UIGrid m_equipPointGrid;

	private ShenZhuangHeChengItemInfo m_equipItemInfo_1;

	private ShenZhuangHeChengItemInfo m_equipItemInfo_2;

	private ShenZhuangHeChengItemInfo m_equipItemInfo_3;

	private ShenZhuangHeChengItemInfo m_equipItemInfo_4;

	private ShenZhuangHeChengItemInfo m_equipItemInfo_5;

	private UIScrollView m_newScrollView;

	private UIGrid m_mainGrid;

	private UIGrid m_subGrid;

	/// <summary>
	/// Holder nodes passed to GetChild and HideChildren, one per grid.
	/// </summary>
	private GameObject itemRoot01;

	private GameObject itemRoot02;

	private GameObject itemRoot03;

	/// <summary>
	/// Current main menu row; null until a row is selected, and reset by InitScrollView.
	/// </summary>
	private ShenZhuangEquipTypeItem m_curMainTableItem;

	/// <summary>
	/// Current tier row; most right-side logic reads its m_equipType to pick the crafting rules.
	/// </summary>
	private ShenZhuangEquipSubTableItem m_curSubTableItem;

	private List<FB_EquipCompoundTypeShenZhuang> m_itemCompoundTypeList;

	private List<FB_ItemCompoundType> m_specialCompoundTypeList;

	private CItemContainer m_backPack;

	/// <summary>
	/// Set by UpdateMaterial and checked by CompoundBtnOnClick before any request is sent.
	/// </summary>
	private bool m_bIsMaterialShortage;

	private InlayData m_inlayData;

	private int m_equipPoint;

	/// <summary>
	/// Id of the chosen target; ClearRightEquipInfo and GetTipsData look up its equip attributes.
	/// </summary>
	private int m_targetItemId;

	private FB_CommonItem m_targetCommonItem;

	/// <summary>
	/// Vertical offset from a main row to the sub menu placed under it.
	/// </summary>
	private int m_yOffset = -76;

	/// <summary>
	/// True when the target's quality is 6; it changes the slot layout, the rate rule and which
	/// slots are sent.
	/// </summary>
	private bool m_bIsGoldEquip;

	private BaseAttr m_mainPlayerAttr;

	/// <summary>
	/// Success rate in percent from the last UpdateRate; Continue asks for confirmation below 100.
	/// </summary>
	private int m_rate;

	private ScrollviewItemFit m_autoSelect;

	private Vector3 m_orgScrollViewPos;

	private Vector3 equipPointSVPos;

	/// <summary>
	/// While true, MainTableItemOnClick skips its click sound so automatic selection stays silent.
	/// </summary>
	private bool m_StopClickEffectFlag;

	private EquipTipsUILogic equipTips;

	private UILabel targetItemName;

	private UITable tipsTabel;

	private GameObject m_CZEffectRoot;

	/// <summary>
	/// Pending coroutine that re-shows the effect root; stopped before each new result animation,
	/// tier change, Init and disable.
	/// </summary>
	private Coroutine PlayEffectEndCor;

	/// <summary>
	/// Each effect path also serves as its group name, so RemoveByGroupName with the same string
	/// clears that effect.
	/// </summary>
	private string COMPOUND_EFFECT_NAME1 = "WSUIeffect/WS_UI_hecheng_02";

	private string COMPOUND_EFFECT_NAME2 = "WSUIeffect/WS_UI_hecheng_01";

	private string COMPOUND_EFFECT_NAME3 = "WSUIeffect/WS_UI_hecheng_shibai_01";

	private string COMPOUND_EFFECT_NAME4 = "WSUIeffect/WS_UI_hecheng_03";

	private string COMPOUND_EFFECT_NAME5 = "WSUIeffect/WS_UI_hecheng_04_SJCG";

	private int TopOpenJie = 1;

	private UILabel m_BottomTips;

	private UILabel m_ComBtnLabel;

	private GameObject m_ComBtnMoney;

	private UILabel m_ComMoneyLabel;

	private UILabel m_ShowMenPaiLabel;

	private GameObject m_ShowMenPaiBtn;

	private GameObject m_ShowMenPaiSure;

	/// <summary>
	/// Defaults are replaced in Awake by masks read for display types 1601 and 1604.
	/// </summary>
	private int equipLeftItemBitNum = 1048575;

	private int equipItemBitNum = 1048575;

	/// <summary>
	/// Static jump request that other code may set before Init; InitScrollView and FillSubGrid
	/// decode it and FillSubGrid resets it to -1 once used.
	/// </summary>
	public static int EquipJumpParam = -1;

	private List<int> allComponentType = new List<int>();

	private GameObject m_Tanhao;

	/// <summary>
	/// Item id to jump to inside a special category, set by CheckSelectItem and cleared once a
	/// matching row is selected.
	/// </summary>
	private int ItemJumpParam = -1;

	/// <summary>
	/// Filtered working copies of the two category lists that the menu is built from.
	/// </summary>
	private List<FB_EquipCompoundTypeShenZhuang> m_CacheEquipData = new List<FB_EquipCompoundTypeShenZhuang>();

	private List<FB_ItemCompoundType> m_CacheSpecialData = new List<FB_ItemCompoundType>();

	/// <summary>
	/// Which right-hand view is active; the two select states share the same target grid.
	/// </summary>
	private enum ERightPanelState
	{
		Empty,
		SelectEquipPoint,
		Compound,
		SelectStepUpPoint
	}
}
