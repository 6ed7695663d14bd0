/*
 * Runs a points-shop panel: it fills a grid of shop categories from a shop-class table, asks the
 * server for each category's goods, and shows the returned goods so the player can pick one,
 * choose a quantity and send a buy request. Control passes from a category click
 * (CG_RequestShopGoods) to the Event_ShopCheng reply in InitShopInfo, which rebuilds the goods
 * grid and selects a good through OnClickNormalItem. Plus, minus, keypad and buy handlers then
 * share the selected good's state: shopInfo, mBuyItemId, LimitCountNum, PayItemNum, OnePayGold,
 * BuyItemMoneyType and HaveEnoughMoney1. Server replies for buying, refreshing and balance changes
 * arrive as CEventManager events and update that same state and the labels. OnExShopBuy and
 * OnExShopOpen open the panel on a given category, and OnExShopBuy also picks a good once the
 * goods list arrives.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.Global;
using Games.GlobeDefine;

public class ShopJiFenOnlyPanel : ComponentBase
{
    /// <summary>
    /// Stock counts above this value are treated as unlimited by SetShopItemSoldOutSymble and by
    /// the keypad clamp in GetBuyKeyBoardNum.
    /// </summary>
    const int ShopCountLimit = 900000;

    /// <summary>
    /// Highest quantity the player can choose when a good has no stock limit (Count of -1).
    /// </summary>
    const int ShopKeyBoardMaxNum = 99;

    /// <summary>
    /// Indexed by the table's atlas number minus one; SetNormalItemDetail falls back to index 0
    /// when the result is out of range.
    /// </summary>
    public UIAtlas[] m_Atlas;

    public GameObject m_ShopBuy;
    /// <summary>
    /// Category button that is currently highlighted; OnClickShopTypeBtn ignores a second click on
    /// it, so the same goods are not requested twice.
    /// </summary>
    GameObject mLastClickedBtn;

    public GameObject m_GridType;
    public GameObject m_ShopType;
    /// <summary>
    /// itemRoot01 is passed with the category grid and itemRoot02 with the goods grid to
    /// NGUITools.HideChildren and NGUITools.GetChild; Awake creates both before anything is built.
    /// </summary>
    GameObject itemRoot01 = null;
    GameObject itemRoot02 = null;
    public GameObject m_GridItem;
    public GameObject m_ShopItem;
    public GameObject m_Item;
    public GameObject m_Default;
    public GameObject m_Money;
    public GameObject m_BuyKeyBoard;
    public GameObject m_BuyKeyBoardPref;
    private GameObject mbuyKeyBoard;

    public GameObject m_BuyInputNum;

    public GameObject m_ShopRefresh;

    public GameObject m_MoneyTypeExplain;
    /// <summary>
    /// Unit price after discount, set only by SetMoneyLabel and reused by SetMoneyLabelEasy;
    /// PayItemNum is the chosen quantity.
    /// </summary>
    int OnePayGold = 0;
    int PayItemNum = 0;
    /// <summary>
    /// Parsed from the clicked category button's name, which LoadTypeBtnPre sets to the shop type
    /// id; it is sent in goods and refresh requests.
    /// </summary>
    int mShopTypeId = 0;
    /// <summary>
    /// Recomputed on every price label update; OnClickBuyButton sends the buy request only while
    /// this is true.
    /// </summary>
    bool HaveEnoughMoney1 = false;

    /// <summary>
    /// Goods of the current category after any filtering, searched by GoodsId whenever a good is
    /// selected or a purchase result comes back.
    /// </summary>
    List<ShopGoodsInfo> mListShopInfo = new List<ShopGoodsInfo>();
    ShopGoodsInfo shopInfo;
    int mBuyItemId = 0;
    /// <summary>
    /// -1 until a good is selected. LimitCountNum starts at -2; after a selection, -1 means
    /// unlimited stock and 0 means sold out.
    /// </summary>
    int BuyItemMoneyType = -1;
    int LimitCountNum = -2;


    /// <summary>
    /// Goods ids carry their shop type in the millions: for example, GoodsId 37000005 / 1000000
    /// gives type 37.
    /// </summary>
    private const int SHOP_TYPE_MOD = 1000000;

    /// <summary>
    /// Goods cell that was selected last; a repeat click on it raises the quantity instead of
    /// reselecting.
    /// </summary>
    GameObject lastOpenClickTypeButton3;

    bool OpenType1Click = false;
    bool HaveClickedBuyItem = false;
    bool HaveEnoughItemToBuy = false;

    PlayerData.MONEY m_money;
    int m_bindMoney = 0;
    int m_UnbindMoney = 0;
    int m_yuanbaoMoney = 0;
    int m_arenaMoney = 0;
    int m_cardScoreMoney = 0;
    FB_ShopType shoptype;

    /// <summary>
    /// Set by OnExShopBuy so that the next goods list selects ExItemId instead of the first good.
    /// </summary>
    bool ExHaveStart = false;


    /// <summary>
    /// Lets Start build the default category list; the external open handlers clear it.
    /// </summary>
    bool HaveStart = true;
    public GameObject m_NormalShopBuy;
    /// <summary>
    /// Digits typed on the quantity keypad so far; null means the next key starts a new number.
    /// </summary>
    private string mbuyNumInput;
    int ExItemId = -1;
    /// <summary>
    /// Caches the money data and creates both pool roots first, because Init (called from Start)
    /// uses itemRoot01. It then runs Start and OnEnable directly.
    /// </summary>
    public override void Awake()
    {

        m_money = GameManager.gameManager.PlayerDataPool.Money;
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
        Start();
        OnEnable();
    }
    /// <summary>
    /// Each registration uses the same delegate that OnDisable unregisters, so handlers do not pile
    /// up across enable/disable cycles.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<ShopGoodsInfo>>(EEventType.Event_ShopCheng, InitShopInfo);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ExShopBuyTab, OnExShopBuy);
        CEventManager.Instance.RegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChangeShopMoney, SetBuyMoneyLabelByType);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_ExShopOpenTab, OnExShopOpen);

        CEventManager.Instance.RegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<ShopGoodsInfo>>(EEventType.Event_ShopCheng, InitShopInfo);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ExShopBuyTab, OnExShopBuy);
        CEventManager.Instance.UnRegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChangeShopMoney, SetBuyMoneyLabelByType);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_ExShopOpenTab, OnExShopOpen);

        CEventManager.Instance.UnRegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
    }
    /// <summary>
    /// Init adds one to its argument, so this builds the buttons of shop class 3 and then selects
    /// the first category. This needs at least one category button to exist after Init.
    /// </summary>
    void Start()
    {
        if (HaveStart)
        {
            Init(2, true);
            OnClickShopTypeBtn(m_GridType.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Order matters: the highlight and mShopTypeId are set before the request is sent, so the
    /// request carries the new id.
    /// </summary>
    public void OnClickShopTypeBtn(GameObject go)
    {
        if (mLastClickedBtn == go)
        {
            return;
        }

        SetClickedShopTypeBtn(go);
        SendRequestShopItemsMsg();
        mLastClickedBtn = go;

    }
    /// <summary>
    /// int.Parse throws if the button name is not numeric; names come from LoadTypeBtnPre.
    /// </summary>
    void SetClickedShopTypeBtn(GameObject go)
    {
        if (mLastClickedBtn != null)
        {
            mLastClickedBtn.transform.Find("Hover").gameObject.SetActive(false);
        }

        go.transform.Find("Hover").gameObject.SetActive(true);
        mShopTypeId = int.Parse(go.name);
    }
    /// <summary>
    /// Only sends the request; the goods come back later through Event_ShopCheng to InitShopInfo.
    /// </summary>
    void SendRequestShopItemsMsg()
    {
        CG_RequestShopGoods msg = new CG_RequestShopGoods();
        msg.ShopId = mShopTypeId;
        NetworkSystem.Instance.SendMessage(msg);
        return;
    }


    void Close()
    {
        UIManager.CloseUI(UIInfo.ShopTypeCountPanel, true, false, AddSopThreePanelEvent);
    }

    /// <summary>
    /// Fires a red-point check and closes both money tabs that OnClickPlusMoneyBtn may have opened,
    /// then closes this panel.
    /// </summary>
    public void CloseBtnOnClick()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        UIManager.CloseUI(UIInfo.UnBindMoneyTab, true);
        UIManager.CloseUI(UIInfo.BindMoneyTab, true);
        Close();
    }

    /// <summary>
    /// Close callback: if another panel is waiting in the tip layer, it is shown again and told to
    /// return.
    /// </summary>
    void AddSopThreePanelEvent(bool mSucc, params object[] mPram)
    {
        if (UIManager.Instance().HaveSopThreeTipPanel)
        {
            UIManager.Instance().CloseOrOpenTipUI(true);
            CEventManager.Instance.FireEvent(EEventType.Event_GodEquipShopBackToSopThree);
        }
    }

    /// <summary>
    /// The argument packs an item id and a get-path index as id*10+index; for example, 123457 gives
    /// item 12345 and index 7. Param 5 of the path entry, when not -1, replaces the item to select,
    /// and param 4 is the shop type id. Type 6 loads class 5 and any other type loads class 3.
    /// After the category click, ExHaveStart makes InitShopInfo select ExItemId. Nothing happens if
    /// the item id is not in the table, and pathId stays 0 when the path info is missing.
    /// </summary>
    void OnExShopBuy(int itemId)
    {
        ExItemId = itemId / 10;
        int mshopBaseId = 0;
        int pathId = 0;
        FB_CommonItem mCommonItem = FB_CommonItemProvider.Instance.GetDataById(itemId / 10);
        if (mCommonItem != null)
        {
            FB_GetPathInfo mPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(mCommonItem.GetPathID);
            if (mPathInfo != null)
            {
                pathId = mPathInfo.GetGetPathInfoIDList(itemId % 10);
            }
            FB_GetPathBase mGetPathBase = FB_GetPathBaseProvider.Instance.GetDataById(pathId);
            if (mGetPathBase == null)
            {
                LogModule.ErrorLog("get pathBase error");
                return;
            }
            if (mGetPathBase.GetParamList(5) != -1)
            {
                ExItemId = mGetPathBase.GetParamList(5);
            }
            mshopBaseId = mGetPathBase.GetParamList(4);
            if (mshopBaseId != 6)
            {
                Init(2, true);
            }
            else
            {
                Init(4, true);
            }
            Transform mshopType1GridId = m_GridType.transform.Find(mshopBaseId.ToString());
            if (mshopType1GridId != null)
            {
                OnClickShopTypeBtn(mshopType1GridId.gameObject);
                // Category ids are turned into a row index by subtracting 5, so type 8 scrolls to
                // row 3.
                MoveScrollView(mshopBaseId - 5);
            }
            else
            {
                LogModule.ErrorLog("error");
                return;
            }
            HaveStart = false;
            ExHaveStart = true;
        }
    }
    /// <summary>
    /// Same category opening as OnExShopBuy but without choosing a good, so the goods list selects
    /// its first entry.
    /// </summary>
    void OnExShopOpen(int shopClass, int mshopBaseId)
    {
        if (mshopBaseId != 6)
        {
            Init(2, true);
        }
        else
        {
            Init(4, true);
        }
        int mshopType = mshopBaseId;
        Transform mshopType1Transform = m_GridType.transform.Find(mshopType.ToString());
        GameObject mshopType1 = mshopType1Transform != null ? mshopType1Transform.gameObject : null;
        if (mshopType1 != null)
        {
            OnClickShopTypeBtn(mshopType1);
            MoveScrollView(mshopType - 5);
        }
        else
        {
            LogModule.ErrorLog("error");
            return;
        }
        HaveStart = false;
    }

    /// <summary>
    /// Scrolls the category list so that row nIndex is visible. Nothing happens when all rows fit.
    /// If the rows from nIndex to the end are shorter than the panel, it springs to the bottom
    /// instead of leaving empty space. For example, with 10 rows, cellHeight 80 and height 400,
    /// nIndex 8 leaves 160 &lt; 400, so it springs to y = 800 - 400 + clipSoftness.y.
    /// </summary>
    void MoveScrollView(int nIndex)
    {
        UIPanel panle = m_GridType.transform.parent.GetComponent<UIPanel>();
        UIScrollView scrollview = m_GridType.transform.parent.GetComponent<UIScrollView>();
        UIGrid grid = m_GridType.transform.GetComponent<UIGrid>();
        int count = m_GridType.transform.childCount;

        if (count * grid.cellHeight <= panle.height)
        {
            return;
        }

        if ((count - nIndex) * grid.cellHeight < panle.height)
        {
            float y = count * grid.cellHeight - panle.height + panle.clipSoftness.y;
            SpringPanel.Begin(scrollview.gameObject, new Vector3(0, y, 0), 1000);
        }
        else
        {
            // The position moves up by nIndex rows and the clip offset moves down by the same
            // amount, so the visible window lands on row nIndex.
            scrollview.transform.localPosition = new Vector3(0, nIndex * grid.cellHeight, 0);
            panle.clipOffset = new Vector2(0, -(nIndex * grid.cellHeight));
        }
    }

    string GetMoneyIconName(int type)
    {
        return Utils.GetMoneyIcon((MONEYTYPE)type);
    }

    /// <summary>
    /// Opens a top-up tab only for money types 0 and 2; it does nothing when no good is selected
    /// (-1), for type 1, or for any other type.
    /// </summary>
    public void OnClickPlusMoneyBtn()
    {
        if (BuyItemMoneyType == -1 || BuyItemMoneyType == 1)
        {
            return;
        }
        switch (BuyItemMoneyType)
        {
            case 0:
                UIManager.ShowUI(UIInfo.UnBindMoneyTab);
                break;
            case 2:
                UIManager.ShowUI(UIInfo.BindMoneyTab);
                break;
        }
    }

    /// <summary>
    /// Balance of the given type minus the current total cost; a negative result is the shortfall.
    /// </summary>
    public long GetLostMoneyByType(int moneyType)
    {
        return GetBuyMoneyByType(moneyType) - (OnePayGold * PayItemNum);
    }

    public int GetLostBaseMoneyType()
    {
        if (BuyItemMoneyType == -1)
        {
            return -1;
        }
        return BuyItemMoneyType;
    }

    /// <summary>
    /// shopType is turned into a shop-class id by adding one. Old category buttons are hidden
    /// first, then one button is made for each type id until the -1 end marker or the list length.
    /// Values below 1 do nothing.
    /// </summary>
    void Init(int shopType, bool byHandClickBtn)
    {
        int mshopType = shopType;
        if (mshopType < 1)
        {
            return;
        }

        if (m_GridType.transform.childCount != 0)
        {
            NGUITools.HideChildren(m_GridType, itemRoot01, 0);
        }

        FB_ShopClass mShopCLass = FB_ShopClassProvider.Instance.GetDataById(mshopType + 1);

        for (int i = 0; i < mShopCLass.TypeIDListLength; i++)
        {
            if (mShopCLass.GetTypeIDList(i) == -1)
            {
                break;
            }
            LoadTypeBtnPre(mShopCLass.GetTypeIDList(i));
        }
        m_GridType.transform.GetComponent<UIGrid>().Reposition();
        m_GridType.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// The button name is set to the type id so SetClickedShopTypeBtn can read it back; both the
    /// normal and hover labels get the name.
    /// </summary>
    void LoadTypeBtnPre(int typeId)
    {
        FB_ShopType mshopType = FB_ShopTypeProvider.Instance.GetDataById(typeId);
        GameObject mbtn = NGUITools.GetChild(m_GridType, itemRoot01, m_ShopType);
        mbtn.name = typeId.ToString();
        mbtn.transform.Find("SpriteBg/LabelType").GetComponent<UILabel>().text = mshopType.Name;
        mbtn.transform.Find("Hover/LabelType").GetComponent<UILabel>().text = mshopType.Name;

        UIEventListener.Get(mbtn).onClick = OnClickShopTypeBtn;
    }

    /// <summary>
    /// A missing discount is set to 10, which SetMoneyLabel treats as full price (price*10/10). The
    /// selection is cleared before the grid is rebuilt, and the explain icon is set after the
    /// rebuild so it uses the newly selected good's money type.
    /// </summary>
    void InitShopInfo(List<ShopGoodsInfo> itemList)
    {
        HaveClickedBuyItem = false;

        for (int i = 0; i < itemList.Count; i++)
        {
            if (!itemList[i].DiscountSpecified)
            {
                itemList[i].Discount = 10;
            }
        }

        InitNormalInfo(itemList);
        SetExplainMoneyType();
    }

    /// <summary>
    /// Uses the sex-specific icon when the item has one, choosing the men's or women's entry by the
    /// player's sex. Atlas numbers in the tables start at 1, hence the minus one.
    /// </summary>
    void SetNormalItemDetail(GameObject pref, ShopGoodsInfo mshopGoodInfo)
    {
        FB_CommonItem mItem = FB_CommonItemProvider.Instance.GetDataById(mshopGoodInfo.ItemId);
        FB_CommonItemDataAboutSex itemSex = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(mshopGoodInfo.ItemId);
        int atlasIndex = 0;
        string spriteName = string.Empty;
        UISprite itemsprite = pref.transform.Find("IconItem/ItemIcon").GetComponent<UISprite>();
        if (itemSex == null)
        {
            atlasIndex = mItem.IconAtlasName - 1;
            spriteName = mItem.Icon;
        }
        else
        {
            if (GameManager.Instance.PlayerDataPool.AttrData.Sex == (int)CObjAttribute.SexType.Male)
            {
                atlasIndex = itemSex.MenAtlasName - 1;
                spriteName = itemSex.MenIcon;
            }
            else
            {
                atlasIndex = itemSex.WomenAtlasName - 1;
                spriteName = itemSex.WomenIcon;
            }
        }

        if (atlasIndex < 0 || atlasIndex >= m_Atlas.Length)
        {
            atlasIndex = 0;
        }
        UIManager.SetAtlas(itemsprite, m_Atlas[atlasIndex]);
        UIManager.SetSprite(itemsprite, spriteName);
        pref.transform.Find("IconItem/UISlicedSprite").GetComponent<UISprite>().spriteName = ShopTabLogic.GetItemQualityContent(mItem.Quality);
        pref.transform.Find("LabelName").GetComponent<UILabel>().text = mItem.Name;
        pref.transform.Find("LabelMoney").GetComponent<UILabel>().text = mshopGoodInfo.Price.ToString();
        pref.transform.Find("MoneySprite").GetComponent<UISprite>().spriteName = GetMoneyIconName(mshopGoodInfo.MoneyType);
        int id = mshopGoodInfo.GoodsId / SHOP_TYPE_MOD;
        FB_ShopType ty = FB_ShopTypeProvider.Instance.GetDataById(id);
        if (ty != null)
        {
            // The bind mark is shown when the good's shop type is binding or the item itself has
            // BindType 1.
            if (ty.IsBinding || mItem.BindType == 1)
            {
                pref.transform.Find("Bind").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Checked in this order: -1 hides the mark and count (unlimited), 0 shows one sprite with
    /// count 0, counts above ShopCountLimit are shown as unlimited, and any other count shows the
    /// other sprite with the remaining number.
    /// </summary>
    void SetShopItemSoldOutSymble(GameObject pref, int mLimitCount)
    {
        if (mLimitCount == -1)
        {

            pref.transform.Find("SoldOut").transform.gameObject.SetActive(false);
            pref.transform.Find("LimitCount").GetComponent<UILabel>().text = null;
        }
        else if (mLimitCount == 0)
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(true);
            pref.transform.Find("SoldOut").transform.GetComponent<UISprite>().spriteName = "Icon_tips09";
            pref.transform.Find("LimitCount").GetComponent<UILabel>().text = mLimitCount.ToString();
        }
        else if (mLimitCount > ShopCountLimit)
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(false);
            pref.transform.Find("LimitCount").GetComponent<UILabel>().text = null;
        }
        else
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(true);
            pref.transform.Find("SoldOut").transform.GetComponent<UISprite>().spriteName = "Icon_tips08";
            pref.transform.Find("LimitCount").GetComponent<UILabel>().text = mLimitCount.ToString();
        }
    }

    /// <summary>
    /// Rebuilds the goods grid from scratch. For shop type 37 it keeps only goods whose hundreds
    /// digit matches the player's MenPai/10; for example, MenPai 30 gives 3, so item 40312
    /// (40312/100 = 403, 403 % 10 = 3) is kept. The loop runs backwards so a removal does not skip
    /// the next entry, and it removes from the caller's list.
    /// </summary>
    void InitNormalInfo(List<ShopGoodsInfo> itemList)
    {
        if (mListShopInfo.Count != 0)
        {
            mListShopInfo.Clear();
        }
        if (m_GridItem.transform.childCount != 0)
        {
            NGUITools.HideChildren(m_GridItem, itemRoot02, 0);
        }
        if (mShopTypeId == 37)
        {
            int playerMp = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10;
            for (int i = itemList.Count - 1;i >= 0;i--)
            {
                if (itemList[i].ItemId / 100 % 10 != playerMp)
                {
                    itemList.Remove(itemList[i]);
                }
            }
        }
        // Cached after filtering, so GetShopGoodInfo searches exactly the goods shown in the grid.
        mListShopInfo.AddRange(itemList);
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject pref = NGUITools.GetChild(m_GridItem, itemRoot02, m_ShopItem);
            // The cell name holds GoodsId for OnClickNormalItem to parse, while the ItemId label
            // is what the external-open search below compares against.
            pref.name = itemList[i].GoodsId.ToString();
            pref.transform.Find("ItemId").GetComponent<UILabel>().text = itemList[i].ItemId.ToString();
            SetNormalItemDetail(pref, itemList[i]);
            SetShopItemSoldOutSymble(pref, itemList[i].Count);


            UIEventListener.Get(pref).onClick = OnClickNormalItem;
        }

        m_GridItem.GetComponent<UIGrid>().Reposition();
        m_GridItem.transform.parent.GetComponent<UIScrollView>().ResetPosition();

        SetRefreshBtn();

        // If no cell matches ExItemId, ExHaveStart stays set and no good is selected.
        if (ExHaveStart)
        {
            for (int i = 0; i < m_GridItem.transform.childCount; i++)
            {
                if (int.Parse(m_GridItem.transform.GetChild(i).transform.Find("ItemId").GetComponent<UILabel>().text) == ExItemId)
                {
                    GameObject mNormalShopBuy = m_GridItem.transform.GetChild(i).gameObject;
                    OnClickNormalItem(mNormalShopBuy);
                    MoveScrollViewItem(i);
                    ExHaveStart = false;
                    HaveClickedBuyItem = true;
                    return;
                }
            }
        }
        else if (itemList.Count > 0)
        {
            GameObject mNormalShopBuy = m_GridItem.transform.GetChild(0).gameObject;
            OnClickNormalItem(mNormalShopBuy);
            HaveClickedBuyItem = true;
        }
    }

    /// <summary>
    /// Reads BuyItemMoneyType, so it reflects the good selected while the grid was built, or -1 if
    /// none was selected.
    /// </summary>
    void SetExplainMoneyType()
    {
        m_MoneyTypeExplain.GetComponent<UISprite>().spriteName = GetMoneyIconName(BuyItemMoneyType);
        m_MoneyTypeExplain.transform.Find("Label2").GetComponent<UILabel>().text
            = StrDictionary.GetClientDictionaryString(3106, GetMoneyTypeName(BuyItemMoneyType));
    }

    /// <summary>
    /// Same scrolling rule as MoveScrollView, applied to the goods grid so the externally chosen
    /// good is brought into view.
    /// </summary>
    void MoveScrollViewItem(int nIndex)
    {
        UIPanel panle = m_GridItem.transform.parent.GetComponent<UIPanel>();
        UIScrollView scrollview = m_GridItem.transform.parent.GetComponent<UIScrollView>();
        UIGrid grid = m_GridItem.transform.GetComponent<UIGrid>();
        int count = m_GridItem.transform.childCount;
        float posCount = count - nIndex;

        if (count * grid.cellHeight <= panle.height)
        {
            return;
        }

        if (posCount * grid.cellHeight < panle.height)
        {
            float y = count * grid.cellHeight - panle.height + panle.clipSoftness.y;

            SpringPanel.Begin(scrollview.gameObject, new Vector3(0, y, 0), 1000);
        }
        else
        {
            scrollview.transform.localPosition = new Vector3(0, nIndex * grid.cellHeight, 0);
            panle.clipOffset = new Vector2(0, -(nIndex * grid.cellHeight));
        }
    }

    /// <summary>
    /// The refresh area is shown only when the player data has a refresh type other than -1; the
    /// manual-refresh button and its cost are shown only when a manual refresh is allowed.
    /// </summary>
    void SetRefreshBtn()
    {
        if (GameManager.gameManager.PlayerDataPool.ShopRefreshType != -1)
        {
            m_ShopRefresh.gameObject.SetActive(true);

            if (GameManager.gameManager.PlayerDataPool.ShopCanRefreshByHand)
            {
                m_ShopRefresh.transform.Find("HandRefresh").gameObject.SetActive(true);
                m_ShopRefresh.transform.Find("NeedMoneyNum").gameObject.SetActive(true);
                SetRefreshMoney();
            }
            else
            {
                m_ShopRefresh.transform.Find("HandRefresh").gameObject.SetActive(false);
                m_ShopRefresh.transform.Find("NeedMoneyNum").gameObject.SetActive(false);
            }
        }
        else
        {
            m_ShopRefresh.gameObject.SetActive(false);
        }
        return;
    }
    void SetRefreshMoney()
    {
        m_ShopRefresh.transform.Find("HandRefresh/NeedMoney").GetComponent<UISprite>().spriteName = GetMoneyIconName(GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType);

        // The cost is prefixed with one color when the balance covers it and with another when it
        // does not.
        if (GetBuyMoneyByType(GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType) >= GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum)
        {
            m_ShopRefresh.transform.Find("HandRefresh/NeedMoneyNum").GetComponent<UILabel>().text = "[ededed]" + GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum.ToString();
        }
        else
        {
            m_ShopRefresh.transform.Find("HandRefresh/NeedMoneyNum").GetComponent<UILabel>().text = "[e9191a]" + GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum.ToString();
        }
    }

    /// <summary>
    /// needMoney holds the player's balance of the refresh currency, not the cost. The request is
    /// sent only when that balance reaches the cost.
    /// </summary>
    public void OnClickRefreshBtn()
    {
        long needMoney = GetBuyMoneyByType(GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType);
        int handMoneyNum = GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum;
        if (needMoney < handMoneyNum)
        {
            MessageTipManager.ShowTips(3105);
            return;
        }
        CG_ShopRefresh_Ask mAskShopRefresh = new CG_ShopRefresh_Ask();
        mAskShopRefresh.ShopTypeId = mShopTypeId;
        NetworkSystem.Instance.SendMessage(mAskShopRefresh);
    }
    /// <summary>
    /// Maps refresh results 0 to 4 to tips; any other result shows nothing.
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

    /// <summary>
    /// Linear search by GoodsId. If nothing matches, shopInfo, LimitCountNum and BuyItemMoneyType
    /// keep their earlier values.
    /// </summary>
    void GetShopGoodInfo()
    {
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

    }

    /// <summary>
    /// Only a count of exactly 0 blocks buying; -1 (unlimited) and positive counts allow it.
    /// </summary>
    void SetLimitState()
    {
        if (LimitCountNum == 0)
        {
            HaveEnoughItemToBuy = false;
        }
        else
        {
            HaveEnoughItemToBuy = true;
        }
    }
    /// <summary>
    /// Clears the hover on the previously selected cell before showing it on the new one.
    /// </summary>
    void SetClickedShopItemBGState(GameObject go)
    {
        if (lastOpenClickTypeButton3 != null)
        {
            lastOpenClickTypeButton3.transform.Find("SpriteHover").gameObject.SetActive(false);
        }

        go.transform.Find("SpriteHover").gameObject.SetActive(true);
    }

    void SetShopItemDesc()
    {
        int itemId = shopInfo.ItemId;
        FB_CommonItem mCommonItem = FB_CommonItemProvider.Instance.GetDataById(itemId);
        m_Item.transform.Find("LabelName").GetComponent<UILabel>().text = mCommonItem.Name;
        string itemDesc = mCommonItem.Tips;
        m_Item.transform.Find("LabelDescribe/LabelDescribe").GetComponent<UILabel>().text = GetPopItemSummaryContent(itemDesc);
    }

    /// <summary>
    /// Turns both the "#r" marker and a literal backslash-n in the table text into real line
    /// breaks.
    /// </summary>
    string GetPopItemSummaryContent(string itemDesc)
    {
        return itemDesc.Replace("#r", "\n").Replace("\\n", "\n");
    }
    /// <summary>
    /// A first click on a cell sets the quantity to 1 (or 0 when sold out), shows the detail view
    /// and recomputes the price. A repeat click on the same cell works like the plus button. The
    /// lookup must run before anything reads shopInfo.
    /// </summary>
    public void OnClickNormalItem(GameObject go)
    {

        mBuyItemId = int.Parse(go.name);
        GetShopGoodInfo();
        if (shopInfo == null)
        {
            LogModule.ErrorLog("Error");
            return;
        }
        if (!m_Item.gameObject.activeSelf)
        {
            m_Item.gameObject.SetActive(true);
        }
        HaveClickedBuyItem = true;
        SetLimitState();

        FB_ShopItem mShopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
        if (lastOpenClickTypeButton3 != go)
        {
            if (HaveClickedBuyItem && HaveEnoughItemToBuy)
            {
                PayItemNum = 1;
            }
            else
            {
                PayItemNum = 0;
            }
            SetClickedShopItemBGState(go);
            if (m_ShopBuy.transform.Find("Default").transform.gameObject.activeSelf)
            {
                m_ShopBuy.transform.Find("Default").transform.gameObject.SetActive(false);
                m_ShopBuy.transform.Find("Item").transform.gameObject.SetActive(true);
            }

            SetShopItemDesc();
            SetMoneyLabel();
            lastOpenClickTypeButton3 = go;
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

            // Raises the quantity up to 99 for unlimited goods, or up to the remaining stock; for
            // example, with stock 3 and quantity 3, nothing changes.
            if (((LimitCountNum == -1) && (PayItemNum < ShopKeyBoardMaxNum)) || ((LimitCountNum > 0) && (PayItemNum < LimitCountNum)))
            {
                PayItemNum++;
                SetMoneyLabelEasy();
            }
        }
    }

    /// <summary>
    /// Returns null for money types that are not listed, such as gold.
    /// </summary>
    string GetMoneyTypeName(int moneyType)
    {
        string mName = null;
        switch ((MONEYTYPE)moneyType)
        {
            case MONEYTYPE.MONEYTYPE_SENSE:
                {
                    mName = StrDictionary.GetClientDictionaryString(1930);
                    break;
                }
            case MONEYTYPE.MONEYTYPE_VITALITY:
                {
                    mName = StrDictionary.GetClientDictionaryString(11310);
                    break;
                }
            case MONEYTYPE.MONEYTYPE_ARENA:
                {
                    mName = StrDictionary.GetClientDictionaryString(1929);
                    break;
                }
            case MONEYTYPE.MONEYTYPE_PVP:
                {
                    mName = StrDictionary.GetClientDictionaryString(1923);
                    break;
                }
            case MONEYTYPE.MONEYTYPE_TEAMMONEY:
                {
                    mName = StrDictionary.GetClientDictionaryString(1924);
                    break;
                }
            case MONEYTYPE.MONEYTYPE_CARDSCORE:
                {
                    mName = StrDictionary.GetClientDictionaryString(1925);
                    break;
                }
            case MONEYTYPE.CHIVALRPOUS:
                {
                    mName = StrDictionary.GetClientDictionaryString(1928);
                    break;
                }
            case MONEYTYPE.MONEYTYPE_GUILDDEVCONTRI:
                {
                    mName = StrDictionary.GetClientDictionaryString(1922);
                    break;
                }
            case MONEYTYPE.Shop_Jifen:
                {
                    mName = StrDictionary.GetClientDictionaryString(1927);
                    break;
                }
            case MONEYTYPE.MONEYTYPE_STARSOUL:
                {
                    mName = StrDictionary.GetClientDictionaryString(11319);
                    break;
                }

        }
        return mName;

    }

    /// <summary>
    /// Computes the unit price with integer division; for example, price 75 and discount 9 give
    /// 675/10 = 67. Quantity 2 then costs 134, which is compared with the balance to set
    /// HaveEnoughMoney1 and the color prefix. It must run once per newly selected good, because
    /// SetMoneyLabelEasy reuses OnePayGold.
    /// </summary>
    void SetMoneyLabel()
    {
        m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
        OnePayGold = (shopInfo.Price * shopInfo.Discount) / 10;
        string havemoneySprite = null;
        if (OnePayGold * PayItemNum > GetBuyMoneyByType(BuyItemMoneyType))
        {
            {
                HaveEnoughMoney1 = false;
                havemoneySprite = ColorManager.UINeedGoldColor[1];
            }
        }
        else
        {
            {
                HaveEnoughMoney1 = true;
                havemoneySprite = ColorManager.UINeedGoldColor[0];
            }
        }
        m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = havemoneySprite + (OnePayGold * PayItemNum).ToString();

        if (!m_Money.transform.Find("NeedGold/GoldIcon").gameObject.activeSelf)
        {
            m_Money.transform.Find("NeedGold/GoldIcon").gameObject.SetActive(true);
        }
        m_Money.transform.Find("NeedGold/GoldIcon").GetComponent<UISprite>().spriteName = GetMoneyIconName(BuyItemMoneyType);

        SetBuyMoneyByType(BuyItemMoneyType);
    }

    /// <summary>
    /// Lighter refresh used after quantity or balance changes: it reuses OnePayGold and leaves the
    /// icons and owned-balance labels alone.
    /// </summary>
    void SetMoneyLabelEasy()
    {
        m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
        string havemoneySprite = null;
        if (OnePayGold * PayItemNum > GetBuyMoneyByType(BuyItemMoneyType))
        {
            havemoneySprite = ColorManager.UINeedGoldColor[1];
            HaveEnoughMoney1 = false;
        }
        else
        {
            havemoneySprite = ColorManager.UINeedGoldColor[0];
            HaveEnoughMoney1 = true;
        }
        m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = havemoneySprite + (OnePayGold * PayItemNum).ToString();
    }

    /// <summary>
    /// Hiding the keypad also clears the typed digits, so reopening it starts a new number.
    /// </summary>
    public void BuyKeyBoardMashOnClick()
    {
        mbuyNumInput = null;
        if (mbuyKeyBoard != null)
        {
            mbuyKeyBoard.SetActive(false);
        }
    }

    public void OnclickPlusButton()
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
        if (((LimitCountNum == -1) && (PayItemNum < ShopKeyBoardMaxNum)) || ((LimitCountNum > 0) && (PayItemNum < LimitCountNum)))
        {
            PayItemNum++;
            SetMoneyLabelEasy();
        }
    }

    /// <summary>
    /// Never lowers the quantity below 1; at 0 (sold out) nothing changes.
    /// </summary>
    public void OnClickMinusButton()
    {
        if (!HaveClickedBuyItem)
        {
            return;
        }
        if (PayItemNum == 1)
        {
            LogModule.DebugLog("only have one item");
            return;
        }
        if (PayItemNum > 1)
        {
            PayItemNum--;
            SetMoneyLabelEasy();
        }
    }


    /// <summary>
    /// The keypad is created from the prefab on first use, tagged as the shop keypad, and only
    /// shown again after that.
    /// </summary>
    public void BuyNumInputButton(GameObject go)
    {
        if (!HaveClickedBuyItem)
        {
            return;
        }
        if (mbuyKeyBoard == null)
        {
            mbuyKeyBoard = NGUITools.AddChild(m_BuyKeyBoard, m_BuyKeyBoardPref, false);
            ShopKeyBoardUI shopkeyboard = this.CheckAndAddComp<ShopKeyBoardUI>(mbuyKeyBoard);
            shopkeyboard.keyBoardType = EKeyBoardType.Type_Shop;
        }
        else
        {
            mbuyKeyBoard.SetActive(true);
        }
    }


    /// <summary>
    /// Only keypad type value 0 is handled. Each digit is added to the typed string and the result
    /// is clamped. For example, with unlimited stock, "1", "5", "8" gives 158, clamped to 99; the
    /// buffer becomes "99", so later digits stay at 99. A leading 0 becomes 1. When LimitCountNum
    /// is -2 (nothing selected), neither branch runs and the quantity is unchanged.
    /// </summary>
    public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)
    {
        if ((int)keyBoardType != 0)
        {
            return;
        }
        string NumPress = clickedKeyNum.ToString();
        string buyInput = mbuyNumInput + NumPress;
        if (int.Parse(buyInput) == 0)
        {
            buyInput = "1";
        }

        int inputNum = int.Parse(buyInput);
        if ((LimitCountNum == -1) || LimitCountNum > ShopCountLimit)
        {
            if (inputNum <= ShopKeyBoardMaxNum)
            {
                PayItemNum = inputNum;
            }
            else
            {
                PayItemNum = ShopKeyBoardMaxNum;
            }
        }
        else if (LimitCountNum >= 0)
        {
            if (inputNum <= LimitCountNum)
            {
                PayItemNum = inputNum;
            }
            else
            {
                PayItemNum = LimitCountNum;
            }
        }

        mbuyNumInput = PayItemNum.ToString();
        SetMoneyLabelEasy();
    }


    /// <summary>
    /// Drops the last digit of the shown quantity with /10; for example, 25 becomes 2. A result of
    /// 0 becomes 1 and clears the buffer, so the next key starts fresh. Here only -1 is capped at
    /// 99, and counts above ShopCountLimit are capped by the count itself.
    /// </summary>
    public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
    {
        if ((int)keyBoardType != 0)
        {
            return;
        }
        string mbuyInputNum = m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text;
        mbuyInputNum = (int.Parse(mbuyInputNum) / 10).ToString();
        if (int.Parse(mbuyInputNum) == 0)
        {
            mbuyInputNum = "1";
            mbuyNumInput = null;
        }

        int inputNum = int.Parse(mbuyInputNum);
        if (LimitCountNum == -1)
        {
            if (inputNum <= ShopKeyBoardMaxNum)
            {
                PayItemNum = inputNum;
            }
            else
            {
                PayItemNum = ShopKeyBoardMaxNum;
            }
        }
        if (LimitCountNum >= 0)
        {
            if (inputNum <= LimitCountNum)
            {
                PayItemNum = inputNum;
            }
            else
            {
                PayItemNum = LimitCountNum;
            }
        }
        if (mbuyNumInput != null)
        {
            mbuyNumInput = PayItemNum.ToString();
        }
        SetMoneyLabelEasy();
    }

    /// <summary>
    /// Hides the keypad and clears the typed digits; the chosen quantity stays.
    /// </summary>
    public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
    {
        if ((int)keyBoardType != 0)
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
    /// Checks, in order, that a good is selected, that it is in stock, the VIP level, and then the
    /// money flag from the last label update. When money is short, types 2 and 0 open the buy-money
    /// panel and any other type shows a tip naming the currency.
    /// </summary>
    public void OnClickBuyButton()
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
        if (shopInfo.VipLvl > GameManager.gameManager.PlayerDataPool.VipLvl)
        {
            MessageTipManager.ShowTips(3112);
            return;
        }

        if (HaveEnoughMoney1)
        {
            CG_ShopBuy_Ask mBuyBuyMsg = new CG_ShopBuy_Ask();
            mBuyBuyMsg.shopItemId = mBuyItemId;
            mBuyBuyMsg.shopItemNum = PayItemNum;
            NetworkSystem.Instance.SendMessage(mBuyBuyMsg);
        }
        else
        {
            if (BuyItemMoneyType == 2)
            {
                UIManager.ShowUI(UIInfo.BuyMoneySuggestPanel, SetShopBuyEvent, 2, 2);
            }
            else if (BuyItemMoneyType == 0)
            {
                UIManager.ShowUI(UIInfo.BuyMoneySuggestPanel, SetShopBuyEvent, 0, 0);
            }
            else
            {
                MessageTipManager.ShowTips(2003103, GetMoneyTypeName((int)BuyItemMoneyType));
            }
            return;
        }
    }
    /// <summary>
    /// Callback passed to the buy-money panel; it does nothing.
    /// </summary>
    void SetShopBuyEvent(bool mSync, params object[] mPram)
    {

    }


    /// <summary>
    /// When the chosen money type matches the good's type, the money check is forced to pass before
    /// the buy is tried again.
    /// </summary>
    public void OnclickMoneyTypeButton(int mType, int baseMoneyType)
    {
        if (baseMoneyType == BuyItemMoneyType)
        {
            HaveEnoughMoney1 = true;
        }
        OnClickBuyButton();
    }

    /// <summary>
    /// Server reply to a buy: shows a tip for the result, refreshes the balance, then stores num as
    /// the new remaining stock. That stock updates the sold-out mark on the last selected cell and
    /// the matching cached entry. The quantity is lowered to fit the stock; for example, with 2
    /// left and quantity 3 it becomes 2, and with 0 left buying is blocked.
    /// </summary>
    public void ShowBoughtItem(bool mSucc, int bResult, int id, int num)
    {
        if (!mSucc)
        {
            if (bResult == (int)ReturnResult.feedback_Monetary_not_enough)
            {
                MessageTipManager.ShowTips(2003103, GetMoneyTypeName((int)BuyItemMoneyType));
            }
            else if (bResult == (int)ReturnResult.feedback_num_not_enough)
            {
                MessageTipManager.ShowTips(3102);
            }
            else if (bResult == (int)ReturnResult.feedback_bag_cell_not_enough)
            {
                MessageTipManager.ShowTips(11636);
            }
            else if (bResult == (int)ReturnResult.feedback_VipLv_Lack)
            {
                MessageTipManager.ShowTips(3115);
            }
        }
        else
        {
            MessageTipManager.ShowTips(3117);
        }
        SetBuyMoneyLabelByType(BuyItemMoneyType);

        LimitCountNum = num;
        if (LimitCountNum == 0)
        {
            HaveEnoughItemToBuy = false;
        }
        SetShopItemSoldOutSymble(lastOpenClickTypeButton3, num);
        for (int i = 0; i < mListShopInfo.Count; i++)
        {
            if (mListShopInfo[i].GoodsId == mBuyItemId)
            {
                ShopGoodsInfo tempShopInfo = mListShopInfo[i];
                tempShopInfo.Count = LimitCountNum;
                break;
            }
        }
        if (LimitCountNum != -1 && LimitCountNum < PayItemNum)
        {
            PayItemNum = LimitCountNum;
        }

        SetMoneyLabelEasy();
        SetShopItemDesc();
    }

    /// <summary>
    /// Maps a money type to the player's balance. Shop_Type_Count always gives 0, and any type not
    /// listed falls back to the card-score balance.
    /// </summary>
    public long GetBuyMoneyByType(int type)
    {
        long needMoney = 0;
        switch (type)
        {
            case (int)MONEYTYPE.MONEYTYPE_GOLD:
                needMoney = GetUnBindMoney();
                break;
            case (int)MONEYTYPE.MONEYTYPE_YUANBAO:
                needMoney = GetYuanbaoMoney();
                break;
            case (int)MONEYTYPE.MONEYTYPE_BINDYUANBAO:
                needMoney = GetBindMoney();
                break;
            case (int)MONEYTYPE.MONEYTYPE_ARENA:
                needMoney = GetArenaMoney();
                break;
            case (int)MONEYTYPE.MONEYTYPE_CARDSCORE:
                needMoney = GetCardScoreMoney();
                break;
            case (int)MONEYTYPE.MONEYTYPE_PVP:
                needMoney = GetPvpMoney();
                break;
            case (int)MONEYTYPE.Shop_Type_Count:
                needMoney = GetTypeCountMoney();
                break;
            case (int)MONEYTYPE.CHIVALRPOUS:
                needMoney = GetChivalrousMoney();
                break;
            case (int)MONEYTYPE.MONEYTYPE_TEAMMONEY:
                needMoney = GetTeamMoney();
                break;
            case (int)MONEYTYPE.MONEYTYPE_VITALITY:
                needMoney = GetViTalityMoney();
                break;
            case (int)MONEYTYPE.MONEYTYPE_SENSE:
                needMoney = GetSenseMoney();
                break;
            case (int)MONEYTYPE.MONEYTYPE_GUILDDEVCONTRI:
                needMoney = GetGuildMoney();
                break;
            default:
                needMoney = GetCardScoreMoney();
                break;
        }
        return needMoney;
    }
    public long GetBindMoney()
    {
        return m_money.GetMoney_BindMoney();
    }
    public long GetUnBindMoney()
    {
        return m_money.GetMoney_Money();
    }
    public int GetYuanbaoMoney()
    {
        return m_money.GetMoney_YuanBao();
    }
    public int GetArenaMoney()
    {
        return m_money.GetMoney_Arena();
    }
    public int GetPvpMoney()
    {
        return m_money.GetMoney_Pvp();
    }
    public int GetTypeCountMoney()
    {
        return 0;
    }
    public int GetChivalrousMoney()
    {
        return m_money.GetMoney_Chivalrous();
    }
    public int GetTeamMoney()
    {
        return m_money.GetMoney_TeamMoney();
    }

    public int GetViTalityMoney()
    {
        return m_money.GetMoney_Vitality();
    }

    public int GetSenseMoney()
    {
        return m_money.GetMoney_Sense();
    }

    public int GetGuildMoney()
    {
        return m_money.GetMoney_GuildContribution();
    }

    public int GetCardScoreMoney()
    {
        return m_money.GetMoney_CardScore();
    }

    /// <summary>
    /// Handler for balance-change events; it does nothing until a good has been selected, so labels
    /// are not filled without a price.
    /// </summary>
    void SetBuyMoneyLabelByType(int type)
    {
        if (HaveClickedBuyItem)
        {
            SetMoneyLabelEasy();
            SetBuyMoneyByType(type);
        }
    }

    public void SetBuyMoneyByType(int type)
    {
        SetBuyMoney(type);
    }

    /// <summary>
    /// Shows the icon and amount of the player's balance in the given currency.
    /// </summary>
    public void SetBuyMoney(int moneyType)
    {
        long havemoney = GetBuyMoneyByType(moneyType);

        if (!m_Money.transform.Find("HaveGold/GoldIcon").gameObject.activeSelf)
        {
            m_Money.transform.Find("HaveGold/GoldIcon").gameObject.SetActive(true);
        }
        m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = havemoney.ToString();
        m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = GetMoneyIconName(moneyType);
    }

    /// <summary>
    /// Dictionary id of the help title for the selected good's currency, or -1 for currencies
    /// without help text; GetContent below follows the same rule for the body.
    /// </summary>
    int GetTitle()
    {
        int titleId = -1;
        switch (BuyItemMoneyType)
        {
            case (int)MONEYTYPE.MONEYTYPE_CARDSCORE:
                titleId = 1925;
                break;
            case (int)MONEYTYPE.MONEYTYPE_GUILDDEVCONTRI:
                titleId = 1922;
                break;
            case (int)MONEYTYPE.MONEYTYPE_TEAMMONEY:
                titleId = 1924;
                break;
            case (int)MONEYTYPE.MONEYTYPE_PVP:
                titleId = 1923;
                break;
            case (int)MONEYTYPE.CHIVALRPOUS:
                titleId = 1926;
                break;
        }
        return titleId;
    }

    int GetContent()
    {
        int contentId = -1;
        switch (BuyItemMoneyType)
        {
            case (int)MONEYTYPE.MONEYTYPE_CARDSCORE:
                contentId = 1908;
                break;
            case (int)MONEYTYPE.MONEYTYPE_GUILDDEVCONTRI:
                contentId = 1905;
                break;
            case (int)MONEYTYPE.MONEYTYPE_TEAMMONEY:
                contentId = 1907;
                break;
            case (int)MONEYTYPE.MONEYTYPE_PVP:
                contentId = 1906;
                break;
            case (int)MONEYTYPE.CHIVALRPOUS:
                contentId = 1920;
                break;
        }
        return contentId;
    }

    /// <summary>
    /// Opens a left-aligned help box for the selected good's currency, turning literal backslash-n
    /// in the body into line breaks.
    /// </summary>
    public void HelpTipsBtnOnClick()
    {
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(GetContent()).Replace("\\n", "\n"),
        StrDictionary.GetClientDictionaryString(GetTitle())
            , NGUIText.Alignment.Left, 0);
    }
}
