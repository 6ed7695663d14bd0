/*
 * Runs a shop panel that lists goods from the server, shows one selected item in detail and sends
 * purchase requests. An Event_SetShopId event sets the title and the more-info button, then
 * requests goods for that shop type. The GC_RetShopGoods reply rebuilds the grid and selects a
 * cell automatically. Selecting a cell fills the detail area and sets a purchase quantity; the
 * plus and minus buttons, repeat clicks on the same cell and the numeric keyboard change that
 * quantity within the per-purchase and remaining-stock limits. The quantity and buy handlers
 * depend on the state the selection leaves in mBuyItemId, shopInfo, PayItemNum, LimitCountNum,
 * OnePayGold and HaveEnoughMoney1, and an Event_ShopBuy reply updates the remaining stock
 * afterwards.
 */
using System;
using System.Text;
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using System.Collections.Generic;
using Games.Item;
using Games.GamePlay.ShopAccessory;
using Games.GamePlay;
using UnityEngine.SceneManagement;
using Games.LogicObj;

/// <summary>
/// Subscribes to its global events in OnEnable and drops them in OnDisable, so it only reacts to
/// shop replies while it is enabled.
/// </summary>
public class JieYuanShopUI : ComponentBase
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
    /// Created on the first press of the quantity input and then only shown or hidden.
    /// </summary>
    private GameObject mbuyKeyBoard = null;
    /// <summary>
    /// Passed with the grid to NGUITools.HideChildren and NGUITools.GetChild whenever the cell list
    /// is cleared and refilled.
    /// </summary>
    private GameObject itemRoot01;
    /// <summary>
    /// Copy of the goods in the last reply. A clicked cell's GoodsId is looked up here, and a
    /// purchase writes the new remaining count back.
    /// </summary>
    List<ShopGoodsInfo> mListShopInfo = new List<ShopGoodsInfo>();
    /// <summary>
    /// A remaining count above this shows neither the sold-out marker nor the limited marker, the
    /// same display as an unlimited item.
    /// </summary>
    private const int ShopCountLimit = 900000;
    /// <summary>
    /// Entry for the selected cell. It is replaced only when a matching GoodsId is found.
    /// </summary>
    private ShopGoodsInfo shopInfo;
    /// <summary>
    /// Discounted price of one unit, set in SetMoneyLabel and reused by SetMoneyLabelEasy for every
    /// later quantity change.
    /// </summary>
    private int OnePayGold;
    /// <summary>
    /// Quantity to buy. It starts at 1, or 0 for a sold-out item, and never exceeds the item's
    /// BuyLimitOnce or its remaining count.
    /// </summary>
    private int PayItemNum;
    /// <summary>
    /// Set again each time the total cost is redrawn. OnClickBuyButton reads it to choose between
    /// sending the request and showing a shortage tip.
    /// </summary>
    bool HaveEnoughMoney1;
    /// <summary>
    /// GoodsId of the selected cell, read back from the cell name. It is also the FB_ShopItem id
    /// and the shopItemId sent to the server.
    /// </summary>
    int mBuyItemId = 0;
    /// <summary>
    /// Money type of the selected goods, or -1 before any selection.
    /// </summary>
    int BuyItemMoneyType = -1;
    /// <summary>
    /// Remaining purchasable count of the selection. -1 means unlimited and 0 means sold out.
    /// </summary>
    private int LimitCountNum = -2;
    /// <summary>
    /// Selected cell and the cell selected before it, used to move the SpriteHover highlight.
    /// </summary>
    GameObject curOpenClickItem;
    GameObject lastOpenClickItem;
    /// <summary>
    /// Most quantity and buy handlers return at once while this is false.
    /// </summary>
    bool HaveClickedBuyItem = false;
    /// <summary>
    /// False when the selection has no stock left. The quantity and buy handlers then show tip
    /// 3102.
    /// </summary>
    bool HaveEnoughItemToBuy = false;
    /// <summary>
    /// Reset to -1 for each new list so that the next click counts as a new selection and not as a
    /// repeat click.
    /// </summary>
    int lastOpenClickItemId = -1;
    /// <summary>
    /// Set by Event_InitGuildShopSwitchInfo. When the next list arrives, the cell whose ItemId
    /// equals ExItemId is selected and scrolled to, and the flag is cleared.
    /// </summary>
    bool ExHaveStart = false;
    int ExItemId = -1;
    /// <summary>
    /// Digits typed on the shop keyboard so far. Null means the next digit starts a new number.
    /// </summary>
    string mbuyNumInput = null;
    const int SHOP_TYPE_MOD = 1000000;
    /// <summary>
    /// Display bit values, computed once in Awake and passed to ChangeItem for the grid cells and
    /// for the detail item.
    /// </summary>
    private int m_ShopJiFenItemBitNum = 0;
    private int m_ShopDisplayCItemBitNum = 0;

    private UILabel m_Tittle;

    /// <summary>
    /// Suffix added to a name when the player already has the avatar, mount, wing or emote that the
    /// item grants.
    /// </summary>
    private string m_JiHuo = "";
    /// <summary>
    /// Dictionary ids saved by InitShopId for the more-info popup.
    /// </summary>
    private int moreInfoTitleId = 0;
    private int moreInfoContentId = 0;


    UIButton m_MoreInfo;
    CombatPetItemCtrl m_WarPetItem;
    /// <summary>
    /// Binds its widgets by position in the attribute list, so every index here must match the
    /// order of objects in the panel prefab.
    /// </summary>
    public override void Awake()
    {
        // 初始化激活文本
        m_JiHuo = StrDictionary.GetClientDictionaryString(2003176);

        AttributeList mData = GetAttrList();
        // Sets up the shared title bar with diamond, black crystal and coupon balances.
        this.CheckAndAddComp<UICommonTitle>(mData.m_lstGameObj[0]).Init(572, true, false, MONEYTYPE.MONEYTYPE_DIAMOND, MONEYTYPE.MONEYTYPE_BLACK_CRYSTAL, MONEYTYPE.MONEYTYPE_COUPON);
        m_ShopBuy = mData.m_lstGameObj[2];
        m_GridItem = mData.m_lstGameObj[5];
        m_ShopItem = mData.m_lstGameObj[6];
        m_Item = mData.m_lstGameObj[7];
        m_Money = mData.m_lstGameObj[8];
        m_BuyKeyBoard = mData.m_lstGameObj[9];
        m_BuyKeyBoardPref = mData.m_lstGameObj[10];
        m_BuyInputNum = mData.m_lstGameObj[11];
        m_LimitCount = mData.m_lstGameObj[13];
        m_LeftBuyCount = mData.m_lstGameObj[14].GetComponent<UILabel>();
        m_DescribeLabel = mData.m_lstGameObj[15].GetComponent<UILabel>();
        m_PayMoneyNum = mData.m_lstGameObj[16].GetComponent<UILabel>();
        m_MoneyTypeObj = mData.m_lstGameObj[17];
        m_MoneyTypeLabel = mData.m_lstGameObj[18].GetComponent<UILabel>();
        m_MoneyTypeSprite = mData.m_lstGameObj[19].GetComponent<UISprite>();
        m_DisplayItem = CheckAndAddComp<UIItemCtrl>(mData.m_lstGameObj[20]);
        m_DisplayItemName = mData.m_lstGameObj[21].GetComponent<UILabel>();
        m_ItemList = mData.m_lstGameObj[22];

        m_WarPetItem = CheckAndAddComp<CombatPetItemCtrl>(mData.m_lstGameObj[25]);

        // Two routes lead to each of the plus and minus handlers: a repeat-press trigger for held
        // buttons and a plain UIButton click.
        RepeatPressEventTrigger plusButton = CheckAndAddComp<RepeatPressEventTrigger>(mData.m_lstGameObj[23]);
        plusButton.onPress.AddListener(OnclickPlusButton);

        RepeatPressEventTrigger minusButton = CheckAndAddComp<RepeatPressEventTrigger>(mData.m_lstGameObj[24]);
        minusButton.onPress.AddListener(OnClickMinusButton);

        mData.m_lstUIButton[0].onClick.Add(new EventDelegate(this.BuyNumInputButton, mData.m_lstUIButton[0].gameObject));
        mData.m_lstUIButton[1].onClick.Add(new EventDelegate(OnclickPlusButton));
        mData.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickMinusButton));


        mData.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickBuyButton));

        m_MoreInfo = mData.m_lstUIButton[4];

        m_Tittle = mData.m_lstLabel[0];

        // Creates the helper node only once, however many times the grid is refilled.
        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        m_ShopJiFenItemBitNum = Utils.GetBitNumOfItemShowTypeList(3001);
        m_ShopDisplayCItemBitNum = Utils.GetBitNumOfItemShowTypeList(2602);

        // Registers the event handlers as the last step of setup.
        OnEnable();
    }

    /// <summary>
    /// Each registration here is paired with an unregistration of the same event and generic
    /// signature in OnDisable. Both lists must change together.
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
        CEventManager.Instance.RegisterEvent<int, int, int, int>(EEventType.Event_SetShopId, InitShopId);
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
        CEventManager.Instance.UnRegisterEvent<int, int, int, int>(EEventType.Event_SetShopId, InitShopId);
    }

    /// <summary>
    /// Handles Event_SetShopId. It checks the shop type, sets up the more-info button and the
    /// title, asks the server for that shop's goods and marks the JiFen tab as current.
    /// </summary>
    void InitShopId(int nId, int nStrId,int nMoreInfoTitleId,int nMoreInfoContentId)
    {
        // An id missing from the shop type table ends the call before any UI or request changes.
        FB_ShopType tFbType = FB_ShopTypeProvider.Instance.GetDataById(nId);
        if (tFbType == null)
        {
            return;
        }
        // 按钮初始化
        m_MoreInfo.onClick.Clear();
        // A -1 in either dictionary id hides the more-info button, and the ids saved earlier are
        // kept.
        if (nMoreInfoTitleId == -1 || nMoreInfoContentId == -1)
        {
            m_MoreInfo.gameObject.SetActive(false);
        }
        else
        {
            m_MoreInfo.gameObject.SetActive(true);
            m_MoreInfo.onClick.Add(new EventDelegate(MoreInfo));

            this.moreInfoTitleId = nMoreInfoTitleId;
            this.moreInfoContentId = nMoreInfoContentId;
        }

        // string标题
        string title = StrDictionary.GetClientDictionaryString(nStrId);
        m_Tittle.text = title;

        // 加载商品
        CG_RequestShopGoods request = new CG_RequestShopGoods();
        request.ShopId = tFbType.ID;
        NetworkSystem.Instance.SendMessage(request);

        ShopTabLogic.m_currentTabIndex = GameDefine_Globe.ShopPanelTabType.JiFenTab;
    }

    /// <summary>
    /// Saves a pending item for the next list reply to select. InitNormalInfo consumes it and
    /// clears it.
    /// </summary>
    void InitSwitchInfo(bool isStart,int itemId)
    {
        ExHaveStart = isStart;
        ExItemId = itemId;
    }

    /// <summary>
    /// Handles the goods list reply. It clears the selection state, fills in missing discounts,
    /// rebuilds the grid and then shows the money-type hint.
    /// </summary>
    void InitShopInfo(GC_RetShopGoods msg)
    {
        HaveClickedBuyItem = false;
        lastOpenClickItemId = -1;

        List<ShopGoodsInfo> itemList = new List<ShopGoodsInfo>();
        itemList.AddRange(msg.GoodsList);
        for (int i = 0; i < itemList.Count; i++)
        {
            // The total cost is price * Discount / 10, so the default of 10 means full price. For
            // example, a price of 300 stays 300, while a discount of 8 would give 240. The entries
            // are the message's own objects, so those objects are changed as well.
            if (itemList[i].DiscountSpecified == false)
            {
                itemList[i].Discount = 10;
            }
        }

        InitNormalInfo(itemList);

        // Runs after InitNormalInfo because the automatic selection there sets BuyItemMoneyType,
        // which this hint reads.
        SetExplainMoneyType();

        m_ItemList.SetActive(true);
    }

    //走正常的方式来实例化
    void InitNormalInfo(List<ShopGoodsInfo> itemList)
    {
        if (mListShopInfo.Count != 0)
        {
            mListShopInfo.Clear();
        }

        // Existing cells are hidden before the refill, so cells left over from a longer earlier
        // list do not stay visible.
        if (m_GridItem.transform.childCount != 0)
        {
            NGUITools.HideChildren(m_GridItem, itemRoot01);
        }

        mListShopInfo.AddRange(itemList);

        for (int i = 0; i < itemList.Count; ++i)
        {
            // The cell name holds the GoodsId, which OnClickNormalItem parses back. The hidden
            // ItemId label holds the item id that the ExItemId search compares.
            GameObject pref = NGUITools.GetChild(m_GridItem, itemRoot01, m_ShopItem);
            pref.name = itemList[i].GoodsId.ToString();
            pref.transform.Find("ItemId").GetComponent<UILabel>().text = itemList[i].ItemId.ToString();
            SetShopItemSoldOutSymble(pref, itemList[i].Count);

            // An id found in the common item table is shown with UIItemCtrl. Any other id is
            // treated as a war pet equip and shown with CombatPetItemCtrl.
            FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(itemList[i].ItemId);
            UILabel lableName = pref.transform.Find("LabelName").GetComponent<UILabel>();
            if (commonItem != null)
            {
                //显示CUIIten格子物品
                CItem item = new CItem();
                item.ItemId = itemList[i].ItemId;
                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(pref.transform.Find("SquareItemBig").gameObject);
                itemCtrl.gameObject.SetActive(true);

                pref.transform.Find("WarPetItem").gameObject.SetActive(false);
                itemCtrl.ChangeItem(item, m_ShopJiFenItemBitNum);
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                lableName.color = Utils.GetColorByString(null, true, item.GetQuality());

                // Owned is when an avatar unit exists for this item with a nonzero ExpireTime.
                // Only then is the m_JiHuo suffix added.
                if (commonItem.UseLogicId == 20) // 形象
                {
                    AvatarUnit avatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(commonItem.Id);
                    if (avatarUnit == null || avatarUnit.ExpireTime == 0)
                    {
                        lableName.text = commonItem.Name;
                    }
                    else
                    {
                        lableName.text = commonItem.Name + m_JiHuo;
                    }
                }
                else if (commonItem.UseLogicId == 36) // 坐骑
                {
                    if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(commonItem.UseParam))
                    {
                        lableName.text = commonItem.Name + m_JiHuo;
                    }
                    else
                    {
                        lableName.text = commonItem.Name;
                    }
                }
                else if (commonItem.UseLogicId == 24) // 翅膀
                {
                    // The wing is looked up by the item id rounded down to a multiple of 10. For
                    // example, 12345 becomes 12340.
                    if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(commonItem.Id / 10 * 10) != null)
                    {
                        lableName.text = commonItem.Name + m_JiHuo;
                    }
                    else
                    {
                        lableName.text = commonItem.Name;
                    }
                }
                else if(commonItem.UseLogicId == 56)//主动表情
                {
                    if(GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(commonItem.UseParam))
                    {
                        lableName.text = commonItem.Name + m_JiHuo;
                    }
                    else
                    {
                        lableName.text = commonItem.Name;
                    }
                }
                else
                {
                    lableName.text = commonItem.Name;
                }
            }
            else // 显示WarPetItem妖灵
            {
                FB_WarPetEquip warPetEquip = FB_WarPetEquipProvider.Instance.GetDataById(itemList[i].ItemId);
                if (warPetEquip != null)
                {
                    lableName.text = warPetEquip.Name;
                    lableName.color = Utils.GetColorByString(null, true, warPetEquip.Quality);
                }
                CombatPetItemCtrl ctrl = CheckAndAddComp<CombatPetItemCtrl>(pref.transform.Find("WarPetItem").gameObject);
                if (ctrl != null)
                {
                    ctrl.SetItem(itemList[i].ItemId, false);
                    ctrl.SetItemOnClick(itemList[i].ItemId);
                    ctrl.IsShowBtn(true);
                    ctrl.IsEquiped(false);
                    ctrl.SetSelectComponent(-1);
                    ctrl.SetEquipDoubleClick();
                    ctrl.gameObject.SetActive(true);

                    pref.transform.Find("SquareItemBig").gameObject.SetActive(false);
                }
            }
            pref.transform.Find("LabelMoney").GetComponent<UILabel>().text = itemList[i].Price.ToString();
            pref.transform.Find("MoneySprite").GetComponent<UISprite>().spriteName = (Utils.GetMoneyIcon((MONEYTYPE)itemList[i].MoneyType));
            pref.transform.Find("LabelMoney").GetComponent<UILabel>().text = itemList[i].Price.ToString();
            // When the player's VIP level is below the item's VipVisible, the price and icon are
            // swapped for a label with the required level.
            if (GameManager.gameManager.PlayerDataPool.VipLvl < itemList[i].VipVisible)
            {
                pref.transform.Find("VipVisible").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003105, itemList[i].VipVisible);
                
                pref.transform.Find("MoneySprite").gameObject.SetActive(false);
                pref.transform.Find("LabelMoney").gameObject.SetActive(false);
                pref.transform.Find("VipVisible").gameObject.SetActive(true);
            }
            else
            {
                pref.transform.Find("MoneySprite").gameObject.SetActive(true);
                pref.transform.Find("LabelMoney").gameObject.SetActive(true);
                pref.transform.Find("VipVisible").gameObject.SetActive(false);
            }

            UIEventListener.Get(pref).onClick = OnClickNormalItemEx;
        }
        // The grid is repositioned once, after every cell has been filled.
        m_GridItem.GetComponent<UIGrid>().Reposition();

        // Either the pending ExItemId cell is selected and scrolled to, or the first cell is
        // selected. If ExItemId matches no cell, nothing is selected and ExHaveStart stays set.
        if (ExHaveStart)
        {
            for (int i = 0; i < m_GridItem.transform.childCount; i++)
            {
                // Compares the item id stored in each cell's hidden ItemId label, not the GoodsId
                // in its name.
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
        else
        {
            if (m_GridItem.transform.childCount > 0)
            {
                GameObject go = m_GridItem.transform.GetChild(0).gameObject;
                OnClickNormalItem(go);
                HaveClickedBuyItem = true;
            }
        }

        SpringPanel.Begin(m_GridItem.transform.parent.gameObject, Vector3.zero, 10000f);
        m_GridItem.transform.parent.GetComponent<UIScrollView>().transform.localPosition = Vector3.zero;
        m_GridItem.transform.parent.GetComponent<UIPanel>().clipOffset = Vector3.zero;
    }

    /// <summary>
    /// Applies the same naming rules as InitNormalInfo to a single cell, so a purchase can add the
    /// m_JiHuo suffix. It changes the text but not the color.
    /// </summary>
    void UpdateShopItemName(GameObject pref, int ItemId)
    {
        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(ItemId);
        UILabel lableName = pref.transform.Find("LabelName").GetComponent<UILabel>();
        // An id outside the common item table takes the war pet equip name when one exists, or
        // keeps its old text.
        if (commonItem == null)
        {
            FB_WarPetEquip warPetEquip = FB_WarPetEquipProvider.Instance.GetDataById(ItemId);
            if (warPetEquip != null)
            {
                lableName.text = warPetEquip.Name;
            }
            return;
        }
        if (commonItem.UseLogicId == 20) // 形象
        {
            AvatarUnit avatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(ItemId);
            if (avatarUnit == null || avatarUnit.ExpireTime == 0)
            {
                lableName.text = commonItem.Name;
            }
            else
            {
                lableName.text = commonItem.Name + m_JiHuo;
            }
        }
        else if (commonItem.UseLogicId == 36) // 坐骑
        {
            if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(commonItem.UseParam))
            {
                lableName.text = commonItem.Name + m_JiHuo;
            }
            else
            {
                lableName.text = commonItem.Name;
            }
        }
        else if (commonItem.UseLogicId == 24) // 翅膀
        {
            if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(commonItem.Id / 10 * 10) != null)
            {
                lableName.text = commonItem.Name + m_JiHuo;
            }
            else
            {
                lableName.text = commonItem.Name;
            }
        }
        else if(commonItem.UseLogicId == 56)
        {
            if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(commonItem.UseParam))
            {
                lableName.text = commonItem.Name + m_JiHuo;
            }
            else
            {
                lableName.text = commonItem.Name;
            }
        }
        else
        {
            lableName.text = commonItem.Name;
        }
    }

    /// <summary>
    /// The hint appears only when the selected money type's value is above MONEYTYPE_DIAMOND. With
    /// nothing selected (-1), it is hidden.
    /// </summary>
    void SetExplainMoneyType()
    {
        if (BuyItemMoneyType > (int)MONEYTYPE.MONEYTYPE_DIAMOND)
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
    /// Picks the cell's markers from the remaining count. A count of -1, or above ShopCountLimit,
    /// shows neither marker; 0 shows SoldOut; 1 to 900000 shows LimitBuy.
    /// </summary>
    void SetShopItemSoldOutSymble(GameObject pref, int mLimitCount)
    {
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
    /// Scrolls the grid so the cell at nIndex is at the top, or springs it to the end when too few
    /// cells follow to fill the panel. Example: 20 cells of height 100 in a 600-high panel. Index 5
    /// leaves 1500 below, so the position becomes 500 and the clip offset -500. Index 17 leaves
    /// only 300, so the panel springs to 2000 - 600 plus the clip softness.
    /// </summary>
    void MoveScrollViewItem(int nIndex)
    {
        UIPanel panel = m_GridItem.transform.parent.GetComponent<UIPanel>();
        UIScrollView scrollView = m_GridItem.transform.parent.GetComponent<UIScrollView>();
        UIGrid grid = m_GridItem.transform.GetComponent<UIGrid>();

        int nItemCount = m_GridItem.transform.childCount;
        float fItemCount = nItemCount - nIndex;

        // When all cells fit inside the panel, no scrolling is needed.
        if (nItemCount * grid.cellHeight <= panel.height)
        {
            return;
        }
        if (fItemCount * grid.cellHeight < panel.height)
        {
            float s = nItemCount * grid.cellHeight - panel.height + panel.clipSoftness.y;
            SpringPanel.Begin(scrollView.gameObject, new Vector3(0, s, 0), 1000f);
            return;
        }

        scrollView.transform.localPosition = new Vector3(0, nIndex * grid.cellHeight, 0);
        panel.clipOffset = new Vector2(0, -nIndex * grid.cellHeight);
    }

    /// <summary>
    /// Shows a tip for refresh result codes 0 to 4. Any other code shows nothing.
    /// </summary>
    public void ShowRefreshResult(int result)
    {
        if (result == 0)
        {
            MessageTipManager.ShowTips(3200);
        }
        else if (result == 1)//成功
        {
            MessageTipManager.ShowTips(3109);
        }
        else if (result == 2)//元宝不足
        {
            MessageTipManager.ShowTips(3103);
        }
        else if (result == 3)//达到上限
        {
            MessageTipManager.ShowTips(3110);
        }
        else if (result == 4)//倒计时未结束
        {
            MessageTipManager.ShowTips(3111);
        }
    }

    /// <summary>
    /// Click handler for grid cells. It plays the click sound and then selects.
    /// </summary>
    public void OnClickNormalItemEx(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        OnClickNormalItem(go);
    }

    /// <summary>
    /// The first click on a cell selects it: the quantity is set to 1 (0 if sold out), the detail
    /// area is filled and the cost is drawn. Another click on the already selected cell adds one to
    /// the quantity, under the same limits as the plus button.
    /// </summary>
    public void OnClickNormalItem(GameObject go)
    {
        // The cell name must be a GoodsId written by InitNormalInfo, or int.Parse throws.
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

        if (shopInfo == null)
        {
            LogModule.ErrorLog("Error");
            return;
        }

        HaveClickedBuyItem = true;
        // Only a remaining count of 0 blocks buying. -1 (unlimited) and positive counts allow it.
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
            m_Item.gameObject.SetActive(true);
        if (!m_Money.gameObject.activeSelf)
            m_Money.gameObject.SetActive(true);
        FB_ShopItem fb_ShopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);

        // Compares with the id of the last cell selected through this method. A different id means
        // a new selection.
        if (lastOpenClickItemId != mBuyItemId)
        {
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
            // The placeholder panel is swapped for the item panel once, on the first selection
            // after the panel opens.
            if (m_ShopBuy.transform.Find("Default").transform.gameObject.activeSelf)
            {
                m_ShopBuy.transform.Find("Default").transform.gameObject.SetActive(false);
                m_ShopBuy.transform.Find("Item").transform.gameObject.SetActive(true);
            }

            //显示兑换物品
            FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(shopInfo.ItemId);
            // An ItemDesc of "-1" means the description comes from the item's or war pet equip's
            // own Tips text.
            string strDescribe = fb_ShopItem.ItemDesc;
            if (item != null) // 物品
            {
                CItem tmpItem = new CItem();
                tmpItem.ItemId = shopInfo.ItemId;
                m_DisplayItem.ChangeItem(tmpItem, m_ShopDisplayCItemBitNum);
                m_DisplayItem.gameObject.SetActive(true);
                m_WarPetItem.gameObject.SetActive(false);
                m_DisplayItemName.color = Utils.GetColorByString(null, true, tmpItem.GetQuality());
                // Uses the same ownership tests as the grid names to decide whether to add m_JiHuo
                // to the detail name.
                if (item.UseLogicId == 20) // 形象
                {
                    AvatarUnit avatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(item.Id);
                    if (avatarUnit == null || avatarUnit.ExpireTime == 0)
                    {
                        m_DisplayItemName.text = item.Name;
                    }
                    else
                    {
                        m_DisplayItemName.text = item.Name + m_JiHuo;
                    }
                }
                else if (item.UseLogicId == 36) // 坐骑
                {
                    if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(item.UseParam))
                    {
                        m_DisplayItemName.text = item.Name + m_JiHuo;
                    }
                    else
                    {
                        m_DisplayItemName.text = item.Name;
                    }
                }
                else if (item.UseLogicId == 24) // 翅膀
                {
                    if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(item.Id / 10 * 10) != null)
                    {
                        m_DisplayItemName.text = item.Name + m_JiHuo;
                    }
                    else
                    {
                        m_DisplayItemName.text = item.Name;
                    }
                }

                else if (item.UseLogicId == 56)//主动表情
                {
                    if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(item.UseParam))
                    {
                        m_DisplayItemName.text = item.Name + m_JiHuo;
                    }
                    else
                    {
                        m_DisplayItemName.text = item.Name;
                    }
                }

                else
                {
                    m_DisplayItemName.text = item.Name;
                }

          

                if (strDescribe == "-1")
                {
                    strDescribe = item.Tips;
                }
            }
            else // 妖灵
            {
                FB_WarPetEquip warPetEquip = FB_WarPetEquipProvider.Instance.GetDataById(shopInfo.ItemId);
                if (warPetEquip != null)
                {
                    m_DisplayItemName.text = warPetEquip.Name;
                    if (strDescribe == "-1")
                    {
                        strDescribe = warPetEquip.Tips;
                    }
                    m_DisplayItemName.color = Utils.GetColorByString(null, true, warPetEquip.Quality);
                }
                m_DisplayItem.gameObject.SetActive(false);
                m_WarPetItem.gameObject.SetActive(true);
                m_WarPetItem.SetItem(shopInfo.ItemId);
            }

            // 描述内容
            m_DescribeLabel.text = GetPopItemSummaryContent(strDescribe);
            // 物品数量
            m_PayMoneyNum.text = PayItemNum.ToString();

         
            // SetMoneyLabel must run on every new selection because it computes OnePayGold, which
            // SetMoneyLabelEasy reuses on each later quantity change.
            SetLeftCount(fb_ShopItem);

            SetMoneyLabel();

            // Stored only on the new-selection path, so the next click on this cell takes the
            // increment path.
            lastOpenClickItem = curOpenClickItem;
            lastOpenClickItemId = mBuyItemId;
        }
        else
        {
            // Repeat click on the selected cell. The checks match OnclickPlusButton, and the
            // quantity label is written here as well.
            if (!HaveClickedBuyItem)
            {
                return;
            }

            if (!HaveEnoughItemToBuy)
            {
                MessageTipManager.ShowTips(3102);
                return;
            }

            if (PayItemNum >= fb_ShopItem.BuyLimitOnce)
            {
                MessageTipManager.ShowTips(3118, fb_ShopItem.BuyLimitOnce);
                return;
            }

            // Adds one when stock is unlimited or the quantity is still below the remaining count.
            // For example, with 3 remaining and a quantity of 3, the click does nothing.
            if ((LimitCountNum == -1) || ((LimitCountNum > 0) && (PayItemNum < LimitCountNum)))
            {
                PayItemNum++;
                m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();

                SetMoneyLabelEasy();
            }
        }
    }

    /// <summary>
    /// Shows "remaining/limit" only for a limited, not sold-out item whose remaining count does not
    /// exceed the table LimitValue. For example, 3 remaining of 5 gives "[FBFFFF]3/[B8D7FF]5" with
    /// NGUI color tags. Counts of 0 and -1, or counts above LimitValue, hide the row.
    /// </summary>
    void SetLeftCount(FB_ShopItem shopItem)
    {
        if (LimitCountNum == 0 || LimitCountNum == -1 || LimitCountNum > shopItem.LimitValue)
        {
            m_LimitCount.SetActive(false);
            return;
        }

        m_LimitCount.SetActive(true);

        // A pooled StringBuilder, which is recycled as soon as the text has been taken from it.
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("[FBFFFF]");
        sb.Append(LimitCountNum);
        sb.Append("/[B8D7FF]");
        sb.Append(shopItem.LimitValue);
        string leftCountText = sb.ToString();
        MyStrBuilder.Recycle(sb);

        m_LeftBuyCount.text = leftCountText;
    }

    /// <summary>
    /// Computes the discounted unit price, then draws the total and the owned balance for the
    /// selected money type. Integer division rounds down: a price of 95 at discount 8 gives 760 /
    /// 10 = 76 per unit.
    /// </summary>
    void SetMoneyLabel()
    {
        OnePayGold = shopInfo.Price * shopInfo.Discount / 10;
        string color = null;

        long haveMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(BuyItemMoneyType);

        // The int total is compared with the long balance. When the total is higher, it is drawn
        // with the alternate color tag and buying is blocked.
        if (OnePayGold * PayItemNum > haveMoney)
        {
            HaveEnoughMoney1 = false;
            color = "[FF5D6B]";
        }
        else
        {
            HaveEnoughMoney1 = true;
            color = "[FBFFFF]";
        }

        m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = color + (OnePayGold * PayItemNum).ToString();
        m_Money.transform.Find("NeedGold/GoldIcon").GetComponent<UISprite>().spriteName = (Utils.GetMoneyIcon((MONEYTYPE)BuyItemMoneyType));
        m_Money.transform.Find("NeedGold/GoldIcon").gameObject.SetActive(true);

        SetBuyMoneyByType(BuyItemMoneyType);
    }

    /// <summary>
    /// Redraws the quantity and the total after a quantity change, using the OnePayGold saved by
    /// the last SetMoneyLabel. It does not recompute the price.
    /// </summary>
    void SetMoneyLabelEasy()
    {
        m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
        string color = null;
        if (OnePayGold * PayItemNum > GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(BuyItemMoneyType))
        {
            color = "[FF5D6B]";
            HaveEnoughMoney1 = false;
        }
        else
        {
            color = "[FBFFFF]";
            HaveEnoughMoney1 = true;
        }
        m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = color + (OnePayGold * PayItemNum).ToString();

    }

    /// <summary>
    /// Adds one to the quantity. It does nothing without a selection, shows tip 3102 when sold out,
    /// and shows tip 3118 at the per-purchase cap.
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

        FB_ShopItem fb_ShopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);

        if (PayItemNum >= fb_ShopItem.BuyLimitOnce)
        {
            MessageTipManager.ShowTips(3118, fb_ShopItem.BuyLimitOnce);
            return;
        }

        // An unlimited item (-1) is bounded only by BuyLimitOnce. A limited item also stops at its
        // remaining count.
        if ((LimitCountNum == -1) || ((LimitCountNum > 0) && (PayItemNum < LimitCountNum)))
        {
            PayItemNum++;
            SetMoneyLabelEasy();
        }
    }

    /// <summary>
    /// Lowers the quantity by one, but not below 1. A sold-out selection with quantity 0 stays at
    /// 0.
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

        if (PayItemNum > 1)
        {
            PayItemNum--;
            SetMoneyLabelEasy();
        }
    }

    /// <summary>
    /// Opens the numeric keyboard, creating it under m_BuyKeyBoard on first use. Marking it
    /// Type_Shop lets the keyboard handlers ignore events from keyboards of other types.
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
            mbuyKeyBoard = NGUITools.AddChild(m_BuyKeyBoard, m_BuyKeyBoardPref, false);
            ShopKeyBoardUI keyBoardUIJiFen = CheckAndAddComp<ShopKeyBoardUI>(mbuyKeyBoard);
            keyBoardUIJiFen.keyBoardType = EKeyBoardType.Type_Shop;
        }
        else
        {
            mbuyKeyBoard.SetActive(true);
        }
    }

    /// <summary>
    /// Appends the pressed digit to the typed number and clamps the result. For example, "1" and
    /// then 2 gives 12; with BuyLimitOnce 20, a further 5 gives 125, which is clamped to 20. A
    /// result of 0 becomes 1. The clamped value is stored as the new typed text, so the next digit
    /// is appended to it.
    /// </summary>
    public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_Shop)
            return;
        string keyText = clickedKeyNum.ToString();
        string strKeyBoardNum = mbuyNumInput + keyText;
        if (int.Parse(strKeyBoardNum) == 0)
        {
            strKeyBoardNum = "1";
        }
        int buyCount = int.Parse(strKeyBoardNum);

        FB_ShopItem fb_ShopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);

        if (buyCount <= fb_ShopItem.BuyLimitOnce) //最多买商品自身配置的上限个
        {
            PayItemNum = buyCount;
        }
        else
        {
            PayItemNum = fb_ShopItem.BuyLimitOnce;
        }

        // After the per-purchase cap, the quantity is also limited to the remaining count, unless
        // stock is unlimited.
        if (LimitCountNum != -1 && PayItemNum > (int)LimitCountNum)
        {
            PayItemNum = (int)LimitCountNum;
        }

        SetMoneyLabelEasy();
        mbuyNumInput = PayItemNum.ToString();
    }

    /// <summary>
    /// Backspace: reads the shown quantity and removes its last digit by integer division. For
    /// example, 125 becomes 12. When only one digit was left, the quantity becomes 1 and the typed
    /// text is cleared so the next digit starts a new number. The result is then clamped to
    /// BuyLimitOnce.
    /// </summary>
    public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_Shop)
            return;
        string strNum = m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text;
        strNum = (int.Parse(strNum) / 10).ToString();

        if (int.Parse(strNum) == 0)
        {
            strNum = "1";
            mbuyNumInput = null;
        }

        int buyCount = int.Parse(strNum);

        FB_ShopItem fb_ShopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);

        if (buyCount <= fb_ShopItem.BuyLimitOnce) //最多买商品自身配置的上限个
        {
            PayItemNum = buyCount;
        }
        else
        {
            PayItemNum = fb_ShopItem.BuyLimitOnce;
        }

        SetMoneyLabelEasy();
        if (mbuyNumInput != null)
        {
            mbuyNumInput = PayItemNum.ToString();
        }
    }

    /// <summary>
    /// Hides the keyboard and clears the typed text, so the next keyboard session starts empty.
    /// </summary>
    public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_Shop)
            return;
        if (mbuyKeyBoard != null)
        {
            mbuyKeyBoard.SetActive(false);
        }

        mbuyNumInput = null;
    }

    /// <summary>
    /// Callback from the confirmation box. It stores the box's bool in IsAvaterShop and sends the
    /// purchase request. While IsAvaterShop is true, OnClickBuyButton sends requests for already
    /// owned items without asking again.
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
    /// Checks, in order, that an item is selected, that stock is left, that the VIP level is high
    /// enough and that the player has enough money. It then either sends CG_ShopBuy_Ask directly or
    /// asks for confirmation first when the player already has the item.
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
            FB_ShopItem fbShopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
            FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(fbShopItem.ItemID);
            // Becomes true when the avatar, mount, wing or emote from this item is already owned,
            // using the same tests as the name suffix, and IsAvaterShop is false.
            bool bOpObj = false;
            if (commonItem != null)
            {
                if (commonItem.UseLogicId == 20 && !GameManager.gameManager.PlayerDataPool.IsAvaterShop)
                {
                    AvatarUnit avatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(commonItem.Id);
                    if (avatarUnit == null || avatarUnit.ExpireTime == 0)
                    {
                        bOpObj = false;
                    }
                    else
                    {
                        bOpObj = true;
                    }
                }
                else if (commonItem.UseLogicId == 36)
                {
                    if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(commonItem.UseParam) && !GameManager.gameManager.PlayerDataPool.IsAvaterShop)
                    {
                        bOpObj = true;
                    }
                }
                else if (commonItem.UseLogicId == 24 && GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(commonItem.Id / 10 * 10) != null && !GameManager.gameManager.PlayerDataPool.IsAvaterShop)
                {
                    bOpObj = true;
                }

                else if (commonItem.UseLogicId == 56 && GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(commonItem.UseParam) && !GameManager.gameManager.PlayerDataPool.IsAvaterShop)
                {
                    bOpObj = true;
                }
            }

            if (bOpObj== false)
            {
                CG_ShopBuy_Ask msg = new CG_ShopBuy_Ask();
                msg.shopItemId = mBuyItemId;
                msg.shopItemNum = PayItemNum;
                NetworkSystem.Instance.SendMessage(msg);
                return;
			}

            // Opens an OK/Cancel box with these dictionary strings and passes SrueOpen as its
            // callback, so the request is sent from there.
            string strContent = StrDictionary.GetClientDictionaryString(3120);
            string strCancelContent = StrDictionary.GetClientDictionaryString(3121);
            MessageBoxLogic.OpenOptionOkCancelBox(strContent,null, SrueOpen,null,strCancelContent);

        }
        else
        {
            // Not enough money: shows a tip chosen by the selected money type. Money types not
            // listed here show no tip.
            if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_DIAMOND)
            {
                MessageTipManager.ShowTips(3104);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_GOLD)
            {
                MessageTipManager.ShowTips(3104);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_COUPON)
            {
                MessageTipManager.ShowTips(3103);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_BLACK_CRYSTAL)
            {
                MessageTipManager.ShowTips(3116);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_GANG_CONTRIBUTION)
            {
                MessageTipManager.ShowTips(3125);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_PEAK_JiFen)
            {
                MessageTipManager.ShowTips(3126);
            }
            else if(BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_COUPON2)
            {
                MessageTipManager.ShowTips(3127);
            }
            else if(BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_AVALONTOKEN)
            {
                MessageTipManager.ShowTips(11351);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_ALLIANCESORCERYCOIN)
            {
                MessageTipManager.ShowTips(25723);
            }
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_DEPARTUREPOINTS)
            {
                MessageTipManager.ShowTips(1160076);
            }
				
			else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_SWITCH_EUMORPOINT)
			{
				MessageTipManager.ShowTips(2003103,Utils.GetMoneyName(MONEYTYPE.MONEYTYPE_SWITCH_EUMORPOINT));
			}
			else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_SWITCH_ALLIANCEPARTYCADEAUCOIN)
			{
				MessageTipManager.ShowTips(2003103,Utils.GetMoneyName(MONEYTYPE.MONEYTYPE_SWITCH_ALLIANCEPARTYCADEAUCOIN));
			}
			else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_SWITCH_WORLDCUPPOINT)
			{
				MessageTipManager.ShowTips(2003103,Utils.GetMoneyName(MONEYTYPE.MONEYTYPE_SWITCH_WORLDCUPPOINT));
			}
			else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_SWITCH_BILIBILICOIN)
			{
				MessageTipManager.ShowTips(2003103,Utils.GetMoneyName(MONEYTYPE.MONEYTYPE_SWITCH_BILIBILICOIN));
			}
			else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_SWITCH_LOVELETTER)
			{
				MessageTipManager.ShowTips(2003103,Utils.GetMoneyName(MONEYTYPE.MONEYTYPE_SWITCH_LOVELETTER));
			}
			else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_SWITCH_SEASONCOIN)
			{
				MessageTipManager.ShowTips(2003103,Utils.GetMoneyName(MONEYTYPE.MONEYTYPE_SWITCH_SEASONCOIN));
			}
            else if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_AVALONTOKENRECEIVE)
            {
                MessageTipManager.ShowTips(650108);
            }
        }
    }

    private string GetMoneyTypeName(int moneyType)
    {
        return Utils.GetMoneyName((Shark.MONEYTYPE)moneyType);
    }

    /// <summary>
    /// Handles the purchase reply. It is ignored while the panel is inactive. On failure it maps
    /// the error code to a tip. On success, num becomes the new remaining count, and the selected
    /// cell, the cached entry, the description, the quantity and the remaining-count row are all
    /// updated.
    /// </summary>
    public void ShowBoughtItem(bool mSucc, int bResult, int id, int num)
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }
        if (mSucc == false)
        {
            if (bResult == (int)ShopErrorCode.SHOPERRORCODE_GOLD_NOT_ENOUGH)
            {
                if (BuyItemMoneyType == (int)MONEYTYPE.MONEYTYPE_COUPON)
                {
                    MessageTipManager.ShowTips(3103);
                }
                else
                {
                    MessageTipManager.ShowTips(2003103, GetMoneyTypeName(BuyItemMoneyType));
                }
            }
            else if (bResult == (int)ShopErrorCode.SHOPERRORCODE_NOT_SELL_ITEM)
            {
                MessageTipManager.ShowTips(11636);
            }
            else if (bResult == (int)ShopErrorCode.SHOPERRORCODE_BUY_BINDGOLD_FIRST)
            {
                MessageTipManager.ShowTips(3115);
            }
        }
        else
        {
            MessageTipManager.ShowTips(3117);

            // The result goes to curOpenClickItem and mBuyItemId, the current selection, while id
            // is used only for the FB_ShopItem lookup.
            LimitCountNum = num;
            SetShopItemSoldOutSymble(curOpenClickItem, LimitCountNum);

            FB_ShopItem fb_ShopItem = FB_ShopItemProvider.Instance.GetDataById(id);

            UpdateShopItemName(curOpenClickItem, fb_ShopItem.ItemID);

            FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(fb_ShopItem.ItemID);
            string strDescribe = fb_ShopItem.ItemDesc;
            if (item != null) // 物品
            {
                if (strDescribe == "-1")
                {
                    strDescribe = item.Tips;
                }
            }
            else // 妖灵
            {
                FB_WarPetEquip warPetEquip = FB_WarPetEquipProvider.Instance.GetDataById(fb_ShopItem.ItemID);
                if (warPetEquip != null)
                {
                    if (strDescribe == "-1")
                    {
                        strDescribe = warPetEquip.Tips;
                    }
                }
            }

            // Saving the new count in the cached entry keeps a later reselection of this cell
            // showing the right stock.
            for (int i = 0; i < mListShopInfo.Count; i++)
            {
                if (mListShopInfo[i].GoodsId == mBuyItemId)
                {
                    mListShopInfo[i].Count = LimitCountNum;
                    break;
                }
            }

            m_Item.transform.Find("Describe/LabelDescribe/LabelDescribe").GetComponent<UILabel>().text = GetPopItemSummaryContent(strDescribe);

            // Lowers the quantity to the new remaining count. For example, a quantity of 5 with 2
            // left becomes 2. With 0 left it becomes 0, and buying is blocked.
            if (LimitCountNum != -1 && LimitCountNum < PayItemNum)
            {
                PayItemNum = LimitCountNum;
                HaveEnoughItemToBuy = (LimitCountNum == 0) ? false : true;
                m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
            }

            SetMoneyLabelEasy();

            SetLeftCount(fb_ShopItem);

        }
    }

    /// <summary>
    /// Turns both "#r" markers and literal backslash-n pairs in table text into real newlines.
    /// </summary>
    string GetPopItemSummaryContent(string itemDesc)
    {
        return itemDesc.Replace("#r", ("\n")).Replace("\\n", ("\n"));
    }

    //队伍币等额外金钱刷新
    void SetBuyMoneyLabelByType(int type)
    {
        // The cost and balance are redrawn only when a selection exists and the changed currency
        // is the one it uses.
        if (HaveClickedBuyItem)
        {
            if (type != BuyItemMoneyType)
            {
                return;
            }
            SetMoneyLabelEasy();
            SetBuyMoneyByType(type);
        }
    }

    /// <summary>
    /// Shows the player's current balance and icon for the given money type in the HaveGold row.
    /// </summary>
    void SetBuyMoneyByType(int type)
    {
        long haveMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(type);
        m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = haveMoney.ToString();
        m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = (Utils.GetMoneyIcon((MONEYTYPE)type));
        m_Money.transform.Find("HaveGold/GoldIcon").gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens the help popup with the title and content saved by InitShopId, turning literal
    /// backslash-n pairs into newlines.
    /// </summary>
    void MoreInfo()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        string sInfoTitle = StrDictionary.GetClientDictionaryString(moreInfoTitleId);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(moreInfoContentId).Replace("\\n", "\n"), sInfoTitle);
    }
}
