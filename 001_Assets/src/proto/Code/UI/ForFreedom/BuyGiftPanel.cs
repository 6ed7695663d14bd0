/*
 * Shows the contents of a gift pack item and lets the player buy it. An Event_InitBuyGiftPanel
 * event with an item id calls Init, which sets the title from the FB_CommonItem record and shows
 * two prices and a text from the matching FB_BagTreasure record. For bag type 4 it also builds one
 * icon per listed item. Each icon is built twice, in m_Grid and in m_Grid_2, and only one of the
 * two grids is left visible depending on how many items there are. The open button sends
 * CG_BagTreasure_Ask for the record stored by Init and closes UI 290.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class BuyGiftPanel : ComponentBase
{
	private string Quality_1 = "[C4C4C4FF]";

	private string Quality_2 = "[399FF6FF]";

	private string Quality_3 = "[C042DCFF]";

	private string Quality_4 = "[FF7800FF]";

	private string Quality_5 = "[FF0A0AFF]";

	private string Quality_6 = "[FFDB00FF]";

	private UIGrid m_Grid;

	private GameObject m_ItemRoot;

	private UICommonTitle m_commonTitle;

	private UILabel m_OldMoney;

	private UILabel m_NowMoney;

	private UILabel m_Label;

	private UIGrid m_Grid_2;

	/// <summary>
	/// Record from the last Init call; OnClickOpen reads its ID, so Init must have found a record
	/// before the open button is used.
	/// </summary>
	private FB_BagTreasure vCurTab;

	/// <summary>
	/// Computed once in Awake from show-type list 5601 and passed to each UIItemCtrl.ChangeItem
	/// call for items of the default class.
	/// </summary>
	private int m_BitNum;

	public override void Awake()
	{
		base.Awake();
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(5601);
		InitInspector();
		OnEnable();
	}

	private void InitInspector()
	{
		AttributeList attrList = GetAttrList();
		List<GameObject> m_lstGameObj = attrList.m_lstGameObj;
		m_Grid = m_lstGameObj[0].GetComponent<UIGrid>();
		m_ItemRoot = m_lstGameObj[1];
		m_commonTitle = this.CheckAndAddComp<UICommonTitle>(m_lstGameObj[2]);
		// Sets up the shared title bar with UI id 290, its close button on, no refresh button and
		// three money types.
		m_commonTitle.Init(290, closeUIBtnIsActive: true, showRefreshBtn: false, (MONEYTYPE)2, (MONEYTYPE)21, (MONEYTYPE)1);
		m_Grid_2 = m_lstGameObj[3].GetComponent<UIGrid>();
		List<UILabel> m_lstLabel = attrList.m_lstLabel;
		// Labels come from m_lstLabel in this order: old price, current price, then the price
		// text.
		m_OldMoney = m_lstLabel[0].GetComponent<UILabel>();
		m_NowMoney = m_lstLabel[1].GetComponent<UILabel>();
		m_Label = m_lstLabel[2].GetComponent<UILabel>();
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOpen));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickClose));
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitBuyGiftPanel, Init);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitBuyGiftPanel, Init);
	}

	public void Init(int nItemId)
	{
		FB_CommonItem giftItem = FB_CommonItemProvider.Instance.GetDataById(nItemId);
		if (giftItem == null)
		{
			return;
		}
		m_commonTitle.SetTitle(giftItem.Name);
		FB_BagTreasure bagTreasure = FB_BagTreasureProvider.Instance.GetDataById(nItemId);
		int itemIndex = 0;
		// Stored before the null check, so a missing record leaves vCurTab null rather than the
		// previous gift.
		vCurTab = bagTreasure;
		if (bagTreasure == null)
		{
			return;
		}
		// Parameter 1 is shown as the old price and parameter 0 as the current one; parameter 0
		// also fills dictionary text 58005.
		m_OldMoney.text = bagTreasure.GetParamList(1).ToString();
		m_NowMoney.text = bagTreasure.GetParamList(0).ToString();
		m_Label.text = StrDictionary.GetClientDictionaryString(58005, bagTreasure.GetParamList(0));
		if (bagTreasure == null || bagTreasure.BagType != 4)
		{
			return;
		}
		int itemCount = 0;
		Transform itemTemplatesTr = m_ItemRoot.transform;
		// Entries of 0 or less are skipped, so itemCount and itemIndex count only real items.
		for (int i = 0; i < bagTreasure.ItemListLength; i++)
		{
			if (bagTreasure.GetItemList(i) > 0)
			{
				itemCount++;
				EItemClass itemClass = ItemTool.GetItemClass(bagTreasure.GetItemList(i));
				GameObject itemTemplate = null;
				// Template children of m_ItemRoot are picked by item class: 1 for ShenShouEquip, 2
				// for SingleOptVessel, 3 for JieYuanItem and 0 for the rest; each class then gets
				// its matching controller below.
				switch (itemClass)
				{
				case EItemClass.ShenShouEquip:
					itemTemplate = itemTemplatesTr.GetChild(1).gameObject;
					break;
				case EItemClass.SingleOptVessel:
					itemTemplate = itemTemplatesTr.GetChild(2).gameObject;
					break;
				case EItemClass.JieYuanItem:
					itemTemplate = itemTemplatesTr.GetChild(3).gameObject;
					break;
				default:
					itemTemplate = itemTemplatesTr.GetChild(0).gameObject;
					break;
				}
				// Copies are added inactive and then switched on.
				GameObject gridItem = NGUITools.AddChild(m_Grid.gameObject, itemTemplate, isActiveChild: false);
				GameObject grid2Item = NGUITools.AddChild(m_Grid_2.gameObject, itemTemplate, isActiveChild: false);
				gridItem.SetActive(value: true);
				grid2Item.SetActive(value: true);
				switch (itemClass)
				{
				case EItemClass.ShenShouEquip:
				{
					this.CheckAndAddComp<ShenShouItemCtrl>(gridItem).SetItem(bagTreasure.GetItemList(i));
					this.CheckAndAddComp<ShenShouItemCtrl>(grid2Item).SetItem(bagTreasure.GetItemList(i));
					break;
				}
				case EItemClass.SingleOptVessel:
				{
					BenYuanItemCtrl gridBenYuanCtrl = this.CheckAndAddComp<BenYuanItemCtrl>(gridItem);
					gridBenYuanCtrl.ChangeItem(bagTreasure.GetItemList(i));
					gridBenYuanCtrl.SetButtonOnBtnOnClic();
					BenYuanItemCtrl grid2BenYuanCtrl = this.CheckAndAddComp<BenYuanItemCtrl>(grid2Item);
					grid2BenYuanCtrl.ChangeItem(bagTreasure.GetItemList(i));
					grid2BenYuanCtrl.SetButtonOnBtnOnClic();
					break;
				}
				case EItemClass.JieYuanItem:
				{
					this.CheckAndAddComp<JieYuanItemCtrl>(gridItem).ChangeItem(bagTreasure.GetItemList(i));
					this.CheckAndAddComp<JieYuanItemCtrl>(grid2Item).ChangeItem(bagTreasure.GetItemList(i));
					break;
				}
				default:
				{
					CItem cItem = new CItem();
					cItem.ItemId = bagTreasure.GetItemList(i);
					UIItemCtrl gridItemCtrl = this.CheckAndAddComp<UIItemCtrl>(gridItem);
					gridItemCtrl.ChangeItem(cItem, m_BitNum);
					gridItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
					UIItemCtrl grid2ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(grid2Item);
					grid2ItemCtrl.ChangeItem(cItem, m_BitNum);
					grid2ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
					break;
				}
				}
				// A count label appears only for stacks above 1; for a single item the label
				// object is hidden.
				if (bagTreasure.GetItemNumList(i) > 1)
				{
					NGUITools.GetAndAddComponent<UILabel>(gridItem.transform.Find("ItemCountTxt/label")).text = bagTreasure.GetItemNumList(i).ToString();
					NGUITools.GetAndAddComponent<UILabel>(grid2Item.transform.Find("ItemCountTxt/label")).text = bagTreasure.GetItemNumList(i).ToString();
				}
				else
				{
					gridItem.transform.Find("ItemCountTxt/label").gameObject.SetActive(value: false);
					grid2Item.transform.Find("ItemCountTxt/label").gameObject.SetActive(value: false);
				}
				FB_CommonItem rewardCommonItem = FB_CommonItemProvider.Instance.GetDataById(bagTreasure.GetItemList(i));
				FB_ShenShouEquipBase rewardShenShouEquip = FB_ShenShouEquipBaseProvider.Instance.GetDataById(bagTreasure.GetItemList(i));
				if (rewardCommonItem == null && rewardShenShouEquip != null)
				{
					_ = rewardShenShouEquip.Name;
					_ = rewardShenShouEquip.Quality;
				}
				else if (rewardCommonItem != null)
				{
					_ = rewardCommonItem.Name;
					_ = rewardCommonItem.Quality;
				}
				// Copies are named by their zero-based position among the shown items.
				gridItem.name = itemIndex.ToString();
				grid2Item.name = itemIndex.ToString();
				itemIndex++;
			}
			// Evaluated after each item, so the last pass decides: with 5 items m_Grid_2 ends up
			// visible, while with 3 or fewer m_Grid does.
			if (itemCount > 3)
			{
				m_Grid_2.gameObject.SetActive(value: true);
				m_Grid.gameObject.SetActive(value: false);
			}
			else
			{
				m_Grid_2.gameObject.SetActive(value: false);
				m_Grid.gameObject.SetActive(value: true);
			}
		}
	}

	public void OnClickClose()
	{
		UIManager.CloseUI(290);
	}

	public void OnClickItem(GameObject go)
	{
		this.CheckAndAddComp<UIItemCtrl>(go).BtnOnClick();
	}

	public void OnClickOpen()
	{
		CG_BagTreasure_Ask cG_BagTreasure_Ask = new CG_BagTreasure_Ask();
		// Uses the record's ID, and Init looked that record up with the same id as the gift item.
		cG_BagTreasure_Ask.ItemId = vCurTab.ID;
		NetworkSystem.Instance.SendMessage(cG_BagTreasure_Ask);
		OnClickClose();
	}
}
