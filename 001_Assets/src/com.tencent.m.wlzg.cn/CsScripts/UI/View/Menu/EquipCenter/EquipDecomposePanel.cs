/*
 * A popup that previews the items involved in breaking down one piece of equipment and sends the
 * matching request to the server. Awake binds the widgets once, and then one of InitData,
 * InitStepUpData or InitShenZhuangData stores the equipment in m_equipItem. That call fills the
 * shared grid and points the OK button at the handler for its mode. On click, each handler hides
 * the panel and checks bag space, plus currency for the high mode, before sending a network
 * message. Grid children are reused: each fill first hides the old ones under itemRoot01 and then
 * takes children again through NGUITools.GetChild.
 */
using System;
using System.Collections.Generic;
using Games;
using Games.Item;
using hotfix.FB;
using Shark;
using UnityEngine;

public class EquipDecomposePanel : ComponentBase
{
	/// <summary>
	/// SetAttributes must run before OnEnable, because OnEnable writes to m_contentLabel, which is
	/// null until it is bound. m_BitNum is computed once here and reused for most item slots.
	/// </summary>
	public override void Awake()
	{
		this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(2105);
		this.SetAttributes();
		this.OnEnable();
	}

	/// <summary>
	/// Widgets are taken by fixed position in the attribute list, so the index order must match the
	/// prefab's list. Entries 10 and 11 both close the panel, and entries 14 and 15 only play a
	/// click sound. itemRoot01 is created only once and is then passed as the root to every
	/// HideChildren and GetChild call.
	/// </summary>
	private void SetAttributes()
	{
		global::AttributeList attributeList = this.GetAttrList();
		this.m_grid = attributeList.m_lstGameObj[0].GetComponent<UIGrid>();
		this.m_prfbItem = attributeList.m_lstGameObj[1];
		this.m_contentLabel = attributeList.m_lstGameObj[2].GetComponent<UILabel>();
		this.m_toggleBtn = attributeList.m_lstGameObj[3].GetComponent<UIToggle>();
		this.m_rightBtnTxt = attributeList.m_lstGameObj[4].GetComponent<UILabel>();
		this.m_moneyContainer = attributeList.m_lstGameObj[5];
		this.m_moneyLabel = attributeList.m_lstGameObj[6].GetComponent<UILabel>();
		this.m_tipsContainer = attributeList.m_lstGameObj[7];
		this.m_itemNameLabel = attributeList.m_lstGameObj[8].GetComponent<UILabel>();
		this.m_itemDescLabel = attributeList.m_lstGameObj[9].GetComponent<UILabel>();
		this.m_toggleBtn.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.OnToggleChange)));
		attributeList.m_lstGameObj[10].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CancleBtnOnClick)));
		attributeList.m_lstGameObj[11].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CancleBtnOnClick)));
		this.m_OKBtn = attributeList.m_lstGameObj[12].GetComponent<UIButton>();
		this.m_OKBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OkBtnOnClick)));
		attributeList.m_lstGameObj[13].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.TipsMaskOnClick)));
		attributeList.m_lstGameObj[14].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.PlaySounds2)));
		attributeList.m_lstGameObj[15].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.PlaySounds2)));
		this.m_Title = attributeList.m_lstGameObj[16].GetComponent<UILabel>();
		if (this.itemRoot01 == null)
		{
			this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
	}

	/// <summary>
	/// Equipment whose Component is 8, 9 or 2 goes to InitJieZhiXiangLianData, which rebinds OK
	/// itself. For other equipment, the OK handler is cleared and re-added because earlier Init
	/// calls may have swapped it; clearing first also stops duplicate handlers from piling up. The
	/// grid is built for the toggle's current state.
	/// </summary>
	public void InitData(CItem vEquipItem)
	{
		this.m_equipItem = vEquipItem;
		if (this.m_equipItem.GetEquipAttrTab.Component == 8 || this.m_equipItem.GetEquipAttrTab.Component == 9 || this.m_equipItem.GetEquipAttrTab.Component == 2)
		{
			this.InitJieZhiXiangLianData(vEquipItem);
			return;
		}
		this.m_OKBtn.onClick.Clear();
		this.m_OKBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OkBtnOnClick)));
		this.InitUI(this.m_toggleBtn.value);
	}

	/// <summary>
	/// Turning the toggle on with a VIP level below 7 shows a tip and forces the toggle back off
	/// without rebuilding. Otherwise the check sprite follows the toggle and the grid is rebuilt in
	/// normal or high mode.
	/// </summary>
	public void OnToggleChange()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (this.m_toggleBtn.value && GameManager.gameManager.PlayerDataPool.VipLvl < 7)
		{
			MessageTipManager.ShowTips(1550, new object[0]);
			this.m_toggleBtn.value = false;
			return;
		}
		this.m_toggleBtn.gameObject.transform.Find("Sprite").GetComponent<UISprite>().enabled = this.m_toggleBtn.value;
		this.InitUI(this.m_toggleBtn.value);
	}

	/// <summary>
	/// Entry 0 of the shown list is a material item id. The id depends on JieLvl: levels above 8
	/// use one id and all lower levels use the other. The remaining entries are star counts for
	/// placeholder slots: normal mode shows two (3, 2) and high mode shows three (3, 3, 2). For
	/// example, JieLvl 7 in high mode gives [103000503, 3, 3, 2].
	/// </summary>
	private void InitUI(bool bIsHight)
	{
		NGUITools.HideChildren(this.m_grid, this.itemRoot01, 0);
		this.m_bIsHightDecompose = bIsHight;
		int[] normalItems = new int[]
		{
			(int)((this.m_equipItem.GetEquipAttrTab.JieLvl > 8) ? 103000501UL : 103000503UL),
			3,
			2
		};
		int[] highItems = new int[] { 0, 3, 3, 2 };
		highItems[0] = ((this.m_equipItem.GetEquipAttrTab.JieLvl > 8) ? 103000501 : 103000503);
		int[] decomposeItems = highItems;
		// High mode moves the button text up and shows the currency cost. The cost is the Param of
		// client config 22, coloured green when the player's YuanBao covers it and otherwise in a
		// colour looked up from dictionary entry 3712. If config 22 is missing, the cost label
		// keeps its old text.
		if (bIsHight)
		{
			int[] highDecomposeItems = decomposeItems;
			this.m_rightBtnTxt.transform.localPosition = new Vector3(0f, 9f);
			this.m_moneyContainer.transform.localPosition = new Vector3(-17f, -12f);
			this.m_moneyContainer.SetActive(true);
			FB_ClientConfig costConfig = FB_ClientConfigProvider.Instance.GetDataById(22);
			if (costConfig != null)
			{
				this.m_moneyLabel.text = costConfig.Param.ToString();
				if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= costConfig.Param)
				{
					UIManager.SetLabelColor(this.m_moneyLabel, "[39a947ff]");
				}
				else
				{
					UIManager.SetLabelColor(this.m_moneyLabel, "[" + StrDictionary.GetClientDictionaryString(3712, new object[0]) + "]");
				}
			}
			decomposeItems = highDecomposeItems;
		}
		else
		{
			this.m_rightBtnTxt.transform.localPosition = new Vector3(0f, 0f);
			this.m_moneyContainer.SetActive(false);
			decomposeItems = normalItems;
		}
		int[] shownItems = decomposeItems;
		int[] materialCounts = new int[]
		{
			5,
			8,
			10
		};
		for (int i = 0; i < shownItems.Length; i++)
		{
			GameObject child = NGUITools.GetChild(this.m_grid.gameObject, this.itemRoot01, this.m_prfbItem);
			child.SetActive(true);
			// The child's name holds the entry value, and FakeItemOnClick later parses it back as
			// the star count.
			child.name = shownItems[i].ToString();
			if (i == 0)
			{
				UIItemCtrl uiitemCtrl = this.CheckAndAddComp<UIItemCtrl>(child.transform.Find("SquareItemBig").gameObject, true, null);
				child.transform.Find("FakeItem").gameObject.SetActive(false);
				child.transform.Find("Item").gameObject.SetActive(false);
				uiitemCtrl.gameObject.SetActive(true);
				CItem citem = new CItem();
				citem.ItemId = shownItems[i];
				FB_CommonItem equipCommonItem = FB_CommonItemProvider.Instance.GetDataById(this.m_equipItem.ItemId);
				if (equipCommonItem != null)
				{
					// JieLvl 6 to 8 reads the count from the local table at index JieLvl - 6, so
					// JieLvl 8 gives 10. Other levels ask EquipCompoundPanel. If the equipment has
					// no common item row, ItemCount is left at its default.
					if (this.m_equipItem.GetEquipAttrTab.JieLvl >= 6 && this.m_equipItem.GetEquipAttrTab.JieLvl <= 8)
					{
						citem.ItemCount = materialCounts[this.m_equipItem.GetEquipAttrTab.JieLvl - 6];
					}
					else
					{
						citem.ItemCount = (int)EquipCompoundPanel.GetMatialNeedCount(equipCommonItem);
					}
				}
				uiitemCtrl.ChangeItem(citem, this.m_BitNum);
				uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
			else
			{
				child.transform.Find("SquareItemBig").gameObject.SetActive(false);
				child.transform.Find("Item").gameObject.SetActive(false);
				GameObject fakeItemGo = child.transform.Find("FakeItem").gameObject;
				UIEventListener.Get(fakeItemGo).onClick = new UIEventListener.VoidDelegate(this.FakeItemOnClick);
				UIEventListener.Get(child.transform.Find("Item").gameObject).onClick = new UIEventListener.VoidDelegate(this.PlaySounds);
				fakeItemGo.SetActive(true);
				GameObject starRoot = fakeItemGo.transform.Find("Star").gameObject;
				// Only the first shownItems[i] star children are shown. With a value of 3 and five
				// star children, stars 0 to 2 show and 3 to 4 are hidden.
				for (int j = 0; j < starRoot.transform.childCount; j++)
				{
					if (j < shownItems[i])
					{
						starRoot.transform.GetChild(j).gameObject.SetActive(true);
					}
					else
					{
						starRoot.transform.GetChild(j).gameObject.SetActive(false);
					}
				}
			}
		}
		this.m_grid.Reposition();
	}

	/// <summary>
	/// The grid is filled from the compound table row for the item: requirement ids and counts are
	/// parallel lists read at the same index. Ids equal to -1 are skipped, so the grid may show
	/// fewer slots than the list holds. Every non-skipped entry is a real item slot, and a count is
	/// set only when the equipment has a common item row.
	/// </summary>
	private void InitJieZhiXiangLianData(CItem vEquipItem)
	{
		NGUITools.HideChildren(this.m_grid, this.itemRoot01, 0);
		this.m_OKBtn.onClick.Clear();
		this.m_OKBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnJieZhiXiangLianBtnClick)));
		this.m_contentLabel.text = StrDictionary.GetClientDictionaryString(4758, new object[0]);
		UIChecker.SetActive(this.m_toggleBtn.transform.parent.gameObject, false);
		this.m_rightBtnTxt.transform.localPosition = new Vector3(0f, 0f);
		this.m_moneyContainer.SetActive(false);
		FB_ItemCompoundBase dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(vEquipItem.ItemId);
		List<int> requireIds = FBTools.GetListInt(new FBTools.DelegateGetListValue(dataById.GetRequireIDList), dataById.RequireIDListLength);
		List<int> requireNums = FBTools.GetListInt(new FBTools.DelegateGetListValue(dataById.GetRequireNumList), dataById.RequireNumListLength);
		for (int i = 0; i < requireIds.Count; i++)
		{
			if (requireIds[i] != -1)
			{
				GameObject child = NGUITools.GetChild(this.m_grid.gameObject, this.itemRoot01, this.m_prfbItem);
				child.SetActive(true);
				child.name = requireIds[i].ToString();
				UIItemCtrl uiitemCtrl = this.CheckAndAddComp<UIItemCtrl>(child.transform.Find("SquareItemBig").gameObject, true, null);
				child.transform.Find("FakeItem").gameObject.SetActive(false);
				child.transform.Find("Item").gameObject.SetActive(false);
				uiitemCtrl.gameObject.SetActive(true);
				CItem citem = new CItem();
				citem.ItemId = requireIds[i];
				if (FB_CommonItemProvider.Instance.GetDataById(this.m_equipItem.ItemId) != null)
				{
					citem.ItemCount = requireNums[i];
				}
				uiitemCtrl.ChangeItem(citem, this.m_BitNum);
				uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
		}
		this.m_grid.Reposition();
	}

	private void PlaySounds(GameObject vGo)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
	}

	public void PlaySounds2()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
	}

	/// <summary>
	/// The parent's name is the star count that InitUI or InitShenZhuangUI wrote, so int.Parse
	/// depends on those methods having named the child. The tip is placed in the first UIRoot's
	/// local space, offset by (35, 160) from the clicked slot.
	/// </summary>
	private void FakeItemOnClick(GameObject vGo)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		int starCount = int.Parse(vGo.transform.parent.gameObject.name);
		Vector3 a = UIRoot.list[0].transform.InverseTransformPoint(vGo.transform.position);
		this.m_tipsContainer.SetActive(true);
		this.m_tipsContainer.transform.localPosition = a + new Vector3(35f, 160f);
		this.m_itemNameLabel.text = StrDictionary.GetClientDictionaryString(1553, new object[0]);
		// MenPai / 10 - 1 selects a dictionary string, so MenPai 20 gives index 1 and string id
		// 1667107. That string, the star count and the equipment's JieLvl fill the description.
		int menPaiIndex = Singleton<ObjManager>.Instance.MainPlayer.MenPai / 10 - 1;
		this.m_itemDescLabel.text = StrDictionary.GetClientDictionaryString(1552, new object[]
		{
			StrDictionary.GetClientDictionaryString(1667106 + menPaiIndex, new object[0]),
			starCount,
			this.m_equipItem.GetEquipAttrTab.JieLvl
		});
	}

	private void HightInit()
	{
		this.m_bIsHightDecompose = true;
	}

	public void CancleBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		// The panel is deactivated only in the callback, after the close animation has run.
		UIAnimationUtil.CommonCloseUI(base.gameObject, new EventDelegate.Callback(this.OnCloseCallBack), null, false, null);
	}

	private void OnCloseCallBack()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// The panel hides before any check, so a failed check leaves it closed with only a tip
	/// showing. High mode returns silently when config 22 is missing, refuses when YuanBao is below
	/// its Param, and needs 3 free bag slots; normal mode needs 2. The request carries the
	/// equipment guid and the mode flag.
	/// </summary>
	public void OkBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		base.gameObject.SetActive(false);
		int needBagSlots = 0;
		if (this.m_bIsHightDecompose)
		{
			FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(22);
			if (dataById == null)
			{
				return;
			}
			if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < dataById.Param)
			{
				MessageTipManager.ShowTips(1549, new object[0]);
				return;
			}
			needBagSlots = 3;
		}
		else
		{
			needBagSlots = 2;
		}
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < needBagSlots)
		{
			MessageTipManager.ShowTips(11624, new object[0]);
			return;
		}
		CG_EquipDecompose_Ask cg_EquipDecompose_Ask = new CG_EquipDecompose_Ask();
		cg_EquipDecompose_Ask.EquipGuid = this.m_equipItem.ItemGuid;
		cg_EquipDecompose_Ask.IsHight = this.m_bIsHightDecompose;
		NetworkSystem.Instance.SendMessage(cg_EquipDecompose_Ask);
	}

	public void TipsMaskOnClick()
	{
		this.m_tipsContainer.SetActive(false);
	}

	/// <summary>
	/// This resets the content text every time the panel is enabled. InitJieZhiXiangLianData,
	/// InitStepUpData and InitShenZhuangData overwrite it with their own text.
	/// </summary>
	public override void OnEnable()
	{
		this.m_contentLabel.text = StrDictionary.GetClientDictionaryString(1551, new object[0]);
	}

	/// <summary>
	/// This sets its own title and text and points OK at OnStepUpBtnClick, replacing whatever
	/// handler the previous mode had bound.
	/// </summary>
	public void InitStepUpData(CItem vEquipItem)
	{
		this.m_equipItem = vEquipItem;
		this.m_Title.text = StrDictionary.GetClientDictionaryString(4759, new object[0]);
		this.m_contentLabel.text = StrDictionary.GetClientDictionaryString(4758, new object[0]);
		this.m_OKBtn.onClick.Clear();
		this.m_OKBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnStepUpBtnClick)));
		this.InitStepUpUI();
	}

	/// <summary>
	/// The toggle row is hidden because this mode has no normal/high choice. If there is no
	/// compound row, the method returns after clearing, which leaves the grid empty. Exactly two
	/// slots are shown, requirement 1 first and then requirement 0. Their counts come from the same
	/// indices, and they use show-type bits from 2107 instead of m_BitNum.
	/// </summary>
	private void InitStepUpUI()
	{
		NGUITools.HideChildren(this.m_grid, this.itemRoot01, 0);
		this.m_toggleBtn.transform.parent.gameObject.SetActive(false);
		this.m_rightBtnTxt.transform.localPosition = new Vector3(0f, 0f);
		this.m_moneyContainer.SetActive(false);
		FB_ItemCompoundBase dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(this.m_equipItem.ItemId);
		if (dataById == null)
		{
			return;
		}
		int[] requireIds = new int[]
		{
			(int)dataById.GetRequireIDList(1),
			(int)dataById.GetRequireIDList(0)
		};
		int[] requireNums = new int[]
		{
			dataById.GetRequireNumList(1),
			dataById.GetRequireNumList(0)
		};
		for (int i = 0; i < requireIds.Length; i++)
		{
			GameObject child = NGUITools.GetChild(this.m_grid.gameObject, this.itemRoot01, this.m_prfbItem);
			child.SetActive(true);
			child.name = requireIds[i].ToString();
			UIItemCtrl uiitemCtrl = this.CheckAndAddComp<UIItemCtrl>(child.transform.Find("SquareItemBig").gameObject, true, null);
			child.transform.Find("FakeItem").gameObject.SetActive(false);
			child.transform.Find("Item").gameObject.SetActive(false);
			uiitemCtrl.gameObject.SetActive(true);
			CItem citem = new CItem();
			citem.ItemId = requireIds[i];
			citem.ItemCount = requireNums[i];
			uiitemCtrl.ChangeItem(citem, Utils.GetBitNumOfItemShowTypeList(2107));
			uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		}
		this.m_grid.Reposition();
	}

	public void OnStepUpBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		base.gameObject.SetActive(false);
		// This needs one free bag slot. HongMeng weapons send their own step-up message; all other
		// equipment sends the general one, and both carry only the guid.
		int needBagSlots = 1;
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < needBagSlots)
		{
			MessageTipManager.ShowTips(11624, new object[0]);
			return;
		}
		if (this.m_equipItem.IsHongMengWeapon())
		{
			CG_HongMengStepUpChaiJie_Ask cg_HongMengStepUpChaiJie_Ask = new CG_HongMengStepUpChaiJie_Ask();
			cg_HongMengStepUpChaiJie_Ask.Guid = this.m_equipItem.ItemGuid;
			NetworkSystem.Instance.SendMessage(cg_HongMengStepUpChaiJie_Ask);
		}
		else
		{
			CG_EquipStepUpChaiJie_Ask cg_EquipStepUpChaiJie_Ask = new CG_EquipStepUpChaiJie_Ask();
			cg_EquipStepUpChaiJie_Ask.Guid = this.m_equipItem.ItemGuid;
			NetworkSystem.Instance.SendMessage(cg_EquipStepUpChaiJie_Ask);
		}
	}

	/// <summary>
	/// This always asks for the high variant but checks only bag space, with no currency check.
	/// </summary>
	public void OnJieZhiXiangLianBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		base.gameObject.SetActive(false);
		int needBagSlots = 1;
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < needBagSlots)
		{
			MessageTipManager.ShowTips(11624, new object[0]);
			return;
		}
		CG_EquipDecompose_Ask cg_EquipDecompose_Ask = new CG_EquipDecompose_Ask();
		cg_EquipDecompose_Ask.EquipGuid = this.m_equipItem.ItemGuid;
		cg_EquipDecompose_Ask.IsHight = true;
		NetworkSystem.Instance.SendMessage(cg_EquipDecompose_Ask);
	}

	/// <summary>
	/// The toggle row is hidden, and the toggle is set back to false so that a later InitData
	/// starts in normal mode. OK goes to the shared OkBtnOnClick.
	/// </summary>
	public void InitShenZhuangData(CItem vEquipItem)
	{
		this.m_equipItem = vEquipItem;
		this.m_contentLabel.text = StrDictionary.GetClientDictionaryString(7237, new object[0]);
		this.m_OKBtn.onClick.Clear();
		this.m_OKBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OkBtnOnClick)));
		UIChecker.SetActive(this.m_toggleBtn.transform.parent.gameObject, false);
		if (this.m_toggleBtn.value)
		{
			this.m_toggleBtn.value = false;
		}
		this.InitShenZhuangUI();
	}

	/// <summary>
	/// The material id comes from client config 40002, or -1 when that config is missing, followed
	/// by three placeholder slots of 5 stars each. The count is taken from param collection 2 at
	/// index JieLvl - 1, so JieLvl 3 reads index 2. When JieLvl is 0 or less, the count stays at
	/// its default.
	/// </summary>
	private void InitShenZhuangUI()
	{
		NGUITools.HideChildren(this.m_grid, this.itemRoot01, 0);
		FB_ClientConfig shenZhuangConfig = FB_ClientConfigProvider.Instance.GetDataById(40002);
		int shenZhuangItemId = -1;
		if (shenZhuangConfig != null)
		{
			shenZhuangItemId = shenZhuangConfig.Param;
		}
		int[] shownItems = new int[]
		{
			shenZhuangItemId,
			5,
			5,
			5
		};
		this.m_rightBtnTxt.transform.localPosition = new Vector3(0f, 0f);
		this.m_moneyContainer.SetActive(false);
		for (int i = 0; i < shownItems.Length; i++)
		{
			GameObject child = NGUITools.GetChild(this.m_grid.gameObject, this.itemRoot01, this.m_prfbItem);
			child.SetActive(true);
			child.name = shownItems[i].ToString();
			if (i == 0)
			{
				UIItemCtrl uiitemCtrl = this.CheckAndAddComp<UIItemCtrl>(child.transform.Find("SquareItemBig").gameObject, true, null);
				child.transform.Find("FakeItem").gameObject.SetActive(false);
				child.transform.Find("Item").gameObject.SetActive(false);
				uiitemCtrl.gameObject.SetActive(true);
				CItem citem = new CItem();
				citem.ItemId = shownItems[i];
				if (FB_CommonItemProvider.Instance.GetDataById(this.m_equipItem.ItemId) != null)
				{
					FB_ParamCollectionPublic matialCountParams = FB_ParamCollectionPublicProvider.Instance.GetDataById(2);
					if (matialCountParams != null && this.m_equipItem.GetEquipAttrTab.JieLvl > 0)
					{
						citem.ItemCount = (int)matialCountParams.GetParamList(this.m_equipItem.GetEquipAttrTab.JieLvl - 1);
					}
				}
				uiitemCtrl.ChangeItem(citem, this.m_BitNum);
				uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
			else
			{
				child.transform.Find("SquareItemBig").gameObject.SetActive(false);
				child.transform.Find("Item").gameObject.SetActive(false);
				GameObject fakeItemGo = child.transform.Find("FakeItem").gameObject;
				UIEventListener.Get(fakeItemGo).onClick = new UIEventListener.VoidDelegate(this.FakeItemOnClick);
				UIEventListener.Get(child.transform.Find("Item").gameObject).onClick = new UIEventListener.VoidDelegate(this.PlaySounds);
				fakeItemGo.SetActive(true);
				GameObject starRoot = fakeItemGo.transform.Find("Star").gameObject;
				for (int j = 0; j < starRoot.transform.childCount; j++)
				{
					if (j < shownItems[i])
					{
						starRoot.transform.GetChild(j).gameObject.SetActive(true);
					}
					else
					{
						starRoot.transform.GetChild(j).gameObject.SetActive(false);
					}
				}
			}
		}
		this.m_grid.Reposition();
	}

	private UIGrid m_grid;

	private GameObject m_prfbItem;

	private UILabel m_contentLabel;

	private UIToggle m_toggleBtn;

	private UILabel m_rightBtnTxt;

	private GameObject m_moneyContainer;

	private UILabel m_moneyLabel;

	private GameObject m_tipsContainer;

	private UILabel m_itemNameLabel;

	private UILabel m_itemDescLabel;

	/// <summary>
	/// Written by InitUI and HightInit; read by OkBtnOnClick to choose the cost, the bag-slot check
	/// and the request flag.
	/// </summary>
	private bool m_bIsHightDecompose;

	/// <summary>
	/// The equipment being shown. It is set by each public Init method and read by every click
	/// handler, so an Init call must come before OK is pressed.
	/// </summary>
	private CItem m_equipItem;

	/// <summary>
	/// The root passed to NGUITools.HideChildren and GetChild, which keeps grid children reused
	/// across rebuilds.
	/// </summary>
	private GameObject itemRoot01;

	/// <summary>
	/// Show-type bits for ItemShowTypeList 2105, used for every item slot except those in step-up
	/// mode.
	/// </summary>
	private int m_BitNum;

	private UILabel m_Title;

	/// <summary>
	/// Its click handler is cleared and replaced per mode; SetAttributes binds OkBtnOnClick as the
	/// default.
	/// </summary>
	private UIButton m_OKBtn;
}
