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

	private FB_BagTreasure vCurTab;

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
		m_commonTitle.Init(290, closeUIBtnIsActive: true, showRefreshBtn: false, (MONEYTYPE)2, (MONEYTYPE)21, (MONEYTYPE)1);
		m_Grid_2 = m_lstGameObj[3].GetComponent<UIGrid>();
		List<UILabel> m_lstLabel = attrList.m_lstLabel;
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
		FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(nItemId);
		if (dataById == null)
		{
			return;
		}
		m_commonTitle.SetTitle(dataById.Name);
		FB_BagTreasure dataById2 = FB_BagTreasureProvider.Instance.GetDataById(nItemId);
		int itemIndex = 0;
		vCurTab = dataById2;
		if (dataById2 == null)
		{
			return;
		}
		m_OldMoney.text = dataById2.GetParamList(1).ToString();
		m_NowMoney.text = dataById2.GetParamList(0).ToString();
		m_Label.text = StrDictionary.GetClientDictionaryString(58005, dataById2.GetParamList(0));
		if (dataById2 == null || dataById2.BagType != 4)
		{
			return;
		}
		int itemCount = 0;
		Transform transform = m_ItemRoot.transform;
		for (int i = 0; i < dataById2.ItemListLength; i++)
		{
			if (dataById2.GetItemList(i) > 0)
			{
				itemCount++;
				EItemClass itemClass = ItemTool.GetItemClass(dataById2.GetItemList(i));
				GameObject gameObject = null;
				switch (itemClass)
				{
				case EItemClass.ShenShouEquip:
					gameObject = transform.GetChild(1).gameObject;
					break;
				case EItemClass.SingleOptVessel:
					gameObject = transform.GetChild(2).gameObject;
					break;
				case EItemClass.JieYuanItem:
					gameObject = transform.GetChild(3).gameObject;
					break;
				default:
					gameObject = transform.GetChild(0).gameObject;
					break;
				}
				GameObject gridItem = NGUITools.AddChild(m_Grid.gameObject, gameObject, isActiveChild: false);
				GameObject grid2Item = NGUITools.AddChild(m_Grid_2.gameObject, gameObject, isActiveChild: false);
				gridItem.SetActive(value: true);
				grid2Item.SetActive(value: true);
				switch (itemClass)
				{
				case EItemClass.ShenShouEquip:
				{
					this.CheckAndAddComp<ShenShouItemCtrl>(gridItem).SetItem(dataById2.GetItemList(i));
					this.CheckAndAddComp<ShenShouItemCtrl>(grid2Item).SetItem(dataById2.GetItemList(i));
					break;
				}
				case EItemClass.SingleOptVessel:
				{
					BenYuanItemCtrl benYuanItemCtrl2 = this.CheckAndAddComp<BenYuanItemCtrl>(gridItem);
					benYuanItemCtrl2.ChangeItem(dataById2.GetItemList(i));
					benYuanItemCtrl2.SetButtonOnBtnOnClic();
					BenYuanItemCtrl benYuanItemCtrl3 = this.CheckAndAddComp<BenYuanItemCtrl>(grid2Item);
					benYuanItemCtrl3.ChangeItem(dataById2.GetItemList(i));
					benYuanItemCtrl3.SetButtonOnBtnOnClic();
					break;
				}
				case EItemClass.JieYuanItem:
				{
					this.CheckAndAddComp<JieYuanItemCtrl>(gridItem).ChangeItem(dataById2.GetItemList(i));
					this.CheckAndAddComp<JieYuanItemCtrl>(grid2Item).ChangeItem(dataById2.GetItemList(i));
					break;
				}
				default:
				{
					CItem cItem = new CItem();
					cItem.ItemId = dataById2.GetItemList(i);
					UIItemCtrl uIItemCtrl = this.CheckAndAddComp<UIItemCtrl>(gridItem);
					uIItemCtrl.ChangeItem(cItem, m_BitNum);
					uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
					UIItemCtrl uIItemCtrl2 = this.CheckAndAddComp<UIItemCtrl>(grid2Item);
					uIItemCtrl2.ChangeItem(cItem, m_BitNum);
					uIItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
					break;
				}
				}
				if (dataById2.GetItemNumList(i) > 1)
				{
					NGUITools.GetAndAddComponent<UILabel>(gridItem.transform.Find("ItemCountTxt/label")).text = dataById2.GetItemNumList(i).ToString();
					NGUITools.GetAndAddComponent<UILabel>(grid2Item.transform.Find("ItemCountTxt/label")).text = dataById2.GetItemNumList(i).ToString();
				}
				else
				{
					gridItem.transform.Find("ItemCountTxt/label").gameObject.SetActive(value: false);
					grid2Item.transform.Find("ItemCountTxt/label").gameObject.SetActive(value: false);
				}
				FB_CommonItem dataById3 = FB_CommonItemProvider.Instance.GetDataById(dataById2.GetItemList(i));
				FB_ShenShouEquipBase dataById4 = FB_ShenShouEquipBaseProvider.Instance.GetDataById(dataById2.GetItemList(i));
				if (dataById3 == null && dataById4 != null)
				{
					_ = dataById4.Name;
					_ = dataById4.Quality;
				}
				else if (dataById3 != null)
				{
					_ = dataById3.Name;
					_ = dataById3.Quality;
				}
				gridItem.name = itemIndex.ToString();
				grid2Item.name = itemIndex.ToString();
				itemIndex++;
			}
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
		cG_BagTreasure_Ask.ItemId = vCurTab.ID;
		NetworkSystem.Instance.SendMessage(cG_BagTreasure_Ask);
		OnClickClose();
	}
}
