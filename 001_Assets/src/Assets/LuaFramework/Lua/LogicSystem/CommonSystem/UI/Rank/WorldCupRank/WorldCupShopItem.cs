/*
 * One entry in the World Cup shop. SetWorldCupItem copies a shop record and shows the item, its
 * name, its price and how many purchases remain. While the entry is enabled it listens for the
 * buy-success event and recounts for its own id. A click on the charge button blocks a sold-out
 * limited entry with a tip; otherwise it opens the shop UI and, once that is shown, fires the
 * exchange event with id, item id, remaining count and cost.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldCupShopItem : ComponentBase
{
	private UILabel m_ItemName;

	private UILabel m_Count;

	private UILabel m_Price;

	/// <summary>
	/// Starts at 99 and changes only for limited entries, so an unlimited entry sends 99 as its
	/// remaining count.
	/// </summary>
	private int m_Rest = 99;

	private UIItemCtrl m_ItemCtrl;

	private int m_Id;

	private int m_Type;

	private int m_ItemId;

	private int m_MoneyCost;

	private int m_Limit;

	private int m_BuyCount;

	public override void Awake()
	{
		this.InitInspector();
	}

	private void InitInspector()
	{
		AttributeList componentInTransform = this.transform.GetComponent<AttributeList>();
		List<GameObject> lstGO = componentInTransform.m_lstGameObj;
		List<UILabel> lstLabel = componentInTransform.m_lstLabel;
		this.m_ItemName = lstLabel[0];
		this.m_Count = lstLabel[1];
		this.m_Price = lstLabel[2];
		this.m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(lstGO[0], true, null);
	}

	public override void OnEnable()
	{
		// Registered in OnEnable and removed in OnDisable, so only an enabled entry reacts to
		// purchases.
		CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_WorldCupItemBuySuccess, new Action<int, int>(this.RefreshShopItem));
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_WorldCupItemBuySuccess, new Action<int, int>(this.RefreshShopItem));
	}

	public void SetWorldCupItem(GCWorldCupShopData data)
	{
		this.m_Id = data.Id;
		this.m_Type = data.Type;
		this.m_ItemId = data.ItemId;
		this.m_BuyCount = data.BuyCount;
		this.m_MoneyCost = data.MoneyCost;
		this.m_Limit = data.Limit;
		// A negative item id returns after the fields are stored, leaving the labels and the item
		// slot unchanged.
		if (this.m_ItemId < 0)
		{
			return;
		}
		CItem citem = new CItem();
		citem.ItemId = this.m_ItemId;
		citem.ItemShowGetPath = false;
		citem.BindFlag = true;
		this.m_ItemCtrl.ChangeItem(citem);
		this.m_ItemCtrl.SetShowGetWay(false);
		FB_CommonItem getCommonItemTab = citem.GetCommonItemTab;
		if (getCommonItemTab != null)
		{
			this.m_ItemName.text = getCommonItemTab.Name;
		}
		this.m_Price.text = this.m_MoneyCost.ToString();
		// A limit of zero or less means unlimited purchases.
		if (this.m_Limit <= 0)
		{
			this.m_Count.text = StrDictionary.GetClientDictionaryString(1663054, new object[0]);
		}
		else
		{
			// For example, Limit 5 and BuyCount 3 give Rest 2 and the non-zero text; BuyCount 5
			// gives Rest 0 and the sold-out text. If BuyCount exceeds Limit, Rest is negative and
			// gets the non-zero text.
			this.m_Rest = this.m_Limit - this.m_BuyCount;
			if (this.m_Rest == 0)
			{
				this.m_Count.text = StrDictionary.GetClientDictionaryString(1663055, new object[]
				{
					this.m_Rest
				});
			}
			else
			{
				this.m_Count.text = StrDictionary.GetClientDictionaryString(1663056, new object[]
				{
					this.m_Rest
				});
			}
		}
	}

	public void OnChargeBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.UI_ButtonClick, 1f);
		// Only limited entries with no purchases left are blocked; unlimited entries always go on.
		if (this.m_Limit > 0 && this.m_Rest <= 0)
		{
			MessageTipManager.ShowTips(1663057, new object[0]);
			return;
		}
		UIManager.ShowUI(UIInfo.WorldCupShopUI, delegate(bool bSync, object[] vParam)
		{
			// The fields are read when the callback runs after the UI is shown, not when the
			// button is clicked.
			CEventManager.Instance.FireEvent<int, int, int, int>(EEventType.Event_InitFIFAExchange, this.m_Id, this.m_ItemId, this.m_Rest, this.m_MoneyCost, null);
		}, new object[0]);
	}

	private void RefreshShopItem(int nId, int nCount)
	{
		// Events for other ids are ignored; nCount replaces BuyCount, so it is the total bought,
		// not an increment.
		if (nId == this.m_Id)
		{
			if (this.m_Limit <= 0)
			{
				this.m_Count.text = StrDictionary.GetClientDictionaryString(1663054, new object[0]);
			}
			else
			{
				this.m_BuyCount = nCount;
				this.m_Rest = this.m_Limit - this.m_BuyCount;
				if (this.m_Rest == 0)
				{
					this.m_Count.text = StrDictionary.GetClientDictionaryString(1663055, new object[]
					{
						this.m_Rest
					});
				}
				else
				{
					this.m_Count.text = StrDictionary.GetClientDictionaryString(1663056, new object[]
					{
						this.m_Rest
					});
				}
			}
		}
	}
}
