/*
 * Runs the tooltip for an emotion. An event carrying an emotion class id and a buy flag fills an
 * item icon, a description and a price, then shows either the buy panel or the obtain panel. The
 * static OnShowUI fires that event with values from its param array, so the window must already be
 * listening. The buy button opens the shop for the emotion's item and closes the tip; the other
 * buttons only close it.
 */
using System;
using Games.Item;
using Shark;
using UnityEngine;

public class TipEmotion : ComponentBase
{
	private UIItemCtrl m_ItemCtrl;

	private UILabel Desc;

	private GameObject BuyPanel;

	private UILabel Price;

	private GameObject GetPanel;

	private bool m_IsBuyState;

	private int m_EmotionClassId = -1;

	private int m_BitNum;

	public override void Awake()
	{
		InitAttrbute();
		OnEnable();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		OnDisable();
	}

	/// <summary>
	/// Button order in the attribute list matters: index 0 is buy, and indexes 1 to 3 close.
	/// </summary>
	private void InitAttrbute()
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(5004);
		AttributeList attrList = GetAttrList();
		m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
		BuyPanel = attrList.m_lstGameObj[1];
		GetPanel = attrList.m_lstGameObj[2];
		Desc = attrList.m_lstLabel[0];
		Price = attrList.m_lstLabel[1];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnBuyBtnClick));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseBtnClick));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnCloseBtnClick));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnCloseBtnClick));
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowEmotinTip, (Action<int, bool>)Init);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowEmotinTip, (Action<int, bool>)Init);
	}

	private void Init(int nClassId, bool isBuy)
	{
		m_EmotionClassId = nClassId;
		m_IsBuyState = isBuy;
		FB_EmotionClass dataById = FB_EmotionClassProvider.Instance.GetDataById(nClassId);
		if (dataById != null)
		{
			CItem item = m_ItemCtrl.Item;
			// Reuses the control's current item when there is one and creates one otherwise;
			// CleanUp runs before the new id is set.
			if (item == null)
			{
				item = new CItem();
			}
			item.CleanUp();
			item.ItemId = dataById.ItemId;
			m_ItemCtrl.ChangeItem(item, m_BitNum);
			m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			// Picks one of two client dictionary strings by buy state.
			int key = (m_IsBuyState ? 1700000 : 1700002);
			UIManager.SetLabel(Desc, StrDictionary.GetClientDictionaryString(key));
			// The cost is asked for a count of one unit of the emotion's item.
			int itemMoneyCost = ShopHelper.GetItemMoneyCost(dataById.ItemId, 1);
			UIManager.SetLabel(Price, itemMoneyCost.ToString());
			BuyPanel.SetActive(isBuy);
			GetPanel.SetActive(!isBuy);
		}
	}

	public void OnCloseBtnClick()
	{
		UIManager.CloseUI(451);
	}

	public void OnBuyBtnClick()
	{
		// Does nothing in obtain mode or when the stored id has no table entry, and the tip stays
		// open.
		if (m_IsBuyState)
		{
			FB_EmotionClass dataById = FB_EmotionClassProvider.Instance.GetDataById(m_EmotionClassId);
			if (dataById != null)
			{
				ShopHelper.OpenShopBuyItemById(dataById.ItemId);
				OnCloseBtnClick();
			}
		}
	}

	public static void OnShowUI(bool bSucc, object[] param)
	{
		// param[0] must box an int and param[1] a bool, or the unboxing casts throw.
		CEventManager.Instance.FireEvent(EEventType.Event_ShowEmotinTip, (int)param[0], (bool)param[1]);
	}
}
