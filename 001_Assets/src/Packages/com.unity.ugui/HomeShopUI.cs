/*
 * Drives a shop panel: it asks the server for one shop's goods, builds a grid cell per good, keeps
 * one selected good with a purchase quantity, and sends buy requests. Awake binds the widgets and
 * sends the request, and the reply event reaches InitShopInfo, which rebuilds the grid through
 * InitNormalInfo and auto-selects a cell. OnClickNormalItem writes the shared selection state
 * (shopInfo, LimitCountNum, BuyItemMoneyType, PayItemNum), which the plus, minus and keyboard
 * handlers then adjust. OnClickBuyButton sends CG_ShopBuy_Ask, and ShowBoughtItem applies the
 * server's result. Event handlers are registered in OnEnable and removed in OnDisable with
 * matching signatures.
 */
using UnityEngine;
using Games.Item;
using Shark;
using System.Text;
using Games.GlobeDefine;
using System.Collections.Generic;

public class HomeShopUI : ComponentBase
{
    public GameObject m_ShopBuy;
    public GameObject m_GridItem;
    public GameObject m_ShopItem;
    public GameObject m_Item;
    public GameObject m_Money;
    public GameObject m_BuyKeyBoard;
    public GameObject m_BuyKeyBoardPref;
    public GameObject m_BuyInputNum;
    public GameObject m_LimitCount;

    public UILabel m_LeftBuyCount;
    public UILabel m_DescribeLabel;
    public UILabel m_PayMoneyNum;

    public GameObject m_MoneyTypeObj;
    public UILabel m_MoneyTypeLabel;
    public UISprite m_MoneyTypeSprite;

    public UIItemCtrl m_DisplayItem;
    public UILabel m_DisplayItemName;

    public GameObject m_ItemList;

    /// <summary>
    /// Numeric keyboard instance, created on first use by BuyNumInputButton and afterwards only
    /// shown or hidden.
    /// </summary>
    GameObject mbuyKeyBoard = null;
    /// <summary>
    /// Empty node created once in Awake and passed with the grid to NGUITools.HideChildren and
    /// GetChild whenever cells are cleared or fetched.
    /// </summary>
    GameObject itemRoot01;

    /// <summary>
    /// Goods from the latest list. OnClickNormalItem looks goods up here by GoodsId, and
    /// ShowBoughtItem writes the new remaining Count back into it.
    /// </summary>
    List<ShopGoodsInfo> mListShopInfo = new List<ShopGoodsInfo>();
    /// <summary>
    /// MONEYTYPE of the selected good, or -1 before any selection; it picks the price icon, the
    /// wallet shown and the not-enough-money tip.
    /// </summary>
    int BuyItemMoneyType = -1;
    /// <summary>
    /// Remaining stock of the selected good: -1 means unlimited, 0 means sold out, and a value
    /// above ShopCountLimit is shown without a limit marker. -2 means no good has been selected
    /// yet.
    /// </summary>
    int LimitCountNum = -2;
    ShopGoodsInfo shopInfo = null;
    /// <summary>
    /// GoodsId of the highlighted cell. Clicking the same id again raises the quantity instead of
    /// redrawing the details, and InitShopInfo resets it to -1 so the next click redraws.
    /// </summary>
    int lastOpenClickItemId = -1;
    /// <summary>
    /// Stock counts above this value are handled like unlimited stock for markers and keyboard
    /// clamping.
    /// </summary>
    const int ShopCountLimit = 900000;
    /// <summary>
    /// Unit price after discount, computed in SetMoneyLabel and reused by SetMoneyLabelEasy.
    /// </summary>
    int OnePayGold = 0;
    int PayItemNum = 0;
    /// <summary>
    /// True when OnePayGold * PayItemNum does not exceed the player's balance in BuyItemMoneyType;
    /// OnClickBuyButton only sends a request while it is true.
    /// </summary>
    bool HaveEnoughMoney1 = false;
    int mBuyItemId;
    GameObject curOpenClickItem;
    GameObject lastOpenClickItem;
    /// <summary>
    /// Set once a good is selected. Plus, minus, keyboard and buy input are ignored until then.
    /// </summary>
    bool HaveClickedBuyItem = false;
    /// <summary>
    /// False when the selected good's remaining count is 0, so quantity changes and buying show tip
    /// 3102 instead.
    /// </summary>
    bool HaveEnoughItemToBuy = false;
    /// <summary>
    /// Set by InitSwitchInfo. While ExHaveStart is true, the next goods list selects the cell whose
    /// ItemId equals ExItemId instead of the first cell, and then clears the flag.
    /// </summary>
    int ExItemId = -1;
    bool ExHaveStart = false;
    /// <summary>
    /// Digits typed on the shop keyboard so far. Null means the next key starts a new number.
    /// </summary>
    string mbuyNumInput;
    const int SHOP_TYPE_MOD = 1000000;
    /// <summary>
    /// Bit numbers from the item-show settings, passed to UIItemCtrl.ChangeItem for the grid cells
    /// and for the large display item.
    /// </summary>
    int m_ShopJiFenItemBitNum;
    int m_ShopDisplayCItemBitNum;

    /// <summary>
    /// Text appended to an item's name wherever ActiveAvatar returns true for it.
    /// </summary>
    string m_JiHuo;
    public override void Awake()
    {
        m_JiHuo = StrDictionary.GetClientDictionaryString(2003176);
        AttributeList attrList = GetAttrList();
        // The title bar is set up with the four currencies whose balances this panel shows.
        CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[0]).Init(540, true, false, MONEYTYPE.MONEY_DIAMOND, MONEYTYPE.PUB, MONEYTYPE.MONEY_HOME, MONEYTYPE.DEFAULT);

        m_ShopBuy = attrList.m_lstGameObj[2];

        m_GridItem = attrList.m_lstGameObj[5];
        m_ShopItem = attrList.m_lstGameObj[6];
        m_Item = attrList.m_lstGameObj[7];
        m_Money = attrList.m_lstGameObj[8];
        m_BuyKeyBoard = attrList.m_lstGameObj[9];
        m_BuyKeyBoardPref = attrList.m_lstGameObj[10];
        m_BuyInputNum = attrList.m_lstGameObj[11];
        m_LimitCount = attrList.m_lstGameObj[13];
        m_LeftBuyCount = attrList.m_lstGameObj[14].GetComponent<UILabel>();
        m_DescribeLabel = attrList.m_lstGameObj[15].GetComponent<UILabel>();
        m_PayMoneyNum = attrList.m_lstGameObj[16].GetComponent<UILabel>();
        m_MoneyTypeObj = attrList.m_lstGameObj[17];
        m_MoneyTypeLabel = attrList.m_lstGameObj[18].GetComponent<UILabel>();
        m_MoneyTypeSprite = attrList.m_lstGameObj[19].GetComponent<UISprite>();

        m_DisplayItem = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[20]);
        m_DisplayItemName = attrList.m_lstGameObj[21].GetComponent<UILabel>();

        m_ItemList = attrList.m_lstGameObj[22];

        // Both repeat-press triggers call the same handlers as buttons 1 and 2, so holding plus or
        // minus keeps changing the quantity.
        CheckAndAddComp<RepeatPressEventTrigger>(attrList.m_lstGameObj[23]).onPress.AddListener(OnclickPlusButton);
        CheckAndAddComp<RepeatPressEventTrigger>(attrList.m_lstGameObj[24]).onPress.AddListener(OnClickMinusButton);

        // The button's own GameObject is bound as the callback argument, matching
        // BuyNumInputButton's signature.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate((EventDelegate.CallbackWithGO)this.BuyNumInputButton, attrList.m_lstUIButton[0].gameObject));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(this.OnclickPlusButton));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(this.OnClickMinusButton));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(this.OnClickBuyButton));

        // The pool root is created only once, even if Awake's binding code is run again.
        if (itemRoot01 == null)
        {
           itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        m_ShopJiFenItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowSettingType.ShopJiFenItem);
        m_ShopDisplayCItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowSettingType.ShopDisplayCItem);

        // Handlers are registered before the request goes out, so the goods reply raised as
        // Event_UpdateDiamondShopList reaches InitShopInfo.
        OnEnable();
        CG_RequestShopGoods msg = new CG_RequestShopGoods();
        msg.ShopId = 300;
        NetworkSystem.Instance.SendMessage(msg);
        ShopTabLogic.m_currentTabIndex = GameDefine_Globe.ShopPanelTabType.JiFenTab;
    }

    public override void OnEnable()
    {
        // Each registration here has a matching UnRegisterEvent in OnDisable with the same type
        // arguments and handler, and the two lists must be changed together.
        CEventManager.Instance.RegisterEvent<GC_RetShopGoods>(EEventType.Event_UpdateDiamondShopList, InitShopInfo);
        CEventManager.Instance.RegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);
        CEventManager.Instance.RegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, this.GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, this.BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, this.BuyKeyBoardSubmit);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChangeTabToShopMoney, SetBuyMoneyLabelByType);
        CEventManager.Instance.RegisterEvent<bool, int>(EEventType.Event_InitGuildShopSwitchInfo, InitSwitchInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_RetShopGoods>(EEventType.Event_UpdateDiamondShopList, InitShopInfo);
        CEventManager.Instance.UnRegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);
        CEventManager.Instance.UnRegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, this.GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, this.BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, this.BuyKeyBoardSubmit);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChangeTabToShopMoney, SetBuyMoneyLabelByType);
        CEventManager.Instance.UnRegisterEvent<bool, int>(EEventType.Event_InitGuildShopSwitchInfo, InitSwitchInfo);
    }

    /// <summary>
    /// Stores a request to preselect a specific item; it only takes effect the next time
    /// InitNormalInfo runs.
    /// </summary>
    void InitSwitchInfo(bool isStart, int itemId)
    {
        ExHaveStart = isStart;
        ExItemId = itemId;
    }

    /// <summary>
    /// Handles a new goods list. It clears the selection state so that the automatic click in
    /// InitNormalInfo takes the full redraw branch of OnClickNormalItem.
    /// </summary>
    void InitShopInfo(GC_RetShopGoods msg)
    {
        HaveClickedBuyItem = false;
        lastOpenClickItemId = -1;
        List<ShopGoodsInfo> itemList = new List<ShopGoodsInfo>();
        itemList.AddRange(msg.GoodsList);
        // A Discount of 10 means full price, because SetMoneyLabel computes Price * Discount / 10.
        // The list shares its ShopGoodsInfo objects with msg, so this default is also written into
        // the message's goods.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (!itemList[i].DiscountSpecified)
            {
                itemList[i].Discount = 10;
            }
        }
        InitNormalInfo(itemList);
        // This must run after InitNormalInfo, because the automatic selection there is what sets
        // BuyItemMoneyType.
        SetExplainMoneyType();
        m_ItemList.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the grid from itemList. Each cell is named with its GoodsId, which
    /// OnClickNormalItem parses back, and its hidden ItemId label holds the item id used for the
    /// ExItemId match.
    /// </summary>
    void InitNormalInfo(List<ShopGoodsInfo> itemList)
    {
        if (mListShopInfo.Count != 0)
        {
            mListShopInfo.Clear();
        }
        // Existing cells are hidden through the pool root before new cells are fetched, so a
        // shorter list leaves no stale cells visible.
        if (m_GridItem.transform.childCount != 0)
        {
            NGUITools.HideChildren(m_GridItem, itemRoot01);
        }
        mListShopInfo.AddRange(itemList);
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject prefItem = NGUITools.GetChild(m_GridItem, itemRoot01, m_ShopItem);
            prefItem.name = itemList[i].GoodsId.ToString();
            prefItem.transform.Find("ItemId").GetComponent<UILabel>().text = itemList[i].ItemId.ToString();
            // Shows the sold-out or limited marker from the good's remaining Count.
            SetShopItemSoldOutSymble(prefItem, itemList[i].Count);
            FB_CommonItem ItemInfo = FB_CommonItemProvider.Instance.GetDataById(itemList[i].ItemId);
            CItem item = new CItem();
            item.ItemId = itemList[i].ItemId;
            UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(prefItem.transform.Find("SquareItemBig").gameObject);
            itemCtrl.ChangeItem(item, m_ShopJiFenItemBitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            UILabel labelName = prefItem.transform.Find("LabelName").GetComponent<UILabel>();
            // The name colour follows the quality of a CItem built only from the item id.
            labelName.color = Utils.GetColorByString(null, true, item.GetQuality());
            if (ActiveAvatar(ItemInfo))
            {
                labelName.text = ItemInfo.Name + m_JiHuo;
            }
            else
                labelName.text = ItemInfo.Name;
            prefItem.transform.Find("LabelMoney").GetComponent<UILabel>().text = itemList[i].Price.ToString();
            prefItem.transform.Find("MoneySprite").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)itemList[i].MoneyType);
            prefItem.transform.Find("LabelMoney").GetComponent<UILabel>().text = itemList[i].Price.ToString();
            // When the player's VIP level is below the good's VipVisible, the price and currency
            // icon are hidden and the required VIP level text is shown. The cell can still be
            // clicked, and OnClickBuyButton checks shopInfo.VipLvl separately.
            if (GameManager.gameManager.PlayerDataPool.VipLvl < itemList[i].VipVisible)
            {
                prefItem.transform.Find("VipVisible").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003105, itemList[i].VipVisible);
                prefItem.transform.Find("MoneySprite").gameObject.SetActive(false);
                prefItem.transform.Find("LabelMoney").gameObject.SetActive(false);
                prefItem.transform.Find("VipVisible").gameObject.SetActive(true);
            }
            else
            {
                prefItem.transform.Find("MoneySprite").gameObject.SetActive(true);
                prefItem.transform.Find("LabelMoney").gameObject.SetActive(true);
                prefItem.transform.Find("VipVisible").gameObject.SetActive(false);
            }

            // Grid clicks go through OnClickNormalItemEx, which adds the click sound. Automatic
            // selections below call OnClickNormalItem directly and play no sound.
            UIEventListener.Get(prefItem).onClick = OnClickNormalItemEx;
        }
        m_GridItem.GetComponent<UIGrid>().Reposition();
        // Either the cell holding ExItemId is selected and scrolled into view, or the first cell
        // is selected. If no cell matches ExItemId, nothing is selected and ExHaveStart stays set.
        if (ExHaveStart)
        {
            for (int i = 0; i < m_GridItem.transform.childCount; i++)
            {
                if (int.Parse(m_GridItem.transform.GetChild(i).transform.Find("ItemId").GetComponent<UILabel>().text) == ExItemId)
                {
                    GameObject go = m_GridItem.transform.GetChild(i).gameObject;
                    OnClickNormalItem(go);
                    MoveScrollViewItem(i);
                    ExHaveStart = false;
                    HaveClickedBuyItem = true;
                    break;
                }
            }
        }
        else if (m_GridItem.transform.childCount > 0)
        {
            GameObject go = m_GridItem.transform.GetChild(0).gameObject;
            OnClickNormalItem(go);
            HaveClickedBuyItem = true;
        }
        // Resets the scroll view to its top. The spring target, the local position and the clip
        // offset are all zeroed so the content and the clip region stay aligned.
        SpringPanel.Begin(m_GridItem.transform.parent.gameObject, Vector3.zero, 10000);
        m_GridItem.transform.parent.GetComponent<UIScrollView>().transform.localPosition = Vector3.zero;
        m_GridItem.transform.parent.GetComponent<UIPanel>().clipOffset = Vector3.zero;
    }

    void UpdateShopItemName(GameObject pref, int ItemId)
    {
        FB_CommonItem ItemInfo = FB_CommonItemProvider.Instance.GetDataById(ItemId);
        UILabel labelName = pref.transform.Find("LabelName").GetComponent<UILabel>();
        if (ActiveAvatar(ItemInfo))
        {
            labelName.text = ItemInfo.Name + m_JiHuo;
        }
        else
            labelName.text = ItemInfo.Name;
    }

    /// <summary>
    /// The currency hint is shown only for money types whose enum value is above MONEY_DIAMOND.
    /// </summary>
    void SetExplainMoneyType()
    {
        if (BuyItemMoneyType > (int)MONEYTYPE.MONEY_DIAMOND)
        {
            m_MoneyTypeObj.SetActive(true);
            m_MoneyTypeSprite.spriteName = Utils.GetMoneyIcon((MONEYTYPE)BuyItemMoneyType);
            m_MoneyTypeLabel.text = StrDictionary.GetClientDictionaryString(3106, GetMoneyTypeName(BuyItemMoneyType));
        }
        else
        {
            m_MoneyTypeObj.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses the cell marker from a remaining count. For example, -1 shows nothing, 0 shows
    /// SoldOut, 950000 (above ShopCountLimit) shows nothing, and 5 shows LimitBuy.
    /// </summary>
    void SetShopItemSoldOutSymble(GameObject pref, int mLimitCount)
    {
        if (mLimitCount == -1)
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(false);
            pref.transform.Find("LimitBuy").transform.gameObject.SetActive(false);
        }
        else
        if (mLimitCount == 0)
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(true);
            pref.transform.Find("LimitBuy").transform.gameObject.SetActive(false);
        }
        else if (mLimitCount > ShopCountLimit)
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(false);
            pref.transform.Find("LimitBuy").transform.gameObject.SetActive(false);
        }
        else
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(false);
            pref.transform.Find("LimitBuy").transform.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Scrolls so the cell at nIndex is visible. With cellHeight 100, panel height 400 and 10
    /// cells, nIndex 3 leaves 7 cells (700 ≥ 400), so the content moves to y 300 with clipOffset
    /// -300. nIndex 8 leaves 200 &lt; 400, so it springs to the end at 1000 - 400 + clipSoftness.y.
    /// With only 3 cells, 300 ≤ 400, so nothing moves.
    /// </summary>
    void MoveScrollViewItem(int nIndex)
    {
        UIPanel panel = m_GridItem.transform.parent.GetComponent<UIPanel>();
        UIScrollView scrollView = m_GridItem.transform.parent.GetComponent<UIScrollView>();
        UIGrid grid = m_GridItem.transform.GetComponent<UIGrid>();

        int itemCount = m_GridItem.transform.childCount;
        float fLeftItem = itemCount - nIndex;

        if (itemCount * grid.cellHeight <= panel.height)//列表长度没超过面板，不移动
            return;

        if (fLeftItem * grid.cellHeight < panel.height)//越界，移动到最后
        {
            float fEndTopY = itemCount * grid.cellHeight - panel.height + panel.clipSoftness.y;
            SpringPanel.Begin(scrollView.gameObject, new Vector3(0f, fEndTopY, 0f), 1000f);
        }
        else//移动到第一项在顶部的位置
        {
            // Position and clip offset are moved by opposite amounts so the clipped window follows
            // the content.
            scrollView.transform.localPosition = new Vector3(0f, nIndex * grid.cellHeight, 0f);
            panel.clipOffset = new Vector2(0f, -nIndex * grid.cellHeight);
        }
    }

    /// <summary>
    /// Maps refresh result codes 0 to 4 to tips. Any other value shows nothing.
    /// </summary>
    public void ShowRefreshResult(int result)
    {
        if (result == 0)
        {
            MessageTipManager.ShowTips(3200);
        }
        else if (result == 1)
        {
            MessageTipManager.ShowTips(3109);
        }
        else if (result == 2)
        {
            MessageTipManager.ShowTips(3103);
        }
        else if (result == 3)
        {
            MessageTipManager.ShowTips(3110);
        }
        else if (result == 4)
        {
            MessageTipManager.ShowTips(3111);
        }
    }
    public void OnClickNormalItemEx(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        OnClickNormalItem(go);
    }
    /// <summary>
    /// Selecting a new good redraws the whole detail area and resets the quantity. Clicking the
    /// already selected good instead raises the quantity by one under the same rules as the plus
    /// button.
    /// </summary>
    public void OnClickNormalItem(GameObject go)
    {
        // The cell's name is the GoodsId written by InitNormalInfo. A cell whose name is not a
        // number makes int.Parse throw.
        mBuyItemId = int.Parse(go.name);
        for (int i = 0; i < mListShopInfo.Count; i++)
        {
            if (mListShopInfo[i].GoodsId == mBuyItemId)
            {
                shopInfo = mListShopInfo[i];
                LimitCountNum = shopInfo.Count;
                BuyItemMoneyType = shopInfo.MoneyType;
                break;
            }
        }
        // shopInfo is not reset before the search, so this check only fires when no good has ever
        // matched since the panel was created.
        if (shopInfo == null)
        {
            LogModule.ErrorLog("Error");
            return;
        }

        HaveClickedBuyItem = true;
        if (LimitCountNum != 0)
        {
            HaveEnoughItemToBuy = true;
        }
        else
        {
            HaveEnoughItemToBuy = false;
        }

        curOpenClickItem = go;
        if (!m_Item.gameObject.activeSelf)
        {
            m_Item.gameObject.SetActive(true);
        }
        if (!m_Money.gameObject.activeSelf)
        {
            m_Money.gameObject.SetActive(true);
        }

        FB_ShopItem shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
        // Comparing with the previous GoodsId is what decides between a full redraw and a quantity
        // step.
        if (lastOpenClickItemId != mBuyItemId)
        {
            // HaveClickedBuyItem is already true here, so the starting quantity is 1 when stock
            // remains and 0 when the good is sold out.
            if (HaveClickedBuyItem && HaveEnoughItemToBuy)
                PayItemNum = 1;
            else
                PayItemNum = 0;
            if (lastOpenClickItem != null)
            {
                lastOpenClickItem.transform.Find("SpriteHover").gameObject.SetActive(false);
            }
            curOpenClickItem.transform.Find("SpriteHover").gameObject.SetActive(true);
            // The Default view is swapped for the Item view only on the first selection and stays
            // on the Item view afterwards.
            if (m_ShopBuy.transform.Find("Default").transform.gameObject.activeSelf)
            {
                m_ShopBuy.transform.Find("Default").transform.gameObject.SetActive(false);
                m_ShopBuy.transform.Find("Item").transform.gameObject.SetActive(true);
            }
            CItem citem = new CItem();
            citem.ItemId = shopInfo.ItemId;
            m_DisplayItem.ChangeItem(citem, m_ShopDisplayCItemBitNum);
            m_DisplayItemName.color = Utils.GetColorByString(null, true, citem.GetQuality());
            FB_CommonItem itemInfo = FB_CommonItemProvider.Instance.GetDataById(shopInfo.ItemId);

            if (ActiveAvatar(itemInfo))
            {
                m_DisplayItemName.text = itemInfo.Name + m_JiHuo;
            }
            else
                m_DisplayItemName.text = itemInfo.Name;
            string itemDesc = shopItem.ItemDesc;
            // An ItemDesc of "-1" in the shop table means the common item's Tips are used as the
            // description.
            if (itemDesc == "-1")
            {
                itemDesc = itemInfo.Tips;
            }
            m_DescribeLabel.text = GetPopItemSummaryContent(itemDesc);

            m_PayMoneyNum.text = PayItemNum.ToString();
            SetLeftCount(shopItem);
            // SetMoneyLabel computes OnePayGold, which later calls to SetMoneyLabelEasy reuse.
            SetMoneyLabel();
            lastOpenClickItem = curOpenClickItem;
            lastOpenClickItemId = mBuyItemId;
        }
        else
        {
            if (!HaveClickedBuyItem)
            {
                return;
            }
            if (!HaveEnoughItemToBuy)
            {
                MessageTipManager.ShowTips(3102);
                return;
            }
            if (PayItemNum >= shopItem.BuyLimitOnce)
            {
                MessageTipManager.ShowTips(3118, shopItem.BuyLimitOnce);
                return;
            }

            // The && binds tighter than ||, so the quantity rises when stock is unlimited (-1), or
            // when stock is positive and the quantity is still below it.
            if (LimitCountNum == -1 || LimitCountNum > 0 && PayItemNum < LimitCountNum)
            {
                PayItemNum++;
                m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
                SetMoneyLabelEasy();
            }
        }
    }

    /// <summary>
    /// Shows "remaining/limit" only for a limited good whose remaining count is at most the table's
    /// LimitValue. For example, remaining 3 with LimitValue 5 gives "[FBFFFF]3/[B8D7FF]5", using
    /// NGUI colour codes.
    /// </summary>
    void SetLeftCount(FB_ShopItem shopItem)
    {
        if (LimitCountNum != 0 && LimitCountNum != -1)
        {
            if (LimitCountNum <= shopItem.LimitValue)
            {
                UIChecker.SetActive(m_LimitCount, true);
                StringBuilder builder = MyStrBuilder.Get();
                builder.Append("[FBFFFF]");
                builder.Append(LimitCountNum);
                builder.Append("/[B8D7FF]");
                builder.Append(shopItem.LimitValue);
                string str = builder.ToString();
                // The pooled builder is returned after ToString, so it must not be used after this
                // call.
                MyStrBuilder.Recycle(builder);

                m_LeftBuyCount.text = str;
            }
            else
            {
                UIChecker.SetActive(m_LimitCount, false);
            }
        }
        else
        {
            UIChecker.SetActive(m_LimitCount, false);
        }
    }

    /// <summary>
    /// Recomputes the unit price and the total for a newly selected good, and shows the player's
    /// balance. Integer division rounds the unit price down: Price 15 with Discount 7 gives 105 /
    /// 10 = 10.
    /// </summary>
    void SetMoneyLabel()
    {
        OnePayGold = shopInfo.Price * shopInfo.Discount / 10;
        string str = null;
        long MyMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(BuyItemMoneyType);
        // An unaffordable total is drawn in red and clears HaveEnoughMoney1. Otherwise it is drawn
        // in the normal colour.
        if (OnePayGold * PayItemNum > MyMoney)
        {
            HaveEnoughMoney1 = false;
            str = "[FF5D6B]";
        }
        else
        {
            HaveEnoughMoney1 = true;
            str = "[FBFFFF]";
        }
        m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = str + (OnePayGold * PayItemNum).ToString();
        m_Money.transform.Find("NeedGold/GoldIcon").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)BuyItemMoneyType);
        m_Money.transform.Find("NeedGold/GoldIcon").gameObject.SetActive(true);

        SetBuyMoneyByType(BuyItemMoneyType);
    }

    /// <summary>
    /// Light refresh after a quantity change. It reuses the cached OnePayGold, so SetMoneyLabel
    /// must already have run for the current good.
    /// </summary>
    void SetMoneyLabelEasy()
    {
        m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
        string str = null;
        if (OnePayGold * PayItemNum > GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(BuyItemMoneyType))
        {
            str = "[FF5D6B]";
            HaveEnoughMoney1 = false;
        }
        else
        {
            str = "[FBFFFF]";
            HaveEnoughMoney1 = true;
        }
        m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = str + (OnePayGold * PayItemNum).ToString();
    }

    /// <summary>
    /// Raises the quantity by one. It stops with tip 3118 at the table's per-purchase BuyLimitOnce,
    /// and stops silently at the remaining stock. For example, with stock 3 and quantity 3, nothing
    /// changes and no tip is shown.
    /// </summary>
    public void OnclickPlusButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (!HaveClickedBuyItem)
        {
            return;
        }
        if (!HaveEnoughItemToBuy)
        {
            MessageTipManager.ShowTips(3102);
            return;
        }
        FB_ShopItem shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
        if (PayItemNum >= shopItem.BuyLimitOnce)
        {
            MessageTipManager.ShowTips(3118, shopItem.BuyLimitOnce);
            return;
        }
        if (LimitCountNum == -1 || LimitCountNum > 0 && PayItemNum < LimitCountNum)
        {
            PayItemNum++;
            SetMoneyLabelEasy();
        }
    }

    /// <summary>
    /// Lowers the quantity but never below 1. A quantity of 0 (sold out) also stays unchanged.
    /// </summary>
    public void OnClickMinusButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (!HaveClickedBuyItem)
        {
            return;
        }
        if (PayItemNum == 1)
        {
            //Do not change
        }
        else if (PayItemNum > 1)
        {
            PayItemNum--;
            SetMoneyLabelEasy();
        }
    }

    /// <summary>
    /// Opens the numeric keyboard. The instance is tagged Type_Shop so the keyboard events handled
    /// below accept its input.
    /// </summary>
    public void BuyNumInputButton(GameObject go)
    {
        if (!HaveClickedBuyItem)
            return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (mbuyKeyBoard == null)
        {
            mbuyKeyBoard = NGUITools.AddChild(m_BuyKeyBoard, m_BuyKeyBoardPref, false);
            CheckAndAddComp<ShopKeyBoardUI>(mbuyKeyBoard).keyBoardType = EKeyBoardType.Type_Shop;
        }
        else
        {
            mbuyKeyBoard.SetActive(true);
        }
    }

    /// <summary>
    /// Appends the pressed digit to the typed number and clamps it. For example, buffer "1" plus
    /// key 2 gives 12. With stock 5 this becomes 5, and the buffer becomes "5", so pressing 3 next
    /// gives 53, which is clamped to 5 again. A first key of 0 becomes 1.
    /// </summary>
    public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)
    {
        if (keyBoardType == EKeyBoardType.Type_Shop)
        {
            string str = clickedKeyNum.ToString();
            string buyNum = mbuyNumInput + str;
            if (int.Parse(buyNum) == 0)
            {
                buyNum = "1";
            }
            int takeNum = int.Parse(buyNum);
            FB_ShopItem shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);

            // Unlimited stock is clamped by BuyLimitOnce. Limited stock is clamped only by the
            // remaining count, so a count of 0 forces the quantity to 0.
            if (LimitCountNum == -1 || LimitCountNum > ShopCountLimit)
            {
                if (takeNum <= shopItem.BuyLimitOnce)
                {
                    PayItemNum = takeNum;
                }
                else
                {
                    PayItemNum = shopItem.BuyLimitOnce;
                }
            }
            else if (LimitCountNum >= 0)
            {
                if (takeNum <= LimitCountNum)
                {
                    PayItemNum = takeNum;
                }
                else
                {
                    PayItemNum = LimitCountNum;
                }
            }
            SetMoneyLabelEasy();
            mbuyNumInput = PayItemNum.ToString();
        }
    }

    /// <summary>
    /// Deletes the last digit by integer division of the shown number. For example, "47" becomes 4.
    /// When "4" drops to 0, the quantity becomes 1 and the buffer is cleared, so the next key
    /// starts a new number.
    /// </summary>
    public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
    {
        if (keyBoardType == EKeyBoardType.Type_Shop)
        {
            string str = m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text;
            str = (int.Parse(str) / 10).ToString();
            if (int.Parse(str) == 0)
            {
                str = "1";
                mbuyNumInput = null;
            }
            int takeNum = int.Parse(str);
            FB_ShopItem shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);

            if (LimitCountNum == -1 || LimitCountNum > ShopCountLimit)
            {
                if (takeNum <= shopItem.BuyLimitOnce)
                {
                    PayItemNum = takeNum;
                }
                else
                {
                    PayItemNum = shopItem.BuyLimitOnce;
                }
            }
            // This block is a separate if, so any non-negative count, including one above
            // ShopCountLimit, is clamped by the remaining count as well.
            if (LimitCountNum >= 0)
            {
                if (takeNum <= LimitCountNum)
                {
                    PayItemNum = takeNum;
                }
                else
                {
                    PayItemNum = LimitCountNum;
                }
            }
            SetMoneyLabelEasy();
            if (mbuyNumInput != null)
            {
                mbuyNumInput = PayItemNum.ToString();
            }
        }
    }

    /// <summary>
    /// Hides the keyboard and clears the typed digits. The chosen PayItemNum is kept for the
    /// purchase.
    /// </summary>
    public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
    {
        if (keyBoardType == EKeyBoardType.Type_Shop)
        {
            if (mbuyKeyBoard != null)
            {
                mbuyKeyBoard.SetActive(false);
            }
            mbuyNumInput = null;
        }
    }

    /// <summary>
    /// OK callback of the confirmation box. The box's parameter is stored in IsAvaterShop, which
    /// OnClickBuyButton checks to skip the box on later purchases, and then the same buy request is
    /// sent.
    /// </summary>
    public void SrueOpen(object param)
    {
        GameManager.gameManager.PlayerDataPool.IsAvaterShop = (bool)param;
        CG_ShopBuy_Ask msg = new CG_ShopBuy_Ask();
        msg.shopItemId = mBuyItemId;
        msg.shopItemNum = PayItemNum;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Checks run in order: a good is selected, stock remains, the VIP level is met, and the money
    /// is enough. If the item is already active and IsAvaterShop is not set, a confirmation box is
    /// shown instead of sending the request directly.
    /// </summary>
    public void OnClickBuyButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (!HaveClickedBuyItem)
        {
            return;
        }
        if (!HaveEnoughItemToBuy)
        {
            MessageTipManager.ShowTips(3102);
            return;
        }

        if (shopInfo.VipLvl > GameManager.gameManager.PlayerDataPool.VipLvl)
        {
            MessageTipManager.ShowTips(3112);
            return;
        }

        if (HaveEnoughMoney1)
        {
            FB_ShopItem shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
            FB_CommonItem itemInfo = FB_CommonItemProvider.Instance.GetDataById(shopItem.ItemID);
            bool open = false;
            if (!GameManager.gameManager.PlayerDataPool.IsAvaterShop)
            {              
                open = ActiveAvatar(itemInfo);
            }
            if (!open)
            {
                CG_ShopBuy_Ask msg = new CG_ShopBuy_Ask();
                msg.shopItemId = mBuyItemId;
                msg.shopItemNum = PayItemNum;
                NetworkSystem.Instance.SendMessage(msg);
            }
            else
            {
                string title = StrDictionary.GetClientDictionaryString(3120);
                string Fingerup = StrDictionary.GetClientDictionaryString(3121);
                MessageBoxLogic.OpenOptionOkCancelBox(title,null, new MessageBoxLogic.OnOKClickParam(SrueOpen), null, Fingerup, NGUIText.Alignment.Left, -1, -1, null, null, true);
            }
        }
        else
        {
            if (BuyItemMoneyType == (int)MONEYTYPE.MONEY_DIAMOND)
            {
                MessageTipManager.ShowTips(3104);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEY_BINDDIAMOND)
            {
                MessageTipManager.ShowTips(3104);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEY_HOME)
            {
                MessageTipManager.ShowTips(3103);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.PUB)
            {
                MessageTipManager.ShowTips(3116);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.CONTRIBUTE)
            {
                MessageTipManager.ShowTips(3125);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.CROSS_BATTLE_GOLD)
            {
                MessageTipManager.ShowTips(3126);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.CROSS_BATTLE_DIAMOND)
            {
                MessageTipManager.ShowTips(3127);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.ACTIVE_FURNITURE_INTEGRAL)
            {
                MessageTipManager.ShowTips(11351);
            }
        }
    }

    string GetMoneyTypeName(int moneyType)
    {
        return Utils.GetMoneyName((MONEYTYPE)moneyType);
    }

    /// <summary>
    /// Applies the server's reply to a purchase and is ignored while the panel is inactive. On
    /// success, num is the new remaining count, and the cell, the name suffix, the description, the
    /// stored list entry and the limit label of the current selection are all refreshed.
    /// </summary>
    public void ShowBoughtItem(bool mSucc, int bResult, int id, int num)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        if (mSucc)
        {
            MessageTipManager.ShowTips(3117);
            LimitCountNum = num;
            SetShopItemSoldOutSymble(curOpenClickItem, LimitCountNum);

            FB_ShopItem shopItem = FB_ShopItemProvider.Instance.GetDataById(id);
            FB_CommonItem itemInfo = FB_CommonItemProvider.Instance.GetDataById(shopItem.ItemID);

            UpdateShopItemName(curOpenClickItem, shopItem.ItemID);

            string itemDesc = shopItem.ItemDesc;
            if (itemDesc == "-1")
            {
                itemDesc = itemInfo.Tips;
            }

            for (int i = 0; i < mListShopInfo.Count; i++)
            {
                if (mListShopInfo[i].GoodsId == mBuyItemId)
                {
                    mListShopInfo[i].Count = LimitCountNum;
                    break;
                }
            }
            m_Item.transform.Find("Describe/LabelDescribe/LabelDescribe").GetComponent<UILabel>().text = GetPopItemSummaryContent(itemDesc);
            // The quantity is lowered to the remaining stock. For example, with quantity 4 and 3
            // remaining it becomes 3. If 0 remain, it becomes 0 and buying is blocked. When the
            // stock still covers the quantity, HaveEnoughItemToBuy is left unchanged.
            if (LimitCountNum != -1 && LimitCountNum < PayItemNum)
            {
                PayItemNum = LimitCountNum;
                if (LimitCountNum == 0)
                {
                    HaveEnoughItemToBuy = false;
                }
                else
                {
                    HaveEnoughItemToBuy = true;
                }
                m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
            }
            SetMoneyLabelEasy();
            SetLeftCount(shopItem);
        }
        else
        {
            // Only the listed error codes show a tip. Home money has its own tip, and every other
            // currency uses a tip filled with the currency's name.
            if (bResult == (int)ErrorCode.error_money_not_enough)
            {
                if (BuyItemMoneyType == (int)MONEYTYPE.MONEY_HOME)
                {
                    MessageTipManager.ShowTips(3103);
                }
                else
                {
                    MessageTipManager.ShowTips(2003103, GetMoneyTypeName(BuyItemMoneyType));
                }
            }
            else if (bResult == (int)ErrorCode.error_shop_buyumbltimeout)
            {
                MessageTipManager.ShowTips(3115);
            }
            else if (bResult == (int)ErrorCode.error_sex)
            {
                MessageTipManager.ShowTips(11636);
            }
        }
    }

    /// <summary>
    /// Turns "#r" markers and literal backslash-n pairs into real newlines. For example, "a#rb"
    /// becomes "a" and "b" on two lines.
    /// </summary>
    string GetPopItemSummaryContent(string itemDesc)
    {
        string strDesc = itemDesc.Replace("#r", "\n").Replace("\\n", "\n");
        return strDesc;
    }

    //更改购买金钱类型监听
    void SetBuyMoneyLabelByType(int type)
    {
        // Runs when a currency balance changes. The labels are refreshed only after a selection,
        // and only when the changed type is the one the selected good costs.
        if (!HaveClickedBuyItem)
        {
            return;
        }
        if (type == BuyItemMoneyType)
        {
            SetMoneyLabelEasy();
            SetBuyMoneyByType(type);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Shows the player's current balance and icon for the given money type.
    /// </summary>
    void SetBuyMoneyByType(int type)
    {
        long count = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(type);
        m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = count.ToString();
        m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)type);
        m_Money.transform.Find("HaveGold/GoldIcon").gameObject.SetActive(true);
    }

    /// <summary>
    /// Reports whether the player already has what the item grants, chosen by its UseLogicId. Only
    /// avatar units with a negative ExpireTime count. Wings are looked up by the id rounded down to
    /// a multiple of 10, so 12345 gives 12340. COLLECTION2 items are looked up by id minus 10000,
    /// so 20005 gives 10005. Any other use type returns false.
    /// </summary>
    bool ActiveAvatar(FB_CommonItem commonItem)
    {
        if (commonItem.UseLogicId == (int)UseFunc.ITEM_USE_FUNC_ADD_AVATAR)
        {
            AvatarUnit avatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(commonItem.Id);
            if (avatarUnit != null && avatarUnit.ExpireTime < 0)
            {
                return true;
            }
        }
        else if (commonItem.UseLogicId == (int)UseFunc.ITEM_USE_FUNC_ADD_PET_MOUNT)
        {
            if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(commonItem.UseParam))
                return true;
        }
        else if (commonItem.UseLogicId == (int)UseFunc.ITEM_USE_FUNC_ADD_WING)
        {

            if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(commonItem.Id / 10 * 10) != null)
                return true;
        }
        else if (commonItem.UseLogicId == (int)UseFunc.ITEM_USE_FUNC_ADD_EXPRESSION)
        {
            if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(commonItem.UseParam))
            {
                return true;
            }
        }
        else if (commonItem.UseLogicId == (int)UseFunc.ITEM_USE_FUNC_ADD_AVATAR_COLLECTION)
        {
            if (GameManager.gameManager.PlayerDataPool.PeiShiData.IsContains(commonItem.Id))
            {
                return true;
            }
        }
        else if (commonItem.UseLogicId == (int)UseFunc.ITEM_USE_FUNC_ADD_AVATAR_COLLECTION2)
        {
            if (GameManager.gameManager.PlayerDataPool.PeiShiData.IsContains(commonItem.Id - 10000))
            {
                return true;
            }
        }
        return false;
    }
}
