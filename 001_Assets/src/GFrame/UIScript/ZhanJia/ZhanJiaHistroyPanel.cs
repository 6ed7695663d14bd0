/*
 * Runs a history panel for seasonal equipment. It has a grid of seasons up to the current one, six
 * component slots and a core slot that show what was equipped in the selected past season, a
 * summed attribute list, an activation checkbox, and a popup bag for filling a slot. SetLeftTag is
 * the hub: it sets m_selectedSeasonId and then refreshes the slots, the attributes and the
 * checkbox. The event handlers registered in OnEnable repeat those refreshes after an activation
 * or an equip change. When the selected season is the current season, the slots are empty and the
 * attributes and checkbox are hidden. Awake must run first, because it creates the lists and binds
 * the nodes that every other method reads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Shark;
using UnityEngine;

public class ZhanJiaHistroyPanel : ComponentBase
{
	/// <summary>
	/// Keeps no cached copy: every use reads the ZhanJiaData object held by the player data pool at
	/// that moment.
	/// </summary>
	private ZhanJiaData ZhanJiaData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.ZhanJiaData;
		}
	}
	public override void Awake()
	{
		// itemRoot01 is passed to NGUITools.HideChildren and GetChild when the season grid is
		// built, so it has to exist before InitSeasonList runs.
		if (this.itemRoot01 == null)
		{
			this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		// Slot index i holds component i + 2, so the six slots cover components 2 to 7; m_Core
		// holds component 1.
		this.EquipedList = new ZhanJiaItemCtrl[6];
		this.BagList = new List<SMDShenWangEquip>();
		this.attrList = new List<Transform>();
		// InitBind fills EquipedList and attrList, so both must be created before this call.
		this.InitBind();
		// Awake calls OnEnable itself so that the event handlers are registered as soon as binding
		// is done.
		this.OnEnable();
	}
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ZhanJiaHistroyLeftSelect, new Action<int>(this.SetLeftTag));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ZhanJiaActive, new Action<int>(this.UpdateActiveInfo));
		CEventManager.Instance.RegisterEvent<bool, long>(EEventType.Event_EquipZhanJiaItem, new Action<bool, long>(this.OnEquipedOrUnEquiped));
	}
	/// <summary>
	/// Each unregister mirrors a register in OnEnable with the same event type and handler.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ZhanJiaHistroyLeftSelect, new Action<int>(this.SetLeftTag));
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ZhanJiaActive, new Action<int>(this.UpdateActiveInfo));
		CEventManager.Instance.UnRegisterEvent<bool, long>(EEventType.Event_EquipZhanJiaItem, new Action<bool, long>(this.OnEquipedOrUnEquiped));
	}
	public override void OnDestroy()
	{
		// OnDestroy reuses OnDisable so the handlers are dropped when the panel is destroyed.
		this.OnDisable();
	}
	/// <summary>
	/// Binding depends on fixed positions in the AttributeList. Index 0 is the grid and 1 the
	/// season template. Index 2 is the core and 3 to 8 are the six slots in component order.
	/// Indexes 9 to 11 are the bag panel, its scroll content and its unit template. Indexes 12 to
	/// 17 plus 23 are the seven attribute rows, and 18 to 22 are the attribute root, the
	/// empty-state node, the checkbox, its tick and the activation root.
	/// </summary>
	private void InitBind()
	{
		AttributeList attrList = this.GetAttrList();
		this.m_SeasonGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		this.m_SeasonItemObj = attrList.m_lstGameObj[1];
		this.m_Core = base.CheckAndAddComp<ZhanJiaItemCtrl>(attrList.m_lstGameObj[2], true, null);
		this.EquipedList[0] = base.CheckAndAddComp<ZhanJiaItemCtrl>(attrList.m_lstGameObj[3], true, null);
		this.EquipedList[1] = base.CheckAndAddComp<ZhanJiaItemCtrl>(attrList.m_lstGameObj[4], true, null);
		this.EquipedList[2] = base.CheckAndAddComp<ZhanJiaItemCtrl>(attrList.m_lstGameObj[5], true, null);
		this.EquipedList[3] = base.CheckAndAddComp<ZhanJiaItemCtrl>(attrList.m_lstGameObj[6], true, null);
		this.EquipedList[4] = base.CheckAndAddComp<ZhanJiaItemCtrl>(attrList.m_lstGameObj[7], true, null);
		this.EquipedList[5] = base.CheckAndAddComp<ZhanJiaItemCtrl>(attrList.m_lstGameObj[8], true, null);
		this.BagPanel = attrList.m_lstGameObj[9];
		this.BagItemList = base.CheckAndAddComp<WrapScrollViewContent>(attrList.m_lstGameObj[10], true, null);
		this.BagItemUnit = attrList.m_lstGameObj[11];
		this.attrList.Clear();
		this.attrList.Add(attrList.m_lstGameObj[12].transform);
		this.attrList.Add(attrList.m_lstGameObj[13].transform);
		this.attrList.Add(attrList.m_lstGameObj[14].transform);
		this.attrList.Add(attrList.m_lstGameObj[15].transform);
		this.attrList.Add(attrList.m_lstGameObj[16].transform);
		this.attrList.Add(attrList.m_lstGameObj[17].transform);
		// Index 23 is appended here as the seventh attribute row, after 12 to 17.
		this.attrList.Add(attrList.m_lstGameObj[23].transform);
		this.m_attrRoot = attrList.m_lstGameObj[18];
		this.m_noAttr = attrList.m_lstGameObj[19];
		this.m_checkBox = attrList.m_lstGameObj[20];
		this.m_checkBoxSprite = attrList.m_lstGameObj[21];
		this.m_activeRoot = attrList.m_lstGameObj[22];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseBagPanelBtnClick)));
		UIEventListener.Get(this.m_checkBox).onClick = new UIEventListener.VoidDelegate(this.OnClickCheckBox);
	}
	public void InitSeasonList(int curIndex)
	{
		NGUITools.HideChildren(this.m_SeasonGrid, this.itemRoot01, 0);
		int currSeasonId = this.ZhanJiaData.CurrSeasonId;
		bool curSeasonFound = false;
		List<FB_ShenWangZhanJiaBase> listData = FB_ShenWangZhanJiaBaseProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			// The loop stops at the first table row whose Id is above the current season, so any
			// rows after that point never get an entry.
			if (listData[i].Id > currSeasonId)
			{
				break;
			}
			GameObject child = NGUITools.GetChild(this.m_SeasonGrid.gameObject, this.itemRoot01, this.m_SeasonItemObj);
			ZhanJiaSeasonItem zhanJiaSeasonItem = base.CheckAndAddComp<ZhanJiaSeasonItem>(child, true, null);
			zhanJiaSeasonItem.Init(listData[i].Id);
			// Example: current season 3, table ids 1, 2, 3, 4 and curIndex 5. Entries 1 to 3 are
			// built, curIndex is not among them, and season 3 is selected below.
			if (curIndex == listData[i].Id)
			{
				curSeasonFound = true;
			}
		}
		// Reposition runs once, after every entry has been added, to lay out the grid.
		this.m_SeasonGrid.Reposition();
		if (curSeasonFound)
		{
			this.SetLeftTag(curIndex);
			return;
		}
		this.SetLeftTag(currSeasonId);
	}
	private void InitEquipedZhanJiaItemList()
	{
		for (int i = 0; i < this.EquipedList.Length; i++)
		{
			int componentId = i + 2;
			// For a past season, the slot shows what was equipped in that component. For the
			// current season, the lookup result is discarded.
			SMDShenWangEquip equipedZhanJiaByComponent = this.ZhanJiaData.GetEquipedZhanJiaByComponent(this.m_selectedSeasonId, componentId);
			if (this.m_selectedSeasonId == this.ZhanJiaData.CurrSeasonId)
			{
				// In the current season the slot gets no item, no red point and no click callback.
				equipedZhanJiaByComponent = null;
				this.EquipedList[i].IsShowRedPoint(false);
				this.EquipedList[i].SetItem(equipedZhanJiaByComponent);
			}
			else
			{
				// For a past season, OnNullBtnClick is passed together with the component and
				// season, so the slot control can open the bag for that component.
				this.EquipedList[i].SetItem(equipedZhanJiaByComponent, componentId, new ZhanJiaItemCtrl.OnItemNullBtnClickWithComponent(this.OnNullBtnClick), this.m_selectedSeasonId);
			}
			this.EquipedList[i].IsShowBtn(true);
			this.EquipedList[i].IsEquiped(true);
			// ResetUnit receives the same item, which may have been set to null, so in the current
			// season the quality icon and effect are cleared as well.
			this.ResetUnit(this.EquipedList[i], equipedZhanJiaByComponent, componentId);
		}
		SMDShenWangEquip equipedZhanJiaByComponent2 = this.ZhanJiaData.GetEquipedZhanJiaByComponent(this.m_selectedSeasonId, 1);
		if (this.m_selectedSeasonId == this.ZhanJiaData.CurrSeasonId)
		{
			equipedZhanJiaByComponent2 = null;
			this.m_Core.IsShowRedPoint(false);
			this.m_Core.SetItem(equipedZhanJiaByComponent2);
		}
		else
		{
			this.m_Core.SetItem(equipedZhanJiaByComponent2, 1, new ZhanJiaItemCtrl.OnItemNullBtnClickWithComponent(this.OnNullBtnClick), this.m_selectedSeasonId);
		}
		this.m_Core.IsShowBtn(true);
		this.m_Core.IsEquiped(true);
		this.ResetUnit(this.m_Core, equipedZhanJiaByComponent2, 1);
	}
	/// <summary>
	/// Removes the effect group "Quality3_" plus the component first, so refreshes do not stack
	/// effects. A null item clears the quality sprite. An item with no table row leaves the sprite
	/// as it is. Otherwise the sprite becomes "quality_" plus the table Quality, and an effect is
	/// created under EffectRoot, grouped by the table's own Component.
	/// </summary>
	private void ResetUnit(ZhanJiaItemCtrl ctrl, SMDShenWangEquip nItem, int component)
	{
		EffectManager.Instance.RemoveByGroupName("Quality3_" + component);
		if (nItem == null)
		{
			ctrl.transform.Find("QualityIcon").GetComponent<UISprite>().spriteName = "";
			return;
		}
		FB_ShenWangZhanJiaEquip dataById = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(nItem.TabId);
		if (dataById != null)
		{
			Transform ctrlTr = ctrl.transform;
			Transform childTransform = ctrlTr.Find("QualityIcon");
			childTransform.GetComponent<UISprite>().spriteName = "quality_" + dataById.Quality;
			childTransform = ctrlTr.Find("EffectRoot");
			string qualityString = this.GetQualityString(dataById.Quality, 1);
			EffectManager.Instance.CreateEffect(qualityString, childTransform.gameObject, 0, "Quality3_" + dataById.Component, -1, null, false);
		}
	}
	/// <summary>
	/// Only qualities 2 to 5 have paths. Layer 1 gives the slot effect and layer 2 the tip variant.
	/// Any other quality or layer returns the empty string. This panel only asks for layer 1.
	/// </summary>
	private string GetQualityString(int quality, int layer)
	{
		string result = "";
		if (layer == 1)
		{
			switch (quality)
			{
			case 2:
				result = "WSUIeffect/WS_UI_SWzhanjia_02_lan";
				break;
			case 3:
				result = "WSUIeffect/WS_UI_SWzhanjia_02_zi";
				break;
			case 4:
				result = "WSUIeffect/WS_UI_SWzhanjia_02_cheng";
				break;
			case 5:
				result = "WSUIeffect/WS_UI_SWzhanjia_02_hong";
				break;
			}
		}
		else if (layer == 2)
		{
			switch (quality)
			{
			case 2:
				result = "WSUIeffect/WS_UI_SWzhanjia_02_lan_tip";
				break;
			case 3:
				result = "WSUIeffect/WS_UI_SWzhanjia_02_zi_tip";
				break;
			case 4:
				result = "WSUIeffect/WS_UI_SWzhanjia_02_cheng_tip";
				break;
			case 5:
				result = "WSUIeffect/WS_UI_SWzhanjia_02_hong_tip";
				break;
			}
		}
		return result;
	}
	/// <summary>
	/// Sums the attributes of the selected past season's equipment from four tables, using
	/// attrIdList and attrValueList as parallel lists. A repeated id adds into its existing entry.
	/// Each table's list ends at its first negative id. Equipment and make-level values are scaled
	/// by the season ratio and skip ids 319 and 320. Legend and practice values are added unscaled.
	/// </summary>
	private void UpdateAttrRoot()
	{
		List<int> attrIdList = new List<int>();
		List<long> attrValueList = new List<long>();
		if (this.m_selectedSeasonId == this.ZhanJiaData.CurrSeasonId)
		{
			this.m_attrRoot.SetActive(false);
			this.m_noAttr.SetActive(true);
			return;
		}
		List<SMDShenWangEquip> sMDShenWangEquip = this.ZhanJiaData.GetSMDShenWangEquip(this.m_selectedSeasonId, 2);
		if (sMDShenWangEquip == null || sMDShenWangEquip.Count == 0)
		{
			this.m_attrRoot.SetActive(false);
			this.m_noAttr.SetActive(true);
			return;
		}
		this.m_noAttr.SetActive(false);
		FB_ShenWangZhanJiaBase zhanJiaBase = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(this.m_selectedSeasonId);
		if (zhanJiaBase == null)
		{
			return;
		}
		// AttrRatio is per ten thousand. Example: AttrRatio 5000 gives 0.5.
		float attrRatio = (float)zhanJiaBase.AttrRatio / 10000f;
		for (int i = 0; i < sMDShenWangEquip.Count; i++)
		{
			SMDShenWangEquip seasonEquip = sMDShenWangEquip[i];
			if (seasonEquip != null)
			{
				FB_ShenWangZhanJiaEquip equipTab = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(seasonEquip.TabId);
				if (equipTab != null)
				{
					for (int j = 0; j < equipTab.AttrIdListLength; j++)
					{
						if (equipTab.GetAttrIdList(j) < 0)
						{
							break;
						}
						if (equipTab.GetAttrIdList(j) != 319 && equipTab.GetAttrIdList(j) != 320)
						{
							// The cast truncates. Example: value 301 at ratio 0.5 gives 150.5,
							// which becomes 150.
							int equipAttrValue = (int)((float)equipTab.GetAttrValueList(j) * attrRatio);
							if (attrIdList.Contains(equipTab.GetAttrIdList(j)))
							{
								for (int k = 0; k < attrIdList.Count; k++)
								{
									if (attrIdList[k] == equipTab.GetAttrIdList(j))
									{
										attrValueList[k] += (long)equipAttrValue;
										break;
									}
								}
							}
							else
							{
								attrIdList.Add(equipTab.GetAttrIdList(j));
								attrValueList.Add((long)equipAttrValue);
							}
						}
					}
				}
				// Legend rows are keyed by season * 100000 + TabId. Example: season 3 and TabId
				// 1234 give 301234.
				FB_ShenWangZhanJiaLegendAttr legendAttr = FB_ShenWangZhanJiaLegendAttrProvider.Instance.GetDataById(this.m_selectedSeasonId * 100000 + seasonEquip.TabId);
				if (legendAttr != null)
				{
					for (int l = 0; l < legendAttr.AttrIdListLength; l++)
					{
						if (legendAttr.GetAttrIdList(l) < 0)
						{
							break;
						}
						if (attrIdList.Contains(legendAttr.GetAttrIdList(l)))
						{
							for (int m = 0; m < attrIdList.Count; m++)
							{
								if (attrIdList[m] == legendAttr.GetAttrIdList(l))
								{
									attrValueList[m] += legendAttr.GetAttrValueList(l);
									break;
								}
							}
						}
						else
						{
							attrIdList.Add(legendAttr.GetAttrIdList(l));
							attrValueList.Add((long)legendAttr.GetAttrValueList(l));
						}
					}
				}
				// Make level-up rows are keyed by Component * 1000 + the type-1 level. Example:
				// component 2 at level 5 gives 2005.
				int levelUpId = seasonEquip.Component * 1000 + this.ZhanJiaData.GetLevelByComponent(this.m_selectedSeasonId, 1, seasonEquip.Component);
				FB_ShenWangZhanJiaMakeLevelUp makeLevelUp = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(levelUpId);
				if (makeLevelUp != null)
				{
					for (int n = 0; n < makeLevelUp.AttrIdListLength; n++)
					{
						if (makeLevelUp.GetAttrIdList(n) < 0)
						{
							break;
						}
						if (makeLevelUp.GetAttrIdList(n) != 319 && makeLevelUp.GetAttrIdList(n) != 320)
						{
							int levelAttrValue = (int)((float)makeLevelUp.GetAttrValueList(n) * attrRatio);
							if (attrIdList.Contains(makeLevelUp.GetAttrIdList(n)))
							{
								for (int listIndex = 0; listIndex < attrIdList.Count; listIndex++)
								{
									if (attrIdList[listIndex] == makeLevelUp.GetAttrIdList(n))
									{
										attrValueList[listIndex] += (long)levelAttrValue;
										break;
									}
								}
							}
							else
							{
								attrIdList.Add(makeLevelUp.GetAttrIdList(n));
								attrValueList.Add((long)levelAttrValue);
							}
						}
					}
				}
				// Practice rows are keyed by season * 100000 + Component * 1000 + the type-2
				// level. Example: season 3, component 2, level 7 gives 302007. Both the normal and
				// legend attribute lists of the row are added.
				int practiceLevelUpId = this.m_selectedSeasonId * 100000 + seasonEquip.Component * 1000 + this.ZhanJiaData.GetLevelByComponent(this.m_selectedSeasonId, 2, seasonEquip.Component);
				FB_ShenWangZhanJiaPracticeLevelUp practiceLevelUp = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(practiceLevelUpId);
				if (practiceLevelUp != null)
				{
					for (int attrIndex = 0; attrIndex < practiceLevelUp.AttrIdListLength; attrIndex++)
					{
						if (practiceLevelUp.GetAttrIdList(attrIndex) < 0)
						{
							break;
						}
						if (attrIdList.Contains(practiceLevelUp.GetAttrIdList(attrIndex)))
						{
							for (int listIndex = 0; listIndex < attrIdList.Count; listIndex++)
							{
								if (attrIdList[listIndex] == practiceLevelUp.GetAttrIdList(attrIndex))
								{
									attrValueList[listIndex] += practiceLevelUp.GetAttrValueList(attrIndex);
									break;
								}
							}
						}
						else
						{
							attrIdList.Add(practiceLevelUp.GetAttrIdList(attrIndex));
							attrValueList.Add((long)practiceLevelUp.GetAttrValueList(attrIndex));
						}
					}
					for (int legendIndex = 0; legendIndex < practiceLevelUp.LegendAttrIdListLength; legendIndex++)
					{
						if (practiceLevelUp.GetLegendAttrIdList(legendIndex) < 0)
						{
							break;
						}
						if (attrIdList.Contains(practiceLevelUp.GetLegendAttrIdList(legendIndex)))
						{
							for (int listIndex = 0; listIndex < attrIdList.Count; listIndex++)
							{
								if (attrIdList[listIndex] == practiceLevelUp.GetLegendAttrIdList(legendIndex))
								{
									attrValueList[listIndex] += practiceLevelUp.GetLegendAttrValueList(legendIndex);
									break;
								}
							}
						}
						else
						{
							attrIdList.Add(practiceLevelUp.GetLegendAttrIdList(legendIndex));
							attrValueList.Add((long)practiceLevelUp.GetLegendAttrValueList(legendIndex));
						}
					}
				}
			}
		}
		// Rows fill in first-seen order. Only the first attrList.Count attributes (seven) are
		// shown, and any unused rows are hidden.
		for (int lineIndex = 0; lineIndex < this.attrList.Count; lineIndex++)
		{
			if (lineIndex < attrIdList.Count)
			{
				this.attrList[lineIndex].Find("Attr").GetComponent<UILabel>().text = UIManager.GetAttrNameById(attrIdList[lineIndex]);
				UITool.AdjustLabelXSpace(this.attrList[lineIndex].Find("Attr").GetComponent<UILabel>(), "：");
				this.attrList[lineIndex].Find("Cur").GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(attrValueList[lineIndex], (EPropertyType)attrIdList[lineIndex], 0);
				this.attrList[lineIndex].gameObject.SetActive(true);
			}
			else
			{
				this.attrList[lineIndex].gameObject.SetActive(false);
			}
		}
		this.m_attrRoot.SetActive(true);
	}
	/// <summary>
	/// The activation root is hidden for the current season. Otherwise the tick follows
	/// IsActivation of the season's type-2 data, and false when that data is missing.
	/// </summary>
	private void UpdateCheckBox()
	{
		if (this.m_selectedSeasonId == this.ZhanJiaData.CurrSeasonId)
		{
			this.m_activeRoot.SetActive(false);
			return;
		}
		SMDSeasonData sMDSeasonDataBySeasonId = this.ZhanJiaData.GetSMDSeasonDataBySeasonId(this.m_selectedSeasonId, 2);
		if (sMDSeasonDataBySeasonId != null)
		{
			this.m_isActive = sMDSeasonDataBySeasonId.IsActivation;
		}
		else
		{
			this.m_isActive = false;
		}
		this.m_checkBoxSprite.SetActive(this.m_isActive);
		this.m_activeRoot.SetActive(true);
	}
	/// <summary>
	/// Refreshes only the grid entry whose season matches seasonId. The checkbox is refreshed
	/// inside the same loop.
	/// </summary>
	private void UpdateActiveInfo(int seasonId)
	{
		for (int i = 0; i < this.m_SeasonGrid.GetChildList().Count; i++)
		{
			ZhanJiaSeasonItem zhanJiaSeasonItem = base.CheckAndAddComp<ZhanJiaSeasonItem>(this.m_SeasonGrid.GetChildList()[i].gameObject, true, null);
			if (zhanJiaSeasonItem.m_seasonId == seasonId)
			{
				zhanJiaSeasonItem.UpdateInfo();
			}
			this.UpdateCheckBox();
		}
	}
	/// <summary>
	/// Marks the matching entry as selected and clears all others. m_selectedSeasonId changes only
	/// when an entry with nIndex exists; otherwise the previous season stays selected. Slots,
	/// attributes and checkbox are refreshed either way.
	/// </summary>
	public void SetLeftTag(int nIndex)
	{
		for (int i = 0; i < this.m_SeasonGrid.GetChildList().Count; i++)
		{
			ZhanJiaSeasonItem zhanJiaSeasonItem = base.CheckAndAddComp<ZhanJiaSeasonItem>(this.m_SeasonGrid.GetChildList()[i].gameObject, true, null);
			if (zhanJiaSeasonItem.m_seasonId == nIndex)
			{
				zhanJiaSeasonItem.SetSelectTrue();
				this.m_selectedSeasonId = nIndex;
			}
			else
			{
				zhanJiaSeasonItem.SetSelectFalse();
			}
		}
		this.InitEquipedZhanJiaItemList();
		this.UpdateAttrRoot();
		this.UpdateCheckBox();
	}
	private void OnNullBtnClick(int component)
	{
		// The component is stored so that later equip events can rebuild the bag for the same
		// component.
		this.m_selectedComponent = component;
		this.ShowBagPanel(component);
	}
	/// <summary>
	/// Neither argument is read. The bag is rebuilt only while it is open and a component is
	/// stored, and then every section is refreshed.
	/// </summary>
	private void OnEquipedOrUnEquiped(bool isUnEquip, long guid = -1L)
	{
		if (this.BagPanel.activeSelf && this.m_selectedComponent != -1)
		{
			this.ResetBagItemPanel(this.m_selectedComponent);
		}
		this.InitEquipedZhanJiaItemList();
		this.UpdateAttrRoot();
		this.UpdateBtnRedPoint();
		this.UpdateCheckBox();
	}
	private void UpdateBtnRedPoint()
	{
		this.UpdateActiveInfo(this.m_selectedSeasonId);
	}
	private void ShowBagPanel(int component)
	{
		// m_isShowingEquipBag blocks a second open until OnCloseBagPanelBtnClick clears it.
		if (this.m_isShowingEquipBag)
		{
			return;
		}
		this.m_isShowingEquipBag = true;
		UIAnimationUtil.AddPopUIAnimation(1, this.BagPanel, false, null, null);
		this.InitBagPanel(component);
	}
	private void InitBagPanel(int component)
	{
		this.InitBagItemList();
		this.ResetBagItemPanel(component);
	}
	/// <summary>
	/// Adds copies of the template until the content has at least 60 children. Existing children
	/// are kept and none are removed. Example: 45 existing children gain 15 new ones.
	/// </summary>
	private void InitBagItemList()
	{
		for (int i = 0; i < 60; i++)
		{
			if (i >= this.BagItemList.transform.childCount)
			{
				UnityEngine.Object.Instantiate<GameObject>(this.BagItemUnit, this.BagItemList.transform);
			}
		}
	}
	/// <summary>
	/// Collects the type-1 items of the selected season whose table Component equals component,
	/// then sorts them. Each child of the scroll content receives one item in order, and children
	/// beyond the item count receive null. With 60 children, only the first 60 sorted items are
	/// shown.
	/// </summary>
	private void ResetBagItemPanel(int component)
	{
		this.BagList.Clear();
		for (int i = 0; i < this.ZhanJiaData.ZhanJiaBagList.Count; i++)
		{
			if (this.ZhanJiaData.ZhanJiaBagList[i].SeasonId == this.m_selectedSeasonId)
			{
				List<SMDShenWangEquip> sMDShenWangEquip = this.ZhanJiaData.GetSMDShenWangEquip(this.ZhanJiaData.ZhanJiaBagList[i].SeasonId, 1);
				for (int j = 0; j < sMDShenWangEquip.Count; j++)
				{
					FB_ShenWangZhanJiaEquip dataById = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(sMDShenWangEquip[j].TabId);
					if (dataById != null && dataById.Component == component)
					{
						this.BagList.Add(sMDShenWangEquip[j]);
					}
				}
			}
		}
		this.BagList.Sort(new Comparison<SMDShenWangEquip>(this.SortBagItem));
		for (int k = 0; k < this.BagItemList.transform.childCount; k++)
		{
			SMDShenWangEquip bagItem = null;
			if (k < this.BagList.Count)
			{
				bagItem = this.BagList[k];
			}
			ZhanJiaItemCtrl zhanJiaItemCtrl = base.CheckAndAddComp<ZhanJiaItemCtrl>(this.BagItemList.transform.GetChild(k).gameObject, true, null);
			if (zhanJiaItemCtrl != null)
			{
				zhanJiaItemCtrl.SetItemWithSeason(bagItem, this.m_selectedSeasonId);
				zhanJiaItemCtrl.IsShowBtn(true);
				zhanJiaItemCtrl.IsEquiped(false);
				zhanJiaItemCtrl.SetEquipDoubleClick();
			}
		}
		this.BagItemList.ResetPosition();
	}

	/// <summary>
	/// Ordering rules: items missing a table row or season data go after the others. Within the
	/// rest, the newer season comes first. When components differ, component 100 comes first and -1
	/// last. Then higher quality, then lower component, then higher stage. Example: two quality-4
	/// items with components 3 and 5 put component 3 first.
	/// </summary>
	public int SortBagItem(SMDShenWangEquip vItem1, SMDShenWangEquip vItem2)
	{
		FB_ShenWangZhanJiaEquip firstEquip = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem1.TabId);
		if (firstEquip == null)
		{
			return 1;
		}
		FB_ShenWangZhanJiaEquip secondEquip = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem2.TabId);
		if (secondEquip == null)
		{
			return -1;
		}
		SMDSeasonData firstSeasonData = this.ZhanJiaData.GetSMDSeasonDataByGuid(1, vItem1.Guid);
		if (firstSeasonData == null)
		{
			return 1;
		}
		SMDSeasonData secondSeasonData = this.ZhanJiaData.GetSMDSeasonDataByGuid(1, vItem2.Guid);
		if (secondSeasonData == null)
		{
			return -1;
		}
		if (firstSeasonData.SeasonId != secondSeasonData.SeasonId)
		{
			if (firstSeasonData.SeasonId > secondSeasonData.SeasonId)
			{
				return -1;
			}
			return 1;
		}
		else
		{
			if (firstEquip.Component != secondEquip.Component)
			{
				if (firstEquip.Component == 100)
				{
					return -1;
				}
				if (firstEquip.Component == -1)
				{
					return 1;
				}
				if (secondEquip.Component == 100)
				{
					return 1;
				}
				if (secondEquip.Component == -1)
				{
					return -1;
				}
			}
			if (firstEquip.Quality != secondEquip.Quality)
			{
				if (firstEquip.Quality > secondEquip.Quality)
				{
					return -1;
				}
				return 1;
			}
			else
			{
				if (firstEquip.Component != secondEquip.Component)
				{
					if (firstEquip.Component < secondEquip.Component)
					{
						return -1;
					}
					return 1;
				}
				else
				{
					if (firstEquip.Stage != secondEquip.Stage)
					{
						if (firstEquip.Stage > secondEquip.Stage)
						{
							return -1;
						}
						return 1;
					}
					else
					{
						return 0;
					}
				}
			}
		}
	}

	public void OnCloseBagPanelBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		// The callback deactivates BagPanel once the close animation ends. The flag and component
		// are reset right away, so equip events stop rebuilding the bag and ShowBagPanel can open
		// it again.
		UIAnimationUtil.CommonCloseUI(this.BagPanel, new EventDelegate.Callback(this.OnCloseBagPanel), null, false, null);
		this.m_isShowingEquipBag = false;
		this.m_selectedComponent = -1;
	}
	private void OnCloseBagPanel()
	{
		this.BagPanel.SetActive(false);
	}
	private void OnClickCheckBox(GameObject vObj)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		// Only seasons older than the current one can be toggled.
		if (this.ZhanJiaData.CurrSeasonId <= this.m_selectedSeasonId)
		{
			LogModule.DebugLog("所選賽季不是舊賽季", new object[0]);
			return;
		}
		SMDSeasonData sMDSeasonDataBySeasonId = this.ZhanJiaData.GetSMDSeasonDataBySeasonId(this.m_selectedSeasonId, 2);
		// Checks apply only when the tick is hidden, that is, when activating. The season needs
		// data with at least one equipped item, and fewer than two seasons may already be
		// activated. Otherwise a tip is shown and nothing is sent.
		if (!this.m_checkBoxSprite.activeSelf)
		{
			if (sMDSeasonDataBySeasonId == null || sMDSeasonDataBySeasonId.EquipList.Count <= 0)
			{
				MessageTipManager.ShowTips(1150051, new object[0]);
				return;
			}
			if (this.ZhanJiaData.GetIsActivationCount() >= 2)
			{
				MessageTipManager.ShowTips(1150050, new object[0]);
				return;
			}
		}
		CG_ActivationBeforeZhanJia cg_ActivationBeforeZhanJia = new CG_ActivationBeforeZhanJia();
		// Type 1 is sent when the tick is hidden and type 2 when it is shown. The tick itself is
		// not changed here; it only changes when UpdateCheckBox runs again, for example from the
		// Event_ZhanJiaActive handler.
		cg_ActivationBeforeZhanJia.Type = ((!this.m_checkBoxSprite.activeSelf) ? 1 : 2);
		cg_ActivationBeforeZhanJia.SeasonId = this.m_selectedSeasonId;
		NetworkSystem.Instance.SendMessage(cg_ActivationBeforeZhanJia);
	}
	/// <summary>
	/// Stays -1 until SetLeftTag finds a grid entry matching its argument.
	/// </summary>
	private int m_selectedSeasonId = -1;
	private UIGrid m_SeasonGrid;
	private GameObject m_SeasonItemObj;
	private ZhanJiaItemCtrl[] EquipedList;
	private ZhanJiaItemCtrl m_Core;
	private GameObject itemRoot01;
	/// <summary>
	/// -1 means no bag component is chosen. ShowBagPanel's caller sets it, and closing the bag
	/// resets it.
	/// </summary>
	private int m_selectedComponent = -1;
	private bool m_isShowingEquipBag;
	private List<SMDShenWangEquip> BagList;
	private GameObject BagPanel;
	private WrapScrollViewContent BagItemList;
	private GameObject BagItemUnit;
	/// <summary>
	/// Holds the seven attribute rows, each with "Attr" and "Cur" label children.
	/// </summary>
	private List<Transform> attrList;
	private GameObject m_attrRoot;
	private GameObject m_noAttr;
	private GameObject m_checkBox;
	private GameObject m_checkBoxSprite;
	private GameObject m_activeRoot;
	/// <summary>
	/// Written only by UpdateCheckBox. OnClickCheckBox reads the tick's activeSelf instead of this
	/// field.
	/// </summary>
	private bool m_isActive;
}
