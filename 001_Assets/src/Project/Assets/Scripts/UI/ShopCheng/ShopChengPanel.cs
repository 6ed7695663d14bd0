/*
 * Runs a tabbed shop panel. The four tabs come from shop class row 1. Choosing a tab sends a goods
 * request to the server, and the Event_ShopCheng reply rebuilds the goods grid. Clicking a cell
 * selects it and fills the detail area with name, description, discount and price, and a quantity
 * from the plus, minus or keypad controls is kept within the per-purchase and remaining-stock
 * limits before a buy message is sent. Replies for purchases and refreshes, and external open or
 * buy requests, arrive through CEventManager handlers that all read and write the same selection
 * state: mBuyItemId, LimitCountNum, PayItemNum and OnePayGold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Common.Utils;
using Games.GlobeDefine;
using Shark;
using UnityEngine;
using UnityEngine.Events;

public class ShopChengPanel : ComponentBase
{
	/// <summary>
	/// Elsewhere the file treats counts at or above this value like unlimited stock, but it writes
	/// the literal 900000 there instead of this constant.
	/// </summary>
	private const int ShopCountLimit = 900000;

	/// <summary>
	/// Binds references by their position in the AttributeList, so reordering m_lstGameObj or
	/// m_lstUIButton entries on the prefab wires the wrong objects. It then builds the tab labels
	/// and registers the event handlers.
	/// </summary>
	public override void Awake()
	{
		// Suffix strings that SetRefreshBtn appends after the parts of the refresh time.
		this.m_Tian = Utils.Day;
		this.m_Shi = Utils.Hour2;
		this.m_Fen = Utils.Minute2;
		// Captions for the purchase limit line; SetShopItemNameAndDesc picks one by the shop
		// item's RefType.
		this.m_DayBuy = StrDictionary.GetClientDictionaryString(2020014, new object[0]);
		this.m_WeedkBuy = StrDictionary.GetClientDictionaryString(2020006, new object[0]);
		AttributeList attrList = base.GetAttrList();
		this.m_Atlas = new UIAtlas[]
		{
			attrList.m_lstGameObj[0].GetComponent<UIAtlas>(),
			attrList.m_lstGameObj[1].GetComponent<UIAtlas>()
		};
		this.m_ShopBuy = attrList.m_lstGameObj[2];
		this.m_GemBtn = attrList.m_lstGameObj[3];
		this.m_StrMatialBtn = attrList.m_lstGameObj[4];
		this.m_LimitBuyBtn = attrList.m_lstGameObj[5];
		this.m_ShangCheng = attrList.m_lstGameObj[6];
		this.m_GridCheng = attrList.m_lstGameObj[7];
		this.m_GridChengTr = this.m_GridCheng.transform;
		this.m_ShopItem = attrList.m_lstGameObj[8];
		this.m_Item = attrList.m_lstGameObj[9];
		this.m_PriceChange = attrList.m_lstGameObj[10];
		this.m_Default = attrList.m_lstGameObj[11];
		this.m_Money = attrList.m_lstGameObj[12];
		this.m_BuyKeyBoard = attrList.m_lstGameObj[13];
		this.m_BuyKeyBoardPref = attrList.m_lstGameObj[14];
		this.m_BuyInputNum = attrList.m_lstGameObj[15];
		// Labels for the limit caption and for the remaining/limit text in the detail pane.
		this.limitCount = attrList.m_lstGameObj[16].GetComponent<UILabel>();
		this.leftBuyCount = attrList.m_lstGameObj[17].GetComponent<UILabel>();
		this.m_ShopItemDisplayRoot = attrList.m_lstGameObj[18].transform;
		this.m_ItemList = attrList.m_lstGameObj[19];
		this.m_ShopItemDisplayNameLab = attrList.m_lstGameObj[20].GetComponent<UILabel>();
		this.m_ShopRefresh = attrList.m_lstGameObj[21];
		this.m_CItemSquareSmall = attrList.m_lstGameObj[22];
		// Holding these buttons repeats the press through RepeatPressEventTrigger, while buttons 6
		// and 7 below send single clicks to the same handlers.
		this.CheckAndAddComp<RepeatPressEventTrigger>(attrList.m_lstGameObj[23], true, null).onPress.AddListener(new UnityAction(this.OnclickPlusButton));
		this.CheckAndAddComp<RepeatPressEventTrigger>(attrList.m_lstGameObj[24], true, null).onPress.AddListener(new UnityAction(this.OnClickMinusButton));
		this.m_LimitRedPoint = attrList.m_lstGameObj[25];
		this.m_BuyBtnRedPoint = attrList.m_lstGameObj[26];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.LimitBuybtnClick)));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ShopGemBtnClick)));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.StrMatialBtnClick)));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.VipBuyBtnClick)));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickRefreshBtn)));
		attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.BuyNumInputButton), attrList.m_lstUIButton[0].gameObject));
		attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnclickPlusButton)));
		attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickMinusButton)));
		attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickBuyButton)));
		// Display bit sets for UIItemCtrl.ChangeItem. Grid cells use the PrefDetail pair and the
		// detail pane uses the Display pair, each with its own value for diamond items.
		this.m_ShopPrefDetailCItemBitNum = Utils.GetBitNumOfItemShowTypeList(2601);
		this.m_ShopDisplayCItemBitNum = Utils.GetBitNumOfItemShowTypeList(2602);
		this.m_ShopPrefDetailDiamondCItemBitNum = Utils.GetBitNumOfItemShowTypeList(2603);
		this.m_ShopDisplayDiamondCItemBitNum = Utils.GetBitNumOfItemShowTypeList(2604);
		// itemRoot01 is passed to NGUITools.HideChildren and NGUITools.GetChild when the grid is
		// cleared and when cells are fetched.
		if (this.itemRoot01 == null)
		{
			this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		// One item icon is created under the display root and reused for every selection through
		// shopItemDisplay.
		GameObject displayItemGo = NGUITools.AddChild(this.m_ShopItemDisplayRoot.gameObject, this.m_CItemSquareSmall, false);
		displayItemGo.SetActive(true);
		this.shopItemDisplay = this.CheckAndAddComp<UIItemCtrl>(displayItemGo, true, null);
		// m_money is cached once here and then read for every balance check and balance label.
		this.m_money = GameManager.gameManager.PlayerDataPool.Money;
		this.InitPanel();
		// Registers the event handlers as part of setup.
		this.OnEnable();
	}

	/// <summary>
	/// Connects the panel to server replies, keypad input and tab requests. Each registration is
	/// paired with an UnRegisterEvent in OnDisable, so a new subscription must be added in both
	/// places.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<List<ShopGoodsInfo>>(EEventType.Event_ShopCheng, new Action<List<ShopGoodsInfo>>(this.InitShopInfo));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ExShopBuy, new Action<int>(this.OnExShopBuy));
		CEventManager.Instance.RegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, new Action<bool, int, int, int>(this.ShowBoughtItem));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShopRefresh, new Action<int>(this.ShowRefreshResult));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChangeTabToShopMoney, new Action<int>(this.SetBuyMoneyLabelByType));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ExShopOpen, new Action<int>(this.OnExShopOpen));
		CEventManager.Instance.RegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, new Action<int, EKeyBoardType>(this.GetBuyKeyBoardNum));
		CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, new Action<EKeyBoardType>(this.BuyKeyBoardBack));
		CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, new Action<EKeyBoardType>(this.BuyKeyBoardSubmit));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShopTypeBtnList, new Action<int>(this.Init));
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShopRedPoint, new Action(this.SetRedPoint));
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<List<ShopGoodsInfo>>(EEventType.Event_ShopCheng, new Action<List<ShopGoodsInfo>>(this.InitShopInfo));
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ExShopBuy, new Action<int>(this.OnExShopBuy));
		CEventManager.Instance.UnRegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, new Action<bool, int, int, int>(this.ShowBoughtItem));
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShopRefresh, new Action<int>(this.ShowRefreshResult));
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChangeTabToShopMoney, new Action<int>(this.SetBuyMoneyLabelByType));
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ExShopOpen, new Action<int>(this.OnExShopOpen));
		CEventManager.Instance.UnRegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, new Action<int, EKeyBoardType>(this.GetBuyKeyBoardNum));
		CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, new Action<EKeyBoardType>(this.BuyKeyBoardBack));
		CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, new Action<EKeyBoardType>(this.BuyKeyBoardSubmit));
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShopTypeBtnList, new Action<int>(this.Init));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShopRedPoint, new Action(this.SetRedPoint));
	}

	/// <summary>
	/// Unregistering on destroy stops the event manager from calling handlers on a destroyed panel.
	/// </summary>
	public override void OnDestroy()
	{
		this.OnDisable();
	}

	/// <summary>
	/// Only shop type 0 starts the default tab selection; any other value is ignored.
	/// </summary>
	private void Init(int shopType)
	{
		if (shopType == 0)
		{
			base.AddAndProcessCoroutine(this.Delay());
		}
	}

	/// <summary>
	/// Waiting for the end of the frame lets an external open or buy request in the same frame set
	/// ExHaveStart first. The default tab is chosen only when no request did so and no goods are
	/// loaded. The cached UI info is read and then removed, so it applies once: -99 opens tab 1 and
	/// any other value opens tab 0.
	/// </summary>
	private IEnumerator Delay()
	{
		yield return new WaitForEndOfFrame();
		if (!this.ExHaveStart && this.mListShopInfo.Count == 0)
		{
			int cacheUIInfo = UIManager.GetCacheUIInfo();
			UIManager.RemoveCacheUIInfo();
			if (cacheUIInfo == -99)
			{
				this.OnClickShopGemBtn();
			}
			else
			{
				this.OnClickLimitBuyBtn();
			}
		}
		yield break;
	}

	/// <summary>
	/// Loads shop class row 1, whose type id list drives the four tabs. If the row is missing, the
	/// tabs get no labels and ShopClassList stays empty.
	/// </summary>
	private void InitPanel()
	{
		this.vTabShopClass = FB_ShopClassProvider.Instance.GetDataById(1);
		if (this.vTabShopClass == null)
		{
			LogModule.ErrorLog("shopclass error", new object[0]);
			return;
		}
		this.SetBtnLabel();
	}

	/// <summary>
	/// type is a tab index from 0 to 3, mapped through ShopClassList to a shop id. A request goes
	/// out only when the shop changes, so clicking the active tab again does nothing. The goods
	/// list stays hidden until the reply reaches InitShopInfo.
	/// </summary>
	public void OnClickBtn(int type)
	{
		if (this.mShopId != this.ShopClassList[type])
		{
			this.mShopId = this.ShopClassList[type];
			CG_RequestShopGoods cg_RequestShopGoods = new CG_RequestShopGoods();
			cg_RequestShopGoods.ShopId = this.mShopId;
			NetworkSystem.Instance.SendMessage(cg_RequestShopGoods);
			this.SetBtnBg(type);
			this.m_ItemList.SetActive(false);
		}
	}

	public void OnClickLimitBuyBtn()
	{
		this.OnClickBtn(0);
	}

	/// <summary>
	/// Each ...BtnClick method plays a click sound and then calls the silent OnClick...Btn variant.
	/// Delay, OnExShopBuy and OnExShopOpen call the silent variants directly.
	/// </summary>
	public void LimitBuybtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		this.OnClickLimitBuyBtn();
	}

	public void OnClickShopGemBtn()
	{
		this.OnClickBtn(1);
	}

	public void ShopGemBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		this.OnClickShopGemBtn();
	}

	public void OnClickStrMatialBtn()
	{
		this.OnClickBtn(2);
	}

	public void StrMatialBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		this.OnClickStrMatialBtn();
	}

	public void OnClickVipBuyBtn()
	{
		this.OnClickBtn(3);
	}

	public void VipBuyBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		this.OnClickVipBuyBtn();
	}

	/// <summary>
	/// Builds ShopClassList in tab order from the class row. Every id is added even when its
	/// FB_ShopType row is missing, so list positions match the child indices of m_ShangCheng. Only
	/// types that are found get their name written to both the active and the inactive button
	/// label.
	/// </summary>
	private void SetBtnLabel()
	{
		for (int i = 0; i < 4; i++)
		{
			FB_ShopType dataById = FB_ShopTypeProvider.Instance.GetDataById(this.vTabShopClass.GetTypeIDList(i));
			this.ShopClassList.Add(this.vTabShopClass.GetTypeIDList(i));
			if (dataById != null)
			{
				Transform child = this.m_ShangCheng.transform.GetChild(i);
				child.Find("ActivityBtn/Label").GetComponent<UILabel>().text = dataById.Name;
				child.Find("InactiveBtn/Label").GetComponent<UILabel>().text = dataById.Name;
			}
		}
	}

	/// <summary>
	/// Shows the ActivityBtn child on the chosen tab only; every other tab shows InactiveBtn.
	/// </summary>
	private void SetBtnBg(int shopType)
	{
		for (int i = 0; i < 4; i++)
		{
			Transform child = this.m_ShangCheng.transform.GetChild(i);
			if (shopType == i)
			{
				child.Find("ActivityBtn").gameObject.SetActive(true);
				child.Find("InactiveBtn").gameObject.SetActive(false);
			}
			else
			{
				child.Find("ActivityBtn").gameObject.SetActive(false);
				child.Find("InactiveBtn").gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Ignored while the panel is inactive. itemId packs a common item id with one trailing digit:
	/// for 123457 the target item becomes 12345, and GetShopTypeId may replace it. Shop types 1 to
	/// 4 open tabs 0 to 3, and type 11 also opens tab 3. Any other valid type sets ExHaveStart
	/// without switching tab.
	/// </summary>
	private void OnExShopBuy(int itemId)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		this.ExItemId = itemId / 10;
		int shopTypeId = 0;
		shopTypeId = this.GetShopTypeId(itemId);
		if (shopTypeId != -1)
		{
			if (shopTypeId >= 1 && shopTypeId <= 4)
			{
				this.OnClickBtn(shopTypeId - 1);
			}
			else if (shopTypeId == 11)
			{
				this.OnClickVipBuyBtn();
			}
			this.ExHaveStart = true;
		}
	}

	/// <summary>
	/// Looks up the common item (itemId / 10), takes its get-path list and picks the entry at
	/// itemId % 10. That path's parameter 4 is returned as the shop type, and parameter 5 replaces
	/// ExItemId unless it is -1. Returns -1 when the item or either path row is missing.
	/// </summary>
	private int GetShopTypeId(int itemId)
	{
		FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(itemId / 10);
		if (commonItem != null)
		{
			int getPathId = 0;
			FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(commonItem.GetPathID);
			if (getPathInfo == null)
			{
				LogModule.ErrorLog("get pathInfo error", new object[0]);
				return -1;
			}
			getPathId = getPathInfo.GetGetPathInfoIDList(itemId % 10);
			FB_GetPathBase getPathBase = FB_GetPathBaseProvider.Instance.GetDataById(getPathId);
			if (getPathBase == null)
			{
				LogModule.ErrorLog("get pathBase error", new object[0]);
				return -1;
			}
			if (getPathBase.GetParamList(5) != -1)
			{
				this.ExItemId = getPathBase.GetParamList(5);
			}
			return getPathBase.GetParamList(4);
		}
		return -1;
	}

	/// <summary>
	/// Maps an external shop base id to a tab: 1 opens tab 1, 2 opens tab 2, 3 opens tab 0 and 4
	/// opens tab 3. ExHaveStart is set even for unknown ids, which only log an error.
	/// </summary>
	private void OnExShopOpen(int mShopBaseId)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		switch (mShopBaseId)
		{
		case 1:
			this.OnClickShopGemBtn();
			break;
		case 2:
			this.OnClickStrMatialBtn();
			break;
		case 3:
			this.OnClickLimitBuyBtn();
			break;
		case 4:
			this.OnClickVipBuyBtn();
			break;
		default:
			LogModule.ErrorLog("error", new object[0]);
			break;
		}
		this.ExHaveStart = true;
	}

	/// <summary>
	/// Sprite names exist for money types 0, 1, 2, 4 and 21; any other type returns null.
	/// </summary>
	private string GetMoneyIconName(int type)
	{
		string result;
		switch (type)
		{
		case 0:
			result = "gold_001";
			break;
		case 1:
			result = "gold_new_003";
			break;
		case 2:
			result = "gold_002";
			break;
		default:
			switch (type)
			{
			case 4:
				result = "gold_005";
				break;
			default:
				if (type != 21)
				{
					result = null;
				}
				else
				{
					result = "gold_new_001";
				}
				break;
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Does nothing until a goods is selected, because BuyItemMoneyType starts at -1. Types 0 and 2
	/// open panels, type 1 shows a tip, and other types do nothing.
	/// </summary>
	public void OnClickPlusMoneyBtn()
	{
		if (this.BuyItemMoneyType == -1)
		{
			return;
		}
		switch (this.BuyItemMoneyType)
		{
		case 0:
			UIManager.ShowUI(UIInfo.BindMoneyGetPanel, null, new object[0]);
			break;
		case 1:
			MessageTipManager.ShowTips(2003104, new object[0]);
			break;
		case 2:
			UIManager.ShowUI(UIInfo.BindYuanBao, null, new object[0]);
			break;
		}
	}

	/// <summary>
	/// Returns the shortfall that SendBuyMsg last stored, which is the balance minus the cost and
	/// therefore negative.
	/// </summary>
	public long GetLostMoney()
	{
		return this.lostMoney;
	}

	public int GetLostBaseMoneyType()
	{
		return this.BuyItemMoneyType;
	}

	/// <summary>
	/// Handles the reply to a goods request. After the grid is filled it is repositioned and
	/// scrolled to the top. Only then is a goods auto-selected, because SetExBuyShopItemClick
	/// searches the grid's children.
	/// </summary>
	private void InitShopInfo(List<ShopGoodsInfo> itemList)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		this.SetShopTypeStartState(itemList);
		for (int i = 0; i < itemList.Count; i++)
		{
			// Goods whose VipVisible is above the player's VIP level get no cell at all.
			if (GameManager.gameManager.PlayerDataPool.VipLvl >= itemList[i].VipVisible)
			{
				if (!itemList[i].DiscountSpecified)
				{
					// A missing discount is set to 10, which means full price, because prices are
					// multiplied by Discount / 10.
					itemList[i].Discount = 10;
				}
				GameObject shopItemGo = this.AddShopItemPref(itemList[i]);
				this.SetShopItemSoldOutSymble(shopItemGo, itemList[i].Count, itemList[i].GoodsId);
				this.SetShopItemPrefDetails(shopItemGo, itemList[i]);
			}
		}
		this.m_GridCheng.GetComponent<UIGrid>().Reposition();
		// Resetting the spring, the scroll position and the clip offset shows the new list from
		// its top.
		SpringPanel.Begin(this.m_GridChengTr.parent.gameObject, Vector3.zero, 10000f);
		this.m_GridChengTr.parent.GetComponent<UIScrollView>().transform.localPosition = Vector3.zero;
		this.m_GridChengTr.parent.GetComponent<UIPanel>().clipOffset = new Vector3(0f, 0f, 0f);
		this.SetRefreshBtn();
		this.SetExBuyShopItemClick();
		this.SetRedPoint();
		this.m_ItemList.SetActive(true);
	}

	/// <summary>
	/// Clears the selection so the first click on any cell counts as a new selection. Also replaces
	/// the cached goods list that GetShopItemInfo and ShowBoughtItem search.
	/// </summary>
	private void SetShopTypeStartState(List<ShopGoodsInfo> itemList)
	{
		this.HaveClickedBuyItem = false;
		this.lastOpenClickItemId = -1;
		if (this.mListShopInfo.Count != 0)
		{
			this.mListShopInfo.Clear();
		}
		this.mListShopInfo.AddRange(itemList);
		if (this.m_GridChengTr.childCount != 0)
		{
			NGUITools.HideChildren(this.m_GridCheng, this.itemRoot01, 0);
		}
	}

	/// <summary>
	/// The cell is named with the goods id, which ExeOnClickShopItem and SetRedPoint parse and
	/// ShowBoughtItem finds by name. The ItemId label holds the common item id that
	/// SetExBuyShopItemClick compares.
	/// </summary>
	private GameObject AddShopItemPref(ShopGoodsInfo shopGoodsInfo)
	{
		GameObject child = NGUITools.GetChild(this.m_GridCheng, this.itemRoot01, this.m_ShopItem);
		child.name = shopGoodsInfo.GoodsId.ToString();
		child.transform.Find("ItemId").GetComponent<UILabel>().text = shopGoodsInfo.ItemId.ToString();
		return child;
	}

	/// <summary>
	/// The mark depends on the remaining count. -1 shows none; 0 or less shows sold out; 1 to
	/// 899999 shows the day mark when RefType is 1 and the week mark otherwise; 900000 or more
	/// shows none. All marks are hidden first so a reused cell keeps no old mark.
	/// </summary>
	private void SetShopItemSoldOutSymble(GameObject pref, int mLimitCount, int nShopItemId)
	{
		GameObject soldOutGo = pref.transform.Find("SoldOut").gameObject;
		GameObject weekLimitObj = pref.transform.Find("WeekLimitBuy").gameObject;
		GameObject dayLimitObj = pref.transform.Find("DayLimitBuy").gameObject;
		soldOutGo.SetActive(false);
		weekLimitObj.SetActive(false);
		dayLimitObj.SetActive(false);
		FB_ShopItem dataById = FB_ShopItemProvider.Instance.GetDataById(nShopItemId);
		if (dataById == null)
		{
			return;
		}
		if (mLimitCount != -1)
		{
			if (mLimitCount <= 0)
			{
				soldOutGo.SetActive(true);
			}
			else if (mLimitCount < 900000)
			{
				if (dataById.RefType == 1)
				{
					dayLimitObj.SetActive(true);
				}
				else
				{
					weekLimitObj.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// A cell whose common item row is missing gets no icon, name, price or click handler.
	/// </summary>
	private void SetShopItemPrefDetails(GameObject pref, ShopGoodsInfo shopGoodsInfo)
	{
		FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(shopGoodsInfo.ItemId);
		if (commonItem != null)
		{
			GameObject itemIconGo = pref.transform.Find("SquareItemBig").gameObject;
			itemIconGo.SetActive(true);
			itemIconGo.transform.localPosition = new Vector3(-119f, 1f, 0f);
			UIItemCtrl uiitemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemIconGo, true, null);
			// The shop type sits in the millions of a goods id: 3000015 / 1000000 gives type 3.
			int vType = shopGoodsInfo.GoodsId / 1000000;
			FB_ShopType shopType = FB_ShopTypeProvider.Instance.GetDataById(vType);
			Games.Item.CItem citem = new Games.Item.CItem();
			citem.ItemId = shopGoodsInfo.ItemId;
			if (shopType != null)
			{
				// The item shows as bound when the shop type binds or when the item's own BindType
				// is 1.
				citem.BindFlag = (shopType.IsBinding || commonItem.BindType == 1);
			}
			if (commonItem.ExistTime != -1)
			{
				// The expiry is the server time plus ExistTime times 1000, plus a further 3600000.
				// An item with ExistTime -1 gets no ActiveTime.
				citem.ActiveTime = ServerTimeHelper.CurServerTime + (long)commonItem.ExistTime * 1000L + 3600000L;
			}
			if (citem.IsDiamond())
			{
				uiitemCtrl.ChangeItem(citem, this.m_ShopPrefDetailDiamondCItemBitNum);
			}
			else
			{
				uiitemCtrl.ChangeItem(citem, this.m_ShopPrefDetailCItemBitNum);
			}
			uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			pref.transform.Find("LabelName").GetComponent<UILabel>().text = commonItem.Name;
			pref.transform.Find("LabelName").GetComponent<UILabel>().color = Utils.GetColorByString(null, true, citem.GetQuality());
			// A player below the goods' VIP level sees the required level instead of a price, but
			// the cell can still be clicked.
			if (GameManager.gameManager.PlayerDataPool.VipLvl < shopGoodsInfo.VipLvl)
			{
				pref.transform.Find("MoneySprite").gameObject.SetActive(false);
				pref.transform.Find("LabelMoney").gameObject.SetActive(false);
				pref.transform.Find("VipVisible").gameObject.SetActive(true);
				pref.transform.Find("VipVisible").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003105, new object[]
				{
					shopGoodsInfo.VipLvl
				});
			}
			else
			{
				GameObject moneyLabelObj = pref.transform.Find("LabelMoney").gameObject;
				moneyLabelObj.SetActive(true);
				// The price after discount is computed in integers. Price 150 at discount 8 shows
				// 120, and price 15 at discount 7 shows 10, because 105 / 10 truncates.
				moneyLabelObj.GetComponent<UILabel>().text = (shopGoodsInfo.Price * shopGoodsInfo.Discount / 10).ToString();
				GameObject moneySpriteObj = pref.transform.Find("MoneySprite").gameObject;
				moneySpriteObj.SetActive(true);
				moneySpriteObj.GetComponent<UISprite>().spriteName = this.GetMoneyIconName(shopGoodsInfo.MoneyType);
				pref.transform.Find("VipVisible").gameObject.SetActive(false);
			}
			UIEventListener.Get(pref).onClick = new UIEventListener.VoidDelegate(this.OnClickShopItem);
		}
	}

	/// <summary>
	/// If an external request is pending, selects the first cell whose ItemId label equals
	/// ExItemId, clears the request and scrolls to that cell. Otherwise, or when no cell matches,
	/// the first cell is selected and the pending flag stays set.
	/// </summary>
	private void SetExBuyShopItemClick()
	{
		if (this.ExHaveStart)
		{
			int i = 0;
			while (i < this.m_GridChengTr.childCount)
			{
				GameObject shopItemGo = this.m_GridChengTr.GetChild(i).gameObject;
				if (int.Parse(shopItemGo.transform.Find("ItemId").GetComponent<UILabel>().text) == this.ExItemId)
				{
					this.ExeOnClickShopItem(shopItemGo);
					this.ExHaveStart = false;
					this.MoveScrollView(i);
					this.HaveClickedBuyItem = true;
					return;
				}
				i++;
			}
		}
		if (this.m_GridChengTr.childCount > 0)
		{
			GameObject firstItem = this.m_GridChengTr.GetChild(0).gameObject;
			this.ExeOnClickShopItem(firstItem);
			this.HaveClickedBuyItem = true;
		}
	}

	/// <summary>
	/// Counts two cells per row, so the row count is (index + 1) / 2 rounded up. For index 4,
	/// nIndex becomes 5 and the content height is 3 rows times cellHeight. The view springs only by
	/// the amount that exceeds the panel height.
	/// </summary>
	private void MoveScrollView(int nIndex)
	{
		UIPanel scrollPanel = this.m_GridChengTr.parent.GetComponent<UIPanel>();
		UIScrollView scrollView = this.m_GridChengTr.parent.GetComponent<UIScrollView>();
		UIGrid grid = this.m_GridChengTr.GetComponent<UIGrid>();
		nIndex++;
		float contentHeight = (float)(nIndex / 2 + nIndex % 2) * grid.cellHeight;
		if (contentHeight > scrollPanel.height)
		{
			float d = contentHeight - scrollPanel.height;
			SpringPanel.Begin(scrollView.gameObject, new Vector3(0f, d, 0f), 1000f);
		}
	}

	/// <summary>
	/// Hidden when ShopRefreshType is -1. Types 3 and 4 show ShopRefreshTime as hundreds, a colon,
	/// then the remainder: 1230 shows 12:30 and 905 shows 9:5, with no padding. Type 1 splits the
	/// value into three parts: 10203 gives 1 with m_Tian, 2 with m_Shi, then 3 with m_Fen, and a
	/// zero first or second part is left out. Other types leave the time text empty.
	/// </summary>
	private void SetRefreshBtn()
	{
		if (GameManager.gameManager.PlayerDataPool.ShopRefreshType != -1)
		{
			this.m_ShopRefresh.gameObject.SetActive(true);
			int shopRefreshType = GameManager.gameManager.PlayerDataPool.ShopRefreshType;
			int shopRefreshTime = GameManager.gameManager.PlayerDataPool.ShopRefreshTime;
			StringBuilder stringBuilder = MyStrBuilder.Get();
			if (shopRefreshType == 4)
			{
				stringBuilder.Append(shopRefreshTime / 100);
				stringBuilder.Append(":");
				stringBuilder.Append(shopRefreshTime % 100);
			}
			else if (shopRefreshType != 1)
			{
				if (shopRefreshType == 3)
				{
					stringBuilder.Append(shopRefreshTime / 100);
					stringBuilder.Append(":");
					stringBuilder.Append(shopRefreshTime % 100);
				}
			}
			else
			{
				if (shopRefreshTime / 10000 != 0)
				{
					stringBuilder.Append(shopRefreshTime / 10000);
					stringBuilder.Append(this.m_Tian);
				}
				if (shopRefreshTime / 100 % 100 != 0)
				{
					stringBuilder.Append(shopRefreshTime / 100 % 100);
					stringBuilder.Append(this.m_Shi);
				}
				// Adding an int to a string concatenates them, so the last part is written even
				// when it is 0.
				stringBuilder.Append(shopRefreshTime % 100 + this.m_Fen);
			}
			string s = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			this.m_ShopRefresh.transform.Find("Time").GetComponent<UILabel>().text = s;
			// The cost and the manual refresh control appear only when the player data allows
			// refreshing by hand.
			if (GameManager.gameManager.PlayerDataPool.ShopCanRefreshByHand)
			{
				this.m_ShopRefresh.transform.Find("HandRefresh").gameObject.SetActive(true);
				this.m_ShopRefresh.transform.Find("NeedMoneyNum").gameObject.SetActive(true);
				this.SetRefreshMoney();
			}
			else
			{
				this.m_ShopRefresh.transform.Find("HandRefresh").gameObject.SetActive(false);
				this.m_ShopRefresh.transform.Find("NeedMoneyNum").gameObject.SetActive(false);
			}
		}
		else
		{
			this.m_ShopRefresh.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The cost text is prefixed with one NGUI color tag when the balance covers it and with
	/// another when it does not.
	/// </summary>
	private void SetRefreshMoney()
	{
		this.m_ShopRefresh.transform.Find("NeedMoneyNum/NeedMoney").GetComponent<UISprite>().spriteName = this.GetMoneyIconName(GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType);
		if (this.GetBuyMoneyByType(GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType) >= (long)GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum)
		{
			this.m_ShopRefresh.transform.Find("NeedMoneyNum").GetComponent<UILabel>().text = "[ededed]" + GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum;
		}
		else
		{
			this.m_ShopRefresh.transform.Find("NeedMoneyNum").GetComponent<UILabel>().text = "[e9191a]" + GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum;
		}
	}

	public void OnClickShopItem(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		this.ExeOnClickShopItem(go);
	}

	/// <summary>
	/// Used for both taps and automatic selection. Tapping a different cell selects it: PayItemNum
	/// starts at 1, or at 0 when stock is exhausted, and the detail pane, price and balance are
	/// rebuilt. Tapping the cell that is already selected works like the plus button and raises
	/// PayItemNum by one within BuyLimitOnce and the remaining count.
	/// </summary>
	private void ExeOnClickShopItem(GameObject go)
	{
		// int.Parse throws if the cell name is not numeric; AddShopItemPref names its cells with
		// the goods id.
		this.mBuyItemId = int.Parse(go.name);
		ShopGoodsInfo shopItemInfo = this.GetShopItemInfo();
		if (shopItemInfo == null)
		{
			LogModule.ErrorLog("Not Get The ShopItemInfo.", new object[0]);
			return;
		}
		this.HaveClickedBuyItem = true;
		this.curOpenClickItem = go;
		this.LimitCountNum = shopItemInfo.Count;
		this.SetHaveEnoughItemToBuyState();
		this.BuyItemMoneyType = shopItemInfo.MoneyType;
		if (!this.m_Item.gameObject.activeSelf)
		{
			this.m_Item.gameObject.SetActive(true);
		}
		if (this.lastOpenClickItemId != this.mBuyItemId)
		{
			if (this.HaveEnoughItemToBuy)
			{
				this.PayItemNum = 1;
			}
			else
			{
				this.PayItemNum = 0;
			}
			this.ChangeClickedShopItemHoverState();
			this.SetShopItemNameAndDesc(shopItemInfo);
			this.SetShopItemPriceChange(shopItemInfo);
			// Discounted unit price, reused by SetNeedMoneyLabel and OnClickBuyButton to compute
			// totals.
			this.OnePayGold = shopItemInfo.Price * shopItemInfo.Discount / 10;
			this.SetNeedMoneyIcon();
			this.SetNeedMoneyLabel();
			this.SetBuyMoneyByType(this.BuyItemMoneyType);
			this.lastOpenClickItem = this.curOpenClickItem;
			this.lastOpenClickItemId = this.mBuyItemId;
			this.SetBuyBtnRedPoint(this.mBuyItemId);
		}
		else
		{
			if (!this.HaveClickedBuyItem)
			{
				return;
			}
			if (!this.HaveEnoughItemToBuy)
			{
				MessageTipManager.ShowTips(3102, new object[0]);
				return;
			}
			FB_ShopItem dataById = FB_ShopItemProvider.Instance.GetDataById(this.mBuyItemId);
			if (this.PayItemNum >= dataById.BuyLimitOnce)
			{
				MessageTipManager.ShowTips(3118, new object[]
				{
					dataById.BuyLimitOnce
				});
				return;
			}
			if (this.LimitCountNum == -1 || (this.LimitCountNum > 0 && this.PayItemNum < this.LimitCountNum))
			{
				this.PayItemNum++;
				this.SetNeedMoneyLabel();
			}
		}
	}

	/// <summary>
	/// Searches the current goods list in order by mBuyItemId and returns null when no goods
	/// matches.
	/// </summary>
	private ShopGoodsInfo GetShopItemInfo()
	{
		for (int i = 0; i < this.mListShopInfo.Count; i++)
		{
			if (this.mListShopInfo[i].GoodsId == this.mBuyItemId)
			{
				return this.mListShopInfo[i];
			}
		}
		return null;
	}

	private void ChangeClickedShopItemHoverState()
	{
		if (this.lastOpenClickItem != null)
		{
			this.lastOpenClickItem.transform.Find("SpriteHover").gameObject.SetActive(false);
		}
		this.curOpenClickItem.transform.Find("SpriteHover").gameObject.SetActive(true);
	}

	/// <summary>
	/// Only a count of exactly 0 blocks buying; -1 and every other nonzero count allow it.
	/// </summary>
	private void SetHaveEnoughItemToBuyState()
	{
		this.HaveEnoughItemToBuy = (this.LimitCountNum != 0);
	}

	/// <summary>
	/// Fills the detail pane from the shop item row and its common item. If either row is missing,
	/// it logs an error and leaves the pane unchanged.
	/// </summary>
	private void SetShopItemNameAndDesc(ShopGoodsInfo shopInfo)
	{
		FB_ShopItem shopItem = FB_ShopItemProvider.Instance.GetDataById(this.mBuyItemId);
		if (shopItem == null)
		{
			LogModule.ErrorLog("Not Get ShopItemTabel", new object[0]);
			return;
		}
		FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(shopItem.ItemID);
		if (commonItem == null)
		{
			LogModule.ErrorLog("Not Get CommonItemTabel", new object[0]);
			return;
		}
		this.m_ShopBuy.transform.Find("Default").transform.gameObject.SetActive(false);
		this.m_Item.SetActive(true);
		int vType = shopInfo.GoodsId / 1000000;
		FB_ShopType shopType = FB_ShopTypeProvider.Instance.GetDataById(vType);
		Games.Item.CItem citem = new Games.Item.CItem();
		citem.ItemShowGetPath = true;
		citem.ItemId = shopInfo.ItemId;
		if (shopType != null)
		{
			citem.BindFlag = (shopType.IsBinding || commonItem.BindType == 1);
		}
		if (citem.IsDiamond())
		{
			this.shopItemDisplay.ChangeItem(citem, this.m_ShopDisplayDiamondCItemBitNum);
		}
		else
		{
			this.shopItemDisplay.ChangeItem(citem, this.m_ShopDisplayCItemBitNum);
		}
		this.m_ShopItemDisplayNameLab.text = commonItem.Name;
		this.m_ShopItemDisplayNameLab.color = Utils.GetColorByString(null, true, citem.GetQuality());
		// The limit line shows only for counts from 1 to 900000, as remaining/LimitValue with
		// color tags.
		if (this.LimitCountNum > 0 && this.LimitCountNum <= 900000)
		{
			this.limitCount.gameObject.SetActive(true);
			if (shopItem.RefType == 1)
			{
				this.limitCount.text = this.m_DayBuy;
			}
			else
			{
				this.limitCount.text = this.m_WeedkBuy;
			}
			StringBuilder limitBuilder = MyStrBuilder.Get();
			limitBuilder.Append("[FBFFFF]");
			limitBuilder.Append(this.LimitCountNum);
			limitBuilder.Append("/[B8D7FF]");
			limitBuilder.Append(shopItem.LimitValue);
			string limitText = limitBuilder.ToString();
			MyStrBuilder.Recycle(limitBuilder);
			this.leftBuyCount.text = limitText;
		}
		else
		{
			this.limitCount.gameObject.SetActive(false);
		}
		string descText = shopItem.ItemDesc;
		// A description of -1 in the shop item row falls back to the common item's tips.
		if (descText == "-1")
		{
			descText = commonItem.Tips;
		}
		if (commonItem.ExistTime != -1)
		{
			// ExistTime in whole days, truncated: 259200 / 24 / 3600 gives 3.
			int existDays = commonItem.ExistTime / 24 / 3600;
			StringBuilder descBuilder = MyStrBuilder.Get();
			descBuilder.Append(descText);
			descBuilder.Append("\n");
			descBuilder.Append(StrDictionary.GetClientDictionaryString(2003106, new object[]
			{
				existDays
			}));
			string fullDesc = descBuilder.ToString();
			MyStrBuilder.Recycle(descBuilder);
			descText = fullDesc;
		}
		this.m_Item.transform.Find("Describe/LabelDescribe/LabelDescribe").GetComponent<UILabel>().text = this.GetPopItemSummaryContent(descText);
		this.m_Item.transform.Find("Describe/LabelDescribe").GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// Turns both #r markers and literal backslash-n sequences into real line breaks.
	/// </summary>
	private string GetPopItemSummaryContent(string itemDesc)
	{
		return itemDesc.Replace("#r", "\n").Replace("\\n", "\n");
	}

	/// <summary>
	/// A discount other than 10 shows the old and new prices, shrinks the description clip height
	/// from 160 to 92 and shifts the description. Full price hides the discount block and restores
	/// the taller region. Each branch also springs the description panel to its own matching
	/// offset.
	/// </summary>
	private void SetShopItemPriceChange(ShopGoodsInfo shopInfo)
	{
		Transform describeTr = this.m_Item.transform.Find("Describe");
		UIPanel describePanel = this.m_Item.transform.Find("Describe/LabelDescribe").GetComponent<UIPanel>();
		if (shopInfo.Discount != 10)
		{
			this.m_PriceChange.gameObject.SetActive(true);
			this.m_PriceChange.transform.Find("Discount/Label").GetComponent<UILabel>().text = shopInfo.Discount.ToString();
			this.m_PriceChange.transform.Find("GoldIcon").GetComponent<UISprite>().spriteName = this.GetMoneyIconName(shopInfo.MoneyType);
			this.m_PriceChange.transform.Find("LastMoney/GoldNumTxt").GetComponent<UILabel>().text = shopInfo.Price.ToString();
			this.m_PriceChange.transform.Find("NowMoney/GoldNumTxt").GetComponent<UILabel>().text = (shopInfo.Price * shopInfo.Discount / 10).ToString();
			describePanel.baseClipRegion = new Vector4(0f, 0f, 390f, 92f);
			describeTr.localPosition = new Vector3(30f, -74f, 0f);
			SpringPanel.Begin(describePanel.gameObject, new Vector3(0f, 2f, 0f), 1000f);
		}
		else
		{
			this.m_PriceChange.gameObject.SetActive(false);
			describePanel.baseClipRegion = new Vector4(0f, 0f, 390f, 160f);
			describeTr.localPosition = new Vector3(30f, -108f, 0f);
			SpringPanel.Begin(describePanel.gameObject, new Vector3(0f, 36f, 0f), 1000f);
		}
	}

	/// <summary>
	/// The total is OnePayGold times PayItemNum. It gets a warning color tag when it exceeds the
	/// balance of the current money type: 3 at 120 is 360, which against a balance of 300 shows the
	/// warning.
	/// </summary>
	private void SetNeedMoneyLabel()
	{
		this.m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = this.PayItemNum.ToString();
		StringBuilder stringBuilder = MyStrBuilder.Get();
		if ((long)(this.OnePayGold * this.PayItemNum) > this.GetBuyMoneyByType(this.BuyItemMoneyType))
		{
			stringBuilder.Append("[FF5D6B]");
		}
		else
		{
			stringBuilder.Append("[FBFFFF]");
		}
		stringBuilder.Append(this.OnePayGold * this.PayItemNum);
		string needMoneyText = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		this.m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = needMoneyText;
	}

	private void SetNeedMoneyIcon()
	{
		this.m_Money.transform.Find("NeedGold/GoldIcon").GetComponent<UISprite>().spriteName = this.GetMoneyIconName(this.BuyItemMoneyType);
	}

	/// <summary>
	/// Checks the manual refresh cost locally before asking the server to refresh the current shop.
	/// The result comes back through ShowRefreshResult.
	/// </summary>
	public void OnClickRefreshBtn()
	{
		long buyMoneyByType = this.GetBuyMoneyByType(GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType);
		int shopRefreshByHandMoneyNum = GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum;
		if (buyMoneyByType < (long)shopRefreshByHandMoneyNum)
		{
			MessageTipManager.ShowTips(3103, new object[0]);
			return;
		}
		CG_ShopRefresh_Ask cg_ShopRefresh_Ask = new CG_ShopRefresh_Ask();
		cg_ShopRefresh_Ask.ShopTypeId = this.mShopId;
		NetworkSystem.Instance.SendMessage(cg_ShopRefresh_Ask);
	}

	/// <summary>
	/// Works only when a goods is selected that still has stock, and stops at BuyLimitOnce with a
	/// tip. Otherwise it increments when stock is unlimited (-1) or when PayItemNum is below the
	/// remaining count.
	/// </summary>
	public void OnclickPlusButton()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (!this.HaveClickedBuyItem)
		{
			return;
		}
		if (!this.HaveEnoughItemToBuy)
		{
			MessageTipManager.ShowTips(3102, new object[0]);
			return;
		}
		FB_ShopItem dataById = FB_ShopItemProvider.Instance.GetDataById(this.mBuyItemId);
		if (this.PayItemNum >= dataById.BuyLimitOnce)
		{
			MessageTipManager.ShowTips(3118, new object[]
			{
				dataById.BuyLimitOnce
			});
			return;
		}
		if (this.LimitCountNum == -1 || (this.LimitCountNum > 0 && this.PayItemNum < this.LimitCountNum))
		{
			this.PayItemNum++;
			this.SetNeedMoneyLabel();
		}
	}

	/// <summary>
	/// Lowers PayItemNum by one only while it is above 1, so 0 and 1 stay as they are.
	/// </summary>
	public void OnClickMinusButton()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (!this.HaveClickedBuyItem)
		{
			return;
		}
		if (this.PayItemNum == 1)
		{
			return;
		}
		if (this.PayItemNum > 1)
		{
			this.PayItemNum--;
			this.SetNeedMoneyLabel();
		}
	}

	/// <summary>
	/// Creates the keypad from its prefab on first use and reactivates it after that. Digits then
	/// arrive through the keyboard events tagged Type_Shop.
	/// </summary>
	public void BuyNumInputButton(GameObject go)
	{
		if (!this.HaveClickedBuyItem)
		{
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (this.mbuyKeyBoard == null)
		{
			this.mbuyKeyBoard = NGUITools.AddChild(this.m_BuyKeyBoard, this.m_BuyKeyBoardPref, false);
			this.CheckAndAddComp<ShopKeyBoardUI>(this.mbuyKeyBoard, true, null).keyBoardType = EKeyBoardType.Type_Shop;
		}
		else
		{
			this.mbuyKeyBoard.SetActive(true);
		}
	}

	/// <summary>
	/// Appends the pressed digit to the typed text; a null string concatenates as empty, so typing
	/// 1 then 2 gives 12. A result of 0 becomes 1. The value is capped by BuyLimitOnce when stock
	/// is unlimited (-1 or above 900000) and by the remaining count otherwise. With a count below
	/// -1, neither cap applies and PayItemNum is left unchanged.
	/// </summary>
	public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)
	{
		if (keyBoardType != EKeyBoardType.Type_Shop)
		{
			return;
		}
		string keyText = clickedKeyNum.ToString();
		string inputText = this.mbuyNumInput + keyText;
		if (int.Parse(inputText) == 0)
		{
			inputText = "1";
		}
		int buyNum = int.Parse(inputText);
		FB_ShopItem dataById = FB_ShopItemProvider.Instance.GetDataById(this.mBuyItemId);
		if (this.LimitCountNum == -1 || this.LimitCountNum > 900000)
		{
			if (buyNum <= dataById.BuyLimitOnce)
			{
				this.PayItemNum = buyNum;
			}
			else
			{
				this.PayItemNum = dataById.BuyLimitOnce;
			}
		}
		else if (this.LimitCountNum >= 0)
		{
			if (buyNum <= this.LimitCountNum)
			{
				this.PayItemNum = buyNum;
			}
			else
			{
				this.PayItemNum = this.LimitCountNum;
			}
		}
		// The capped value replaces the typed text, so the next digit extends the number shown.
		this.mbuyNumInput = this.PayItemNum.ToString();
		this.SetNeedMoneyLabel();
	}

	/// <summary>
	/// Removes the last digit of the shown quantity by integer division, so 123 becomes 12. If that
	/// leaves 0, the quantity becomes 1 and the typed text is cleared so the next digit starts a
	/// new number. The result is capped as in GetBuyKeyBoardNum, except that only -1 counts as
	/// unlimited here.
	/// </summary>
	public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
	{
		if (keyBoardType != EKeyBoardType.Type_Shop)
		{
			return;
		}
		string inputText = this.m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text;
		inputText = (int.Parse(inputText) / 10).ToString();
		if (int.Parse(inputText) == 0)
		{
			inputText = "1";
			this.mbuyNumInput = null;
		}
		int buyNum = int.Parse(inputText);
		FB_ShopItem dataById = FB_ShopItemProvider.Instance.GetDataById(this.mBuyItemId);
		if (this.LimitCountNum == -1)
		{
			if (buyNum <= dataById.BuyLimitOnce)
			{
				this.PayItemNum = buyNum;
				this.SetNeedMoneyLabel();
			}
			else
			{
				this.PayItemNum = dataById.BuyLimitOnce;
				this.SetNeedMoneyLabel();
			}
		}
		if (this.LimitCountNum >= 0)
		{
			if (buyNum <= this.LimitCountNum)
			{
				this.PayItemNum = buyNum;
				this.SetNeedMoneyLabel();
			}
			else
			{
				this.PayItemNum = this.LimitCountNum;
				this.SetNeedMoneyLabel();
			}
		}
		if (this.mbuyNumInput != null)
		{
			this.mbuyNumInput = this.PayItemNum.ToString();
		}
	}

	/// <summary>
	/// Closes the keypad and forgets the typed text; PayItemNum keeps its last value.
	/// </summary>
	public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
	{
		if (keyBoardType != EKeyBoardType.Type_Shop)
		{
			return;
		}
		if (this.mbuyKeyBoard != null)
		{
			this.mbuyKeyBoard.SetActive(false);
		}
		this.mbuyNumInput = null;
	}

	/// <summary>
	/// Closes the keypad without submitting: clears the last key highlight and the typed text, and
	/// leaves PayItemNum as typed.
	/// </summary>
	public void BuyKeyBoardMashOnClick()
	{
		if (this.mLastClickedKeyNum != null)
		{
			this.mLastClickedKeyNum.transform.Find("Hover").gameObject.SetActive(false);
			this.mLastClickedKeyNum = null;
		}
		if (this.mbuyKeyBoard != null)
		{
			this.mbuyKeyBoard.SetActive(false);
		}
		this.mbuyNumInput = null;
	}

	/// <summary>
	/// Plays a sound and shows a tip for each blocking case, then passes the total cost and a buy
	/// message to SendBuyMsg.
	/// </summary>
	public void OnClickBuyButton()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (!this.HaveClickedBuyItem)
		{
			return;
		}
		if (!this.HaveEnoughItemToBuy)
		{
			MessageTipManager.ShowTips(3102, new object[0]);
			GameManager.gameManager.SoundManager.PlaySoundEffect(22030, 1f);
			return;
		}
		// A goods above the player's VIP level can be selected but not bought.
		if (this.GetShopItemInfo().VipLvl > GameManager.gameManager.PlayerDataPool.VipLvl)
		{
			MessageTipManager.ShowTips(3112, new object[0]);
			GameManager.gameManager.SoundManager.PlaySoundEffect(22030, 1f);
			return;
		}
		int type = this.BuyItemMoneyType;
		// The total uses the discounted unit price: 4 at 120 costs 480.
		int costMoney = this.PayItemNum * this.OnePayGold;
		CG_ShopBuy_Ask vMsg = new CG_ShopBuy_Ask();
		vMsg.shopItemId = this.mBuyItemId;
		vMsg.shopItemNum = this.PayItemNum;
		this.SendBuyMsg(type, costMoney, vMsg);
	}

	/// <summary>
	/// Sends the purchase only when the balance of the money type covers the cost. On a shortfall,
	/// types 1 and 21 show tips. Types 0 and 2 store lostMoney as balance minus cost (300 against
	/// 500 gives -200) and open a panel. Other types do nothing.
	/// </summary>
	private void SendBuyMsg(int type, int costMoney, CG_ShopBuy_Ask vMsg)
	{
		long moneyByType = this.m_money.GetMoneyByType(type);
		if (moneyByType >= (long)costMoney)
		{
			vMsg.moneyType = type;
			NetworkSystem.Instance.SendMessage(vMsg);
		}
		else if (type == 1)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
			MessageTipManager.ShowTips(3103, new object[0]);
		}
		else if (type == 0 || type == 2)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
			this.lostMoney = moneyByType - (long)costMoney;
			UIManager.ShowUI(UIInfo.GoldNotEnoughPanel, new UILoadTask.OnOpenUIDelegate(this.SetBuyBoxPanelEvent), new object[0]);
		}
		else if (type == 21)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
			MessageTipManager.ShowTips(3116, new object[0]);
		}
	}

	private void SetBuyBoxPanelEvent(bool bSucc, object param)
	{
	}

	/// <summary>
	/// Sends a purchase of the current selection and quantity in the given money type without
	/// checking the balance; mType is never read.
	/// </summary>
	public void OnclickMoneyTypeButton(int mType, int baseMoneyType)
	{
		CG_ShopBuy_Ask cg_ShopBuy_Ask = new CG_ShopBuy_Ask();
		cg_ShopBuy_Ask.shopItemId = this.mBuyItemId;
		cg_ShopBuy_Ask.shopItemNum = this.PayItemNum;
		cg_ShopBuy_Ask.moneyType = baseMoneyType;
		NetworkSystem.Instance.SendMessage(cg_ShopBuy_Ask);
	}

	/// <summary>
	/// On failure, codes 88, 39 and 136 show tips and other codes show nothing. On success, the
	/// goods list and the cell's marks take the new remaining count. Only when the bought goods is
	/// the selected one are the limit, the detail pane and the total refreshed.
	/// </summary>
	public void ShowBoughtItem(bool mSucc, int bResult, int id, int num)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		if (!mSucc)
		{
			if (bResult == 88)
			{
				MessageTipManager.ShowTips(3103, new object[0]);
				return;
			}
			if (bResult != 90)
			{
				if (bResult == 39)
				{
					MessageTipManager.ShowTips(11636, new object[0]);
					return;
				}
				if (bResult == 136)
				{
					MessageTipManager.ShowTips(3115, new object[0]);
					return;
				}
			}
		}
		else
		{
			MessageTipManager.ShowTips(3117, new object[0]);
			GameManager.gameManager.SoundManager.PlaySoundEffect(22030, 1f);
			for (int i = 0; i < this.mListShopInfo.Count; i++)
			{
				if (this.mListShopInfo[i].GoodsId == id)
				{
					this.mListShopInfo[i].Count = num;
					break;
				}
			}
			// Cells are named with their goods id, so the bought goods' cell is found by name.
			GameObject shopItemGo = this.m_GridChengTr.Find(id.ToString()).gameObject;
			this.SetShopItemSoldOutSymble(shopItemGo, num, id);
			if (this.lastOpenClickItemId != id)
			{
				return;
			}
			this.LimitCountNum = num;
			this.SetHaveEnoughItemToBuyState();
			ShopGoodsInfo shopItemInfo = this.GetShopItemInfo();
			if (shopItemInfo == null)
			{
				LogModule.ErrorLog("Not Get ShopItemInfo.", new object[0]);
				return;
			}
			this.SetShopItemNameAndDesc(shopItemInfo);
			// A count of -1 never lowers the quantity; any other count lowers PayItemNum to the
			// new remaining stock when it is smaller.
			if (this.LimitCountNum != -1 && this.LimitCountNum < this.PayItemNum)
			{
				this.PayItemNum = this.LimitCountNum;
			}
			this.SetNeedMoneyLabel();
		}
	}

	/// <summary>
	/// Refresh result codes 0 to 4 each show their own tip; any other code shows nothing.
	/// </summary>
	public void ShowRefreshResult(int result)
	{
		if (result == 0)
		{
			MessageTipManager.ShowTips(3200, new object[0]);
			return;
		}
		if (result == 1)
		{
			MessageTipManager.ShowTips(3109, new object[0]);
			return;
		}
		if (result == 2)
		{
			MessageTipManager.ShowTips(3103, new object[0]);
			return;
		}
		if (result == 3)
		{
			MessageTipManager.ShowTips(3110, new object[0]);
			return;
		}
		if (result != 4)
		{
			return;
		}
		MessageTipManager.ShowTips(3111, new object[0]);
	}

	/// <summary>
	/// Returns the balance for a money type. Types 0, 1, 2, 4 and 21 have their own getters, and
	/// every other type falls back to GetBindMoney.
	/// </summary>
	public long GetBuyMoneyByType(int type)
	{
		long result;
		switch (type)
		{
		case 0:
			result = this.GetUnBindMoney();
			break;
		case 1:
			result = this.GetYuanbaoMoney();
			break;
		case 2:
			result = this.GetBindMoney();
			break;
		default:
			switch (type)
			{
			case 4:
				result = this.GetVitalityMoney();
				break;
			default:
				if (type != 21)
				{
					result = this.GetBindMoney();
				}
				else
				{
					result = this.GetBindYuanBao();
				}
				break;
			}
			break;
		}
		return result;
	}

	public long GetBindMoney()
	{
		return this.m_money.GetMoney_BindMoney();
	}

	public int GetBindYuanBao()
	{
		return this.m_money.GetMoney_BindYuanBao();
	}

	public long GetUnBindMoney()
	{
		return this.m_money.GetMoney_Money();
	}

	public int GetYuanbaoMoney()
	{
		return this.m_money.GetMoney_YuanBao();
	}

	public int GetVitalityMoney()
	{
		return this.m_money.GetMoney_Vitality();
	}

	/// <summary>
	/// Handles a balance change by refreshing the total and balance labels, but only when the
	/// changed type is the one the selected goods costs.
	/// </summary>
	private void SetBuyMoneyLabelByType(int type)
	{
		if (type != this.BuyItemMoneyType)
		{
			return;
		}
		if (!this.HaveClickedBuyItem)
		{
			return;
		}
		this.SetNeedMoneyLabel();
		this.SetBuyMoneyByType(type);
	}

	/// <summary>
	/// Types 0, 1, 2, 4 and 21 each update the balance label and icon; any other type leaves them
	/// as they are.
	/// </summary>
	public void SetBuyMoneyByType(int type)
	{
		switch (type)
		{
		case 0:
			this.SetBuyMoney();
			break;
		case 1:
			this.SetBuyYuanBao();
			break;
		case 2:
			this.SetBuyBindMoney();
			break;
		default:
			if (type != 4)
			{
				if (type == 21)
				{
					this.SetButBindYuanbao();
				}
			}
			else
			{
				this.SetBuyVitality();
			}
			break;
		}
	}

	/// <summary>
	/// Stores the shown balance in m_bindMoney. The sibling setters store theirs in their own
	/// fields, except SetButBindYuanbao, which reads the balance directly.
	/// </summary>
	public void SetBuyBindMoney()
	{
		this.m_bindMoney = this.m_money.GetMoney_BindMoney();
		this.m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = this.m_bindMoney.ToString();
		this.m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = this.GetMoneyIconName(2);
	}

	public void SetBuyMoney()
	{
		this.m_UnbindMoney = this.m_money.GetMoney_Money();
		this.m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = this.m_UnbindMoney.ToString();
		this.m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = this.GetMoneyIconName(0);
	}

	public void SetBuyYuanBao()
	{
		this.m_yuanbaoMoney = this.m_money.GetMoney_YuanBao();
		this.m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = this.m_yuanbaoMoney.ToString();
		this.m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = this.GetMoneyIconName(1);
	}

	public void SetBuyVitality()
	{
		this.m_vitalityMoney = this.m_money.GetMoney_Vitality();
		this.m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = this.m_vitalityMoney.ToString();
		this.m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = this.GetMoneyIconName(4);
	}

	public void SetButBindYuanbao()
	{
		this.m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = this.m_money.GetMoneyByType(21).ToString();
		this.m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = this.GetMoneyIconName(21);
	}

	/// <summary>
	/// Updates the tab red point, then each grid cell's RedPoint using the cell's numeric name,
	/// then the buy button for the selected goods. Children whose names do not parse as integers
	/// are skipped.
	/// </summary>
	private void SetRedPoint()
	{
		if (this.m_LimitRedPoint != null)
		{
			this.m_LimitRedPoint.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckShangChengTab());
		}
		for (int i = 0; i < this.m_GridCheng.transform.childCount; i++)
		{
			Transform child = this.m_GridCheng.transform.GetChild(i);
			if (child != null)
			{
				int vItemId = -1;
				if (int.TryParse(child.name, out vItemId))
				{
					child.transform.Find("RedPoint").gameObject.SetActive(GameManager.gameManager.UpAndRedPointManager.IsShangChengItemCanBuy(vItemId));
				}
			}
		}
		this.SetBuyBtnRedPoint(this.mBuyItemId);
	}

	/// <summary>
	/// Before anything is selected, mBuyItemId is 0, and that value is still passed on.
	/// </summary>
	private void SetBuyBtnRedPoint(int vItemId)
	{
		this.m_BuyBtnRedPoint.SetActive(GameManager.gameManager.UpAndRedPointManager.IsShangChengItemCanBuy(vItemId));
	}

	/// <summary>
	/// Goods from the latest server reply; SetShopTypeStartState replaces the list and
	/// ShowBoughtItem updates counts in it.
	/// </summary>
	private List<ShopGoodsInfo> mListShopInfo = new List<ShopGoodsInfo>();

	public UIAtlas[] m_Atlas;

	public GameObject m_ShopBuy;

	public GameObject m_GemBtn;

	public GameObject m_StrMatialBtn;

	public GameObject m_LimitBuyBtn;

	public GameObject m_ShangCheng;

	private GameObject mLastClickedBtn;

	public GameObject m_GridCheng;

	public Transform m_GridChengTr;

	public GameObject m_ShopItem;

	public GameObject m_Item;

	public GameObject m_PriceChange;

	public GameObject m_Default;

	public GameObject m_Money;

	public GameObject m_BuyKeyBoard;

	public GameObject m_BuyKeyBoardPref;

	private GameObject mbuyKeyBoard;

	public GameObject m_BuyInputNum;

	public UILabel limitCount;

	public UILabel leftBuyCount;

	public Transform m_ShopItemDisplayRoot;

	public GameObject m_ItemList;

	private UIItemCtrl shopItemDisplay;

	public UILabel m_ShopItemDisplayNameLab;

	/// <summary>
	/// Money type of the selected goods; stays -1 until a goods is selected.
	/// </summary>
	private int BuyItemMoneyType = -1;

	/// <summary>
	/// Remaining count of the selected goods: -1 means unlimited and 0 means sold out. It is -2
	/// before any selection.
	/// </summary>
	private int LimitCountNum = -2;

	/// <summary>
	/// Discounted unit price of the selected goods.
	/// </summary>
	private int OnePayGold;

	/// <summary>
	/// Quantity to buy. The plus, minus and keypad handlers keep it within BuyLimitOnce and the
	/// remaining count.
	/// </summary>
	private int PayItemNum;

	/// <summary>
	/// Goods id of the selected cell, parsed from the cell's name.
	/// </summary>
	private int mBuyItemId;

	private long lostMoney;

	private GameObject curOpenClickItem;

	private GameObject lastOpenClickItem;

	/// <summary>
	/// Goods id last opened in the detail pane; -1 makes the next tap a new selection.
	/// </summary>
	private int lastOpenClickItemId = -1;

	private bool OpenType1Click;

	private bool HaveClickedBuyItem;

	private bool HaveEnoughItemToBuy;

	/// <summary>
	/// Common item id to preselect when the next goods list arrives.
	/// </summary>
	private int ExItemId = -1;

	private PlayerData.MONEY m_money;

	private long m_bindMoney;

	private long m_UnbindMoney;

	private int m_yuanbaoMoney;

	private int m_vitalityMoney;

	private FB_ShopType shoptype;

	/// <summary>
	/// Set by external open and buy requests; cleared only when SetExBuyShopItemClick finds its
	/// target.
	/// </summary>
	private bool ExHaveStart;

	public GameObject m_ShopRefresh;

	private GameObject mLastClickedKeyNum;

	/// <summary>
	/// Digits typed on the keypad; null means the next digit starts a new number.
	/// </summary>
	private string mbuyNumInput;

	/// <summary>
	/// Shop id last requested; it starts at -1 so the first tab click always sends a request.
	/// </summary>
	private int mShopId = -1;

	private FB_ShopClass vTabShopClass;

	/// <summary>
	/// Shop type ids in tab order, indexed by OnClickBtn.
	/// </summary>
	private List<int> ShopClassList = new List<int>();

	/// <summary>
	/// Divisor that takes the shop type out of a goods id; the code writes the literal 1000000
	/// instead.
	/// </summary>
	private const int SHOP_TYPE_MOD = 1000000;

	public GameObject m_CItemSquareSmall;

	private GameObject itemRoot01;

	private string mLabelRedColor;

	private string mLabelNorClolor;

	private GameObject m_LimitRedPoint;

	private GameObject m_BuyBtnRedPoint;

	private int m_ShopPrefDetailCItemBitNum;

	private int m_ShopDisplayCItemBitNum;

	private int m_ShopPrefDetailDiamondCItemBitNum;

	private int m_ShopDisplayDiamondCItemBitNum;

	private string m_Tian;

	private string m_Shi;

	private string m_Fen;

	private string m_DayBuy;

	private string m_WeedkBuy;
}
