using System;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;

public class GuildShopUI : ComponentBase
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

    private GameObject mbuyKeyBoard;
    private GameObject itemRoot01;
    /// <summary>
    /// Copy of the current goods list; clicks look entries up here by GoodsId, and a successful
    /// purchase writes the new remaining count back into the matching entry.
    /// </summary>
    private System.Collections.Generic.List<ShopGoodsInfo> mListShopInfo = new System.Collections.Generic.List<ShopGoodsInfo>();
    /// <summary>
    /// Currency of the selected goods, or -1 before any selection; SetExplainMoneyType shows its
    /// explanation line only for values above 2.
    /// </summary>
    private int BuyItemMoneyType = -1;

    private ShopGoodsInfo shopInfo;

    /// <summary>
    /// Stock counts above this value are treated as unlimited, both for the sold-out markers and
    /// for keyboard clamping.
    /// </summary>
    private const int ShopCountLimit = 900000;
    /// <summary>
    /// Unit price after discount, set by SetMoneyLabel when a goods entry is selected and reused by
    /// every later SetMoneyLabelEasy call.
    /// </summary>
    private int OnePayGold;
    /// <summary>
    /// Quantity the player intends to buy; it is 0 for sold-out goods and otherwise kept between 1
    /// and the active limit.
    /// </summary>
    private int PayItemNum;
    /// <summary>
    /// Result of the last cost check against the wallet; OnClickBuyButton sends a request only when
    /// it is true.
    /// </summary>
    private bool HaveEnoughMoney1;

    private int mBuyItemId;
    /// <summary>
    /// Remaining stock of the selected goods, using the same encoding as SetShopItemSoldOutSymble
    /// (-1, 0, limited, or above ShopCountLimit); -2 before any selection.
    /// </summary>
    private int LimitCountNum = -2;

    private GameObject curOpenClickItem;
    private GameObject lastOpenClickItem;
    /// <summary>
    /// GoodsId whose details are currently shown; a click on the same id raises the quantity
    /// instead of reloading the details, and resetting it to -1 forces the next click to reload
    /// them.
    /// </summary>
    private int lastOpenClickItemId = -1;

    /// <summary>
    /// Gates the quantity, keyboard and buy handlers until some goods entry has been selected.
    /// </summary>
    private bool HaveClickedBuyItem;
    private bool HaveEnoughItemToBuy;

    /// <summary>
    /// Pending preselection set by InitSwitchInfo; InitNormalInfo clears it after it finds and
    /// selects the cell whose item id equals ExItemId.
    /// </summary>
    private bool ExHaveStart = false;
    private int ExItemId = -1;

    /// <summary>
    /// Digits typed on the keyboard so far; null means the next key press starts a new number.
    /// </summary>
    private string mbuyNumInput;
    private const int SHOP_TYPE_MOD = 1000000;
    /// <summary>
    /// Bit values from Utils for two show-type ids; the first is passed to ChangeItem for grid
    /// cells, the second for the large display item.
    /// </summary>
    private int m_ShopJiFenItemBitNum;
    private int m_ShopDisplayCItemBitNum;
    private string m_JiHuo;

    /// <summary>
    /// The list indices below must match the attribute list order on the prefab. OnEnable is called
    /// before the goods request is sent, so the handler for the reply event is registered before
    /// the request goes out.
    /// </summary>
    public override void Awake()
    {
        m_JiHuo = StrDictionary.GetClientDictionaryString(2003176);
        AttributeList AL = GetAttrList();

        this.CheckAndAddComp<UICommonTitle>(AL.m_lstGameObj[0], true).Init(512, true, false, MONEYTYPE.MONEYTYPE_DIAMOND, MONEYTYPE.MONEYTYPE_KUNGFUPOINT, MONEYTYPE.MONEYTYPE_GOLDBIND, MONEYTYPE.MONEYTYPE_INVALID);
        m_ShopBuy = AL.m_lstGameObj[2];
        m_GridItem = AL.m_lstGameObj[5];
        m_ShopItem = AL.m_lstGameObj[6];

        m_Item = AL.m_lstGameObj[7];
        m_Money = AL.m_lstGameObj[8];

        m_BuyKeyBoard = AL.m_lstGameObj[9];
        m_BuyKeyBoardPref = AL.m_lstGameObj[10];
        m_BuyInputNum = AL.m_lstGameObj[11];

        m_LimitCount = AL.m_lstGameObj[13];
        m_LeftBuyCount = AL.m_lstGameObj[14].GetComponent<UILabel>();
        m_DescribeLabel = AL.m_lstGameObj[15].GetComponent<UILabel>();
        m_PayMoneyNum = AL.m_lstGameObj[16].GetComponent<UILabel>();
        m_MoneyTypeObj = AL.m_lstGameObj[17];
        m_MoneyTypeLabel = AL.m_lstGameObj[18].GetComponent<UILabel>();
        m_MoneyTypeSprite = AL.m_lstGameObj[19].GetComponent<UISprite>();
        m_DisplayItem = this.CheckAndAddComp<UIItemCtrl>(AL.m_lstGameObj[20], true);
        m_DisplayItemName = AL.m_lstGameObj[21].GetComponent<UILabel>();

        m_ItemList = AL.m_lstGameObj[22];
        // Both the repeat-press triggers and buttons 1 and 2 lead to the same plus and minus
        // handlers, so the limit checks inside those handlers apply to either input path.
        this.CheckAndAddComp<RepeatPressEventTrigger>(AL.m_lstGameObj[23], true).onPress.AddListener(OnclickPlusButton);
        this.CheckAndAddComp<RepeatPressEventTrigger>(AL.m_lstGameObj[24], true).onPress.AddListener(OnClickMinusButton);

        // The keyboard button passes its own GameObject as the delegate argument, which
        // BuyNumInputButton receives but does not read.
        AL.m_lstUIButton[0].onClick.Add(new EventDelegate(BuyNumInputButton, AL.m_lstUIButton[0].gameObject));
        AL.m_lstUIButton[1].onClick.Add(new EventDelegate(OnclickPlusButton));
        AL.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickMinusButton));
        AL.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickBuyButton));

        // Created once and passed as the second argument to the NGUITools helpers that hide and
        // fetch grid cells.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        m_ShopJiFenItemBitNum = Utils.GetBitNumOfItemShowTypeList(3001);
        m_ShopDisplayCItemBitNum = Utils.GetBitNumOfItemShowTypeList(2602);
        OnEnable();
        // The reply to this request reaches InitShopInfo through the Event_UpdateDiamondShopList
        // event registered in OnEnable.
        CG_RequestShopGoods msg = new CG_RequestShopGoods();
        msg.ShopId = 200;
        NetworkSystem.Instance.SendMessage(msg);
        ShopTabLogic.m_currentTabIndex = GameDefine_Globe.ShopPanelTabType.JiFenTab;
    }

    /// <summary>
    /// Each registration here is paired with an unregistration in OnDisable, so any handler added
    /// to one method must also be added to the other.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_RetShopGoods>(EEventType.Event_UpdateDiamondShopList, InitShopInfo);
        CEventManager.Instance.RegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);
        CEventManager.Instance.RegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChangeTabToShopMoney, SetBuyMoneyLabelByType);
        CEventManager.Instance.RegisterEvent<bool, int>(EEventType.Event_InitGuildShopSwitchInfo, InitSwitchInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_RetShopGoods>(EEventType.Event_UpdateDiamondShopList, InitShopInfo);
        CEventManager.Instance.UnRegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);
        CEventManager.Instance.UnRegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChangeTabToShopMoney, SetBuyMoneyLabelByType);
        CEventManager.Instance.UnRegisterEvent<bool, int>(EEventType.Event_InitGuildShopSwitchInfo, InitSwitchInfo);
    }

    /// <summary>
    /// Stores a preselection request that takes effect the next time the goods list is built.
    /// </summary>
    private void InitSwitchInfo(bool isStart, int itemId)
    {
        ExHaveStart = isStart;
        ExItemId = itemId;
    }

    /// <summary>
    /// Entries without a discount get 10, which leaves the price unchanged in SetMoneyLabel's Price
    /// * Discount / 10; for example, Price 150 with no discount costs 150, and with Discount 8 it
    /// costs 120.
    /// </summary>
    private void InitShopInfo(GC_RetShopGoods msg)
    {
        // Clearing the selection state makes the automatic selection at the end of InitNormalInfo
        // reload the details instead of treating it as a repeated click.
        HaveClickedBuyItem = false;
        lastOpenClickItemId = -1;
        System.Collections.Generic.List<ShopGoodsInfo> shopList = new System.Collections.Generic.List<ShopGoodsInfo>();
        shopList.AddRange(msg.GoodsList);
        for (int i = 0; i < shopList.Count; ++i)
        {
            if (!shopList[i].DiscountSpecified)
            {
                shopList[i].Discount = 10;
            }
        }
        InitNormalInfo(shopList);
        SetExplainMoneyType();
        m_ItemList.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the grid from the list, then selects one cell and resets the scroll position;
    /// mListShopInfo must be filled before OnClickNormalItem runs, because that method searches it.
    /// </summary>
    private void InitNormalInfo(System.Collections.Generic.List<ShopGoodsInfo> itemList)
    {
        if (mListShopInfo.Count != 0)
        {
            mListShopInfo.Clear();
        }
        Transform grid = m_GridItem.transform;
        if (grid.childCount != 0)
        {
            // Existing cells are hidden before new ones are fetched, so a shorter list leaves no
            // stale cells visible.
            NGUITools.HideChildren(m_GridItem, itemRoot01);
        }
        mListShopInfo.AddRange(itemList);

        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject go = NGUITools.GetChild(m_GridItem, itemRoot01, m_ShopItem);
            // The cell name carries the GoodsId, and OnClickNormalItem parses it back with
            // int.Parse, so it must stay numeric.
            go.name = itemList[i].GoodsId.ToString();
            // The hidden ItemId label is what the preselection loop below compares against
            // ExItemId.
            go.transform.Find("ItemId").GetComponent<UILabel>().text = itemList[i].ItemId.ToString();
            SetShopItemSoldOutSymble(go, itemList[i].Count);
            FB_CommonItem fb = FB_CommonItemProvider.Instance.GetDataById(itemList[i].ItemId);

            CItem item = new CItem();
            item.ItemId = itemList[i].ItemId;

            UIItemCtrl itemctrl = this.CheckAndAddComp<UIItemCtrl>(go.transform.Find("SquareItemBig").gameObject, true);
            itemctrl.ChangeItem(item, m_ShopJiFenItemBitNum);
            itemctrl.SetBtnOnClickNoneBtnAndNoneGetPath();

            UILabel label = go.transform.Find("LabelName").GetComponent<UILabel>();

            label.color = Utils.GetColorByString(null, true, item.GetQuality());
            // Items the player already holds get the m_JiHuo suffix: avatars (20) by an unexpired
            // avatar unit, mounts (36) and emotions (56) by UseParam, and wings (24) by the id
            // rounded down to a multiple of ten, so 34567 looks up 34560. UpdateShopItemName and
            // OnClickNormalItem repeat these checks and must be kept in step.
            if (fb.UseLogicId == 20)
            {
                AvatarUnit unit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(fb.Id);
                if (unit == null || unit.ExpireTime == 0)
                {
                    label.text = fb.Name;
                }
                else
                {
                    label.text = fb.Name + m_JiHuo;
                }

            }
            else if (fb.UseLogicId == 36)
            {
                if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(fb.UseParam))
                {
                    label.text = fb.Name + m_JiHuo;
                }
                else
                {
                    label.text = fb.Name;
                }
            }
            else if (fb.UseLogicId == 24)
            {
                if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(fb.Id / 10 * 10) != null)
                {
                    label.text = fb.Name + m_JiHuo;
                }
                else
                {
                    label.text = fb.Name;
                }
            }
            else if (fb.UseLogicId == 56)
            {
                if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(fb.UseParam))
                {
                    label.text = fb.Name + m_JiHuo;
                }
                else
                {
                    label.text = fb.Name;
                }
            }
            else
            {
                label.text = fb.Name;
            }
            go.transform.Find("LabelMoney").GetComponent<UILabel>().text = itemList[i].Price.ToString();

            go.transform.Find("MoneySprite").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)(itemList[i].MoneyType));
            go.transform.Find("LabelMoney").GetComponent<UILabel>().text = itemList[i].Price.ToString();
            // Players below the required VIP level see the level requirement text in place of the
            // price and currency icon.
            if (GameManager.gameManager.PlayerDataPool.VipLvl < itemList[i].VipVisible)
            {
                go.transform.Find("VipVisible").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003105, itemList[i].VipVisible);
                go.transform.Find("MoneySprite").gameObject.SetActive(false);
                go.transform.Find("LabelMoney").gameObject.SetActive(false);
                go.transform.Find("VipVisible").gameObject.SetActive(true);
            }
            else
            {
                go.transform.Find("MoneySprite").gameObject.SetActive(true);
                go.transform.Find("LabelMoney").gameObject.SetActive(true);
                go.transform.Find("VipVisible").gameObject.SetActive(false);
            }
            // Player clicks go through OnClickNormalItemEx, which adds a sound; the automatic
            // selection below calls OnClickNormalItem directly and plays none.
            UIEventListener.Get(go).onClick = OnClickNormalItemEx;
        }
        m_GridItem.GetComponent<UIGrid>().Reposition();
        // When no cell matches ExItemId, no cell is selected and ExHaveStart stays set for the
        // next rebuild.
        if (ExHaveStart)
        {
            for (int i = 0; i < grid.childCount; ++i)
            {
                if (int.Parse(grid.GetChild(i).transform.Find("ItemId").GetComponent<UILabel>().text) == ExItemId)
                {
                    GameObject clickItem = grid.GetChild(i).gameObject;
                    OnClickNormalItem(clickItem);
                    MoveScrollViewItem(i);
                    ExHaveStart = false;
                    HaveClickedBuyItem = true;
                    break;
                }
            }
        }
        else
        {
            if (grid.childCount > 0)
            {
                GameObject clickItem = grid.GetChild(0).gameObject;
                OnClickNormalItem(clickItem);
                HaveClickedBuyItem = true;
            }
        }
        // Resets the scroll view to the top of the list after the rebuild.
        SpringPanel.Begin(grid.parent.gameObject, Vector3.zero, 10000.0f);
        grid.parent.GetComponent<UIScrollView>().transform.localPosition = Vector3.zero;
        grid.parent.GetComponent<UIPanel>().clipOffset = Vector3.zero;
    }

    /// <summary>
    /// Refreshes one cell's name after a purchase with the same owned-item checks used when the
    /// grid is built, so a newly owned item gains the m_JiHuo suffix.
    /// </summary>
    private void UpdateShopItemName(GameObject pref, int ItemId)
    {
        FB_CommonItem fb = FB_CommonItemProvider.Instance.GetDataById(ItemId);
        UILabel label = pref.transform.Find("LabelName").GetComponent<UILabel>();
        if (fb.UseLogicId == 20)
        {
            AvatarUnit unit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(ItemId);
            if (unit == null || unit.ExpireTime == 0)
            {
                label.text = fb.Name;
            }
            else
            {
                label.text = fb.Name + m_JiHuo;
            }
        }
        else if (fb.UseLogicId == 36)
        {
            if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(fb.UseParam))
            {
                label.text = fb.Name + m_JiHuo;
            }
            else
            {
                label.text = fb.Name;
            }
        }
        else if (fb.UseLogicId == 24)
        {
            if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(fb.Id / 10 * 10) != null)
            {
                label.text = fb.Name + m_JiHuo;
            }
            else
            {
                label.text = fb.Name;
            }
        }
        else if (fb.UseLogicId == 56)
        {
            if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(fb.UseParam))
            {
                label.text = fb.Name + m_JiHuo;
            }
            else
            {
                label.text = fb.Name;
            }
        }
        else
        {
            label.text = fb.Name;
        }
    }

    /// <summary>
    /// Uses BuyItemMoneyType as left by the automatic selection; when nothing has been selected it
    /// is still -1 and the line stays hidden.
    /// </summary>
    private void SetExplainMoneyType()
    {
        if (BuyItemMoneyType > 2)
        {
            m_MoneyTypeObj.SetActive(true);
            m_MoneyTypeSprite.spriteName = Utils.GetMoneyIcon((MONEYTYPE)(BuyItemMoneyType));

            m_MoneyTypeLabel.text = StrDictionary.GetClientDictionaryString(3106, GetMoneyTypeName(BuyItemMoneyType));
        }
        else
        {
            m_MoneyTypeObj.SetActive(false);
        }
    }

    /// <summary>
    /// For example, a count of 0 shows SoldOut, 5 shows LimitBuy, and both -1 and 900001 hide both
    /// markers.
    /// </summary>
    private void SetShopItemSoldOutSymble(GameObject pref, int mLimitCount)
    {
        //-1非限时商品
        //0商品已经售完
        //1~900000商品限量
        //>900000商品无限量
        if (mLimitCount == -1)
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(false);
            pref.transform.Find("LimitBuy").transform.gameObject.SetActive(false);
        }
        else if (mLimitCount == 0)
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
    /// Scrolls the grid so that row nIndex is visible. With 20 rows of height 100 in a 500-high
    /// panel, index 5 leaves 15 rows (1500) below, so the view jumps to y 500; index 18 leaves only
    /// 2 rows (200), so it springs to 2000 - 500 + softness, the end of the list.
    /// </summary>
    private void MoveScrollViewItem(int nIndex)
    {
        Transform gridTran = m_GridItem.transform;
        UIPanel panel = gridTran.parent.GetComponent<UIPanel>();
        UIScrollView scrollView = gridTran.parent.GetComponent<UIScrollView>();
        UIGrid grid = gridTran.GetComponent<UIGrid>();
        int nTotalChildCount = gridTran.childCount;

        float fIndexToBottom = nTotalChildCount - nIndex;
        // When all rows fit inside the panel there is nothing to scroll.
        if (nTotalChildCount * grid.cellHeight <= panel.height)
        {
            return;
        }
        else
        {
            if (fIndexToBottom * grid.cellHeight < panel.height)//指定index小于一屏
            {
                float forceIn = nTotalChildCount * grid.cellHeight - panel.height + panel.clipSoftness.y;

                SpringPanel.Begin(scrollView.gameObject, new Vector3(0, forceIn, 0), 1000.0f);

            }
            else
            {
                scrollView.transform.localPosition = new Vector3(0, nIndex * grid.cellHeight, 0);
                // The clip offset moves opposite to the view position so the clipped region
                // follows the content.
                panel.clipOffset = new Vector2(0, -nIndex * grid.cellHeight);
            }
        }

    }

    /// <summary>
    /// Maps refresh results 0 to 4 to tips; any other value shows nothing.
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

    #region button response

    public void OnClickNormalItemEx(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        OnClickNormalItem(go);
    }

    /// <summary>
    /// The first click on a goods entry loads its details and sets the quantity to 1, or 0 when
    /// sold out; further clicks on the same entry act like the plus button.
    /// </summary>
    public void OnClickNormalItem(GameObject go)
    {
        // The cell name is the GoodsId written by InitNormalInfo.
        mBuyItemId = int.Parse(go.name);

        for (int i = 0; i < mListShopInfo.Count; ++i)
        {
            if (mListShopInfo[i].GoodsId == mBuyItemId)
            {
                shopInfo = mListShopInfo[i];
                LimitCountNum = shopInfo.Count;
                BuyItemMoneyType = shopInfo.MoneyType;
                break;
            }
        }
        // When no entry has been found the error is logged and the panel is left unchanged.
        if (shopInfo == null)
        {
            LogModule.ErrorLog("Error");
            return;
        }

        HaveClickedBuyItem = true;

        // A stock of 0 marks the goods as sold out; -1 and every positive count allow buying.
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
        Shark.FB_ShopItem fb = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
        if (lastOpenClickItemId != mBuyItemId)
        {
            // HaveClickedBuyItem was set just above, so here the starting quantity depends only on
            // the stock.
            if (HaveClickedBuyItem && HaveEnoughItemToBuy)
            {
                PayItemNum = 1;
            }
            else
            {
                PayItemNum = 0;
            }
            if (lastOpenClickItem != null)
            {
                lastOpenClickItem.transform.Find("SpriteHover").gameObject.SetActive(false);
            }
            curOpenClickItem.transform.Find("SpriteHover").gameObject.SetActive(true);
            // The first selection replaces the placeholder pane with the item pane; later
            // selections find it already switched.
            if (m_ShopBuy.transform.Find("Default").transform.gameObject.activeSelf)
            {
                m_ShopBuy.transform.Find("Default").transform.gameObject.SetActive(false);
                m_ShopBuy.transform.Find("Item").transform.gameObject.SetActive(true);
            }
            CItem item = new CItem();
            item.ItemId = shopInfo.ItemId;
            m_DisplayItem.ChangeItem(item, m_ShopDisplayCItemBitNum);
            m_DisplayItemName.color = Utils.GetColorByString(null, true, item.GetQuality());
            Shark.FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(shopInfo.ItemId);
            if (commonItem.UseLogicId == 20)
            {
                AvatarUnit unit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(commonItem.Id);
                if (unit == null || unit.ExpireTime == 0)
                {
                    m_DisplayItemName.text = commonItem.Name;
                }
                else
                {
                    m_DisplayItemName.text = commonItem.Name + m_JiHuo;
                }
            }
            else if (commonItem.UseLogicId == 36)
            {
                if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(commonItem.UseParam))
                {
                    m_DisplayItemName.text = commonItem.Name + m_JiHuo;
                }
                else
                {
                    m_DisplayItemName.text = commonItem.Name;
                }
            }
            else if (commonItem.UseLogicId == 24)
            {
                if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(commonItem.Id / 10 * 10) != null)
                {
                    m_DisplayItemName.text = commonItem.Name + m_JiHuo;
                }
                else
                {
                    m_DisplayItemName.text = commonItem.Name;
                }
            }
            else if (commonItem.UseLogicId == 56)
            {
                if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(commonItem.UseParam))
                {
                    m_DisplayItemName.text = commonItem.Name + m_JiHuo;
                }
                else
                {
                    m_DisplayItemName.text = commonItem.Name;
                }
            }
            else
            {
                m_DisplayItemName.text = commonItem.Name;
            }
            // A shop description of "-1" means the item's common Tips text is shown instead.
            string itemDesc = fb.ItemDesc;
            if (itemDesc == "-1")
            {
                itemDesc = commonItem.Tips;
            }
            m_DescribeLabel.text = GetPopItemSummaryContent(itemDesc);

            m_PayMoneyNum.text = PayItemNum.ToString();

            SetLeftCount(fb);

            // Computes OnePayGold for the newly selected goods; every later SetMoneyLabelEasy call
            // depends on this value.
            SetMoneyLabel();

            // Remembering this id makes the next click on the same cell take the increment branch
            // below.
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

            // Same checks as OnclickPlusButton: for example, with BuyLimitOnce 5 a quantity of 5
            // shows the limit tip and stays at 5.
            if (PayItemNum >= fb.BuyLimitOnce)
            {
                MessageTipManager.ShowTips(3118, fb.BuyLimitOnce);
                return;
            }

            // Unlimited stock (-1) always allows the increment, and positive stock caps the
            // quantity at the remaining count; a count above ShopCountLimit effectively never caps
            // it.
            if (LimitCountNum == -1 || (LimitCountNum > 0 && PayItemNum < LimitCountNum))
            {
                PayItemNum = PayItemNum + 1;
                m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
                SetMoneyLabelEasy();
            }
        }
    }

    /// <summary>
    /// Shows remaining/limit with two color tags only for limited stock no larger than the table's
    /// LimitValue, for example 3/10; sold-out, unlimited or larger counts hide the line.
    /// </summary>
    private void SetLeftCount(Shark.FB_ShopItem shopItem)
    {
        if (LimitCountNum != 0 && LimitCountNum != -1 && LimitCountNum <= shopItem.LimitValue)
        {
            m_LimitCount.SetActive(true);
            // The builder comes from MyStrBuilder and is handed back with Recycle after the text
            // is taken, so it must not be used after that call.
            System.Text.StringBuilder builder = MyStrBuilder.Get();
            builder.Append("[FBFFFF]");
            builder.Append(LimitCountNum);
            builder.Append("/[B8D7FF]");
            builder.Append(shopItem.LimitValue);
            string BuyCount = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_LeftBuyCount.text = BuyCount;
        }
        else
        {
            m_LimitCount.SetActive(false);
        }
    }

    /// <summary>
    /// Uses integer division, so Price 99 with Discount 7 gives 693 / 10 = 69 per unit. The total
    /// is then compared with the wallet for the goods' currency to set HaveEnoughMoney1 and choose
    /// the shortfall or normal color tag.
    /// </summary>
    private void SetMoneyLabel()
    {
        OnePayGold = (shopInfo.Price * shopInfo.Discount / 10);
        string GoldColor = null;
        long playerMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(BuyItemMoneyType);
        if (OnePayGold * PayItemNum > playerMoney)
        {
            HaveEnoughMoney1 = false;
            GoldColor = "[FF5D6B]";
        }
        else
        {
            HaveEnoughMoney1 = true;
            GoldColor = "[FBFFFF]";
        }

        m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = GoldColor + (OnePayGold * PayItemNum).ToString();

        m_Money.transform.Find("NeedGold/GoldIcon").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)(BuyItemMoneyType));
        m_Money.transform.Find("NeedGold/GoldIcon").gameObject.SetActive(true);

        SetBuyMoneyByType(BuyItemMoneyType);
    }

    /// <summary>
    /// Recomputes only the quantity, total and affordability from the cached OnePayGold, skipping
    /// the currency icon and wallet labels that SetMoneyLabel also sets.
    /// </summary>
    private void SetMoneyLabelEasy()
    {
        m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();

        string GoldColor = null;
        if (OnePayGold * PayItemNum > GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(BuyItemMoneyType))
        {
            GoldColor = "[FF5D6B]";
            HaveEnoughMoney1 = false;
        }
        else
        {
            GoldColor = "[FBFFFF]";
            HaveEnoughMoney1 = true;
        }

        m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = GoldColor + (OnePayGold * PayItemNum).ToString();
    }

    /// <summary>
    /// Raises the quantity by one when the goods are selected, in stock, below BuyLimitOnce and
    /// below any positive stock count; otherwise it shows a tip or does nothing.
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
        Shark.FB_ShopItem fb = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);

        if (PayItemNum >= fb.BuyLimitOnce)
        {
            MessageTipManager.ShowTips(3118, fb.BuyLimitOnce);
            return;
        }
        if (LimitCountNum == -1 || (LimitCountNum > 0 && PayItemNum < LimitCountNum))
        {
            PayItemNum = PayItemNum + 1;
            SetMoneyLabelEasy();
        }
    }

    /// <summary>
    /// Lowers the quantity but never below 1; a quantity of 0 for sold-out goods is left unchanged.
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
            return;
        }
        else if (PayItemNum > 1)
        {
            PayItemNum = PayItemNum - 1;
            SetMoneyLabelEasy();
        }
    }

    /// <summary>
    /// The keyboard is instantiated on first use and only reactivated afterwards; its Type_Shop tag
    /// lets the keyboard handlers ignore events from other keyboards.
    /// </summary>
    public void BuyNumInputButton(GameObject go)
    {
        if (!HaveClickedBuyItem)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (mbuyKeyBoard == null)
        {
            mbuyKeyBoard = NGUITools.AddChild(m_BuyKeyBoard, m_BuyKeyBoardPref);
            this.CheckAndAddComp<ShopKeyBoardUI>(mbuyKeyBoard, true).keyBoardType = EKeyBoardType.Type_Shop;
        }
        else
        {
            mbuyKeyBoard.SetActive(true);
        }
    }

    /// <summary>
    /// Appends the pressed digit to the typed number, turns 0 into 1 and clamps the result. With a
    /// stock of 8, typing 1 then 2 gives 12, which is clamped to 8; typing 3 next gives 83, also
    /// clamped to 8. Unlimited goods clamp to BuyLimitOnce instead.
    /// </summary>
    public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType) 
    {
        if (keyBoardType != EKeyBoardType.Type_Shop)
        {
            return;
        }
        string tempKey = clickedKeyNum.ToString();
        string NumInput = mbuyNumInput + tempKey;
        if (int.Parse(NumInput) == 0)
        {
            NumInput = "1";
        }
        int InputNum = int.Parse(NumInput);
        Shark.FB_ShopItem fb = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
        if (LimitCountNum == -1 || LimitCountNum > ShopCountLimit)
        {
            if (InputNum <= fb.BuyLimitOnce)
            {
                PayItemNum = InputNum;
            }
            else
            {
                PayItemNum = fb.BuyLimitOnce;
            }
        }
        else if (LimitCountNum >= 0)
        {
            if (InputNum <= LimitCountNum)
            {
                PayItemNum = InputNum;
            }
            else
            {
                PayItemNum = LimitCountNum;
            }
        }

        SetMoneyLabelEasy();
        // Storing the clamped value means the next digit is appended to what is displayed, not to
        // what was typed.
        mbuyNumInput = PayItemNum.ToString();
    }

    /// <summary>
    /// Drops the last digit of the shown quantity, so 123 becomes 12; a single digit becomes 0,
    /// which is shown as 1 and clears the typed buffer so the next key starts fresh.
    /// </summary>
    public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_Shop)
        {
            return;
        }
        string backNumStr = m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text;
        backNumStr = (int.Parse(backNumStr) / 10).ToString();
        if (int.Parse(backNumStr) == 0)
        {
            backNumStr = "1";
            mbuyNumInput = null;
        }
        int InputNum = int.Parse(backNumStr);
        Shark.FB_ShopItem fb = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
        if (LimitCountNum == -1 || LimitCountNum > ShopCountLimit)
        {
            if (InputNum <= fb.BuyLimitOnce)
            {
                PayItemNum = InputNum;
            }
            else
            {
                PayItemNum = fb.BuyLimitOnce;
            }
        }
        // For counts above ShopCountLimit both blocks run, so the stock clamp here is applied
        // last.
        if (LimitCountNum >= 0)
        {
            if (InputNum <= LimitCountNum)
            {
                PayItemNum = InputNum;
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

    /// <summary>
    /// Hides the keyboard and clears the typed buffer, so reopening it starts a new number.
    /// </summary>
    public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_Shop)
        {
            return;
        }
        if (mbuyKeyBoard != null)
        {
            mbuyKeyBoard.SetActive(false);
        }
        mbuyNumInput = null;
    }

    /// <summary>
    /// Callback of the confirmation box: stores the bool it receives in IsAvaterShop, then sends
    /// the buy request for the current goods and quantity.
    /// </summary>
    public void SrueOpen(System.Object param)
    {
        GameManager.gameManager.PlayerDataPool.IsAvaterShop = (bool)param;
        CG_ShopBuy_Ask msg = new CG_ShopBuy_Ask();
        msg.shopItemId = mBuyItemId;
        msg.shopItemNum = PayItemNum;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Checks in order: a selection exists, stock remains, the VIP level is met, and the player has
    /// enough money; only then is a request sent or a confirmation asked for.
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
            Shark.FB_ShopItem shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
            Shark.FB_CommonItem rule = FB_CommonItemProvider.Instance.GetDataById(shopItem.ItemID);
            bool checkExist = false;
            // checkExist becomes true when the player already holds the avatar, mount, wing or
            // emotion the item grants and IsAvaterShop is false; in that case the purchase goes
            // through a confirmation box instead of being sent directly.
            if (rule.UseLogicId == 20 && GameManager.gameManager.PlayerDataPool.IsAvaterShop==false)
            {
                AvatarUnit unit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(rule.Id);
                if (unit == null || unit.ExpireTime == 0)
                {
                    checkExist = false;
                }
                else
                {
                    checkExist = true;
                }
            }
            else if (rule.UseLogicId == 36)
            {
                if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(rule.UseParam) == true&& GameManager.gameManager.PlayerDataPool.IsAvaterShop == false)
                {
                    checkExist = true;
                }
            }
            else if (rule.UseLogicId == 24)
            {
                if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(rule.Id / 10 * 10) != null && GameManager.gameManager.PlayerDataPool.IsAvaterShop == false)
                {
                    checkExist = true;
                }
            }
            if (rule.UseLogicId == 56)
            {
                if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(rule.UseParam) && GameManager.gameManager.PlayerDataPool.IsAvaterShop == false)
                {
                    checkExist = true;
                }
            }
            
            if (!checkExist)
            {
                CG_ShopBuy_Ask buyAsk = new CG_ShopBuy_Ask();
                buyAsk.shopItemId = mBuyItemId;
                buyAsk.shopItemNum = PayItemNum;
                NetworkSystem.Instance.SendMessage(buyAsk);
            }
            else
            {
                string sendContent = StrDictionary.GetClientDictionaryString(3120);
                string left = StrDictionary.GetClientDictionaryString(3121);
                // Only the confirm callback, SrueOpen, sends the request; cancelling sends
                // nothing.
                MessageBoxLogic.OpenOptionOkCancelBox(sendContent, null, SrueOpen, null, left);
            }
            

            return;
        }
        else
        {
            // Picks the shortfall tip by currency; currencies not listed here show no tip.
            switch ((MONEYTYPE)BuyItemMoneyType)
            {
                case MONEYTYPE.MONEYTYPE_DIAMOND:
                    MessageTipManager.ShowTips(3104);
                    break;
                case MONEYTYPE.MONEYTYPE_GOLD:
                    MessageTipManager.ShowTips(3104);
                    break;
                case MONEYTYPE.MONEYTYPE_GOLDBIND:
                    MessageTipManager.ShowTips(3103);
                    break;
                case MONEYTYPE.MONEYTYPE_KUNGFUPOINT:
                    MessageTipManager.ShowTips(3116);
                    break;
                case MONEYTYPE.MONEYTYPE_FACTIONPOINT:
                    MessageTipManager.ShowTips(3125);
                    break;
                case MONEYTYPE.MONEYTYPE_ARENA:
                    MessageTipManager.ShowTips(3126);
                    break;
                case MONEYTYPE.MONEYTYPE_HORRORPOINT:
                    MessageTipManager.ShowTips(3127);
                    break;
                case MONEYTYPE.MONEYTYPE_GANGDAN:
                    MessageTipManager.ShowTips(3130);
                    break;
            }
        }
    }

    /// <summary>
    /// 货币名称
    /// </summary>
    /// <param name="moneyType">货币ID</param>
    string GetMoneyTypeName(int moneyType)
    {
        return Utils.GetMoneyName((MONEYTYPE)moneyType);
    }


    /// <summary>
    /// Handles the server's purchase result. On failure only a tip is shown; on success num is the
    /// new remaining stock, which updates the selected cell's marker, name and cached entry and
    /// clamps the quantity. For example, with a quantity of 5 and num 2 the quantity becomes 2, and
    /// with num 0 it becomes 0 and further buying is blocked.
    /// </summary>
    public void ShowBoughtItem(bool mSucc, int bResult, int id, int num) 
    {
        // Results that arrive while the panel is inactive are ignored.
        if (!gameObject.activeSelf)
        {
            return;
        }
        if (!mSucc)
        {
            if (bResult == 88)
            {
                // Currency type 1 has its own tip; other currencies use a formatted tip that
                // includes the currency name.
                if (BuyItemMoneyType == 1)
                {
                    MessageTipManager.ShowTips(3103);
                }
                else
                {
                    MessageTipManager.ShowTips(2003103, GetMoneyTypeName(BuyItemMoneyType));
                }
            }
            else if (bResult == 90)
            {

            }
            else if (bResult == 39)
            {
                MessageTipManager.ShowTips(11636);
            }
            else if (bResult == 136)
            {
                MessageTipManager.ShowTips(3115);
            }

            return;
        }
        MessageTipManager.ShowTips(3117);

        LimitCountNum = num;
        SetShopItemSoldOutSymble(curOpenClickItem, LimitCountNum);

        // Table lookups use the id from the event, while the cell and cached entry updated here
        // are the current selection, so the result is assumed to belong to the selected goods.
        Shark.FB_ShopItem fb = FB_ShopItemProvider.Instance.GetDataById(id);
        Shark.FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(fb.ItemID);
        UpdateShopItemName(curOpenClickItem, fb.ItemID);

        string itemDesc = fb.ItemDesc;
        if (itemDesc == "-1")
        {
            itemDesc = commonItem.Tips;
        }

        for (int i = 0; i < mListShopInfo.Count; ++i)
        {
            if (mListShopInfo[i].GoodsId == mBuyItemId)
            {
                mListShopInfo[i].Count = LimitCountNum;
                break;
            }
        }

        m_Item.transform.Find("Describe/LabelDescribe/LabelDescribe").GetComponent<UILabel>().text = GetPopItemSummaryContent(itemDesc);

        // The quantity is reduced only when the remaining stock drops below it; unlimited stock
        // (-1) leaves it as is.
        if (LimitCountNum != -1 && LimitCountNum < PayItemNum)
        {
            PayItemNum = LimitCountNum;
            if (LimitCountNum != 0)
            {
                HaveEnoughItemToBuy = true;
            }
            else
            {
                HaveEnoughItemToBuy = false;
            }
            m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
        }
        SetMoneyLabelEasy();
        SetLeftCount(fb);
    }

    /// <summary>
    /// Turns both the "#r" marker and a literal backslash-n into real line breaks.
    /// </summary>
    string GetPopItemSummaryContent(string itemDesc)
    {
        return itemDesc.Replace("#r", "\n").Replace("\\n", "\n");
    }

    /// <summary>
    /// Responds to wallet changes only after a selection and only for the selected goods' currency,
    /// updating both the total color and the wallet display.
    /// </summary>
    private void SetBuyMoneyLabelByType(int type)
    {
        if (HaveClickedBuyItem)
        {
            if (type != BuyItemMoneyType)
                return;
            SetMoneyLabelEasy();
            SetBuyMoneyByType(type);
        }
    }

    /// <summary>
    /// Shows the player's balance and icon for the given currency beside the price.
    /// </summary>
    private void SetBuyMoneyByType(int type)
    {
        long money = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(type);
        m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = money.ToString();
        m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)(type));
        m_Money.transform.Find("HaveGold/GoldIcon").gameObject.SetActive(true);
    }
    #endregion
}
