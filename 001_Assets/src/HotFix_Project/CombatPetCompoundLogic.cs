/*
 * Drives a war pet item merging panel: a left column of quality rows, each with a skill and a
 * TianFu sub tab, and three slots on the right that are filled from the backpack and sent to the
 * server as one merge request. Awake builds the widgets, adds one row for each quality 1 to 6 that
 * has table data, and selects the first row. Each row's name holds its quality, which later
 * handlers parse back into m_quality. The batch preference switches the slots between two layouts:
 * three single items, or one stack of at least three in slot 1 with slots 2 and 3 locked. A sent
 * request stamps m_PlayTime, and 1.6 seconds later Update shows item tips for the merged results,
 * or OnDisable shows them if the panel closes first; the success event plays the effect and
 * empties the slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class CombatPetCompoundLogic : ComponentBase
{
	/// <summary>
	/// Order matters: InitInspector finds the grid and the row template that InitLeftTable clones,
	/// and InitUnitList reads grid child 0, so at least one quality row must exist by then.
	/// </summary>
	public override void Awake()
	{
		this.InitInspector();
		this.InitLeftTable();
		this.InitUnitList();
		this.CreateUpdateTimer(UpdateTimerType.FRAME);
		CEventManager.Instance.RegisterEvent(EEventType.Event_WarPetCompoundSuccess, new Action(this.ShowSuccess));
	}

	/// <summary>
	/// Counts down the reveal started by RongLianOnClick. m_PlayTime is -1 while idle; 1.6 seconds
	/// after the request, PlayEffect shows the result tips once and m_PlayTime returns to idle.
	/// </summary>
	public override void Update()
	{
		if (this.m_PlayTime <= 0f)
		{
			return;
		}
		if (this.m_PlayTime + 1.6f <= Time.time)
		{
			this.PlayEffect();
			this.m_PlayTime = -1f;
		}
	}

	/// <summary>
	/// Each reopening returns the slots to the current mode's layout and re-clicks the first row.
	/// If that row is already selected, OnClickUnit takes its expand/collapse branch instead of
	/// reselecting.
	/// </summary>
	public override void OnEnable()
	{
		this.ResetUnitList();
		UIManager.AddCacheUIInfoToUI(UI_INDEX.UI_COMBATPET_COMPOUND, 7);
		CEventManager.Instance.RegisterEvent(EEventType.Event_WarPetCompoundSuccess, new Action(this.ShowSuccess));
	}

	/// <summary>
	/// A reveal still pending when the panel closes is shown at once so its tips are not lost, and
	/// the merge effect group created by ShowSuccess is removed.
	/// </summary>
	public override void OnDisable()
	{
		if (this.m_PlayTime != -1f)
		{
			this.PlayEffect();
			this.m_PlayTime = -1f;
			EffectManager.Instance.RemoveByGroupName("BG_UI_HunJiangRongLian_01");
		}
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_WarPetCompoundSuccess, new Action(this.ShowSuccess));
	}

	/// <summary>
	/// Widgets are looked up by fixed index. Game objects: 0 grid, 1 row template, 2 to 4 the three
	/// slots, 6 effect parent, 9 batch indicator, 10 holder of the three add icons. Label 0 is the
	/// description. Buttons 0 to 2 are put in, merge and batch toggle.
	/// </summary>
	private void InitInspector()
	{
		AttributeList attrList = this.GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		List<UILabel> lstLabel = attrList.m_lstLabel;
		List<UIButton> lstUIButton = attrList.m_lstUIButton;
		List<UISprite> lstSprite = attrList.m_lstSprite;
		this.m_WarPetGrid = lstGameObj[0].GetComponent<UIGrid>();
		this.m_WarPetGridTr = this.m_WarPetGrid.transform;
		this.m_WarPetUnit = lstGameObj[1];
		this.m_RightItemCtrl_1 = base.CheckAndAddComp<WarPetEquipInfo>(lstGameObj[2].gameObject, true, null);
		// All three slots share one click handler, which tells them apart by the clicked object.
		UIEventListener.Get(this.m_RightItemCtrl_1.gameObject).onClick = new UIEventListener.VoidDelegate(this.EquipItemInfoOnClick);
		this.m_RightItemCtrl_2 = base.CheckAndAddComp<WarPetEquipInfo>(lstGameObj[3].gameObject, true, null);
		UIEventListener.Get(this.m_RightItemCtrl_2.gameObject).onClick = new UIEventListener.VoidDelegate(this.EquipItemInfoOnClick);
		this.m_RightItemCtrl_3 = base.CheckAndAddComp<WarPetEquipInfo>(lstGameObj[4].gameObject, true, null);
		UIEventListener.Get(this.m_RightItemCtrl_3.gameObject).onClick = new UIEventListener.VoidDelegate(this.EquipItemInfoOnClick);
		this.m_EffectParent = lstGameObj[6];
		this.m_BatchChoose = lstGameObj[9];
		if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			this.m_BatchChoose.SetActive(true);
		}
		else
		{
			this.m_BatchChoose.SetActive(false);
		}
		this.m_AddIcons = lstGameObj[10];
		this.m_DecsLabel = lstLabel[0];
		lstLabel[2].text = StrDictionary.GetClientDictionaryString(30008130, new object[0]);
		lstLabel[3].text = StrDictionary.GetClientDictionaryString(30008131, new object[0]);
		this.m_mark = lstSprite[0];
		lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.PutInBtnOnClick)));
		lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.RongLianOnClick)));
		lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.PiLiangRongLianOnClick)));
		// Add icon children are matched to slots by child order 0, 1, 2.
		Transform addIconsTr = this.m_AddIcons.transform;
		this.m_RightItemCtrl_1.AddIcon = addIconsTr.GetChild(0).gameObject;
		this.m_RightItemCtrl_2.AddIcon = addIconsTr.GetChild(1).gameObject;
		this.m_RightItemCtrl_3.AddIcon = addIconsTr.GetChild(2).gameObject;
	}

	private void ResetUnitList()
	{
		this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
		}
		else
		{
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		}
		if (this.m_WarPetGridTr.GetChild(0).gameObject != null)
		{
			this.OnClickUnit(this.m_WarPetGridTr.GetChild(0).gameObject);
		}
	}

	/// <summary>
	/// The first row is selected while m_SelectUnit is still null, so OnClickUnit takes its
	/// selection branch and also opens the skill sub tab.
	/// </summary>
	public void InitUnitList()
	{
		this.OnClickUnit(this.m_WarPetGridTr.GetChild(0).gameObject);
		this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
		}
		else
		{
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		}
		base.AddAndProcessCoroutine(this.DelayStart());
	}

	/// <summary>
	/// Repeats the downward shift of the rows after the first one once the current frame has ended.
	/// </summary>
	private IEnumerator DelayStart()
	{
		yield return new WaitForEndOfFrame();
		this.ResetOtherItemPos(this.m_WarPetGridTr.GetChild(0).gameObject);
		yield break;
	}

	/// <summary>
	/// Tries qualities 1 to 6 and clones the row template only for those with compound table data,
	/// so grid children come in ascending quality but may skip values.
	/// </summary>
	private void InitLeftTable()
	{
		for (int i = 1; i < 7; i++)
		{
			if (FB_WarPetCompoundProvider.Instance.GetDataById(i) != null)
			{
				GameObject go = UnityEngine.Object.Instantiate<GameObject>(this.m_WarPetUnit, this.m_WarPetGridTr);
				this.ResetComposeParent(go, i);
			}
		}
	}

	/// <summary>
	/// Flips the batch preference and toggles its indicator, then drops whatever the slots held.
	/// Batch mode gets one open slot and two locked ones; normal mode gets three open slots.
	/// </summary>
	private void PiLiangRongLianOnClick()
	{
		if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			PlayerPreferenceData.WarPetIsOpenPiLiangRongLian = false;
			this.m_BatchChoose.SetActive(false);
			this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		}
		else
		{
			PlayerPreferenceData.WarPetIsOpenPiLiangRongLian = true;
			this.m_BatchChoose.SetActive(true);
			this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
		}
	}

	/// <summary>
	/// A locked slot (slots 2 and 3 in batch mode) ignores the click after the sound. Other slots
	/// open the item list tips, passing along the current quality and tab.
	/// </summary>
	private void EquipItemInfoOnClick(GameObject vGo)
	{
		if (vGo == null)
		{
			return;
		}
		WarPetEquipInfo warPetEquipInfo = base.CheckAndAddComp<WarPetEquipInfo>(vGo, true, null);
		if (warPetEquipInfo == null)
		{
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (warPetEquipInfo.GetState() != WarPetEquipInfo.EState.Lock)
		{
			Singleton<TipsManager>.Instance.ShowWarPetEquipListTips(this, warPetEquipInfo, this.m_quality, this.m_IsSkillTab);
		}
	}

	/// <summary>
	/// The row is named after its quality, and OnClickUnit, the sub tab handlers and
	/// ResetOtherItemPos parse it back with int.TryParse. SubTableItem1 is the skill tab and
	/// SubTableItem2 the TianFu tab.
	/// </summary>
	private void ResetComposeParent(GameObject vGo, int quality)
	{
		FB_WarPetCompound dataById = FB_WarPetCompoundProvider.Instance.GetDataById(quality);
		vGo.name = quality.ToString();
		vGo.SetActive(true);
		vGo.transform.Find("ActivityBtn/ActivityTxt").GetComponent<UILabel>().text = dataById.Name;
		vGo.transform.Find("InactiveBtn/InactiveTxt").GetComponent<UILabel>().text = dataById.Name;
		vGo.transform.Find("SubRoot/SubTableItem1/SelectedBg/NameLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(dataById.SkillSubTabStrId, new object[0]);
		vGo.transform.Find("SubRoot/SubTableItem1/UnSelectedBg/NameLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(dataById.SkillSubTabStrId, new object[0]);
		vGo.transform.Find("SubRoot/SubTableItem2/SelectedBg/NameLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(dataById.TianFuSubTabStrId, new object[0]);
		vGo.transform.Find("SubRoot/SubTableItem2/UnSelectedBg/NameLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(dataById.TianFuSubTabStrId, new object[0]);
		UIEventListener.Get(vGo).onClick = new UIEventListener.VoidDelegate(this.OnClickUnitSound);
		UIEventListener.Get(vGo.transform.Find("SubRoot/SubTableItem1").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnSkillSubTabClick);
		UIEventListener.Get(vGo.transform.Find("SubRoot/SubTableItem2").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnTianFuSubTabClick);
	}

	/// <summary>
	/// Switching tab empties the slots, since the two tabs draw on different item classes in
	/// PutInBtnOnClick. The quality is read from m_SelectUnit, so the caller must set the selection
	/// first.
	/// </summary>
	private void OnSkillSubTabClick(GameObject go)
	{
		if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
		}
		else
		{
			this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		go.transform.Find("SelectedBg").gameObject.SetActive(true);
		go.transform.Find("UnSelectedBg").gameObject.SetActive(false);
		go.transform.parent.Find("SubTableItem2").Find("SelectedBg").gameObject.SetActive(false);
		go.transform.parent.Find("SubTableItem2").Find("UnSelectedBg").gameObject.SetActive(true);
		int quality = -1;
		// int.TryParse leaves 0, not -1, when the name is not a number, so the guard below only
		// stops negative names.
		int.TryParse(this.m_SelectUnit.name, out quality);
		if (quality < 0)
		{
			return;
		}
		FB_WarPetCompound dataById = FB_WarPetCompoundProvider.Instance.GetDataById(quality);
		this.m_DecsLabel.text = StrDictionary.GetClientDictionaryString(dataById.SkillTabTipStrId, new object[0]);
		this.m_IsSkillTab = true;
	}

	/// <summary>
	/// Mirrors the skill tab handler for TianFu. Setting m_IsSkillTab false makes PutInBtnOnClick
	/// look for class 27 and makes the request send ZiType 2.
	/// </summary>
	private void OnTianFuSubTabClick(GameObject go)
	{
		if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
		}
		else
		{
			this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		go.transform.Find("SelectedBg").gameObject.SetActive(true);
		go.transform.Find("UnSelectedBg").gameObject.SetActive(false);
		go.transform.parent.Find("SubTableItem1").Find("SelectedBg").gameObject.SetActive(false);
		go.transform.parent.Find("SubTableItem1").Find("UnSelectedBg").gameObject.SetActive(true);
		int quality = -1;
		int.TryParse(this.m_SelectUnit.name, out quality);
		if (quality < 0)
		{
			return;
		}
		FB_WarPetCompound dataById = FB_WarPetCompoundProvider.Instance.GetDataById(quality);
		this.m_DecsLabel.text = StrDictionary.GetClientDictionaryString(dataById.TianFuTabTipStrId, new object[0]);
		this.m_IsSkillTab = false;
	}

	private void OnClickUnit(GameObject vGo)
	{
		// Reposition first puts every row back at its grid place, so the 140 unit shifts made by
		// ResetOtherItemPos do not pile up across clicks.
		this.m_WarPetGrid.Reposition();
		Transform subRootTrans = vGo.transform.Find("SubRoot");
		Transform arrowTrans = vGo.transform.Find("Arrow");
		GameObject subRootObj = subRootTrans.gameObject;
		GameObject arrowObj = arrowTrans.gameObject;
		// For a newly picked row, the previous row is collapsed and greyed, and the new row
		// expands with its arrow turned to 180 degrees. The skill sub tab is opened by default.
		if (this.m_SelectUnit != vGo)
		{
			if (this.m_SelectUnit != null)
			{
				this.SetRightBtnFalse(this.m_SelectUnit.transform);
				this.m_SelectUnit.transform.Find("SubRoot").gameObject.SetActive(false);
			}
			subRootObj.SetActive(true);
			arrowObj.SetActive(true);
			arrowObj.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
			this.ResetOtherItemPos(vGo);
			// m_SelectUnit must be set before OnSkillSubTabClick, because that handler reads the
			// quality from it.
			this.m_SelectUnit = vGo;
			this.SetRightBtnTrue(this.m_SelectUnit.transform);
			this.OnSkillSubTabClick(subRootObj.transform.GetChild(0).gameObject);
		}
		else
		{
			// Clicking the same row again toggles it. An arrow at 180 or more means expanded, so
			// the row collapses and returns with the others left where Reposition placed them.
			// Otherwise the row expands again and the others are shifted.
			vGo.transform.Find("SubRoot").gameObject.SetActive(false);
			if (arrowObj.transform.localEulerAngles.z >= 180f)
			{
				subRootObj.SetActive(false);
				arrowObj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
				return;
			}
			subRootObj.SetActive(true);
			this.ResetOtherItemPos(vGo);
			arrowObj.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
			return;
		}
		int quality = -1;
		int.TryParse(vGo.name, out quality);
		if (quality < 0)
		{
			return;
		}
		// Example: quality 3 gives sprite "mark_03".
		this.m_mark.spriteName = "mark_0" + quality;
		this.m_quality = quality;
		this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Lock, null, 1);
		}
		else
		{
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		}
	}

	/// <summary>
	/// Moves the rows after the selected one 140 units down to make room for its open sub root, and
	/// hides their arrows; the selected row's own arrow is left alone.
	/// </summary>
	private void ResetOtherItemPos(GameObject vGo)
	{
		int selectedQuality = -1;
		int.TryParse(vGo.name, out selectedQuality);
		for (int i = 0; i < this.m_WarPetGridTr.childCount; i++)
		{
			GameObject unitObj = this.m_WarPetGridTr.GetChild(i).gameObject;
			if (unitObj != vGo)
			{
				unitObj.transform.Find("Arrow").gameObject.SetActive(false);
				// Child i is compared as quality i + 1. With all six rows and quality 3 selected,
				// indices 0 and 1 fail (2 > 3 and 3 > 3 are false), index 2 is the selected row,
				// and indices 3 to 5 move down.
				if (i + 2 > selectedQuality)
				{
					unitObj.transform.localPosition = new Vector3(0f, unitObj.transform.localPosition.y - 140f, 0f);
				}
			}
		}
	}

	private void OnClickUnitSound(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		this.OnClickUnit(go);
	}

	private void SetRightBtnFalse(Transform vTras)
	{
		vTras.Find("ActivityBtn").gameObject.SetActive(false);
		vTras.Find("InactiveBtn").gameObject.SetActive(true);
	}

	private void SetRightBtnTrue(Transform vTras)
	{
		vTras.Find("ActivityBtn").gameObject.SetActive(true);
		vTras.Find("InactiveBtn").gameObject.SetActive(false);
	}

	/// <summary>
	/// Auto fill: counts the matching backpack items per item id, subtracts what the slots already
	/// hold, then fills the empty slots from what is left.
	/// </summary>
	private void PutInBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		List<CItem> matchItems = new List<CItem>();
		List<bool> pickedFlags = new List<bool>();
		Dictionary<int, int> itemCounts = new Dictionary<int, int>();
		List<CItem> itemList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
		int count = itemList.Count;
		CItem cItem = null;
		// Class 26 is used on the skill tab and 27 on the TianFu tab. Only items of the selected
		// quality that have item info are used.
		int clazz = (!this.m_IsSkillTab) ? 27 : 26;
		for (int i = 0; i < count; i++)
		{
			cItem = itemList[i];
			if (cItem.GetClass() == clazz && cItem.GetQuality() == this.m_quality && cItem.m_vItemInfo != null)
			{
				matchItems.Add(cItem);
			}
		}
		// Stacks of the same id are summed: stacks of 2 and 3 of one id give 5. pickedFlags gets
		// one entry per distinct id, in the order ids are first seen.
		for (int j = 0; j < matchItems.Count; j++)
		{
			cItem = matchItems[j];
			int itemId = cItem.ItemId;
			int itemCount = cItem.ItemCount;
			int oldCount = 0;
			if (itemCounts.ContainsKey(itemId))
			{
				if (itemCounts.TryGetValue(itemId, out oldCount))
				{
					itemCounts[itemId] = oldCount + itemCount;
				}
			}
			else
			{
				pickedFlags.Add(false);
				itemCounts.Add(itemId, itemCount);
			}
		}
		// allSlotsFilled stays true only if slot 1 holds an item and, outside batch mode, slots 2
		// and 3 do too. Locked batch slots do not count as missing.
		bool allSlotsFilled = true;
		// Each filled slot takes one off the count of its item id.
		if (this.m_RightItemCtrl_1.GetState() == WarPetEquipInfo.EState.Item)
		{
			int ownCount = 0;
			if (itemCounts.TryGetValue(this.m_RightItemCtrl_1.m_itemCtrl.Item.ItemId, out ownCount))
			{
				itemCounts[this.m_RightItemCtrl_1.m_itemCtrl.Item.ItemId] = ownCount - 1;
			}
		}
		else
		{
			allSlotsFilled = false;
		}
		if (this.m_RightItemCtrl_2.GetState() == WarPetEquipInfo.EState.Item)
		{
			int ownCount = 0;
			if (itemCounts.TryGetValue(this.m_RightItemCtrl_2.m_itemCtrl.Item.ItemId, out ownCount))
			{
				itemCounts[this.m_RightItemCtrl_2.m_itemCtrl.Item.ItemId] = ownCount - 1;
			}
		}
		else if (!PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			allSlotsFilled = false;
		}
		if (this.m_RightItemCtrl_3.GetState() == WarPetEquipInfo.EState.Item)
		{
			int ownCount = 0;
			if (itemCounts.TryGetValue(this.m_RightItemCtrl_3.m_itemCtrl.Item.ItemId, out ownCount))
			{
				itemCounts[this.m_RightItemCtrl_3.m_itemCtrl.Item.ItemId] = ownCount - 1;
			}
		}
		else if (!PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			allSlotsFilled = false;
		}
		bool hasLeftItem = false;
		// Any non zero remainder, negative included, counts as something left.
		foreach (int key in itemCounts.Keys)
		{
			int leftCount = 0;
			if (itemCounts.TryGetValue(key, out leftCount) && leftCount != 0)
			{
				hasLeftItem = true;
				break;
			}
		}
		// Shows tip 30008234 when no slot is empty and 30008128 when no matching item remains;
		// otherwise only the empty slots are filled.
		if (allSlotsFilled)
		{
			MessageTipManager.ShowTips(30008234, new object[0]);
		}
		else if (!hasLeftItem)
		{
			MessageTipManager.ShowTips(30008128, new object[0]);
		}
		else
		{
			if (this.m_RightItemCtrl_1.GetState() == WarPetEquipInfo.EState.Empty)
			{
				int firstItemId = -1;
				int keyIndex = -1;
				bool isPlaced = false;
				// Every branch that writes to itemCounts leaves the loop right away, so the
				// enumeration never continues over a changed dictionary.
				foreach (int keyItemId in itemCounts.Keys)
				{
					keyIndex++;
					int leftCount = 0;
					if (itemCounts.TryGetValue(keyItemId, out leftCount))
					{
						CItem slotItem = new CItem();
						slotItem.ItemId = keyItemId;
						// Batch mode wants a whole stack of at least three. With counts A 2 and B
						// 5, A is remembered as first but skipped, and slot 1 gets B with 5. If no
						// id reaches three, the first id goes in with whatever count it has, which
						// RongLianOnClick then refuses.
						if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
						{
							if (firstItemId == -1)
							{
								firstItemId = keyItemId;
							}
							if (!pickedFlags[keyIndex] && leftCount >= 3)
							{
								itemCounts[keyItemId] = 0;
								this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Item, slotItem, leftCount);
								isPlaced = true;
								break;
							}
						}
						else
						{
							// Normal mode puts one unit of the first enumerated id into slot 1.
							itemCounts[keyItemId] = leftCount - 1;
							this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Item, slotItem, 1);
							break;
						}
					}
				}
				if (firstItemId != -1 && !isPlaced)
				{
					CItem slotItem = new CItem();
					slotItem.ItemId = firstItemId;
					this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Item, slotItem, itemCounts[firstItemId]);
					itemCounts[firstItemId] = 0;
				}
			}
			// Slots 2 and 3 are only empty outside batch mode. Each takes one unit of the first id
			// with a positive remainder, so one id can fill several slots if it has enough.
			if (this.m_RightItemCtrl_2.GetState() == WarPetEquipInfo.EState.Empty)
			{
				foreach (int keyItemId in itemCounts.Keys)
				{
					int leftCount = 0;
					if (itemCounts.TryGetValue(keyItemId, out leftCount) && leftCount > 0)
					{
						CItem slotItem = new CItem();
						slotItem.ItemId = keyItemId;
						itemCounts[keyItemId] = leftCount - 1;
						this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Item, slotItem, 1);
						break;
					}
				}
			}
			if (this.m_RightItemCtrl_3.GetState() == WarPetEquipInfo.EState.Empty)
			{
				foreach (KeyValuePair<int, int> keyValuePair in itemCounts)
				{
					int leftCount = 0;
					if (itemCounts.TryGetValue(keyValuePair.Key, out leftCount) && leftCount > 0)
					{
						CItem slotItem = new CItem();
						slotItem.ItemId = keyValuePair.Key;
						itemCounts[keyValuePair.Key] = leftCount - 1;
						this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Item, slotItem, 1);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Rejects with tip 30008133 unless all three slots hold items in normal mode, or slot 1 holds
	/// at least three in batch mode.
	/// </summary>
	private void RongLianOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if ((!PlayerPreferenceData.WarPetIsOpenPiLiangRongLian && (this.m_RightItemCtrl_1.GetState() == WarPetEquipInfo.EState.Empty || this.m_RightItemCtrl_2.GetState() == WarPetEquipInfo.EState.Empty || this.m_RightItemCtrl_3.GetState() == WarPetEquipInfo.EState.Empty)) || (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian && this.m_RightItemCtrl_1.m_num < 3))
		{
			MessageTipManager.ShowTips(30008133, new object[0]);
		}
		else
		{
			// A batch request carries one id and its count with IsPatch true; a normal request
			// carries three ids. Type is the selected quality, and ZiType is 1 for skill and 2 for
			// TianFu.
			CG_WarPetCompoundAsk cg_WarPetCompoundAsk = new CG_WarPetCompoundAsk();
			if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
			{
				cg_WarPetCompoundAsk.IsPatch = true;
				cg_WarPetCompoundAsk.ItemIdList.Add(this.m_RightItemCtrl_1.m_CItem.ItemId);
				cg_WarPetCompoundAsk.ItemCountList.Add(this.m_RightItemCtrl_1.m_num);
			}
			else
			{
				cg_WarPetCompoundAsk.IsPatch = false;
				cg_WarPetCompoundAsk.ItemIdList.Add(this.m_RightItemCtrl_1.m_CItem.ItemId);
				cg_WarPetCompoundAsk.ItemIdList.Add(this.m_RightItemCtrl_2.m_CItem.ItemId);
				cg_WarPetCompoundAsk.ItemIdList.Add(this.m_RightItemCtrl_3.m_CItem.ItemId);
			}
			cg_WarPetCompoundAsk.Type = this.m_quality;
			cg_WarPetCompoundAsk.ZiType = ((!this.m_IsSkillTab) ? 2 : 1);
			NetworkSystem.Instance.SendMessage(cg_WarPetCompoundAsk);
			// Starts the 1.6 second wait that Update checks before PlayEffect shows the result.
			this.m_PlayTime = Time.time;
		}
	}

	/// <summary>
	/// Runs on the merge success event. It empties slot 1 and plays the merge effect under the
	/// effect parent, in the group that OnDisable removes. Slots 2 and 3 are emptied only in normal
	/// mode, since batch mode keeps them locked.
	/// </summary>
	private void ShowSuccess()
	{
		this.m_RightItemCtrl_1.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shenpu_06_ninglian", this.m_EffectParent, 0, "BG_UI_HunJiangRongLian_01", 1600, null, false);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1f);
		if (!PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
		{
			this.m_RightItemCtrl_2.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
			this.m_RightItemCtrl_3.SetSate(WarPetEquipInfo.EState.Empty, null, 1);
		}
	}

	/// <summary>
	/// Groups the item ids recorded by WarPetData into counts: ids [A, A, B] show one tip for A
	/// with 2 and one for B with 1. The record is then cleared so the same items are not shown
	/// twice.
	/// </summary>
	private void PlayEffect()
	{
		Dictionary<int, int> itemCounts = new Dictionary<int, int>();
		int oldCount = 0;
		List<int> rongLianItemID = GameManager.gameManager.PlayerDataPool.WarPetData.RongLianItemID;
		for (int i = 0; i < rongLianItemID.Count; i++)
		{
			if (itemCounts.ContainsKey(rongLianItemID[i]))
			{
				if (itemCounts.TryGetValue(rongLianItemID[i], out oldCount))
				{
					itemCounts[rongLianItemID[i]] = oldCount + 1;
				}
			}
			else
			{
				itemCounts.Add(rongLianItemID[i], 1);
			}
		}
		foreach (int itemId in itemCounts.Keys)
		{
			MessageTipManager.ShowItemTips(itemId, itemCounts[itemId]);
		}
		GameManager.gameManager.PlayerDataPool.WarPetData.ClearRongLianData();
	}

	private UIGrid m_WarPetGrid;

	private Transform m_WarPetGridTr;

	private GameObject m_WarPetUnit;

	private GameObject m_BatchChoose;

	private UILabel m_DecsLabel;

	/// <summary>
	/// Slot 1 holds a single item in normal mode, or a whole stack in batch mode.
	/// </summary>
	public WarPetEquipInfo m_RightItemCtrl_1;

	public WarPetEquipInfo m_RightItemCtrl_2;

	public WarPetEquipInfo m_RightItemCtrl_3;

	private GameObject m_EffectParent;

	private GameObject m_BG;

	private UISprite m_mark;

	/// <summary>
	/// Currently selected row; its name is its quality.
	/// </summary>
	private GameObject m_SelectUnit;

	private GameObject m_AddIcons;

	/// <summary>
	/// True for the skill sub tab and false for TianFu; selects the item class in PutInBtnOnClick
	/// and the ZiType of the request.
	/// </summary>
	private bool m_IsSkillTab;

	/// <summary>
	/// Quality of the selected row, -1 until a row has been selected.
	/// </summary>
	private int m_quality = -1;

	/// <summary>
	/// Time.time when a merge request was sent, or -1 while no reveal is pending.
	/// </summary>
	private float m_PlayTime = -1f;
}
