/*
 * Runs an equipment enhancement panel with three parts: a left list of eight slot entries, a
 * center panel for the selected slot with a right grid of its attribute rows, and a bottom area
 * with money and buttons. Awake binds the prefab references, builds both fixed lists and then
 * calls OnEnable, which subscribes to CEventManager events, fills the left list and clicks its
 * first entry. Selecting a slot (UpdateCurGhost) stores m_CurSelectComponent, which
 * LevelUpBtnOnClick later reads. The click sends CG_EquipGhost_Ask to the server, and the screen
 * refreshes when Event_OnGhostLevelUp arrives. Two more fields are shared: isJieLock, set on click
 * and read by PlayLevelUpEffect, and m_CacheMonetType, set by UpdateCenterGhostAttr and used by
 * UpdateBottomMoney to filter money events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Framework.EventSystem;
using Games.GlobeDefine;
using Games.Item;
using Scripts.UI;
using Shark;
using UnityEngine;

public class EquipGhostUILogic : ComponentBase
{
	/// <summary>
	/// Binds fields by fixed position in the attribute list's object and button lists, so these
	/// indices must match the prefab's list order. Buttons 2 and 3 both route to LevelUpBtnOnClick.
	/// </summary>
	private void InitInspector()
	{
		AttributeList attrList = GetAttrList();
		List<GameObject> gameObjList = attrList.m_lstGameObj;
		m_LeftScrowllView = gameObjList[2].GetComponent<UIScrollView>();
		m_LeftGrid = gameObjList[3].GetComponent<UIGrid>();
		m_EquipGhostItemObj = gameObjList[4];
		m_CenterGhostPanel = gameObjList[5];
		m_EquipItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObjList[6], true, null);
		m_CenterMoneyIcon = gameObjList[7].GetComponent<UISprite>();
		m_GhostCost = gameObjList[8].GetComponent<UILabel>();
		m_CurGhostLvl = gameObjList[9].GetComponent<UILabel>();
		m_NextGhostLvl = gameObjList[10].GetComponent<UILabel>();
		m_LevelArrow = gameObjList[11];
		m_CurAttr = gameObjList[12].GetComponent<UILabel>();
		m_NextAttr = gameObjList[13].GetComponent<UILabel>();
		m_AttrArrow = gameObjList[14];
		m_HelpTitle = gameObjList[15].GetComponent<UILabel>();
		m_LockIcon = gameObjList[16];
		m_GhostLvlObj = gameObjList[17];
		m_GhostLevel = gameObjList[18].GetComponent<UILabel>();
		m_LevelProgress2 = gameObjList[20].GetComponent<UISprite>();
		m_LevelUpEffectRoots = new GameObject[2];
		m_LevelUpEffectRoots[0] = gameObjList[21];
		m_LevelUpEffectRoots[1] = gameObjList[22];
		m_CenterEffectRoot = gameObjList[23];
		m_NoOpenTitle = gameObjList[24];
		m_RightGhostPanel = gameObjList[25];
		m_RightScrollView = gameObjList[26].GetComponent<UIScrollView>();
		m_RightGrid = gameObjList[27].GetComponent<UIGrid>();
		m_GhostAttrItemObj = gameObjList[28];
		m_BottomMoneyObj = gameObjList[29];
		m_BottomMoneyIcon = gameObjList[30].GetComponent<UISprite>();
		m_BottomMoneyLabel = gameObjList[31].GetComponent<UILabel>();
		m_LevelUpBtn = gameObjList[32].GetComponent<UIButton>();
		m_JieBtn = gameObjList[33];
		m_HuLingRedPoint = gameObjList[35];
		m_LevelUpRedPoint = gameObjList[36];
		m_JieBtnRedPoint = gameObjList[37];
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(HuLingBtnOnClick));
		UIEventListener.Get(attrList.m_lstUIButton[2].gameObject).onClick = LevelUpBtnOnClick;
		UIEventListener.Get(attrList.m_lstUIButton[3].gameObject).onClick = LevelUpBtnOnClick;
	}

	/// <summary>
	/// InitInspector must run first because every later step uses its fields. The two Init*List
	/// calls must come before OnEnable, whose UpdateLeftList and SelectFitst index the grid's
	/// children.
	/// </summary>
	public override void Awake()
	{
		InitInspector();
		InitVar();
		InitLeftList();
		InitRightList();
		OnEnable();
	}

	/// <summary>
	/// ResetEquipRoleList must run before UpdateLeftList, because UpdateLeftList removes entries
	/// from m_EquipRoleList and would otherwise work on a list already emptied by an earlier pass.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateEquipGhostItem, UpdateEquipGhostItem);
		CEventManager.Instance.RegisterEvent(EEventType.Event_SetEquipGhostSelectAllFalse, SetEquipGhostSelectAllFalse);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateCurGhost, UpdateCurGhost);
		CEventManager.Instance.RegisterEvent<MONEYTYPE>(EEventType.Event_UpdateBottomMoney, UpdateBottomMoney);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnGhostLevelUp, OnGhostLevelUp);
		CEventManager.Instance.RegisterEvent(EEventType.Event_CheckEquipGhostRedPoint, CheckEquipGhostRedPoint);
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateGhostLevelUpRedPoint, UpdateGhostLevelUpRedPoint);
		ResetEquipRoleList();
		UpdateLeftList();
		SelectFitst();
		CheckEquipGhostRedPoint();
	}

	/// <summary>
	/// Each UnRegisterEvent must use the same event type, type argument and method as its
	/// RegisterEvent call in OnEnable, or the handler stays subscribed.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateEquipGhostItem, UpdateEquipGhostItem);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetEquipGhostSelectAllFalse, SetEquipGhostSelectAllFalse);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateCurGhost, UpdateCurGhost);
		CEventManager.Instance.UnRegisterEvent<MONEYTYPE>(EEventType.Event_UpdateBottomMoney, UpdateBottomMoney);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnGhostLevelUp, OnGhostLevelUp);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckEquipGhostRedPoint, CheckEquipGhostRedPoint);
		CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateGhostLevelUpRedPoint, UpdateGhostLevelUpRedPoint);
	}

	/// <summary>
	/// ResetVar runs after OnDisable and clears EFFECT_UP_WS only after removing the effect group
	/// by that name.
	/// </summary>
	public override void OnDestroy()
	{
		OnDisable();
		ResetVar();
	}

	/// <summary>
	/// Child 0 holds the first equipped item from GetEquip, or the first unfilled slot id (4) when
	/// nothing qualifies. The grid needs at least one child, which InitLeftList provides.
	/// </summary>
	private void SelectFitst()
	{
		EquipGhostItem comp = CheckAndAddComp<EquipGhostItem>(m_LeftGrid.transform.GetChild(0).gameObject);
		comp.FirstClick();
	}

	/// <summary>
	/// Builds the eight entries only when the grid is empty, so setup run again does not add
	/// duplicates. Eight matches the number of slot ids in ResetEquipRoleList.
	/// </summary>
	private void InitLeftList()
	{
		if (m_LeftGrid.transform.childCount == 0)
		{
			for (int i = 0; i < 8; i++)
			{
				GameObject gameObj = NGUITools.AddChild(m_LeftGrid.gameObject, m_EquipGhostItemObj);
				CheckAndAddComp<EquipGhostItem>(gameObj);
			}
		}
	}

	/// <summary>
	/// Keeps equipped items whose Component is not 8, 9 or 10 and which have a ghost. Items passing
	/// CheckFuLingLevelUp come first, then the rest, each group ascending by Component. Example:
	/// components 5 (can level), 2 and 6 (can level) give [5, 6, 2].
	/// </summary>
	private List<CItem> GetEquip()
	{
		List<CItem> lstTempEquip = new List<CItem>();
		List<CItem> lstAllEquip = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
		List<CItem> lstLevelUp = new List<CItem>();
		List<CItem> lstNonLevelUp = new List<CItem>();
		for (int i = 0; i < lstAllEquip.Count; i++)
		{
			CItem item = lstAllEquip[i];
			if (item.GetEquipAttrTab.Component != 8 && item.GetEquipAttrTab.Component != 9 && item.GetEquipAttrTab.Component != 10 && GameManager.gameManager.PlayerDataPool.EquipGhostData.IsHaveGhost(item.GetEquipAttrTab.Component))
			{
				if (EquipGhostData.CheckFuLingLevelUp(item.GetEquipAttrTab.Component))
				{
					lstLevelUp.Add(item);
				}
				else
				{
					lstNonLevelUp.Add(item);
				}
			}
		}
		lstLevelUp.Sort((CItem left, CItem right) => left.GetEquipAttrTab.Component - right.GetEquipAttrTab.Component);
		lstNonLevelUp.Sort((CItem left, CItem right) => left.GetEquipAttrTab.Component - right.GetEquipAttrTab.Component);
		lstTempEquip.AddRange(lstLevelUp);
		lstTempEquip.AddRange(lstNonLevelUp);
		return lstTempEquip;
	}

	/// <summary>
	/// Lists the eight slot ids 0–7 in the order unfilled slots are shown after the equipped ones.
	/// </summary>
	private void ResetEquipRoleList()
	{
		m_EquipRoleList.Clear();
		m_EquipRoleList.Add(4);
		m_EquipRoleList.Add(6);
		m_EquipRoleList.Add(3);
		m_EquipRoleList.Add(7);
		m_EquipRoleList.Add(2);
		m_EquipRoleList.Add(5);
		m_EquipRoleList.Add(0);
		m_EquipRoleList.Add(1);
	}

	/// <summary>
	/// Equipped items take the first children, then the remaining slot ids fill the following
	/// children. Example: equipped 3 and 5 leave [4, 6, 7, 2, 0, 1], giving eight entries in total.
	/// This sum reaches exactly eight only while every listed component is one of the eight ids.
	/// </summary>
	private void UpdateLeftList()
	{
		List<CItem> equipList = GetEquip();
		for (int j = 0; j < equipList.Count; j++)
		{
			// Removes the slot id so a slot that has an equipped item is not shown a second time
			// as empty.
			if (m_EquipRoleList.Contains(equipList[j].GetEquipAttrTab.Component))
			{
				m_EquipRoleList.Remove(equipList[j].GetEquipAttrTab.Component);
			}
		}
		int idx = 0;
		for (int i = 0; i < equipList.Count; i++)
		{
			CheckAndAddComp<EquipGhostItem>(m_LeftGrid.transform.GetChild(idx).gameObject).InitEquipGhostItem(equipList[i]);
			idx++;
		}
		for (int i = 0; i < m_EquipRoleList.Count; i++)
		{
			CheckAndAddComp<EquipGhostItem>(m_LeftGrid.transform.GetChild(idx + i).gameObject).InitEquipGhostItem(m_EquipRoleList[i]);
		}
		// Repositioning and scrolling back to the start happen only on this full refresh.
		m_LeftGrid.Reposition();
		m_LeftScrowllView.ResetPosition();
	}

	/// <summary>
	/// Same filling as UpdateLeftList, but it resets the slot-id list itself and does not
	/// reposition the grid or reset the scroll view, so the visible scroll position is kept.
	/// </summary>
	private void UpdateLeftListByAfter()
	{
		ResetEquipRoleList();
		List<CItem> equipList = GetEquip();
		for (int j = 0; j < equipList.Count; j++)
		{
			if (m_EquipRoleList.Contains(equipList[j].GetEquipAttrTab.Component))
			{
				m_EquipRoleList.Remove(equipList[j].GetEquipAttrTab.Component);
			}
		}
		int idx = 0;
		for (int i = 0; i < equipList.Count; i++)
		{
			CheckAndAddComp<EquipGhostItem>(m_LeftGrid.transform.GetChild(idx).gameObject).InitEquipGhostItem(equipList[i]);
			idx++;
		}
		for (int i = 0; i < m_EquipRoleList.Count; i++)
		{
			CheckAndAddComp<EquipGhostItem>(m_LeftGrid.transform.GetChild(idx + i).gameObject).InitEquipGhostItem(m_EquipRoleList[i]);
		}
	}

	/// <summary>
	/// Rebuilds the list, then refreshes and re-clicks only the first entry whose Component
	/// matches. If no entry matches, nothing is selected.
	/// </summary>
	private void UpdateEquipGhostItem(int nComponent)
	{
		UpdateLeftListByAfter();
		for (int i = 0; i < m_LeftGrid.transform.childCount; i++)
		{
			EquipGhostItem comp = CheckAndAddComp<EquipGhostItem>(m_LeftGrid.transform.GetChild(i).gameObject);
			if (comp.Component == nComponent)
			{
				comp.UpdateItem(nComponent);
				comp.FirstClick();
				break;
			}
		}
	}

	/// <summary>
	/// Clears the selection state of every left entry, including the entries that show unfilled
	/// slots.
	/// </summary>
	private void SetEquipGhostSelectAllFalse()
	{
		for (int i = 0; i < m_LeftGrid.transform.childCount; i++)
		{
			EquipGhostItem comp = CheckAndAddComp<EquipGhostItem>(m_LeftGrid.transform.GetChild(i).gameObject);
			comp.SetSelectFalse();
		}
	}

	/// <summary>
	/// Stores the slot before any checks so the level-up button acts on it. The full panel is shown
	/// only when the slot has a ghost and an item is equipped there.
	/// </summary>
	private void UpdateCurGhost(int nComponent)
	{
		m_CurSelectComponent = nComponent;
		if (GameManager.gameManager.PlayerDataPool.EquipGhostData.IsHaveGhost(nComponent))
		{
			CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(nComponent);
			if (item != null)
			{
				ShowCurGhostPanel(nComponent);
			}
			else
			{
				ShowNoOpenPanel();
			}
		}
		else
		{
			ShowNoOpenPanel();
		}
	}

	/// <summary>
	/// The activeSelf checks skip SetActive calls that would change nothing. The level-up button
	/// stays visible but disabled, and the money, right grid and Jie button are hidden.
	/// </summary>
	private void ShowNoOpenPanel()
	{
		if (m_CenterGhostPanel.activeSelf == true)
		{
			m_CenterGhostPanel.SetActive(false);
		}
		if (m_NoOpenTitle.activeSelf == false)
		{
			m_NoOpenTitle.SetActive(true);
		}
		m_LevelUpBtn.isEnabled = false;
		if (m_BottomMoneyObj.activeSelf == true)
		{
			m_BottomMoneyObj.SetActive(false);
		}
		if (m_RightGhostPanel.activeSelf == true)
		{
			m_RightGhostPanel.SetActive(false);
		}
		if (m_GhostLvlObj.activeSelf == true)
		{
			m_GhostLvlObj.SetActive(false);
		}
		if (m_LockIcon.activeSelf == false)
		{
			m_LockIcon.SetActive(true);
		}
		if (m_JieBtn.activeSelf == true)
		{
			m_JieBtn.SetActive(false);
		}
		if (m_LevelUpBtn.gameObject.activeSelf == false)
		{
			m_LevelUpBtn.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// UpdateCenterGhostAttr must come before UpdateBottom, since it sets m_CacheMonetType, which
	/// UpdateBottom's money refresh filters on. UpdateLeftList(int) fills the right attribute grid.
	/// </summary>
	private void ShowCurGhostPanel(int nComponent)
	{
		if (m_CenterGhostPanel.activeSelf == false)
		{
			m_CenterGhostPanel.SetActive(true);
		}
		if (m_NoOpenTitle.activeSelf == true)
		{
			m_NoOpenTitle.SetActive(false);
		}
		m_LevelUpBtn.isEnabled = true;
		if (m_RightGhostPanel.activeSelf == false)
		{
			m_RightGhostPanel.SetActive(true);
		}
		if (m_GhostLvlObj.activeSelf == false)
		{
			m_GhostLvlObj.SetActive(true);
		}
		if (m_LockIcon.activeSelf == true)
		{
			m_LockIcon.SetActive(false);
		}
		UpdateCenterGhostAttr(nComponent);
		UpdateLeftList(nComponent);
		UpdateBottom(nComponent);
	}

	/// <summary>
	/// Stops early when the slot has no equipped item, no level (-1) or no table row. The Jie
	/// button replaces the level-up button when the slot is at its step cap or there is no next
	/// row.
	/// </summary>
	public void UpdateCenterGhostAttr(int nComponent)
	{
		CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(nComponent);
		if (item == null)
		{
			return;
		}
		m_EquipItemCtrl.ChangeItem(item, m_BitNum);
		m_EquipItemCtrl.SetBtnOnClickNoneBtn();
		int curLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(nComponent);
		if (curLevel == -1)
		{
			return;
		}
		// Level rows are keyed as component * 10000 + level. Example: component 3 at level 12
		// looks up 30012, and the next level is 30013.
		int currentId = nComponent * 10000 + curLevel;
		FB_EquipFuLingLevelUp curLevelUp = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(currentId);
		if (curLevelUp == null)
		{
			return;
		}
		m_GhostLevel.text = GetLevelString(curLevelUp);
		bool isMaxLevel = false;
		int realLevel = EquipGhostData.GetRealLevel(curLevelUp.Step);
		FB_EquipFuLingLevelUp nextLevelUp = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(currentId + 1);
		// Treated as max when no next row exists or when the current level equals the real level
		// GetRealLevel gives for this step.
		if (nextLevelUp == null || realLevel == curLevel)
		{
			isMaxLevel = true;
		}
		m_CurGhostLvl.text = curLevelUp.ShowLevel.ToString();
		// AttrValue is stored in hundredths of a percent. Example: 1250 shows as "12.5%".
		m_CurAttr.text = (curLevelUp.AttrValue / 100f).ToString() + "%";
		if (isMaxLevel)
		{
			// At the cap, the next level is previewed only when IsUnLockFuLingLevel allows that
			// row. Otherwise the preview widgets are hidden and a different help string is shown.
			if (EquipGhostData.IsUnLockFuLingLevel(nextLevelUp))
			{
				if (m_NextGhostLvl.gameObject.activeSelf == false)
				{
					m_NextGhostLvl.gameObject.SetActive(true);
				}
				m_NextGhostLvl.text = nextLevelUp.ShowLevel.ToString();
				if (m_LevelArrow.activeSelf == false)
				{
					m_LevelArrow.SetActive(true);
				}
				if (m_NextAttr.gameObject.activeSelf == false)
				{
					m_NextAttr.gameObject.SetActive(true);
				}
				m_NextAttr.text = (nextLevelUp.AttrValue / 100f).ToString() + "%";
				if (m_AttrArrow.gameObject.activeSelf == false)
				{
					m_AttrArrow.SetActive(true);
				}
				m_HelpTitle.text = StrDictionary.GetClientDictionaryString(2040144);
			}
			else
			{
				if (m_NextGhostLvl.gameObject.activeSelf == true)
				{
					m_NextGhostLvl.gameObject.SetActive(false);
				}
				if (m_LevelArrow.activeSelf == true)
				{
					m_LevelArrow.SetActive(false);
				}
				if (m_NextAttr.gameObject.activeSelf == true)
				{
					m_NextAttr.gameObject.SetActive(false);
				}
				if (m_AttrArrow.activeSelf == true)
				{
					m_AttrArrow.SetActive(false);
				}
				m_HelpTitle.text = StrDictionary.GetClientDictionaryString(1662423);
			}
			if (m_JieBtn.activeSelf == false)
			{
				m_JieBtn.SetActive(true);
			}
			if (m_LevelUpBtn.gameObject.activeSelf == true)
			{
				m_LevelUpBtn.gameObject.SetActive(false);
			}
		}
		else
		{
			if (m_NextGhostLvl.gameObject.activeSelf == false)
			{
				m_NextGhostLvl.gameObject.SetActive(true);
			}
			m_NextGhostLvl.text = nextLevelUp.ShowLevel.ToString();
			if (m_LevelArrow.activeSelf == false)
			{
				m_LevelArrow.SetActive(true);
			}
			if (m_NextAttr.gameObject.activeSelf == false)
			{
				m_NextAttr.gameObject.SetActive(true);
			}
			m_NextAttr.text = (nextLevelUp.AttrValue / 100f).ToString() + "%";
			if (m_AttrArrow.activeSelf == false)
			{
				m_AttrArrow.SetActive(true);
			}
			// Levels left in the current step. Example: a layer level of 10 with ShowLevel 7 gives
			// 3, which is passed into help string 2040141.
			int needAddLevel = EquipGhostData.GetLayerLvl(curLevelUp.Step) - curLevelUp.ShowLevel;
			m_HelpTitle.text = StrDictionary.GetClientDictionaryString(2040141, needAddLevel);
			if (m_JieBtn.activeSelf == true)
			{
				m_JieBtn.SetActive(false);
			}
			if (m_LevelUpBtn.gameObject.activeSelf == false)
			{
				m_LevelUpBtn.gameObject.SetActive(true);
			}
		}
		// The fill shrinks as the step fills up. Example: ShowLevel 7 with layer level 10 gives 1
		// − 0.7 = 0.3.
		m_LevelProgress2.fillAmount = 1f - (float)(curLevelUp.ShowLevel) / EquipGhostData.GetLayerLvl(curLevelUp.Step);
		// Caches the cost currency so UpdateBottomMoney refreshes only for this type.
		m_CacheMonetType = curLevelUp.MoneyType;
		m_CenterMoneyIcon.spriteName = Utils.GetMoneyIcon((MONEYTYPE)curLevelUp.MoneyType);
		m_GhostCost.text = curLevelUp.MoneyNum.ToString();
		// The cost label uses one color when the player holds less than MoneyNum and another when
		// they can afford it.
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(curLevelUp.MoneyType) < curLevelUp.MoneyNum)
		{
			m_GhostCost.color = Utils.GetColorByString("FF5D6B");
		}
		else
		{
			m_GhostCost.color = Utils.GetColorByString("FFEAC5");
		}
	}

	// 获取层级提示
	public string GetLevelString(FB_EquipFuLingLevelUp vData)
	{
		// Steps 1–9 map to consecutive dictionary ids starting at 1662091 (step 1 → 1662091, step
		// 9 → 1662099). That name and ShowLevel are formatted into string 1662422. Any other step
		// returns an empty string.
		string sTxt = string.Empty;
		if (vData.Step <= 0 || vData.Step > 9)
		{
			return sTxt;
		}
		else
		{
			string str = StrDictionary.GetClientDictionaryString(1662091 + vData.Step - 1);
			sTxt = StrDictionary.GetClientDictionaryString(1662422, str, vData.ShowLevel);
			return sTxt;
		}
	}

	/// <summary>
	/// Like InitLeftList: creates eight attribute rows only when the right grid is empty.
	/// </summary>
	private void InitRightList()
	{
		if (m_RightGrid.transform.childCount == 0)
		{
			for (int i = 0; i < 8; i++)
			{
				GameObject gameObj = NGUITools.AddChild(m_RightGrid.gameObject, m_GhostAttrItemObj);
				CheckAndAddComp<GhostAttrItem>(gameObj);
			}
		}
	}

	/// <summary>
	/// Fills the rows only when the slot's row count equals the grid's child count (eight).
	/// Otherwise the grid keeps its old contents.
	/// </summary>
	private void UpdateLeftList(int nComponent)
	{
		List<FB_EquipFuLingAttr> attrList = GetGhostAttrList(nComponent);
		if (attrList.Count == m_RightGrid.transform.childCount)
		{
			for (int i = 0; i < attrList.Count; i++)
			{
				CheckAndAddComp<GhostAttrItem>(m_RightGrid.transform.GetChild(i).gameObject).InitItem(attrList[i]);
			}
			m_RightGrid.Reposition();
			m_RightScrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Same fill as UpdateLeftList(int) without repositioning or resetting the scroll, used after a
	/// level-up.
	/// </summary>
	private void UpdateLeftListByAfter(int nComponent)
	{
		List<FB_EquipFuLingAttr> attrList = GetGhostAttrList(nComponent);
		if (attrList.Count == m_RightGrid.transform.childCount)
		{
			for (int i = 0; i < attrList.Count; i++)
			{
				CheckAndAddComp<GhostAttrItem>(m_RightGrid.transform.GetChild(i).gameObject).InitItem(attrList[i]);
			}
		}
	}

	/// <summary>
	/// Scans every attribute row, keeps those for the slot, and sorts them by ID ascending to fix
	/// the display order.
	/// </summary>
	private List<FB_EquipFuLingAttr> GetGhostAttrList(int nComponent)
	{
		List<FB_EquipFuLingAttr> tmpList = new List<FB_EquipFuLingAttr>();
		List<FB_EquipFuLingAttr> attrList = FB_EquipFuLingAttrProvider.Instance.ListData;
		for (int i = 0; i < attrList.Count; i++)
		{
			FB_EquipFuLingAttr attr = attrList[i];
			if (attr.Component == nComponent)
			{
				tmpList.Add(attr);
			}
		}
		tmpList.Sort((FB_EquipFuLingAttr left, FB_EquipFuLingAttr right) => left.ID - right.ID);
		return tmpList;
	}

	private void CheckEquipGhostRedPoint()
	{
		m_HuLingRedPoint.SetActive(EquipGhostData.CheckHuLingLevelUp());
	}

	/// <summary>
	/// One flag drives both the level-up and the Jie button dots.
	/// </summary>
	private void UpdateGhostLevelUpRedPoint(bool bIsShow)
	{
		m_LevelUpRedPoint.SetActive(bIsShow);
		m_JieBtnRedPoint.SetActive(bIsShow);
	}

	/// <summary>
	/// Picks the bottom icon only for the two listed currencies and leaves it unchanged for any
	/// other. When no next row exists, it disables the level-up button and shows it instead of the
	/// Jie button. This overrides the choice made in UpdateCenterGhostAttr, which both callers run
	/// first.
	/// </summary>
	public void UpdateBottom(int nComponent)
	{
		int curLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(nComponent);
		if (curLevel == -1)
		{
			return;
		}
		int currentId = nComponent * 10000 + curLevel;
		FB_EquipFuLingLevelUp curLevelUp = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(currentId);
		if (curLevelUp == null)
		{
			return;
		}
		if (curLevelUp.MoneyType == (int)MONEYTYPE.MONEY_JINGYANSY)
		{
			m_BottomMoneyIcon.spriteName = "gold_028";
		}
		else if (curLevelUp.MoneyType == (int)MONEYTYPE.MONEY_HUIXUANLI)
		{
			m_BottomMoneyIcon.spriteName = "gold_029";
		}
		UpdateBottomMoney((MONEYTYPE)curLevelUp.MoneyType);
		if (FB_EquipFuLingLevelUpProvider.Instance.GetDataById(currentId + 1) == null)
		{
			m_LevelUpBtn.isEnabled = false;
			if (m_JieBtn.activeSelf == true)
			{
				m_JieBtn.SetActive(false);
			}
			if (m_LevelUpBtn.gameObject.activeSelf == false)
			{
				m_LevelUpBtn.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Also handles Event_UpdateBottomMoney. The label changes only when the event's currency
	/// equals the cached one. While m_CacheMonetType is still -1, no event updates it.
	/// </summary>
	public void UpdateBottomMoney(MONEYTYPE eType)
	{
		if (eType == MONEYTYPE.MONEY_JINGYANSY && m_CacheMonetType == (int)MONEYTYPE.MONEY_JINGYANSY)
		{
			m_BottomMoneyLabel.text = Utils.GetMoneyBigCount(eType);
		}
		else if (eType == MONEYTYPE.MONEY_HUIXUANLI && m_CacheMonetType == (int)MONEYTYPE.MONEY_HUIXUANLI)
		{
			m_BottomMoneyLabel.text = Utils.GetMoneyBigCount(eType);
		}
	}

	/// <summary>
	/// Rebuilds the left list without scrolling and selects the upgraded slot. Every other entry
	/// refreshes its red point, since the loop does not break. The effect reads isJieLock from the
	/// last click, and the bottom refresh runs last so its max-level override holds.
	/// </summary>
	private void OnGhostLevelUp(int nComponent)
	{
		UpdateLeftListByAfter();
		for (int i = 0; i < m_LeftGrid.transform.childCount; i++)
		{
			EquipGhostItem comp = CheckAndAddComp<EquipGhostItem>(m_LeftGrid.transform.GetChild(i).gameObject);
			if (comp.Component == nComponent)
			{
				comp.UpdateItem(nComponent);
				comp.SetSelect();
				// When the upgraded entry no longer shows a red point, the scroll view is reset
				// after a delay.
				if (comp.IsRedPoint() == false)
				{
					AddAndProcessCoroutine(SelectRedPointItem());
				}
			}
			else
			{
				comp.UpdateRedPoint();
			}
		}
		UpdateCenterGhostAttr(nComponent);
		PlayLevelUpEffect();
		UpdateLeftListByAfter(nComponent);
		UpdateBottom(nComponent);
	}

	/// <summary>
	/// Waits one second before resetting the left scroll view's position.
	/// </summary>
	private IEnumerator SelectRedPointItem()
	{
		yield return new WaitForSeconds(1.0f);
		m_LeftScrowllView.ResetPosition();
	}

	/// <summary>
	/// Both attribute roots get a 1000 ms effect. The center effect lasts 2000 ms and uses the
	/// step-up variant when isJieLock is set, which also fires Event_OnGhostAttrEffectJieUp.
	/// </summary>
	public void PlayLevelUpEffect()
	{
		for (int i = 0; i < m_LevelUpEffectRoots.Length; i++)
		{
			DoUpEffect(m_LevelUpEffectRoots[i], "WS_UI_shuxingtisheng_01", 1000);
		}
		if (isJieLock == true)
		{
			DoUpEffect(m_CenterEffectRoot, "WS_ui_fuling_03_shengjie", 2000);
			CEventManager.Instance.FireEvent(EEventType.Event_OnGhostAttrEffectJieUp, null);
		}
		else
		{
			DoUpEffect(m_CenterEffectRoot, "WS_ui_fuling_01", 2000);
		}
	}

	/// <summary>
	/// Builds the resource path "WSUIeffect/" + name and creates the effect under the EFFECT_UP_WS
	/// group so ResetVar can remove all of them together.
	/// </summary>
	private void DoUpEffect(GameObject go, string name, int time = 2000)
	{
		StringBuilder sb = new StringBuilder();
		sb.Remove(0, sb.Length);
		sb.Append("WSUIeffect/").Append(name);
		EffectManager.Instance.CreateEffect(sb.ToString(), go, 0, EFFECT_UP_WS, time);
	}

	public void HuLingBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		UIManager.ShowUI(366, null);
	}

	/// <summary>
	/// Returns early with a tip when no item is equipped in the slot or the player lacks the
	/// currency, and returns silently when no current or next row exists.
	/// </summary>
	public void LevelUpBtnOnClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (GameManager.gameManager.PlayerDataPool.EquipGhostData.IsHaveGhost(m_CurSelectComponent))
		{
			CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(m_CurSelectComponent);
			if (item == null)
			{
				MessageTipManager.ShowTips(1662415);
				return;
			}
			int curLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(m_CurSelectComponent);
			int currentId = m_CurSelectComponent * 10000 + curLevel;
			FB_EquipFuLingLevelUp curLevelUp = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(currentId);
			if (curLevelUp == null)
			{
				return;
			}
			if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(curLevelUp.MoneyType) < curLevelUp.MoneyNum)
			{
				if (curLevelUp.MoneyType == (int)MONEYTYPE.MONEY_JINGYANSY)
				{
					string tips = StrDictionary.GetClientDictionaryString(1662424);
					MessageTipManager.ShowTips(tips);
				}
				else
				{
					string tips = StrDictionary.GetClientDictionaryString(1662425);
					MessageTipManager.ShowTips(tips);
				}
				return;
			}
			int realLevel = EquipGhostData.GetRealLevel(curLevelUp.Step);
			FB_EquipFuLingLevelUp nextLevelUp = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(currentId + 1);
			if (nextLevelUp == null)
			{
				return;
			}
			bool isCanUpLevel = EquipGhostData.IsUnLockFuLingLevel(nextLevelUp);
			// At the step cap with the next level unlocked, this level-up is a step-up, so
			// PlayLevelUpEffect later plays the center step-up effect.
			if (realLevel == curLevel && isCanUpLevel == true)
			{
				isJieLock = true;
			}
			else
			{
				isJieLock = false;
			}
			// At the cap but locked, shows the unlock description and sends nothing. If the unlock
			// row is missing, no request is sent either.
			if (realLevel == curLevel && isCanUpLevel == false)
			{
				FB_JuLingCSbase js = FB_JuLingCSbaseProvider.Instance.GetDataById(nextLevelUp.UnlockId);
				if (js != null)
				{
					MessageTipManager.ShowTips(2003180, js.LimitDesc);
					return;
				}
			}
			else
			{
				// OptType 1 with the slot id as Param. The panel refreshes only when the
				// OnGhostLevelUp event comes back.
				CG_EquipGhost_Ask ghostLevelUp = new CG_EquipGhost_Ask();
				ghostLevelUp.OptType = 1;
				ghostLevelUp.Param = m_CurSelectComponent;
				NetworkSystem.Instance.SendMessage(ghostLevelUp);
			}
		}
	}

	/// <summary>
	/// Sets the effect group name and the item display bit number that UpdateCenterGhostAttr passes
	/// to ChangeItem.
	/// </summary>
	private void InitVar()
	{
		EFFECT_UP_WS = "EFFECT_GHOST";
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(11201);
		isJieLock = false;
	}

	private void ResetVar()
	{
		EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS);
		EFFECT_UP_WS = null;
		m_BitNum = -1;
	}

	/// <summary>
	/// Unfilled slot ids. Rebuilt before each left-list fill, then reduced by the equipped
	/// components.
	/// </summary>
	private List<int> m_EquipRoleList = new List<int>();
	/// <summary>
	/// -1 until UpdateCurGhost first runs.
	/// </summary>
	private int m_CurSelectComponent = -1;
	/// <summary>
	/// Currency of the selected slot's current cost row, or -1 before any center refresh.
	/// </summary>
	private int m_CacheMonetType = -1;

	private UIScrollView m_LeftScrowllView;
	private UIGrid m_LeftGrid;
	private GameObject m_EquipGhostItemObj;

	private GameObject m_CenterGhostPanel;
	private UIItemCtrl m_EquipItemCtrl;
	private UISprite m_CenterMoneyIcon;
	private UILabel m_GhostCost;
	private UILabel m_CurGhostLvl;
	private UILabel m_NextGhostLvl;
	private GameObject m_LevelArrow;
	private UILabel m_CurAttr;
	private UILabel m_NextAttr;
	private GameObject m_AttrArrow;
	private UILabel m_HelpTitle;
	private GameObject m_LockIcon;
	private GameObject m_GhostLvlObj;
	private UILabel m_GhostLevel;
	private UISprite m_LevelProgress2;
	/// <summary>
	/// Two roots, filled from list entries 21 and 22.
	/// </summary>
	private GameObject[] m_LevelUpEffectRoots;
	private GameObject m_CenterEffectRoot;
	private GameObject m_NoOpenTitle;

	private GameObject m_RightGhostPanel;
	private UIScrollView m_RightScrollView;
	private UIGrid m_RightGrid;
	private GameObject m_GhostAttrItemObj;

	private GameObject m_BottomMoneyObj;
	private UISprite m_BottomMoneyIcon;
	private UILabel m_BottomMoneyLabel;
	private UIButton m_LevelUpBtn;
	private GameObject m_JieBtn;

	private GameObject m_HuLingRedPoint;
	private GameObject m_LevelUpRedPoint;
	private GameObject m_JieBtnRedPoint;

	/// <summary>
	/// Effect group name, null after ResetVar.
	/// </summary>
	private string EFFECT_UP_WS;
	private int m_BitNum;
	/// <summary>
	/// Set in LevelUpBtnOnClick and read by PlayLevelUpEffect when the level-up event arrives.
	/// </summary>
	private bool isJieLock;
}
