/*
 * Runs a points shop panel. It builds a row of shop type buttons from the shop class table, asks
 * the server for the goods of the chosen type, and fills the goods grid. A detail area shows the
 * selected goods with a quantity and a price kept in step with the player's money. Control moves
 * mostly through events registered in OnEnable: Init builds the type buttons, OnClickShopTypeBtn
 * sends CG_RequestShopGoods, InitShopInfo and InitNormalInfo rebuild the grid and select a goods
 * row, and ShowBoughtItem applies the result of the CG_ShopBuy_Ask sent by OnClickBuyButton.
 * OnClickNormalItem sets shopInfo, LimitCountNum, BuyItemMoneyType and PayItemNum, and every
 * quantity, price and buy method reads them, so a goods row must be selected first. OnExShopBuy
 * and OnExShopOpen jump to a given type, and ExItemId and ExHaveStart make the next goods list
 * select a chosen item instead of the first.
 */
using Games.GlobeDefine;
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.Item;
using Object = UnityEngine.Object;
using System.Text;
using Games;

/// <summary>
/// Fills its public fields from the attribute list in Awake rather than relying on inspector
/// assignment, so the prefab's list order is what binds each field.
/// </summary>
public class ShopJiFenPanel : ComponentBase
{
    #region 公开变量
    public UIAtlas[] m_Atlas;               //公开图集
    public GameObject m_ShopBuy;            //购买的UI
    public GameObject m_GridType;           //总的类型
    public GameObject m_ShopType;           //类型按钮
    public GameObject m_GridItem;           //物品类型
    public GameObject m_ShopItem;           //总的物品
    public GameObject m_Item;               //单个物品
    public GameObject m_Money;              //玩家的金钱
    public GameObject m_BuyKeyBoard;        //购买打开的数字键盘
    public GameObject m_BuyKeyBoardPref;    //购买打开的数字键盘预设
    public GameObject m_BuyInputNum;        //购买的时候输入数量
    public GameObject m_ShopRefresh;        //商店刷新按钮
    public GameObject m_LimitCount;         //显示购买限制
    public UILabel m_LeftBuyCount;          //剩余购买数量
    public UILabel m_DescribeLabel;         //商品物品简介
    public UILabel m_PayMoneyNum;           //商品的价格
    public GameObject m_MoneyTypeObj;       //商品的类型
    public UILabel m_MoneyTypeLabel;        //商品的类型说明文字
    public UISprite m_MoneyTypeSprite;      //商品的类型说明图片
    public UIItemCtrl m_DisplayItem;        //商品的展示
    public UILabel m_DisplayItemName;       //商品的展示名字
    public GameObject m_ItemList;			//Item列表，用于用户寻宝之前的提示
    #endregion

    #region 私有变量
    /// <summary>
    /// A remaining count above this is handled like -1 (unlimited): SetShopItemSoldOutSymble shows
    /// no marker, and the keypad handlers cap input by BuyLimitOnce rather than by the count.
    /// </summary>
    private const int ShopCountLimit = 900000;      //限购数量上限，超过视为不限购
    private const int SHOP_TYPE_MOD = 1000000;
    //从数据库读取的指定类型商店物品数据结构体列表
    private List<Shark.ShopGoodsInfo> mListShopInfo = new List<Shark.ShopGoodsInfo>();
    /// <summary>
    /// Passed together with m_GridType to NGUITools.HideChildren and NGUITools.GetChild when the
    /// type buttons are rebuilt. itemRoot02 plays the same part for the goods grid m_GridItem.
    /// </summary>
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private GameObject mLastClickedBtn;             //上次点击的按钮
    private GameObject mbuyKeyBoard;                //购买界面打开的键盘
    /// <summary>
    /// Discounted unit price, set only in SetMoneyLabel as Price * Discount / 10 with integer
    /// division, e.g. price 95 at discount 8 gives 760 / 10 = 76. SetMoneyLabelEasy reuses it
    /// without recomputing.
    /// </summary>
    private int OnePayGold;                         //商品单价
    /// <summary>
    /// Quantity the next purchase will ask for. It is 1 on a fresh selection that can be bought, 0
    /// when the goods is sold out, and is capped by BuyLimitOnce and the remaining count.
    /// </summary>
    private int PayItemNum = 0;                     //商品购买数量
    private int BuyItemMoneyType = -1;              //商品货币类型
    /// <summary>
    /// Remaining count of the selected goods, copied from ShopGoodsInfo.Count. -1 means no limit, 0
    /// means sold out, and values above ShopCountLimit are treated as no limit by the keypad. It
    /// starts at -2 before any selection, which matches neither the -1 test nor the &gt;= 0 test in
    /// the keypad handlers.
    /// </summary>
    private int LimitCountNum = -2;                 //购买限量
    /// <summary>
    /// Goods id of the current selection. -1 makes the next OnClickNormalItem count as a new
    /// selection; InitShopInfo resets it so a freshly loaded list never acts as a plus press.
    /// </summary>
    private int lastOpenClickItemId = -1;                 //上次点击的物品ID
    /// <summary>
    /// Reset to -1 in OnEnable, so the first type button clicked after enabling always sends a
    /// goods request instead of hitting the same-type early return.
    /// </summary>
    private int mShopTypeId;                        //商店类型

    /// <summary>
    /// Result of the last price refresh in SetMoneyLabel or SetMoneyLabelEasy. OnClickBuyButton
    /// trusts this flag rather than rechecking the balance.
    /// </summary>
    private bool HaveEnoughMoney1 = false;          //是否有足够的钱 
    private ShopGoodsInfo shopInfo = null;          //商店商品数据
    private  int mBuyItemId;                        //商店商品id
    private GameObject curOpenClickItem = null;     //当前点击的商品物品
    private GameObject lastOpenClickItem = null;    //上次点击的商品物品
    /// <summary>
    /// Gate read by the plus, minus, keypad and buy handlers; set once a goods row has been
    /// selected and cleared when a new goods list arrives.
    /// </summary>
    private bool HaveClickedBuyItem = false;        //是否点击了购买的物品
    private bool HaveEnoughItemToBuy = false;       //是否可以购买物品
    /// <summary>
    /// Set to false by OnExShopBuy and OnExShopOpen after a successful jump to a shop type.
    /// </summary>
    private bool HaveStart = true;                  //是否经过启动
    /// <summary>
    /// When true, Delay does not auto-select the first type, and InitNormalInfo looks for ExItemId
    /// instead of selecting the first goods. It is cleared only when a row with that item id is
    /// found.
    /// </summary>
    private bool ExHaveStart = false;               //是否从索命之境过来
    private GameObject mLastClickedKeyNum;          //上次点击的数字键盘
    /// <summary>
    /// Digits typed on the keypad so far. null means the next key starts a new number. After each
    /// key it holds the clamped PayItemNum, so further digits append to the value actually shown.
    /// </summary>
    private string mbuyNumInput;                    //购卖键盘打开后的输入数字
    /// <summary>
    /// Item id to select after a jump. OnExShopBuy sets it to itemId / 10, and GetShopTypeId may
    /// replace it with a get-path parameter. InitNormalInfo compares it with each row's hidden
    /// ItemId label.
    /// </summary>
    private int ExItemId = -1;                      //索命之境
    /// <summary>
    /// Both display settings come from Utils.GetBitNumOfItemShowTypeList (3001 for grid icons, 2602
    /// for the detail icon) and are passed to UIItemCtrl.ChangeItem.
    /// </summary>
    private int m_ShopJiFenItemBitNum;              //商品列表物品显示位
    private int m_ShopDisplayCItemBitNum;           //商品展示物品显示位
    /// <summary>
    /// Suffix from client string 2003176, appended to an item name when the player already owns or
    /// has activated what the item unlocks.
    /// </summary>
    private string m_JiHuo;                         //已激活的文字
    #endregion

    #region Property


    /// <summary>
    /// Shortcut to the player's money record in the global player data pool.
    /// </summary>
    private PlayerData.MONEY MoneyData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.Money;
        }
    }
    #endregion
    #region 方法
    /// <summary>
    /// Binds every UI reference by fixed index: m_lstGameObj 0 to 24 and m_lstUIButton 0 to 4 must
    /// keep this order in the prefab, or fields get the wrong objects. Objects 23 and 24 get
    /// hold-to-repeat triggers for plus and minus. The two pool roots are created only if still
    /// null. OnEnable is then called directly so the event handlers are registered as part of
    /// setup.
    /// </summary>
    public override void Awake()
    {
        m_JiHuo = StrDictionary.GetClientDictionaryString(2003176);
        //商店界面
        AttributeList comp = GetAttrList();

        m_Atlas = new UIAtlas[]{ comp.m_lstGameObj[0].GetComponent<UIAtlas>(), 
                                 comp.m_lstGameObj[1].GetComponent<UIAtlas>() };//公开图集
        m_ShopBuy = comp.m_lstGameObj[2]; //购买的UI
        m_GridType = comp.m_lstGameObj[3]; //总的类型
        m_ShopType = comp.m_lstGameObj[4]; //类型按钮
        m_GridItem = comp.m_lstGameObj[5]; //物品类型
        m_ShopItem = comp.m_lstGameObj[6]; //总的物品
        m_Item = comp.m_lstGameObj[7];     //单个物品
        m_Money = comp.m_lstGameObj[8];    //玩家的金钱
        m_BuyKeyBoard = comp.m_lstGameObj[9];    //购买打开的数字键盘
        m_BuyKeyBoardPref = comp.m_lstGameObj[10];//购买打开的数字键盘预设
        m_BuyInputNum = comp.m_lstGameObj[11];//购买的时候输入数量
        m_ShopRefresh = comp.m_lstGameObj[12];//商店刷新按钮
        m_LimitCount = comp.m_lstGameObj[13];//显示购买限制
        m_LeftBuyCount = comp.m_lstGameObj[14].GetComponent<UILabel>();//剩余购买数量
        m_DescribeLabel = comp.m_lstGameObj[15].GetComponent<UILabel>();//商品物品简介
        m_PayMoneyNum = comp.m_lstGameObj[16].GetComponent<UILabel>();//商品的价格
        m_MoneyTypeObj = comp.m_lstGameObj[17];
        m_MoneyTypeLabel = comp.m_lstGameObj[18].GetComponent<UILabel>();
        m_MoneyTypeSprite = comp.m_lstGameObj[19].GetComponent<UISprite>();
        m_DisplayItem = this.CheckAndAddComp<UIItemCtrl>(comp.m_lstGameObj[20], true, null);
        m_DisplayItemName = comp.m_lstGameObj[21].GetComponent<UILabel>();
        m_ItemList = comp.m_lstGameObj[22];

        RepeatPressEventTrigger plusTrigger = this.CheckAndAddComp<RepeatPressEventTrigger>(comp.m_lstGameObj[23], true, null);
        plusTrigger.onPress.AddListener(OnclickPlusButton);
        RepeatPressEventTrigger minusTrigger = this.CheckAndAddComp<RepeatPressEventTrigger>(comp.m_lstGameObj[24], true, null);
        minusTrigger.onPress.AddListener(OnClickMinusButton);

        comp.m_lstUIButton[0].onClick.Add(new EventDelegate(BuyNumInputButton, comp.m_lstUIButton[0].gameObject));
        comp.m_lstUIButton[1].onClick.Add(new EventDelegate(OnclickPlusButton));
        comp.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickMinusButton));
        comp.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickBuyButton));
        comp.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickRefreshBtn));

        //一些显示变量的初始化
        m_ShopJiFenItemBitNum = Utils.GetBitNumOfItemShowTypeList(3001);
        m_ShopDisplayCItemBitNum = Utils.GetBitNumOfItemShowTypeList(2602);

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        OnEnable();
    }

    /// <summary>
    /// Each registration here has a matching UnRegisterEvent with the same type arguments and
    /// handler in OnDisable. A handler added here without its pair would keep receiving events
    /// while the panel is hidden.
    /// </summary>
    public override void OnEnable()
    {
        ////接收商店事件
        CEventManager.Instance.RegisterEvent<List<ShopGoodsInfo>>(EEventType.Event_ShopJifen, InitShopInfo);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ExShopBuyTab, this.OnExShopBuy);
        CEventManager.Instance.RegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChangeTabToShopMoney, SetBuyMoneyLabelByType);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShopTypeBtnList, Init);
        //接收商店事件
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ExShopOpen, this.OnExShopOpen);
        //接收数字键盘事件
        CEventManager.Instance.RegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
        //重置商店类型
        mShopTypeId = -1;
    }

    /// <summary>
    /// Mirrors OnEnable one for one; the generic arguments must match the registration exactly for
    /// the handler to be removed.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<ShopGoodsInfo>>(EEventType.Event_ShopJifen, InitShopInfo);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ExShopBuyTab, this.OnExShopBuy);
        CEventManager.Instance.UnRegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChangeTabToShopMoney, SetBuyMoneyLabelByType);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShopTypeBtnList, Init);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ExShopOpen, this.OnExShopOpen);
        //释放数字键盘的注册事件
        CEventManager.Instance.UnRegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
    }

    /// <summary>
    /// 商店类型按钮事件
    /// </summary>
    /// <param name="go"></param>
    public void OnClickShopTypeBtnEx(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        OnClickShopTypeBtn(go);
    }

    /// <summary>
    /// Updates the highlight before the same-type check, so clicking the current type still
    /// re-highlights it but sends no new request. The goods list arrives later through
    /// Event_ShopJifen. m_ItemList stays hidden until InitShopInfo shows it again. IsShenYuGoToShop
    /// is cleared so the next Init auto-selects a type again.
    /// </summary>
    public void OnClickShopTypeBtn(GameObject go)
    {
        //使上一次点击的按钮的响应得到屏蔽
        if (mLastClickedBtn != null)
        {
            mLastClickedBtn.transform.Find("Hover").gameObject.SetActive(false);
            mLastClickedBtn.transform.Find("SpriteBg").gameObject.SetActive(true);
        }
        //将当前按钮的状态设置为选中
        go.transform.Find("Hover").gameObject.SetActive(true);
        go.transform.Find("SpriteBg").gameObject.SetActive(true);
        mLastClickedBtn = go;

        //获取当前按钮代表的类型
        int _type = int.Parse(go.name);
        if (mShopTypeId == _type)
        {
            return;
        }

        mShopTypeId = _type;

        //向服务器请求信息
        CG_RequestShopGoods _packet = new CG_RequestShopGoods();
        _packet.ShopId = mShopTypeId;
        NetworkSystem.Instance.SendMessage(_packet);
        //把商店页签设为积分商店
        ShopTabLogic.m_currentTabIndex = GameDefine_Globe.ShopPanelTabType.JiFenTab;

        m_ItemList.SetActive(false);
        GameManager.gameManager.PlayerDataPool.IsShenYuGoToShop = false;
    }

    /// <summary>
    /// 关闭按钮响应
    /// </summary>
    private void Close()
    {
        // Closes UI id 159.
        UIManager.CloseUI(159);
    }

    /// <summary>
    /// 按钮回调函数，关闭当前UI
    /// </summary>
    public void CloseBtnOnClick()
    {
        // UI ids 23 and 22 are the two panels OnClickPlusMoneyBtn can open; they are closed before
        // this panel itself.
        UIManager.CloseUI(23, true, false);
        UIManager.CloseUI(22, true, false);
        Close();
    }

    /// <summary>
    /// 点击挂钩按钮界面到索命之境或者寻宝时的响应
    /// </summary>
    /// <param name="itemId"></param>
    private void OnExShopBuy(int itemId)
    {
        // itemId packs two values: itemId / 10 is the common item id and itemId % 10 picks an
        // entry in its get-path list, e.g. 1234567 gives item 123456 and entry 7. If the type
        // button is not found, it logs and returns before ExHaveStart is set, so the pending item
        // selection is dropped. Otherwise it selects that type, scrolls the type list by the type
        // id minus 14, and flags the next goods list to select ExItemId.
        if (!gameObject.activeSelf)
        {
            return;
        }

        ExItemId = itemId / 10;
        int _shopTypeId = GetShopTypeId(itemId);

        if (_shopTypeId != -1)
        {
            Transform typeBtn = m_GridType.transform.Find(_shopTypeId.ToString());
            GameObject go = typeBtn != null ? typeBtn.gameObject : null;
            if (go != null)
            {
                OnClickShopTypeBtn(go);
                //执行移动具体显示Item的操作
                MoveScrollView(_shopTypeId - 14);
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
    /// 获取ExItemId的shopTypeId
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    private int GetShopTypeId(int itemId)
    {
        // Chains three table lookups: common item (itemId / 10), then its get-path info, then the
        // path base at entry itemId % 10. GetParamList(4) of the path base is returned as the shop
        // type id. A GetParamList(5) other than -1 replaces ExItemId with the item to select. Any
        // missing row gives -1, and OnExShopBuy then does nothing more.
        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(itemId / 10);
        if (commonItem != null)
        {
            int getPathId = 0;
            FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(commonItem.GetPathID);
            if (getPathInfo == null)
            {
                LogModule.ErrorLog("get pathInfo error");
                return -1;
            }
            getPathId = getPathInfo.GetGetPathInfoIDList(itemId % 10);
            FB_GetPathBase getPathBase = FB_GetPathBaseProvider.Instance.GetDataById(getPathId);
            if (getPathBase == null)
            {
                LogModule.ErrorLog("get pathBase error");
                return -1;
            }

            //如果路径为商城，表示购买的时候获得是一个物品，但是用户购买这个物品的时后是想它兑换另外一个物品
            if (getPathBase.GetParamList(5) != -1)
            {
                ExItemId = getPathBase.GetParamList(5);
            }

            return getPathBase.GetParamList(4);
        }
        return -1;
    }

    /// <summary>
    /// 外界请求打开商店界面
    /// </summary>
    private void OnExShopOpen(int mShopBaseId)
    {
        // Like OnExShopBuy, but with the shop type id given directly, a scroll index of id minus
        // 5, and ExHaveStart left as it is. In the usual case the goods list then selects its
        // first row.
        if (!gameObject.activeSelf)
        {
            return;
        }

        int _shopTypeId = mShopBaseId;
        Transform typeBtn = m_GridType.transform.Find(_shopTypeId.ToString());
        GameObject go = typeBtn != null ? typeBtn.gameObject : null;
        if (go != null)
        {
            OnClickShopTypeBtn(go);
            MoveScrollView(_shopTypeId - 5);
        }
        else
        {
            LogModule.ErrorLog("error");
            return;
        }
        HaveStart = false;
    }

    /// <summary>
    /// 移动商店类型
    /// </summary>
    private void MoveScrollView(int nIndex)
    {
        // Example with 10 buttons, cellHeight 80 and panel height 400. The full list is 800, so it
        // can scroll. For nIndex 8, (10 - 8) * 80 = 160 < 400, so it springs to the bottom at 800
        // - 400 + clipSoftness.y. For nIndex 2, 8 * 80 = 640, so it places row 2 at the top. The y
        // position is 160 and the clip offset is -160, which keeps the visible window in the same
        // place on screen.
        UIPanel mScrollViewPanel = m_GridType.transform.parent.GetComponent<UIPanel>();
        UIScrollView mScrollView = m_GridType.transform.parent.GetComponent<UIScrollView>();
        UIGrid mGrid = m_GridType.transform.GetComponent<UIGrid>();
        //商店数量
        int nItemCount = m_GridType.transform.childCount;
        //子节点的数量大于屏幕显示的数量
        if (nItemCount * mGrid.cellHeight <= mScrollViewPanel.height) //不能滚动.
        {
            return;
        }

        if ((nItemCount - nIndex) * mGrid.cellHeight < mScrollViewPanel.height) //移动到底部
        {
            float yTo = nItemCount * mGrid.cellHeight - mScrollViewPanel.height + mScrollViewPanel.clipSoftness.y;
            SpringPanel.Begin(mScrollView.gameObject, new Vector3(0, yTo, 0), 1000);
        }
        else //定位到顶部
        {
            mScrollView.transform.localPosition = new Vector3(0, nIndex * mGrid.cellHeight, 0);
            mScrollViewPanel.clipOffset = new Vector2(0f, -nIndex * mGrid.cellHeight);
        }
    }

    /// <summary>
    /// 获取图标名字
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetMoneyIconName(int type)
    {
        // Casts the raw money type number to MONEYTYPE for the icon lookup; every price and
        // balance icon in this panel goes through here.
        return Utils.GetMoneyIcon((MONEYTYPE)type);
    }

    /// <summary>
    /// 点击加金钱按钮时的响应
    /// </summary>
    public void OnClickPlusMoneyBtn()
    {
        // -1 means nothing is selected yet. Money type 1 opens nothing; type 0 opens UI 23, type 2
        // opens UI 22, and any other type falls through the switch without action.
        if (BuyItemMoneyType == -1 || BuyItemMoneyType == 1)
            return;
        switch (BuyItemMoneyType)
        {
            case 0:
                UIManager.ShowUI(23, null);
                break;
            case 2:
                UIManager.ShowUI(22, null);
                break;
        }
    }

    /// <summary>
    /// 获取指定货币缺少的数量
    /// </summary>
    /// <returns></returns>
    public long GetLostMoneyByType(int moneyType)
    {
        // Balance minus the total for the current quantity; a negative result is the shortfall.
        // E.g. 50 held against 76 * 2 = 152 gives -102. The product is taken in int before being
        // subtracted from the long balance.
        return GetBuyMoneyByType(moneyType) - OnePayGold * PayItemNum;
    }

    /// <summary>
    /// 获取购买物品的货币类型
    /// </summary>
    /// <returns></returns>
    public int GetLostBaseMoneyType()
    {
        // Returns the money type of the selected goods, or -1 before any selection.
        return BuyItemMoneyType;
    }

    /// <summary>
    /// 2013/12/8设置商店类型列表
    /// </summary>
    /// <param name="shopType"></param>
    private void Init(int shopType)
    {
        // shopType values below 1 are ignored. The class row looked up is shopType + 1, e.g. 3
        // reads FB_ShopClass row 4. Type ids are read until the first -1 entry. After the grid is
        // repositioned, the goods scroll view is reset to its origin. Unless the player came from
        // the IsShenYuGoToShop jump, Delay then picks a type.
        if (!gameObject.activeSelf || shopType < 1)
        {
            return;
        }
        if (m_GridType.transform.childCount != 0)
        {
            NGUITools.HideChildren(m_GridType, itemRoot01);
        }
        FB_ShopClass _shopClass = FB_ShopClassProvider.Instance.GetDataById(shopType + 1);
        for (int i = 0; i < _shopClass.TypeIDListLength; i++)
        {
            if (_shopClass.GetTypeIDList(i) == -1)
                break;
            LoadTypeBtnPre(_shopClass.GetTypeIDList(i));
        }

        m_GridType.transform.GetComponent<UIGrid>().Reposition();
        SpringPanel.Begin(m_GridItem.transform.parent.gameObject, Vector3.zero, 10000f);
        m_GridItem.transform.parent.GetComponent<UIScrollView>().transform.localPosition = Vector3.zero;
        m_GridItem.transform.parent.GetComponent<UIPanel>().clipOffset = Vector3.zero;

        //如果不是神遇跳转的话商店需要默认显示第一个页面
        if (GameManager.gameManager.PlayerDataPool.IsShenYuGoToShop == false)
        {
            AddAndProcessCoroutine(Delay());
        }
    }

    /// <summary>
    /// Waits until the end of the frame, after Reposition has laid out the new buttons, and then
    /// clicks the first child of the type grid. It does nothing when a jump has already chosen the
    /// type (ExHaveStart).
    /// </summary>
    System.Collections.IEnumerator Delay()
    {
        yield return new WaitForEndOfFrame();
        if (!ExHaveStart)
        {
            OnClickShopTypeBtn(m_GridType.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// 2013/12/8加载预设的类型按钮
    /// </summary>
    private void LoadTypeBtnPre(int typeId)
    {
        // The button's name is set to the type id, which OnClickShopTypeBtn parses and the jump
        // handlers search for by name. Both the Hover and SpriteBg states carry their own label,
        // so both are set.
        FB_ShopType mShopType = FB_ShopTypeProvider.Instance.GetDataById(typeId);
        GameObject child = NGUITools.GetChild(m_GridType, itemRoot01, m_ShopType);
        child.name = typeId.ToString();
        child.transform.Find("Hover/LabelType").GetComponent<UILabel>().text = mShopType.Name;
        child.transform.Find("SpriteBg/LabelType").GetComponent<UILabel>().text = mShopType.Name;
        UIEventListener.Get(child).onClick = OnClickShopTypeBtnEx;
    }

    /// <summary>
    /// 2013/12/8响应服务器数据,初始化当前商店类型的所有物品
    /// </summary>
    /// <param name="itemList"></param>
    private void InitShopInfo(List<ShopGoodsInfo> itemList)
    {
        // Drops replies while the panel is inactive. It resets the selection state so the
        // automatic selection in InitNormalInfo is handled as a new pick. A missing discount
        // becomes 10, which SetMoneyLabel's division by 10 turns into full price. The entries are
        // copied into a new list, so the filtering in InitNormalInfo removes nothing from the
        // event's list. SetExplainMoneyType runs afterwards and uses the money type of whatever
        // row InitNormalInfo selected.
        if (!gameObject.activeSelf)
        {
            return;
        }
        HaveClickedBuyItem = false;
        lastOpenClickItemId = -1;

        //未设置折扣的商品按不打折处理
        for (int i = 0; i < itemList.Count; i++)
        {
            if (!itemList[i].DiscountSpecified)
            {
                itemList[i].Discount = 10;
            }
        }

        List<ShopGoodsInfo> mShopType = new List<ShopGoodsInfo>();
        mShopType.AddRange(itemList);

        InitNormalInfo(mShopType);

        SetExplainMoneyType();
        m_ItemList.SetActive(true);
    }

    /// <summary>
    /// 2013/12/8加载显示物品的Prefab
    /// </summary>
    private void InitNormalInfo(List<ShopGoodsInfo> itemList)
    {
        // Rebuilds the goods cache and the grid rows. Each row is named by GoodsId for
        // OnClickNormalItem and ShowBoughtItem, and it stores the ItemId in a hidden label for the
        // ExItemId search. After layout, a normal load selects the first row and resets the
        // scroll. A jump load selects and scrolls to the row whose ItemId equals ExItemId. If no
        // row matches, it returns with nothing selected and ExHaveStart still set.
        if (mListShopInfo.Count != 0)
        {
            mListShopInfo.Clear();
        }
        if (m_GridItem.transform.childCount != 0)
        {
            NGUITools.HideChildren(m_GridItem, itemRoot02);
        }

        // For shop type 37, only goods whose ItemId hundreds digit equals MenPai / 10 are kept.
        // E.g. ItemId 1234305 gives 1234305 / 100 % 10 = 3, which matches MenPai 31. The loop runs
        // backwards so a removal does not skip the next entry.
        if (mShopTypeId == 37)
        {
            int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10;
            for (int i = itemList.Count - 1; i >= 0; i--)
            {
                if ((itemList[i].ItemId / 100 % 10) != menpai)
                {
                    itemList.Remove(itemList[i]);
                }
            }
        }
        mListShopInfo.AddRange(itemList);

        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject child = NGUITools.GetChild(m_GridItem, itemRoot02, m_ShopItem);
            child.name = itemList[i].GoodsId.ToString();
            child.transform.Find("ItemId").GetComponent<UILabel>().text = itemList[i].ItemId.ToString();
            // The row's marker state comes from the server's remaining count; see
            // SetShopItemSoldOutSymble for the cases.
            SetShopItemSoldOutSymble(child, itemList[i].Count, itemList[i].GoodsId);

            // 设置商品图标
            FB_CommonItem _commonItem = FB_CommonItemProvider.Instance.GetDataById(itemList[i].ItemId);
            CItem mItem = new CItem();
            mItem.ItemId = itemList[i].ItemId;
            UIItemCtrl mItemCtrl = this.CheckAndAddComp<UIItemCtrl>(child.transform.Find("ItemRoot/SquareItemBig").gameObject, true, null);
            mItemCtrl.ChangeItem(mItem, m_ShopJiFenItemBitNum);
            mItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            UILabel _itemName = child.transform.Find("LabelName").GetComponent<UILabel>();
            _itemName.color = Utils.GetColorByString(null, true, mItem.GetQuality());

            // The name gets the m_JiHuo suffix when the player already has what the item unlocks.
            // For logic 20 that means an avatar unit with a non-zero ExpireTime; for 36 an active
            // mount keyed by UseParam; for 24 a wing unit whose id is the item id rounded down to
            // a multiple of 10 (123457 becomes 123450); for 56 an active emotion class keyed by
            // UseParam.
            if (_commonItem.UseLogicId == 20)//幻饰碎片
            {
                AvatarUnit mAvatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(_commonItem.Id);
                if ((mAvatarUnit == null) || (mAvatarUnit.ExpireTime == 0))
                {
                    _itemName.text = _commonItem.Name;
                }
                else
                {
                    _itemName.text = _commonItem.Name + m_JiHuo;
                }
            }
            else if (_commonItem.UseLogicId == 36)//坐骑碎片
            {
                if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(_commonItem.UseParam))
                {
                    _itemName.text = _commonItem.Name + m_JiHuo;
                }
                else
                {
                    _itemName.text = _commonItem.Name;
                }
            }
            else if (_commonItem.UseLogicId == 24)//翅膀类型
            {
                if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(_commonItem.Id / 10 * 10) != null)
                {
                    _itemName.text = _commonItem.Name + m_JiHuo;
                }
                else
                {
                    _itemName.text = _commonItem.Name;
                }
            }
            else if (_commonItem.UseLogicId == 56)//表情
            {
                if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(_commonItem.UseParam))
                {
                    _itemName.text = _commonItem.Name + m_JiHuo;
                }
                else
                {
                    _itemName.text = _commonItem.Name;
                }
            }
            else
            {
                _itemName.text = _commonItem.Name;
            }
            child.transform.Find("LabelMoney").GetComponent<UILabel>().text = itemList[i].Price.ToString();
            child.transform.Find("MoneySprite").GetComponent<UISprite>().spriteName = GetMoneyIconName(itemList[i].MoneyType);
            child.transform.Find("LabelMoney").GetComponent<UILabel>().text = itemList[i].Price.ToString();

            //检查是否需要配置VIP等级
           if (GameManager.gameManager.PlayerDataPool.VipLvl < itemList[i].VipVisible)
           {
               child.transform.Find("VipVisible").GetComponent<UILabel>().text = (StrDictionary.GetClientDictionaryString(2003105, itemList[i].VipLvl));
               child.transform.Find("MoneySprite").gameObject.SetActive(false);
               child.transform.Find("LabelMoney").gameObject.SetActive(false);
               child.transform.Find("VipVisible").gameObject.SetActive(true);
           }
           else
           {
               child.transform.Find("MoneySprite").gameObject.SetActive(true);
               child.transform.Find("LabelMoney").gameObject.SetActive(true);
               child.transform.Find("VipVisible").gameObject.SetActive(false);
           }

            // Clicks go through the sound-playing wrapper; the automatic selection below calls
            // OnClickNormalItem directly and plays no sound.
            UIEventListener.Get(child).onClick = OnClickNormalItemEx;
        }
        m_GridItem.GetComponent<UIGrid>().Reposition();

        //设置默认商品的详细信息
        if (!ExHaveStart)
        {
            if (m_GridItem.transform.childCount > 0)
            {
                GameObject go = m_GridItem.transform.GetChild(0).gameObject;
                OnClickNormalItem(go);

                HaveClickedBuyItem = true;
            }
        }
        else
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
                    return;
                }
            }
            return;
        }


        SpringPanel.Begin(m_GridItem.transform.parent.gameObject, Vector3.zero, 10000f);
        m_GridItem.transform.parent.GetComponent<UIScrollView>().transform.localPosition = Vector3.zero;
        m_GridItem.transform.parent.GetComponent<UIPanel>().clipOffset = Vector3.zero;
    }

    /// <summary>
    /// 设置说明栏钱类型
    /// </summary>
    private void SetExplainMoneyType()
    {
        // Money types 0 to 2 (and -1 before selection) hide the explanation line. Higher types
        // show their icon and name inside client string 3106.
        if (BuyItemMoneyType > 2)
        {
            m_MoneyTypeObj.SetActive(true);
            m_MoneyTypeSprite.spriteName = GetMoneyIconName(BuyItemMoneyType);
            m_MoneyTypeLabel.text = StrDictionary.GetClientDictionaryString(3106, GetMoneyTypeName(BuyItemMoneyType));
        }
        else
            m_MoneyTypeObj.SetActive(false);
    }

    /// <summary>
    /// 2013/12/10更新shopItem的名字
    /// </summary>
    /// <param name="pref"></param>
    /// <param name="ItemId"></param>
    private void UpdateShopItemName(GameObject pref, int ItemId)
    {
        // Applies the same owned-suffix rules as the naming in InitNormalInfo. ShowBoughtItem uses
        // it after a purchase, since buying can change whether the suffix applies.
        FB_CommonItem _commonItem = FB_CommonItemProvider.Instance.GetDataById(ItemId);
        UILabel _itemName = pref.transform.Find("LabelName").GetComponent<UILabel>();
        if (_commonItem.UseLogicId == 20)//幻饰碎片
        {

            AvatarUnit mAvatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(ItemId);
            if ((mAvatarUnit == null) || (mAvatarUnit.ExpireTime == 0))
            {
                _itemName.text = _commonItem.Name;
            }
            else
            {
                _itemName.text = _commonItem.Name + m_JiHuo;
            }
        }
        else if (_commonItem.UseLogicId == 36)//坐骑碎片
        {
            if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(_commonItem.UseParam))
            {
                _itemName.text = _commonItem.Name + m_JiHuo;
            }
            else
            {
                _itemName.text = _commonItem.Name;
            }
        }
        else if (_commonItem.UseLogicId == 24)//翅膀类型
        {
            if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(_commonItem.Id / 10 * 10) != null)
            {
                _itemName.text = _commonItem.Name + m_JiHuo;
            }
            else
            {
                _itemName.text = _commonItem.Name;
            }
        }
        else if (_commonItem.UseLogicId == 56)//表情
        {
            if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(_commonItem.UseParam))
            {
                _itemName.text = _commonItem.Name + m_JiHuo;
            }
            else
            {
                _itemName.text = _commonItem.Name;
            }
        }
        else
        {
            _itemName.text = _commonItem.Name;
        }
    }

    /// <summary>
    /// 设置商品售罄标志
    /// </summary>
    /// <param name="pref"></param>
    private void SetShopItemSoldOutSymble(GameObject pref,int mLimitCount, int nShopItemId)
    {
        // Maps a remaining count to the row's markers. -1 or more than ShopCountLimit shows none,
        // 0 shows SoldOut, and 1 to 900000 shows LimitBuy, or OnlyOne for goods id 32000103. The
        // last branch turns SoldOut off but leaves the other marker as it was.
        if (mLimitCount == -1)
        {

            pref.transform.Find("SoldOut").transform.gameObject.SetActive(false);
            pref.transform.Find("LimitBuy").transform.gameObject.SetActive(false);
            pref.transform.Find("OnlyOne").transform.gameObject.SetActive(false);          
        }
        else if (mLimitCount == 0)
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(true);
            pref.transform.Find("LimitBuy").transform.gameObject.SetActive(false);
            pref.transform.Find("OnlyOne").transform.gameObject.SetActive(false);

        }
        else if (mLimitCount > ShopCountLimit)
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(false);
            pref.transform.Find("LimitBuy").transform.gameObject.SetActive(false);
            pref.transform.Find("OnlyOne").transform.gameObject.SetActive(false);
        }
        else
        {
            pref.transform.Find("SoldOut").transform.gameObject.SetActive(false);
            if (nShopItemId == 32000103)
            {
                pref.transform.Find("OnlyOne").transform.gameObject.SetActive(true);
            }
            else
            {
                pref.transform.Find("LimitBuy").transform.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 自动向上移动到具体显示一个索命之镜主要卖的Item
    /// </summary>
    private void MoveScrollViewItem(int nIndex)
    {
        // Same placement rule as MoveScrollView, applied to the goods grid. Rows near the end
        // spring to the bottom, and others are placed at the top of the view.
        UIPanel mScrollViewPanel = m_GridItem.transform.parent.GetComponent<UIPanel>();
        UIScrollView mScrollView = m_GridItem.transform.parent.GetComponent<UIScrollView>();
        UIGrid mGrid = m_GridItem.transform.GetComponent<UIGrid>();
        //商店数量
        int nItemCount = m_GridItem.transform.childCount;
        float index = nItemCount - nIndex;
        //子节点的数量大于屏幕显示的数量
        if (nItemCount * mGrid.cellHeight <= mScrollViewPanel.height) //不能滚动.
        {
            return;
        }

        if (index * mGrid.cellHeight < mScrollViewPanel.height) //移动到底部
        {
            float yTo = nItemCount * mGrid.cellHeight - mScrollViewPanel.height + mScrollViewPanel.clipSoftness.y;
            SpringPanel.Begin(mScrollView.gameObject, new Vector3(0, yTo, 0), 1000);
        }
        else //定位到顶部
        {
            mScrollView.transform.localPosition = new Vector3(0, nIndex * mGrid.cellHeight, 0);
            mScrollViewPanel.clipOffset = new Vector2(0f, -nIndex * mGrid.cellHeight);
        }
    }

    /// <summary>
    /// 设置刷新按钮的显示
    /// </summary>
    private void SetRefreshBtn()
    {
        // A refresh type of -1 hides the whole refresh area. Otherwise the manual refresh parts
        // and their cost appear only when the player data allows refreshing by hand.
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
    }

    /// <summary>
    /// 设置花费文字显示
    /// </summary>
    private void SetRefreshMoney()
    {
        // Cost is shown in the NGUI color tag [ededed] when the balance of the refresh money type
        // covers ShopRefreshByHandMoneyNum, and in [e9191a] when it does not.
        m_ShopRefresh.transform.Find("HandRefresh/NeedMoney").GetComponent<UISprite>().spriteName = GetMoneyIconName(GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType);
        if (GetBuyMoneyByType(GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType) >= GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum)
            m_ShopRefresh.transform.Find("HandRefresh/NeedMoneyNum").GetComponent<UILabel>().text = "[ededed]" + GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum;
        else
            m_ShopRefresh.transform.Find("HandRefresh/NeedMoneyNum").GetComponent<UILabel>().text = "[e9191a]" + GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum;
    }

    /// <summary>
    /// 请求刷新商品的按钮响应
    /// </summary>
    public void OnClickRefreshBtn()
    {
        // mCost is the player's balance in the refresh currency, not the price. The client refuses
        // with tip 3103 when the balance is below the price. Otherwise it asks the server for the
        // current shop type, and the answer returns through Event_ShopRefresh to
        // ShowRefreshResult.
        long mCost = GetBuyMoneyByType(GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType);
        int mtargetCost = GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum;
        if (mCost < mtargetCost)
        {
            MessageTipManager.ShowTips(3103);
            return;
        }
        CG_ShopRefresh_Ask req = new CG_ShopRefresh_Ask();
        req.ShopTypeId = mShopTypeId;
        NetworkSystem.Instance.SendMessage(req);
        //把商店页签设为积分商店
        ShopTabLogic.m_currentTabIndex = GameDefine_Globe.ShopPanelTabType.JiFenTab;
    }

    /// <summary>
    /// 刷新商店之后的一次响应
    /// </summary>
    /// <param name="result"></param>
    public void ShowRefreshResult(int result)
    {
        // Result codes 0 to 4 each map to one tip; any other code shows nothing.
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
    /// 点击某个一件物品版本的点击响应
    /// </summary>
    /// <param name="go"></param>
    public void OnClickNormalItemEx(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        OnClickNormalItem(go);
    }

    /// <summary>
    /// 点击某个一件物品加金钱 或者 选择物品
    /// </summary>
    /// <param name="go"></param>
    public void OnClickNormalItem(GameObject go)
    {
        // Plays two roles. When the goods differs from the last selection, it selects the goods
        // and fills the detail area. When the same goods is clicked again, it acts as the plus
        // button. The goods id from the row name is also the FB_ShopItem row id. If no cached
        // entry matches, shopInfo keeps its previous value; the null check stops only the case
        // where nothing has been selected yet.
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
        // A remaining count of 0 marks the goods as not buyable. The new selection then starts at
        // quantity 0, and plus and buy show tip 3102.
        if (LimitCountNum != 0)
            HaveEnoughItemToBuy = true;
        else
        {
            HaveEnoughItemToBuy = false;
        }
        curOpenClickItem = go;
        if (!m_Item.gameObject.activeSelf)
            m_Item.gameObject.SetActive(true);
        if (!m_Money.gameObject.activeSelf)
            m_Money.gameObject.SetActive(true);

        FB_ShopItem _shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);



        //选择一个新的物品
        if (lastOpenClickItemId != mBuyItemId)
        {
            //可以购买时购买数量设为1，否则为0
            if (HaveClickedBuyItem && HaveEnoughItemToBuy)
            {
                PayItemNum = 1;
            }
            else
            {
                PayItemNum = 0;
            }

            //取消上一次选中物品的动态效果
            if (lastOpenClickItem != null)
            {
                lastOpenClickItem.transform.Find("SpriteHover").gameObject.SetActive(false);
            }
            //显示这一次选中物品的动态效果
            curOpenClickItem.transform.Find("SpriteHover").gameObject.SetActive(true);

            //如果正显示它说明窗口
            if (m_ShopBuy.transform.Find("Default").transform.gameObject.activeSelf)
            {
                m_ShopBuy.transform.Find("Default").transform.gameObject.SetActive(false);
                m_ShopBuy.transform.Find("Item").transform.gameObject.SetActive(true);
            }

            //显示物品说明
            CItem _item = new CItem();
            _item.ItemId = shopInfo.ItemId;
            m_DisplayItem.ChangeItem(_item, m_ShopDisplayCItemBitNum);
            m_DisplayItemName.color = Utils.GetColorByString(null, true, _item.GetQuality());

            FB_CommonItem _commonItem = FB_CommonItemProvider.Instance.GetDataById(shopInfo.ItemId);

            if (_commonItem.UseLogicId == 20)
            {
                AvatarUnit mAvatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(_commonItem.Id);
                if ((mAvatarUnit == null) || (mAvatarUnit.ExpireTime == 0))
                {
                    m_DisplayItemName.text = _commonItem.Name;
                }
                else
                {
                    m_DisplayItemName.text = _commonItem.Name + m_JiHuo;
                }
            }
            else if (_commonItem.UseLogicId == 36)//坐骑碎片
            {
                if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(_commonItem.UseParam))
                {
                    m_DisplayItemName.text = _commonItem.Name + m_JiHuo;
                }
                else
                {
                    m_DisplayItemName.text = _commonItem.Name;
                }
            }
            else if (_commonItem.UseLogicId == 24)//翅膀类型
            {
                if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(_commonItem.Id / 10 * 10) != null)
                {
                    m_DisplayItemName.text = _commonItem.Name + m_JiHuo;
                }
                else
                {
                    m_DisplayItemName.text = _commonItem.Name;
                }
            }
            else if (_commonItem.UseLogicId == 56)//表情
            {
                if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(_commonItem.UseParam))
                {
                    m_DisplayItemName.text = _commonItem.Name + m_JiHuo;
                }
                else
                {
                    m_DisplayItemName.text = _commonItem.Name;
                }
            }
            else
            {
                m_DisplayItemName.text = _commonItem.Name;
            }
           
            // A shop-item description of "-1" means the common item's tips text is used instead.
            string itemDesc = _shopItem.ItemDesc;
            if (itemDesc == "-1")
            {
                itemDesc = _commonItem.Tips;
            }
            m_DescribeLabel.text = GetPopItemSummaryContent(itemDesc);
            m_PayMoneyNum.text = PayItemNum.ToString();
            // Quantity was set above, so SetMoneyLabel computes OnePayGold and the total from it;
            // the later quantity handlers depend on that value.
            SetLeftCount(_shopItem);
            SetMoneyLabel();
            //保存新的选中物品数据
            lastOpenClickItem = curOpenClickItem;
            lastOpenClickItemId = mBuyItemId;
        }
            //继续选择一个已经选择过的物品进行加钱操作
        else
        {
            if (!HaveClickedBuyItem)
                return;
            if (!HaveEnoughItemToBuy)
            {
                MessageTipManager.ShowTips(3102);
                return;
            }

            // Repeat-click increments follow the plus button's rules. BuyLimitOnce is checked
            // first; then the count may rise when there is no limit (-1) or while it stays below a
            // positive remaining count. E.g. 3 remaining with quantity 3 does not change.
            if (PayItemNum >= _shopItem.BuyLimitOnce)
            {
                MessageTipManager.ShowTips(3118, _shopItem.BuyLimitOnce);
                return;
            }

            if (LimitCountNum == -1 || LimitCountNum > 0 && PayItemNum < LimitCountNum)
            {
                PayItemNum++;
                m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
                SetMoneyLabelEasy();
            }
        }
    }

    /// <summary>
    /// 设置剩余购买数量
    /// </summary>
    private void SetLeftCount(FB_ShopItem shopItem)
    {
        // Shows "remaining/limit" only when the remaining count is positive, not above the table's
        // LimitValue, and the row is not 32000103. E.g. 2 left of 5 shows "[FBFFFF]2/[B8D7FF]5".
        // Counts above LimitValue, such as the large unlimited values, hide the line. The pooled
        // builder is recycled once its text has been taken.
        if (LimitCountNum != 0 && LimitCountNum != -1 && LimitCountNum <= shopItem.LimitValue && shopItem.ID != 32000103)
        {
            m_LimitCount.SetActive(true);
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("[FBFFFF]");
            sb.Append(LimitCountNum);
            sb.Append("/[B8D7FF]");
            sb.Append(shopItem.LimitValue);
            string mStr = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_LeftBuyCount.text = mStr;
        }
        else
            m_LimitCount.SetActive(false);
    }

    /// <summary>
    /// 设置购买钱的情况
    /// </summary>
    private void SetMoneyLabel()
    {
        // Recomputes the unit price from the cached goods and compares the total with the balance.
        // E.g. price 95, discount 8 and 3 units give 76 * 3 = 228. Red [FF5D6B] marks a shortfall
        // and sets HaveEnoughMoney1 false. It also sets the price icon and refreshes the balance
        // display for the same money type.
        OnePayGold = shopInfo.Price * shopInfo.Discount / 10;
        string color = null;
        if (OnePayGold * PayItemNum > GetBuyMoneyByType(BuyItemMoneyType))
        {
            HaveEnoughMoney1 = false;
            color = "[FF5D6B]";
        }
        else
        {
            HaveEnoughMoney1 = true;
            color = "[FBFFFF]";
        }
        m_Money.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>().text = color + (OnePayGold * PayItemNum);
        m_Money.transform.Find("NeedGold/GoldIcon").GetComponent<UISprite>().spriteName = GetMoneyIconName(BuyItemMoneyType);
        m_Money.transform.Find("NeedGold/GoldIcon").gameObject.SetActive(true);
        SetBuyMoneyByType(BuyItemMoneyType);
    }

    /// <summary>
    /// 设置购买钱的情况
    /// </summary>
    private void SetMoneyLabelEasy()
    {
        // Cheaper refresh for quantity or balance changes: updates the quantity label, total and
        // HaveEnoughMoney1 using the stored OnePayGold, without touching icons.
        m_Money.transform.Find("Amount/UIInput/LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
        string color = null;
        
        if (OnePayGold * PayItemNum > GetBuyMoneyByType(BuyItemMoneyType))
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
    /// 关闭输入数量键盘的回调函数
    /// </summary>
    public void BuyKeyBoardMashOnClick()
    {
        // Hides the keypad, removes the hover from the last key, and clears typed digits so the
        // next keypad session starts from an empty number.
        if (mLastClickedKeyNum != null)
        {
            mLastClickedKeyNum.transform.Find("Hover").gameObject.SetActive(false);
            mLastClickedKeyNum = null;
        }
        if (mbuyKeyBoard != null)
        {
            mbuyKeyBoard.SetActive(false);
        }
        mbuyNumInput = null;
    }

    /// <summary>
    /// 加号按钮响应
    /// </summary>
    public void OnclickPlusButton()
    {
        // The sound plays before the checks, so a refused press is still heard. A sold-out goods
        // gives tip 3102. Reaching BuyLimitOnce gives tip 3118 with that limit. Otherwise the
        // quantity rises only when there is no limit or it is below the remaining count.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        if (!HaveClickedBuyItem)
            return;
        if (!HaveEnoughItemToBuy)
        {
            MessageTipManager.ShowTips(3102);
            return;
        }
        FB_ShopItem _shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
        if (PayItemNum >= _shopItem.BuyLimitOnce)
        {
            MessageTipManager.ShowTips(3118, _shopItem.BuyLimitOnce);
            return;
        }
        if (LimitCountNum == -1 || LimitCountNum > 0 && PayItemNum < LimitCountNum)
        {
            PayItemNum++;
            SetMoneyLabelEasy();
        }
    }

    /// <summary>
    /// 减号按钮响应
    /// </summary>
    public void OnClickMinusButton()
    {
        // Quantity never goes below 1 by this button, and a quantity of 0 (sold out) is left
        // unchanged.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        if (!HaveClickedBuyItem)
            return;
        if (PayItemNum == 1)
            return;
        if (PayItemNum > 1)
        {
            PayItemNum--;
            SetMoneyLabelEasy();
        }
    }

    /// <summary>
    /// 输入数量按钮响应
    /// </summary>
    /// <param name="go"></param>
    public void BuyNumInputButton(GameObject go)
    {
        // The keypad is created once under m_BuyKeyBoard from its prefab and tagged Type_Shop,
        // which the keypad event handlers check. Later presses reactivate the same instance.
        if (!HaveClickedBuyItem)
            return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        if (mbuyKeyBoard == null)
        {
            mbuyKeyBoard = NGUITools.AddChild(m_BuyKeyBoard, m_BuyKeyBoardPref);
            this.CheckAndAddComp<ShopKeyBoardUI>(mbuyKeyBoard, true, null).keyBoardType = EKeyBoardType.Type_Shop;
        }
        else
        {
            mbuyKeyBoard.SetActive(true);
        }
    }

    /// <summary>
    /// 在卖物品键盘上按完每一个键后的响应，接收的数据不是索引是键值
    /// </summary>
    /// <param name="clickedKeyNum">键值</param>
    /// <param name="keyBoardType">键盘类型</param>
    public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)
    {
        // Appends the key's digit to the typed string. An all-zero result becomes 1. The value is
        // clamped by BuyLimitOnce when the count is unlimited or above ShopCountLimit, and
        // otherwise by the remaining count. E.g. "1" then 5 gives 15; with BuyLimitOnce 10 the
        // quantity becomes 10, and the typed string becomes "10".
        if (keyBoardType != EKeyBoardType.Type_Shop)
            return;

        string _number = clickedKeyNum.ToString();
        string _inputStr = mbuyNumInput + _number;
        if (int.Parse(_inputStr) == 0)
        {
            _inputStr = "1";
        }
        int input = int.Parse(_inputStr);
        FB_ShopItem _shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
        if (LimitCountNum == -1 || LimitCountNum > ShopCountLimit)
        {
            if (input <= _shopItem.BuyLimitOnce)
                PayItemNum = input;
            else
                PayItemNum = _shopItem.BuyLimitOnce;
        }
        else if (LimitCountNum >= 0)
        {
            if (input <= LimitCountNum)
                PayItemNum = input;
            else
                PayItemNum = LimitCountNum;
        }
        SetMoneyLabelEasy();
        mbuyNumInput = PayItemNum.ToString();
    }

    /// <summary>
    /// 在买物品的数字键盘上点击退格键后要进行的操作
    /// </summary>
    /// <param name="keyBoardType">键盘类型</param>
    public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
    {
        // Takes the number shown on the input label and drops its last digit, e.g. 123 becomes 12.
        // A result of 0 becomes 1 and clears the typed string, so the next key starts fresh. The
        // second check is a separate if, not an else. For a count above ShopCountLimit both checks
        // run, and the remaining-count clamp decides the result.
        if (keyBoardType != EKeyBoardType.Type_Shop)
            return;
        string _inputStr = m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text;
        _inputStr = (int.Parse(_inputStr) / 10).ToString();
        if (int.Parse(_inputStr) == 0)
        {
            _inputStr = "1";
            mbuyNumInput = null;
        }
        int input = int.Parse(_inputStr);

        FB_ShopItem _shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
        if (LimitCountNum == -1 || LimitCountNum > ShopCountLimit)
        {
            if (input <= _shopItem.BuyLimitOnce)
                PayItemNum = input;
            else
                PayItemNum = _shopItem.BuyLimitOnce;
        }
        if (LimitCountNum >= 0)
        {
            if (input <= LimitCountNum)
                PayItemNum = input;
            else
                PayItemNum = LimitCountNum;
        }

        SetMoneyLabelEasy();
        if(mbuyNumInput!=null)
            mbuyNumInput = PayItemNum.ToString();
    }

    /// <summary>
    /// 在买物品的数字键盘上点击提交键后要进行的操作
    /// </summary>
    /// <param name="keyBoardType">键盘类型</param>
    public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
    {
        // The quantity has already been applied key by key, so submitting only hides the keypad
        // and clears the typed digits.
        if (keyBoardType != EKeyBoardType.Type_Shop)
            return;
        if (mbuyKeyBoard != null)
        {
            mbuyKeyBoard.SetActive(false);
        }
        mbuyNumInput = null;
    }

    /// <summary>
    /// OK callback of the confirmation box opened by OnClickBuyButton, which passes true as the
    /// parameter. It then sends the same buy request as the direct path, using the current goods id
    /// and quantity.
    /// </summary>
    public void SrueOpen(object param)
    {
        //此处为isHaveSuipian的设置思路：当点击确定按钮后第三个参数isAvaterShop设置为true
        //当再次点击购买时，如果isAvaterShop为true那么isHaveSuipian为true，此时购买完毕后
        //isAvaterShop会被置为false
        GameManager.gameManager.PlayerDataPool.IsAvaterShop = (bool)param;
        CG_ShopBuy_Ask mBuyAsk = new CG_ShopBuy_Ask();
        mBuyAsk.shopItemId = mBuyItemId;
        mBuyAsk.shopItemNum = PayItemNum;
        NetworkSystem.Instance.SendMessage(mBuyAsk);
    }

    /// <summary>
    /// 购买物品的按钮响应
    /// </summary>
    public void OnClickBuyButton()
    {
        // Checks run in order: a goods is selected, it is not sold out (tip 3102), and the VIP
        // level is enough (tip 3112). With enough money, it buys directly unless the player
        // already has what the item unlocks. In that case it opens an OK/Cancel box (strings 3120
        // and 3121) whose OK goes to SrueOpen. Without enough money, it shows a tip chosen by
        // money type; money types not listed show nothing.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        if (!HaveClickedBuyItem)
            return;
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
            FB_ShopItem _shopItem = FB_ShopItemProvider.Instance.GetDataById(mBuyItemId);
            FB_CommonItem _commonItem = FB_CommonItemProvider.Instance.GetDataById(_shopItem.ItemID);
            bool isHaveSuipian = false;
            //买碎片对碎片类型物品展开检测
            if (_commonItem.UseLogicId == 20 && GameManager.gameManager.PlayerDataPool.IsAvaterShop == false)//幻饰的碎片
            {
                // 已经买了而且没有过期
                AvatarUnit mAvatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnitByItemId(_commonItem.Id);
                if ((mAvatarUnit == null) || (mAvatarUnit.ExpireTime == 0))
                {
                    isHaveSuipian = false;
                }
                else
                {
                    isHaveSuipian = true;
                }
            }
            else if (_commonItem.UseLogicId == 36 && GameManager.gameManager.PlayerDataPool.IsAvaterShop == false)//坐骑
            {
                //激活了
                if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(_commonItem.UseParam))
                {
                    isHaveSuipian = true;
                }
            }
            else if (_commonItem.UseLogicId == 24 && GameManager.gameManager.PlayerDataPool.IsAvaterShop == false)//翅膀
            {
                if (GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(_commonItem.Id / 10 * 10) != null)
                {
                    isHaveSuipian = true;
                }
            }
            if (_commonItem.UseLogicId == 56 && GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(_commonItem.UseParam) && GameManager.gameManager.PlayerDataPool.IsAvaterShop == false)//表情
            {
                isHaveSuipian = true;
            }
            if (isHaveSuipian == false)
            {
                CG_ShopBuy_Ask mBuyAsk = new CG_ShopBuy_Ask();
                mBuyAsk.shopItemId = mBuyItemId;
                mBuyAsk.shopItemNum = PayItemNum;
                NetworkSystem.Instance.SendMessage(mBuyAsk);
                return;
            }
            string content = StrDictionary.GetClientDictionaryString(3120);
            string title = StrDictionary.GetClientDictionaryString(3121);
            bool isHaveSuipianParam = true;
            MessageBoxLogic.OpenOptionOkCancelBox(content, null,
                new MessageBoxLogic.OnOKClickParam(SrueOpen), null, title, NGUIText.Alignment.Left, -1, -1, null, null, isHaveSuipianParam);

            return;
        }

        switch (BuyItemMoneyType)
        {
            case 2:
                {
                    MessageTipManager.ShowTips(3104);
                    break;
                }
            case 0:
                {
                    MessageTipManager.ShowTips(3104);
                    break;
                }
            case 1:
                {
                    MessageTipManager.ShowTips(3103);
                    break;
                }
            case 21:
                {
                    MessageTipManager.ShowTips(3116);
                    break;
                }
            case 20:
                {
                    MessageTipManager.ShowTips(3125);
                    break;
                }
            case 37:
                {
                    MessageTipManager.ShowTips(3126);
                    break;
                }
            case 38:
                {
                    MessageTipManager.ShowTips(3127);
                    break;
                }
            case 40:
                {
                    MessageTipManager.ShowTips(3130);
                    break;
                }
            case 66:
                {
                    MessageTipManager.ShowTips(99252);
                    break;
                }
        }

    }

    /// <summary>
    /// 获取货币类型的名字
    /// </summary>
    /// <param name="moneyType">货币类型</param>
    /// <returns></returns>
    private string GetMoneyTypeName(int moneyType)
    {
        return Utils.GetMoneyName((MONEYTYPE)moneyType);
    }

    /// <summary>
    /// 设置购买物品事件
    /// </summary>
    /// <param name="mSync"></param>
    /// <param name="mPram"></param>
    private void SetShopBuyEvent(bool mSync, object[] mPram)
    {

    }

    /// <summary>
    /// 点击货币种类加金钱按钮后的响应
    /// </summary>
    /// <param name="mType"></param>
    /// <param name="baseMoneyType"></param>
    public void OnclickMoneyTypeButton(int mType, int baseMoneyType)
    {
        // Forces the money flag true when the given base money type is the selected goods' type,
        // then runs the normal buy path. For any other type the flag stays as last computed.
        if (baseMoneyType == BuyItemMoneyType)
            HaveEnoughMoney1 = true;
        OnClickBuyButton();


    }

    /// <summary>
    /// 购买返回数据后展示购买的物品
    /// </summary>
    /// <param name="mSucc"></param>
    /// <param name="bResult"></param>
    /// <param name="id"></param>
    /// <param name="num"></param>
    public void ShowBoughtItem(bool mSucc, int bResult, int id, int num)
    {
        // On failure, result 88 shows tip 3103 for money type 1, otherwise tip 2003103 with the
        // money type's name. Results 39 and 136 have their own tips, and other failures are
        // silent. On success, num is the goods' new remaining count: it updates the cached entry
        // and the row's marker. If the bought goods is the current selection, it also refreshes
        // the name, description, quantity and remaining-count line.
        if (!gameObject.activeSelf)
            return;
        if (!mSucc)
        {
            if (bResult == 88)
            {
                if (BuyItemMoneyType == 1)
                {
                    MessageTipManager.ShowTips(3103);
                    return;
                }
                MessageTipManager.ShowTips(2003103, GetMoneyTypeName(BuyItemMoneyType));
                return;
            }
            if (bResult == 39)
            {
                MessageTipManager.ShowTips(11636);
                return;
            }
            if (bResult == 136)
            {
                MessageTipManager.ShowTips(3115);
                return;
            }
            return;
        }
        else
        {
            MessageTipManager.ShowTips(3117);
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22030, 1.0f);

        for (int i = 0; i < mListShopInfo.Count; i++)
        {
            ShopGoodsInfo mShopInfo = mListShopInfo[i];
            if (mShopInfo.GoodsId == id)
            {
                mShopInfo.Count = num;
                break;
            }
        }
        // The row is found by its GoodsId name, as set in InitNormalInfo.
        GameObject go = m_GridItem.transform.Find(id.ToString()).gameObject;
        SetShopItemSoldOutSymble(go, num, shopInfo.GoodsId);
        if (lastOpenClickItemId != id)
            return;
        else
        {
            LimitCountNum = num;
            FB_ShopItem _shopItem = FB_ShopItemProvider.Instance.GetDataById(id);
            FB_CommonItem _commonItem = FB_CommonItemProvider.Instance.GetDataById(_shopItem.ItemID);

            UpdateShopItemName(curOpenClickItem, _shopItem.ItemID);

            string itemDesc = _shopItem.ItemDesc;

            if (itemDesc == "-1")
            {
                itemDesc = _commonItem.Tips;
            }

            m_Item.transform.Find("Describe/LabelDescribe/LabelDescribe").GetComponent<UILabel>().text = GetPopItemSummaryContent(itemDesc);

            // The quantity shrinks to fit the new remaining count. E.g. 2 left with 3 chosen gives
            // 2. At 0 left the goods is marked not buyable, so plus and buy then show tip 3102.
            if (LimitCountNum != -1)
            {
                if (LimitCountNum < PayItemNum)
                {
                    PayItemNum = LimitCountNum;
                    HaveEnoughItemToBuy = (LimitCountNum != 0) ? true : false;
                    m_BuyInputNum.transform.Find("LabelNum").GetComponent<UILabel>().text = PayItemNum.ToString();
                }
            }
            SetMoneyLabelEasy();
            SetLeftCount(_shopItem);
        }
    }

    private string GetPopItemSummaryContent(string itemDesc)
    {
        // Turns both "#r" markers and literal backslash-n pairs into real newlines, e.g. "A#rB"
        // becomes "A", newline, "B".
        return itemDesc.Replace("#r", "\n").Replace("\\n", "\n");
    }

    /// <summary>
    /// 返回玩家携带的金币量
    /// </summary>
    /// <returns></returns>
    public long GetBuyMoneyByType(int type)
    {
        // Balance of the given money type from the player's money record; every affordability
        // check in this panel reads it here.
        return GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(type);
    }

    /// <summary>
    /// 当货币数量改变后调用
    /// </summary>
    private void SetBuyMoneyLabelByType(int type)
    {
        // Handler for Event_ChangeTabToShopMoney. It refreshes only when a goods is selected and
        // the changed type is the one it is priced in; other currencies leave the labels alone.
        if (HaveClickedBuyItem)
        {
            if (type == BuyItemMoneyType)
            {
                SetMoneyLabelEasy();
                SetBuyMoneyByType(type);
            }
        }
    }

    /// <summary>
    /// 当使用的货币改变后调用
    /// </summary>
    public void SetBuyMoneyByType(int type)
    {
        // Shows the balance and icon of the given money type in the HaveGold area.
        long mAmount = GetBuyMoneyByType(type);
        m_Money.transform.Find("HaveGold/GoldNumTxt").GetComponent<UILabel>().text = mAmount.ToString();
        m_Money.transform.Find("HaveGold/GoldIcon").GetComponent<UISprite>().spriteName = GetMoneyIconName(type);
        m_Money.transform.Find("HaveGold/GoldIcon").gameObject.SetActive(true);
    }
    #endregion
}
