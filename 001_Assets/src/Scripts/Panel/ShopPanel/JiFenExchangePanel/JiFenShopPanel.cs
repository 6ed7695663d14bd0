/*
 * Runs a points-exchange card shop panel. On Awake it binds widgets from the attribute list,
 * subscribes to shop and keypad events, sends a goods request for shop 5 and caches per-slot
 * widget references for the card grid. The server's goods reply fills each slot and the
 * refresh-timer text. Clicking a slot opens a confirm panel with the price, the owned count and
 * the bond list for that card. The quantity picked through the plus/minus buttons or the on-screen
 * keypad is held in mSelectNum and sent with the buy request, and buy and refresh replies update
 * the remaining counts or show tips.
 */
using Common;
using Shark;
using Games.LogicObj;
using UnityEngine;
using UnityEngine.UI;
using Games;
using System;
using System.Collections.Generic;
using Games.GlobeDefine;

/// <summary>
/// Goods i from the server is always drawn into grid child i, and every m_lst list below is indexed
/// the same way, so the grid's child order defines the slot order.
/// </summary>
public class JiFenShopPanel : ComponentBase
{
    #region 挂载属性
    /// <summary>
    /// The public widget fields are overwritten by SetAttributes from the attribute list, so values
    /// set in the inspector are not what the panel uses.
    /// </summary>
    public UnityEngine.GameObject m_refreshInfoContainer;
    public UILabel m_refreshTimeLabel;
    public UnityEngine.GameObject m_handRefreshContainer;
    public UISprite m_refreshMoneyIcon;
    public UILabel m_refreshMoneyNeedLabel;
    public UIGrid m_refreshCardGrd;
    public Transform m_refreshCardGrdTr;
    public UnityEngine.GameObject m_jiFenConfirmBuyPanel;
    public UnityEngine.GameObject m_jiFenContentContainer;

    public UILabel m_onRequestTipsLabel;            // 请求提示
    public UILabel m_jiFenOwnedCardLabel;           // 拥有卡牌数量
    public UILabel m_jiFenCardDescLabel;            // 卡牌简介
    public GameObject m_prfbJieFenNameLabel;        // 羁绊名字格子预制
    public UIScrollView m_jiFenStarPictureScrollView;   // 羁绊滚动区
    public UIGrid m_jiFenStarPictureGrid;           // 羁绊容器
    public UILabel m_jiFenProcessLabel;             // 羁绊进度

    #endregion

    #region 内部属性
        
    /// 卡牌购买信息
    private CardGameData m_cardGameData;
    /// <summary>
    /// Guards InitJiFenPanel so the per-slot lists are built only once per instance.
    /// </summary>
    private bool m_bIsInitedJiFenPanelShop;                         // 是否已初始化商城
    /// <summary>
    /// Replaced by the server's goods list in RefreshCardsInfo, so the buy, click and keypad
    /// handlers read whatever the latest goods reply contained.
    /// </summary>
    private List<ShopGoodsInfo> m_lstCardGoods;                     // 商店商品信息 
    private List<UILabel>   m_lstCardNameLabel;                     // 卡牌名称引用
    private List<GameObject>    m_lstSelectedCardIconBg;            // 选中卡牌状态框引用
    private List<UISprite>      m_lstCardIcon;                      // 卡牌头像引用
    private List<UIModel>       m_lstCardModel;                     // 卡牌模型引用
    private List<UISprite>          m_lstQualityIcon;               // 卡牌品质引用
    private List<UISprite>          m_lstCardMoneyIcon;             // 货币图标引用
    private List<UILabel>           m_lstCardMoneyNeedLabel;        // 需要货币数量引用
    private List<GameObject>        m_lstSoldOutSign;               // 售罄标记引用
    private List<UILabel>       m_lstXianGouLabel;                  // 限购标记引用
    private List<UILabel>       m_lstXianGouCountLabel;             // 限购列表引用
    private List<GameObject>    m_lstNowNeedSign;                   // 目前所缺卡牌

    /// <summary>
    /// Stays set after a sold-out click too, so the plus, minus and keypad handlers always read
    /// this slot's goods entry.
    /// </summary>
    private int                 m_currentSelectedCardIndex = 0;     // 当前选中卡牌索引

    private UIModel             m_JiFenExchangeModel;               // 3D模型展示

    #endregion

    private UILabel m_cardNameLabel;
    private UILabel m_moneyNeedLabel;
    /// <summary>
    /// Holds the player's money object fetched in Awake; balances are read from it at check time,
    /// not copied.
    /// </summary>
    private PlayerData.MONEY m_money;
    private UISprite m_moneyIcon;

    /// <summary>
    /// Hand-refresh cost from the latest goods reply; these two fields are only overwritten when
    /// that reply allows manual refresh.
    /// </summary>
    private int m_handRefreshMoneyType;
    private int m_handRefreshMoneyNum;

    GameObject m_Plus;
    GameObject m_Minus;

    public GameObject m_BuyKeyBoard;
    public GameObject m_BuyKeyBoardPref;
    /// <summary>
    /// Keypad instance created on the first InputClick and then only shown or hidden.
    /// </summary>
    private GameObject mbuyKeyBoard;

    /// <summary>
    /// Text buffer the keypad appends digits to; it may be null after BuyKeyBoardBack, which string
    /// concatenation treats as empty.
    /// </summary>
    private string m_numInput;
    

    /// <summary>
    /// Starts at -1, which GetGoodsPrice treats as a single unit; a card click resets it to 1.
    /// </summary>
    public int mSelectNum = -1;

    private UILabel m_CountLabel;

    /// <summary>
    /// Empty node under this panel, passed with the bond grid to NGUITools.HideChildren and
    /// GetChild when bond labels are hidden and reused.
    /// </summary>
    private GameObject itemRoot01;
    /// <summary>
    /// The order matters: the money and card data references and SetAttributes must be in place
    /// before init, because init sends the request using the widgets SetAttributes assigns and then
    /// walks the grid it found.
    /// </summary>
    public override void Awake()
    {
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        m_money = GameManager.gameManager.PlayerDataPool.Money;
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        SetAttributes();
        OnEnable();
        init();
    }
    /// <summary>
    /// Every event registered here has a matching unregistration in OnDisable, and the handler
    /// signatures must match the generic argument types the events are raised with.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_RetShopGoods>(EEventType.Event_UpdateCardShopRefreshInfo, UpdateRefreshInfo);

        CEventManager.Instance.RegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);       //购买回复
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);                //刷新回复

        CEventManager.Instance.RegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_RetShopGoods>(EEventType.Event_UpdateCardShopRefreshInfo, UpdateRefreshInfo);

        CEventManager.Instance.UnRegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);              //购买回复
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShopRefresh, ShowRefreshResult);       //刷新回复

        CEventManager.Instance.UnRegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
    }

    /// <summary>
    /// Unregisters through OnDisable so no handler still points at a destroyed panel.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }
        
    #region 初始化相关
    /// <summary>
    /// The attribute-list indices are tied to the prefab's slot order; moving an entry in the
    /// prefab shifts every binding after it.
    /// </summary>
    private void SetAttributes()
    {
        var lst = GetAttrList();
            
        m_refreshCardGrd = lst.m_lstGameObj[0].GetComponent<UIGrid>();
        m_JiFenExchangeModel = this.CheckAndAddComp<UIModel>(lst.m_lstGameObj[1], true);
        m_refreshInfoContainer = lst.m_lstGameObj[6];
        m_handRefreshContainer = lst.m_lstGameObj[7];
        m_refreshCardGrd = lst.m_lstGameObj[8].GetComponent<UIGrid>();
        m_jiFenConfirmBuyPanel = lst.m_lstGameObj[9];
        m_jiFenContentContainer = lst.m_lstGameObj[10];

        m_prfbJieFenNameLabel = lst.m_lstGameObj[11];
        m_jiFenStarPictureScrollView = lst.m_lstGameObj[12].GetComponent<UIScrollView>();
        m_jiFenStarPictureGrid = lst.m_lstGameObj[13].GetComponent<UIGrid>();

        m_Plus = lst.m_lstGameObj[15];
        m_Minus = lst.m_lstGameObj[16];

        m_BuyKeyBoardPref = lst.m_lstGameObj[17];
        m_BuyKeyBoard = lst.m_lstGameObj[18];

        m_cardNameLabel = lst.m_lstLabel[0];
        m_moneyNeedLabel = lst.m_lstLabel[1];

        m_refreshTimeLabel = lst.m_lstLabel[2];
        m_refreshMoneyNeedLabel = lst.m_lstLabel[3];

        m_onRequestTipsLabel = lst.m_lstLabel[4];

        m_jiFenOwnedCardLabel = lst.m_lstLabel[5];
        m_jiFenCardDescLabel = lst.m_lstLabel[6];
        m_jiFenProcessLabel = lst.m_lstLabel[7];
        m_CountLabel = lst.m_lstLabel[8];

        m_moneyIcon = lst.m_lstSprite[0];
        m_refreshMoneyIcon = lst.m_lstSprite[1];

        // Entries 2 and 3 both close the confirm panel, for example a mask and a close button.
        lst.m_lstGameObj[2].GetComponent<UIButton>().onClick.Add(new EventDelegate(JiFenMaskOnClick));
        lst.m_lstGameObj[3].GetComponent<UIButton>().onClick.Add(new EventDelegate(JiFenMaskOnClick));
        lst.m_lstGameObj[4].GetComponent<UIButton>().onClick.Add(new EventDelegate(JiFenHelpTipsBtnOnClick));
        lst.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(RefreshBtnOnClick));
        lst.m_lstGameObj[14].GetComponent<UIButton>().onClick.Add(new EventDelegate(ConfirmBuyBtnOnClick));

        //添加长按事件
        this.CheckAndAddComp<RepeatPressEventTrigger>(m_Plus, true).onPress.AddListener(OnClickPlusButton);
        this.CheckAndAddComp<RepeatPressEventTrigger>(m_Minus, true).onPress.AddListener(OnClickMinusButton);

        lst.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickMinusButton));
        lst.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickPlusButton));
        lst.m_lstUIButton[2].onClick.Add(new EventDelegate(InputClick));

        // At this point m_refreshCardGrd is the grid from entry 8, so InitJiFenPanel walks that
        // grid's children.
        m_refreshCardGrdTr = m_refreshCardGrd.transform;
    }
        
    /// <summary>
    /// The content container stays hidden until the goods reply arrives through
    /// Event_UpdateCardShopRefreshInfo.
    /// </summary>
    private void init()
    {
        // 发送网络请求
        SendRequestShopItemsMsg();
        // 初始化限时羁绊界面
        InitJiFenPanel();
    }
        
    //初始化限时羁绊界面
    private void InitJiFenPanel()
    {
        // Builds the parallel per-slot lists from the grid children; a later call returns at once.
        if (m_bIsInitedJiFenPanelShop) return;
        m_lstCardGoods = new List<ShopGoodsInfo>();

        m_lstQualityIcon = new List<UISprite>();
        m_lstCardMoneyIcon = new List<UISprite>();
        m_lstCardMoneyNeedLabel = new List<UILabel>();
        m_lstCardNameLabel = new List<UILabel>();
        m_lstXianGouLabel = new List<UILabel>();
        m_lstXianGouLabel = new List<UILabel>();
        m_lstXianGouCountLabel = new List<UILabel>();
        m_lstSoldOutSign = new List<GameObject>();
        m_lstNowNeedSign = new List<GameObject>();
        m_lstCardModel = new List<UIModel>();

        int refreshCardCount = m_refreshCardGrdTr.childCount;
        for (int i = 0; i < refreshCardCount; i++)
        {
            GameObject refreshCard = m_refreshCardGrdTr.GetChild(i).gameObject;
            // Each slot is renamed to its index so that JiFenCardIconOnClck can parse the clicked
            // slot's index back from its name.
            refreshCard.name = i.ToString();
            UIEventListener.Get(refreshCard).onClick = JiFenCardIconOnClck;
            UISprite cardQualityIcon = refreshCard.GetComponent<UISprite>();
            // These child paths must exist in every slot prefab; Find returns null for a missing
            // one, and the following GetComponent call would then throw.
            UISprite cardMoneyIcon = refreshCard.transform.Find("NeedGold/GoldIcon").GetComponent<UISprite>();
            UILabel cardMoneyNeedLabel = refreshCard.transform.Find("NeedGold/GoldNumTxt").GetComponent<UILabel>();
            UILabel cardNameLabel = refreshCard.transform.Find("NameLabel").GetComponent <UILabel>();
            UILabel xianGouLabel = refreshCard.transform.Find("CountLabel").GetComponent<UILabel>();
            UILabel xianGouCountLabel = refreshCard.transform.Find("CountLabel/CountNumLabel").GetComponent<UILabel>();
            GameObject soldOutSign = refreshCard.transform.Find("SoldOut").gameObject;
            GameObject nowNeedSign = refreshCard.transform.Find("NowNeed").gameObject;
            UIModel cardModel = this.CheckAndAddComp<UIModel>(refreshCard.transform.Find("Model").gameObject, true);

            m_lstQualityIcon.Add(cardQualityIcon);
            m_lstCardMoneyIcon.Add(cardMoneyIcon);
            m_lstCardMoneyNeedLabel.Add(cardMoneyNeedLabel);
            m_lstCardNameLabel.Add(cardNameLabel);
            m_lstXianGouLabel.Add(xianGouLabel);
            m_lstXianGouCountLabel.Add(xianGouCountLabel);
            m_lstSoldOutSign.Add(soldOutSign);
            m_lstNowNeedSign.Add(nowNeedSign);
            m_lstCardModel.Add(cardModel);
        }
        m_bIsInitedJiFenPanelShop = true;
    }

    #endregion

    #region 界面事件
    /// <summary>
    /// Opens the confirm panel for the clicked slot. Sold-out slots, indices beyond the current
    /// goods list and cards missing from either card table stop early, before the panel opens.
    /// </summary>
    private void JiFenCardIconOnClck(GameObject vGo)
    {
        // 播放按钮的音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003,1);

        int index = Int32.Parse(vGo.name);
        // Grid children beyond the goods count can still be clicked, so indices past the goods
        // list are ignored here.
        if (index < 0 || index >= m_lstCardGoods.Count)
            return;

        // Stored before the sold-out check, so a sold-out click still moves the selection.
        m_currentSelectedCardIndex = index;
        if (m_lstSoldOutSign[index].activeSelf)
        {
            MessageTipManager.ShowTips(11544);       //"商品当前已售罄，请等待下次刷新后购买"
            return;
        }

        ShopGoodsInfo vGoodsInfo = m_lstCardGoods[index];
        FB_CardBase vCardBase = FB_CardBaseProvider.Instance.GetDataById(vGoodsInfo.ItemId);
        if (vCardBase == null)
            return;

        FB_ChapterCardBase vChapterCardBase = FB_ChapterCardBaseProvider.Instance.GetDataById(vGoodsInfo.ItemId);
        if (vChapterCardBase == null)
            return;

        FB_CharModel tempCharModel = FB_CharModelProvider.Instance.GetDataById(vChapterCardBase.UIModelID);
        if (tempCharModel != null)
        {
            m_JiFenExchangeModel.ShowUIModel(tempCharModel.ResPath, vChapterCardBase.UIModelID);
        }
        m_cardNameLabel.text = vCardBase.CardName;
        UIManager.SetCardUILabelColorByQuality(m_cardNameLabel, (int)m_cardGameData.GetCardQuality(vCardBase.ID));

        // Each opening of the panel starts the quantity at 1 and shows the price for one unit.
        mSelectNum = 1;
        m_numInput = mSelectNum.ToString();
        m_CountLabel.text = m_numInput;

        m_moneyNeedLabel.text = GetGoodsPrice(vGoodsInfo).ToString();
        // The price turns red when the card score balance is below the one-unit price, and white
        // otherwise.
        if (m_money.GetMoney_CardScore() < GetGoodsPrice(vGoodsInfo))
        {
            UIManager.SetLabelColor(m_moneyNeedLabel, "[FF5D6BFF]");
        }
        else
        {
            UIManager.SetLabelColor(m_moneyNeedLabel, "[FBFFFFFF]");
        }
        m_moneyIcon.spriteName = Utils.GetMoneyIcon((MONEYTYPE)vGoodsInfo.MoneyType);

        m_jiFenOwnedCardLabel.text = StrDictionary.GetClientDictionaryString(11546, m_cardGameData.GetCardCount(vCardBase.ID));
        m_jiFenCardDescLabel.text = vCardBase.Tips;

        // Shows the panel with its pop-up animation; it is closed through
        // CloseJiFenConfirmBuyPanel.
        UIAnimationUtil.AddPopUIAnimation(2, m_jiFenConfirmBuyPanel, false, null);

        // 重置羁绊并显示
        NGUITools.HideChildren(m_jiFenStarPictureGrid, itemRoot01);

        // Each bond whose card-id list contains this chapter card adds one label. Bonds with a
        // level above 0 count as lit and are coloured by their quality, while the rest are greyed.
        List<FB_JiBanBase> vFBJiBanBaseList = FB_JiBanBaseProvider.Instance.ListData;
        int vJiBanCount = 0;
        int vLightCount = 0;
        for (int i = 0; i < vFBJiBanBaseList.Count; i++)
        {
            for (int j = 0; j < vFBJiBanBaseList[i].CardIDListLength; j++)
            {
                if (vChapterCardBase.ID == vFBJiBanBaseList[i].GetCardIDList(j))
                {                    
                    vJiBanCount++;

                    // 处理实例
                    GameObject vJiBanLabel = NGUITools.GetChild(m_jiFenStarPictureGrid.gameObject , itemRoot01, m_prfbJieFenNameLabel);
                    vJiBanLabel.SetActive(true);
                    UILabel vUIJiBanLabel = vJiBanLabel.GetComponent<UILabel>();
                    vUIJiBanLabel.text = vFBJiBanBaseList[i].Name;

                    if (GameManager.gameManager.PlayerDataPool.CardGameData.GetJiBanLevel(vFBJiBanBaseList[i].ID) > 0)
                    {                        
                        vLightCount++;
                        UIManager.SetCardUILabelColorByQuality(vUIJiBanLabel, GameManager.gameManager.PlayerDataPool.CardGameData.GetJiBanQuality(vFBJiBanBaseList[i].ID));
                    }
                    else
                    {
                        UIManager.SetLabelColor(vUIJiBanLabel, "[818181FF]");
                    }
                }
            }
        }

        // The grid is repositioned after all labels are placed and the scroll view is reset, so a
        // newly shown card's bond list starts at its top.
        m_jiFenStarPictureGrid.Reposition();
        m_jiFenStarPictureScrollView.ResetPosition();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Remove(0, sb.Length);

        string vName = StrDictionary.GetClientDictionaryString(1667000);

        // Progress text is the dictionary prefix followed by lit/total, for example the prefix
        // then 2/5 when 2 of 5 matching bonds have a level.
        sb.Append(vName).Append(vLightCount).Append("/").Append(vJiBanCount);
        m_jiFenProcessLabel.text = sb.ToString();
        sb = null;
    }

    /// <summary>
    /// Recomputes the total for mSelectNum units and recolours it against the card score; for
    /// example price 100, discount 8 and 3 units gives 100*8*3/10 = 240.
    /// </summary>
    private void UpdateCountLabel()
    {
        ShopGoodsInfo vGoodsInfo = m_lstCardGoods[m_currentSelectedCardIndex];
        m_moneyNeedLabel.text = GetGoodsPrice(vGoodsInfo, mSelectNum).ToString();
        if (m_money.GetMoney_CardScore() < GetGoodsPrice(vGoodsInfo, mSelectNum))
        {
            UIManager.SetLabelColor(m_moneyNeedLabel, "[FF5D6BFF]");
        }
        else
        {
            UIManager.SetLabelColor(m_moneyNeedLabel, "[FBFFFFFF]");
        }
    }

    public void JiFenMaskOnClick()
    {
        // 播放按钮的音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003,1);

        CloseJiFenConfirmBuyPanel();
    }

    public void JiFenHelpTipsBtnOnClick()
    {
        // 播放按钮的音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003,1);

        string vContent = StrDictionary.GetClientDictionaryString(11538).Replace("\\n", "\n");
        string vTitle = StrDictionary.GetClientDictionaryString(11537);
        HelpTipsUI.OpenWaitBox(vContent, vTitle);
    }

    /// <summary>
    /// Checks the balance of the goods' own money type against the one-unit price, closes the panel
    /// and sends the buy request with mSelectNum as the quantity. The result arrives later through
    /// ShowBoughtItem.
    /// </summary>
    public void ConfirmBuyBtnOnClick()
    {
        // 播放按钮的音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021,1);

        // The selection index may be stale after a new goods list has replaced the old one, so its
        // range is checked against the current list.
        if (m_currentSelectedCardIndex < 0 || m_currentSelectedCardIndex >= m_lstCardGoods.Count)
        {
            return;
        }

        ShopGoodsInfo vGoodsInfo = m_lstCardGoods[m_currentSelectedCardIndex];

        if (m_money.GetMoneyByType(vGoodsInfo.MoneyType) < GetGoodsPrice(vGoodsInfo))
        {
            MessageTipManager.ShowTips(11541, Utils.GetMoneyName((MONEYTYPE)vGoodsInfo.MoneyType));
            return;
        }

        CloseJiFenConfirmBuyPanel();

        CG_ShopBuy_Ask  mCSBA = new CG_ShopBuy_Ask();
        mCSBA.shopItemId = vGoodsInfo.GoodsId;
        mCSBA.shopItemNum = mSelectNum;
        NetworkSystem.Instance.SendMessage(mCSBA);
    }

    /// <summary>
    /// The panel is only deactivated once the close animation has finished, through the callback
    /// below.
    /// </summary>
    private void CloseJiFenConfirmBuyPanel()
    {
        UIAnimationUtil.CommonCloseUI(m_jiFenConfirmBuyPanel, OnCloseJiFenConfirmBuyPanelFinished, null);
    }

    private void OnCloseJiFenConfirmBuyPanelFinished()
    {
        m_jiFenConfirmBuyPanel.SetActive(false);
    }
    #endregion

    #region 协议

    /// <summary>
    /// Hides the content and shows the waiting tip until UpdateRefreshInfo reverses both.
    /// </summary>
    private void SendRequestShopItemsMsg()
    {
        m_jiFenContentContainer.SetActive(false);
        m_onRequestTipsLabel.gameObject.SetActive(true);

        CG_RequestShopGoods mReqShopGoodsMsg = new CG_RequestShopGoods();
        mReqShopGoodsMsg.ShopId = 5;
        NetworkSystem.Instance.SendMessage(mReqShopGoodsMsg);
    }

    /// <summary>
    /// For money types 21 and 1 the yuanbao balance is added to the refresh-money balance before
    /// comparing with the cost. For those types, a positive cost opens a confirm box unless the
    /// no-more-warning flag is set; every other case refreshes at once.
    /// </summary>
    public void RefreshBtnOnClick()
    {
        // 播放按钮的音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);

        long vCount = 0;
        if(m_handRefreshMoneyType == 21 || m_handRefreshMoneyType == 1)
        {
            vCount = m_money.GetMoneyByType(m_handRefreshMoneyType) + m_money.GetMoney_YuanBao();
        }
        else
        {
            vCount = m_money.GetMoneyByType(m_handRefreshMoneyType);
        }
        if (vCount < m_handRefreshMoneyNum)
        {
            MessageTipManager.ShowTips(11542, Utils.GetMoneyName((MONEYTYPE)m_handRefreshMoneyType));
            return;
        }
        if (m_handRefreshMoneyType == 21 || m_handRefreshMoneyType == 1)
        {
            if (m_handRefreshMoneyNum > 0)
            {
                string str1 = StrDictionary.GetClientDictionaryString(11547);
                string str2 = StrDictionary.GetClientDictionaryString_WithNameSex(11437);
                if (!m_cardGameData.NoMoreWarningYunaBaoConsume)
                {
                    // The box calls ConfirmShopRefresh on OK, passing the state of its option,
                    // which ConfirmShopRefresh reads as a no-more-warning choice.
                    MessageBoxLogic.OpenOptionOkCancelBox(str1, null, ConfirmShopRefresh, null, str2);
                }
                else
                {
                    ConfirmShopRefresh(null);
                }
                return;
            }
            else
            {
                ConfirmShopRefresh(null);
            }
        }
        else
        {
            ConfirmShopRefresh(null);
        }
    }

    /// <summary>
    /// A non-null argument that converts to true sets the no-more-warning flag before the refresh
    /// request for shop 5 is sent.
    /// </summary>
    private void ConfirmShopRefresh(object obj)
    {
        if (obj != null && Convert.ToBoolean(obj))
        {
            m_cardGameData.NoMoreWarningYunaBaoConsume = true;
        }
        CG_ShopRefresh_Ask mRefreshMsg = new CG_ShopRefresh_Ask();
        mRefreshMsg.ShopTypeId = 5;
        NetworkSystem.Instance.SendMessage(mRefreshMsg);

        // Records the points tab as the current shop tab, so the shop tab logic can find this tab
        // again after the refresh.
        ShopTabLogic.m_currentTabIndex =  GameDefine_Globe.ShopPanelTabType.JiFenTab;
    }

        
    //刷新
    private void UpdateRefreshInfo(Shark.GC_RetShopGoods vMsg)
    {
        m_jiFenContentContainer.SetActive(true);
        m_onRequestTipsLabel.gameObject.SetActive(false);

        m_refreshInfoContainer.SetActive(vMsg.RefreshTimeType != (int)ERefreshType.ERefreshType_NotRefresh);
        m_handRefreshContainer.SetActive(vMsg.CanRefreshByHand);

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        if (m_refreshInfoContainer.activeSelf)
        {
            ERefreshType vRefreshType = (ERefreshType)vMsg.RefreshTimeType;
            switch (vRefreshType)
            {
                // RefreshTime is packed as hour*100+minute; for example 930 becomes 9:30 here,
                // with the minute padded to two digits.
                case ERefreshType.ERefreshType_Day_Fix:
                    // 以天为单位刷新，服务器控制
                    sb.Append(vMsg.RefreshTime / 100).Append(":").Append((vMsg.RefreshTime % 100).ToString("00"));
                    m_refreshTimeLabel.text = sb.ToString();
                    break;
                // RefreshTime is packed as days*10000+hours*100+minutes; for example 10230 gives 1
                // day, 2 hours and 30 minutes. Zero days and zero hours are omitted, and the
                // minutes are always shown.
                case ERefreshType.ERefreshType_Minute:
                    int vDays = vMsg.RefreshTime / 10000;
                    if (vDays != 0)
                    {
                        sb.Append(vDays).Append(Utils.Day);
                    }
                    int vHour = vMsg.RefreshTime / 100 % 100;
                    if(vHour != 0)
                    {
                        sb.Append(vHour).Append(Utils.Hour2);
                    }
                    sb.Append(vMsg.RefreshTime % 100).Append(Utils.Minute2);
                    m_refreshTimeLabel.text = sb.ToString();
                    break;
                // The same packing as the fixed-day case, but the hour is padded too, so 930
                // becomes 09:30.
                case ERefreshType.ERefreshType_Day:
                    // 以天为单位刷新
                    sb.Append((vMsg.RefreshTime / 100).ToString("00")).Append(":").Append((vMsg.RefreshTime % 100).ToString("00"));
                    m_refreshTimeLabel.text = sb.ToString();
                    break;
                default:
                    break;
            }
        }

        // When manual refresh is not allowed, the previous cost fields are kept.
        if (vMsg.CanRefreshByHand)
        {
            m_handRefreshMoneyType = vMsg.HandRefreshMoneyType;
            m_handRefreshMoneyNum = vMsg.HandRefreshMoneyNum;
            m_refreshMoneyNeedLabel.text = vMsg.HandRefreshMoneyNum.ToString();
            m_refreshMoneyIcon.spriteName = Utils.GetMoneyIcon((MONEYTYPE)vMsg.HandRefreshMoneyType);
        }
        RefreshCardsInfo(vMsg.GoodsList);
        sb = null;
        }

    /// <summary>
    /// The discount is in tenths and defaults to 10, meaning full price. For example price 150 and
    /// discount 7 give 150*7/10 = 105 for one unit and 150*7*3/10 = 315 for 3 units, with integer
    /// division. A null entry costs 0, and a quantity of 0 or below is priced as one unit.
    /// </summary>
    int GetGoodsPrice(ShopGoodsInfo vGoodsInfo, int selectNum = -1)
    {
        if (vGoodsInfo == null)
            return 0;
        int vDiscount = 10;
        if (vGoodsInfo.DiscountSpecified)
        {
            vDiscount = vGoodsInfo.Discount;
        }
        if (selectNum <= 0)
        {
            return vGoodsInfo.Price * vDiscount / 10;
        }
        else
        {
            return vGoodsInfo.Price * vDiscount * selectNum / 10;
        }
    }
        
    //卡牌当前是否需要点亮的卡
    private bool IsCardNowNeedForLighten(FB_CardBase vCardBase)
    {
        for (int i = 0; i < vCardBase.StarmapIDListLength; i++)
        {
            int vStartMapId = vCardBase.GetStarmapIDList(i);
            if (vStartMapId != -1)
            {
                FB_StarmapBase vStarmapBase = FB_StarmapBaseProvider.Instance.GetDataById(vStartMapId);
                if (vStarmapBase != null)
                {
                    if (!m_cardGameData.IsLightened(vStarmapBase.ID) && m_cardGameData.IsCardNowNeedForLightenStarPicture(vStarmapBase, vCardBase.ID))
                    {
                        // 没有点亮，而且这个卡当前需要
                        return true;
                    }
                }
            }
        }
        return false;
    }

    //刷新卡牌信息
    private void RefreshCardsInfo(List<ShopGoodsInfo> lstGoodsInfo)
    {
        m_lstCardGoods = lstGoodsInfo;
        int iGoodsCount = m_lstCardGoods.Count;
        for (int i = 0; i < iGoodsCount; i++)
        {
            ShopGoodsInfo vGoodsInfo = m_lstCardGoods[i];
            FB_CardBase vCardBase = FB_CardBaseProvider.Instance.GetDataById(vGoodsInfo.ItemId);
            FB_ChapterCardBase vChapterCardBase = FB_ChapterCardBaseProvider.Instance.GetDataById(vGoodsInfo.ItemId);
            if (vCardBase == null || vChapterCardBase == null)
                continue;
            m_lstCardNameLabel[i].text = vCardBase.CardName;
            UIManager.SetCardUILabelColorByQuality(m_lstCardNameLabel[i], (int)m_cardGameData.GetCardQuality(vGoodsInfo.ItemId));
            // Quality is cast to int and used to index the quality sprite-name array, so every
            // quality value must have an entry there.
            m_lstQualityIcon[i].spriteName = CardGameData.m_cardItemQualityResName[(int)m_cardGameData.GetCardQuality(vGoodsInfo.ItemId)];

            FB_CharModel tempCharModel = FB_CharModelProvider.Instance.GetDataById(vChapterCardBase.UIModelID);
            if (tempCharModel != null)
            {
                // The model object is renamed to the model id so the loaded model can be found by
                // name.
                m_lstCardModel[i].gameObject.name = vChapterCardBase.UIModelID.ToString();   //根据ID获得卡牌模型
                m_lstCardModel[i].ShowUIModel(tempCharModel.ResPath, vChapterCardBase.UIModelID);
            }
            m_lstCardMoneyIcon[i].spriteName = Utils.GetMoneyIcon((MONEYTYPE)vGoodsInfo.MoneyType);

            m_lstCardMoneyNeedLabel[i].text = GetGoodsPrice(vGoodsInfo).ToString();

            m_lstXianGouLabel[i].gameObject.SetActive(vGoodsInfo.Count > 0);
            if (vGoodsInfo.Count > 0)
            {
                m_lstXianGouCountLabel[i].text = vGoodsInfo.Count.ToString();
            }

            m_lstSoldOutSign[i].SetActive(vGoodsInfo.Count <= 0);

            if (m_lstSoldOutSign[i].activeSelf)
            {
                m_lstNowNeedSign[i].SetActive(false);
            }
            else
            {
                m_lstNowNeedSign[i].SetActive(IsCardNowNeedForLighten(vCardBase));
            }
        }
    }

    /// <summary>
    /// Linear search by goods id, returning -1 when the goods are not in the current list.
    /// </summary>
    private int GetCardGoodsIndexByGooldsId(int nGoodsId)
    {
        int iGoodsCount = m_lstCardGoods.Count;
        for (int i = 0; i < iGoodsCount; i++)
        {
            if (m_lstCardGoods[i].GoodsId == nGoodsId)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Same search as above, but it returns the goods entry itself, or null when none matches.
    /// </summary>
    private ShopGoodsInfo GetCardGoodsInfoByGoodsId(int nGoodsId)
    {
        int iGoodsCount = m_lstCardGoods.Count;
        for (int i = 0; i < iGoodsCount; i++)
        {
            if (m_lstCardGoods[i].GoodsId == nGoodsId)
            {
                return m_lstCardGoods[i];
            }
        }
        return null;
    }
        
    /// <summary>
    /// On failure, the result codes 88, 90, 39 and 136 each show a tip and any other code shows
    /// nothing. On success, num is taken as the new remaining count for that goods id and written
    /// into the entry and its slot.
    /// </summary>
    public void  ShowBoughtItem(bool mSucc , int bResult, int id, int num)
    {
        ShopGoodsInfo vGoodsInfo = GetCardGoodsInfoByGoodsId(id);

        if (mSucc)
        {
            MessageTipManager.ShowTips(11562);                 //”购买成功“       
        }
        else
        {
            if(bResult == 88)
            {
                if(vGoodsInfo != null)
                {
                    MessageTipManager.ShowTips(11541, Utils.GetMoneyName((MONEYTYPE)vGoodsInfo.MoneyType));
                }
            }
            else if(bResult == 90)
            {
                MessageTipManager.ShowTips(3102);            //道具数量已达上限，无法继续添加。
            }
            else if (bResult == 39)
            {
                MessageTipManager.ShowTips(11636);
            }
            else if (bResult == 136)
            {
                MessageTipManager.ShowTips(3115);          //”装备背包已满,无法继续购买“
            }
            return;
        }

        // 修改对应的物品剩余数量并更新UI
        int vIndexOfInfos = GetCardGoodsIndexByGooldsId(id);
        if (vIndexOfInfos != -1)
        {            
            // vGoodsInfo is non-null here because it came from the same search that produced a
            // valid index.
            vGoodsInfo.Count = num;
            // Reaching zero turns the slot into the sold-out state, just as RefreshCardsInfo does.
            if(num == 0)
            {
                m_lstXianGouLabel[vIndexOfInfos].gameObject.SetActive(false);
                m_lstSoldOutSign[vIndexOfInfos].SetActive(true);
                m_lstNowNeedSign[vIndexOfInfos].SetActive(false);
            }
            else
            {
                m_lstXianGouCountLabel[vIndexOfInfos].text = num.ToString();
                m_lstXianGouLabel[vIndexOfInfos].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Result codes 0 to 4 each map to a tip, and any other value does nothing here.
    /// </summary>
    public void ShowRefreshResult( int result)                                
    {
        if (result == 0)
        {
            MessageTipManager.ShowTips(3200);          //”货币不足，无法刷新“
            return;
        }
        if (result == 1)
        {
            MessageTipManager.ShowTips(3109);          //”存在当前卡牌方案没有的卡“
            return;
        }
        if (result == 2)
        {
            MessageTipManager.ShowTips(3103);          //”未配置可刷新商品“
            return;
        }
        if (result == 3)
        {
            MessageTipManager.ShowTips(3110);          //”今日可自行刷新次数已用尽“
            return;
        }
        if(result == 4)
        {
            MessageTipManager.ShowTips(3111);          //”剩余%d可自行刷新次数“
            return;
        }

        
    }

    #endregion

    #region 买卡键盘
    /// <summary>
    /// Set when the keypad opens so the first digit pressed replaces the current count instead of
    /// being appended to it.
    /// </summary>
    private bool bFlag = true;

    /// <summary>
    /// Re-arms first-key replacement on every opening; the keypad is created once with the
    /// Type_ChangeToMoney type, which GetBuyKeyBoardNum filters on.
    /// </summary>
    void InputClick()
    {
        // 播放按钮的音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        bFlag = true;
        if(mbuyKeyBoard == null)
        {
            mbuyKeyBoard = NGUITools.AddChild(m_BuyKeyBoard, m_BuyKeyBoardPref, false);
            ShopKeyBoardUI mShopKeyBoardUI = this.CheckAndAddComp<ShopKeyBoardUI>(mbuyKeyBoard, true);
            mShopKeyBoardUI.keyBoardType = EKeyBoardType.Type_ChangeToMoney;
        }
        else
        {
            mbuyKeyBoard.SetActive(true);
        }
    }
    /// <summary>
    /// Appends the pressed digit and clamps the result to at least 1 and at most the goods'
    /// remaining Count. For example a buffer of 1 and key 5 give 15, which becomes 10 if Count is
    /// 10; a first key of 0 gives 0, which becomes 1.
    /// </summary>
    public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)      //根据输入的键值返回数值  并反应到button上
    {
        if(keyBoardType != EKeyBoardType.Type_ChangeToMoney)
        {
            return;
        }
        if (bFlag)         //点击一次
        {
            m_numInput = "";
            bFlag = false;
        }

        int vnum = Int32.Parse(m_numInput + clickedKeyNum);

        if (vnum < 1)
        {
            vnum = 1;
        }

        ShopGoodsInfo vGoodsInfo = m_lstCardGoods[m_currentSelectedCardIndex];
        int maxCount = vGoodsInfo.Count;                          //读表拿到可购买数量

        if (vnum > maxCount)
        {
            vnum = maxCount;
        }

        mSelectNum = vnum;
        m_numInput = mSelectNum.ToString();
        m_CountLabel.text = m_numInput;

        UpdateCountLabel();
    }
    public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
    {
        mbuyKeyBoard.gameObject.SetActive(false);      //确定  购买键盘消失
    }
    public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
    {
        // Drops the last digit, so 15 becomes 1. From a single digit the count falls back to 1 and
        // the buffer to null, which leaves the label empty, and the next key then starts a new
        // number.
        int vnum = mSelectNum / 10;
        if (vnum == 0)
        {
            mSelectNum = 1;
            m_numInput = null;
        }
        else
        {
            mSelectNum = vnum;
        }

        if (m_numInput != null)
        {
            m_numInput = mSelectNum.ToString();
        }

        m_CountLabel.text = m_numInput;

        // Recomputes the total for the new mSelectNum, as every quantity change does.
        UpdateCountLabel();
    }


    #endregion

    #region 清零增加控制功能
    //数量的增加与减少按钮事件
    private void OnClickMinusButton()
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The count never goes below 1; at the floor only the label is rewritten, and the price
        // update is skipped.
        if (mSelectNum <= 1)
        {
            mSelectNum = 1;
            m_CountLabel.text = mSelectNum.ToString();
            return;
        }else
        {
            if (mSelectNum > 1)
            {
                mSelectNum--;
                m_CountLabel.text = mSelectNum.ToString();
            }
        }

        UpdateCountLabel();
    }
    /// <summary>
    /// The count is capped at the goods' remaining Count; at the cap the label shows Count and
    /// mSelectNum is left as it is. A Count of 0 or below resets the selection to 1 and returns
    /// before the price update.
    /// </summary>
    private void OnClickPlusButton()
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ShopGoodsInfo vGoodsInfo = m_lstCardGoods[m_currentSelectedCardIndex];
        if (vGoodsInfo == null)           //表里不存在这张卡数据
        {
            return;
        }
        int maxCount = vGoodsInfo.Count;         //读表拿到可购买数量
        if (maxCount <= 0)
        {
            mSelectNum = 1;
            m_CountLabel.text = mSelectNum.ToString();
            return;
        }else
        {
            if (mSelectNum >= maxCount)
            {
                m_CountLabel.text = maxCount.ToString();
            }else
            {
                mSelectNum++;
                m_CountLabel.text = mSelectNum.ToString();
            }
        }

        UpdateCountLabel();
    }
    #endregion
}
