/*
 * Drives the auction tip panel for one item: a normal item, a BenYuan unit or a JieYuan unit,
 * shown in one of six views (stall on, on sale or sold out, each as item or equipment). When
 * Event_InitAuctionItemTip fires, InitAuctionItemTip binds the inspector references, takes
 * TipAuctionItem from PlayerDataPool, casts it by AuctionManager.TipAuctionItemType, shows the
 * matching item control and lays out the view for the state. The count buttons and the NumBoard,
 * which reports back through Event_ChoseNumBoard, change m_nItemCount and m_nItemTotalPrice, and
 * each change recomputes the unit price. The action buttons pass those values to
 * AuctionItemOperator and close UI 260. Almost every method branches on TipAuctionItemType again,
 * so it must keep the value it had at init while the panel is open.
 */
#define RELEASE
using System;
using System.Collections.Generic;
using ResData;
using ProtoBuf;
using Games.GlobeDefine;
using UnityEngine;
using Games.Item;
using GCGame;
using Shark;
using UnityEngine.UI;

/// <summary>
/// Counts and prices live in fields shared by all handlers, so any button or NumBoard result
/// updates the same count, unit price and total that the stall calls later send.
/// </summary>
[Serializable, ExecuteInEditMode]
public class NewAuctionItemTip : ComponentBase
{
    private UILabel m_TipTitle;
    private JieYuanItemCtrl m_ItemCtrl_JieYuan;
    private BenYuanItemCtrl m_ItemCtrl_BenYuan;
    private UIItemCtrl m_ItemCtrl;

    private UILabel m_ItemName;
    private UILabel m_ItemCount;
    private UILabel m_ItemPrice;
    private UILabel m_ItemTotalPrice;

    private GameObject m_CountSubBtn;
    private GameObject m_CountAddBtn;
    private GameObject m_CountMaxBtn;

    private NumBoardUI m_NumBoard;

    private GameObject m_StallOnRoot;
    private GameObject m_OnSellRoot;
    private GameObject m_SoldOutRoot;

    /// <summary>
    /// Quantity to list, kept at least 1 by SubBtnOnClick and ChoseNumBoard so the unit price
    /// division never divides by zero through those paths.
    /// </summary>
    private int m_nItemCount = 1;
    /// <summary>
    /// Unit price, always derived as total divided by count and only used for display by
    /// SetOnePrice.
    /// </summary>
    private double m_nItemPrice = 0;
    /// <summary>
    /// Total price the player asks for; the stall, restall and password paths all refuse a value
    /// below 2.
    /// </summary>
    private int m_nItemTotalPrice = 0;

    /// <summary>
    /// View state 0 to 5 from InitAuctionItemTip's switch; TotalPriceBtnOnClick and
    /// ItemCountBtnOnClick check it to decide whether the NumBoard may open.
    /// </summary>
    private int m_AuctionState;
    /// <summary>
    /// Untyped item taken from PlayerDataPool.TipAuctionItem; ExChangeAuctionItem casts it into one
    /// of the three typed fields below.
    /// </summary>
    private System.Object m_AuctionItem;

    /// <summary>
    /// After ExChangeAuctionItem at most one of these three is non-null, which GetGuid relies on to
    /// pick the guid.
    /// </summary>
    private CItem m_AuctionItem_Normal;
    private SMDBenYuanItemUnit m_AuctionItem_BenYuan;
    private SMDJieYuanItemUnit m_AuctionItem_JieYuan;

    /// <summary>
    /// Calls OnEnable so the two event handlers are registered from Awake on.
    /// </summary>
    public override void Awake()
    {
        OnEnable();
    }

    /// <summary>
    /// Binds fields by fixed indices into the attribute lists: object 0 is the title, 1 to 3 the
    /// three item controls, 5 to 7 the count, unit and total labels, 8 to 10 the count buttons, 11
    /// the NumBoard, 12 to 14 the three state roots. Runs on every InitAuctionItemTip, not only
    /// once.
    /// </summary>
    void InitInspector()
    {
        AttributeList list = GetAttrList();
        List<GameObject> gameObjectList = list.m_lstGameObj;
        List<UIButton> uiButtonList = list.m_lstUIButton;
        m_TipTitle = gameObjectList[0].GetComponent<UILabel>();
        // CheckAndAddComp is called with true for each control so the component exists on that
        // object even if the prefab lacks it.
        m_ItemCtrl_JieYuan = this.CheckAndAddComp<JieYuanItemCtrl>(gameObjectList[1],true);
        m_ItemCtrl_BenYuan = this.CheckAndAddComp<BenYuanItemCtrl>(gameObjectList[2],true);
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(gameObjectList[3],true);
        m_ItemCount = gameObjectList[5].GetComponent<UILabel>();
        m_ItemPrice = gameObjectList[6].GetComponent<UILabel>();
        m_ItemTotalPrice = gameObjectList[7].GetComponent<UILabel>();

        m_CountSubBtn = gameObjectList[8];
        m_CountAddBtn = gameObjectList[9];
        m_CountMaxBtn = gameObjectList[10];
     
        m_NumBoard = this.CheckAndAddComp<NumBoardUI>(gameObjectList[11],true);
        if (m_NumBoard == null)
        {
            m_NumBoard = this.CheckAndAddComp<NumBoardUI>(gameObjectList[11], true);
        }

        m_StallOnRoot = gameObjectList[12];
        m_OnSellRoot = gameObjectList[13];
        m_SoldOutRoot = gameObjectList[14];

        m_ItemName = list.m_lstLabel[0];
        // The return value is not kept; the call only makes sure object 15 carries this component.
        this.CheckAndAddComp<OtherPlayerSalePanelLogic>(gameObjectList[15], true);

        uiButtonList[0].onClick.Add(new EventDelegate(this.CloseUIBtnOnClick));
        // Each of buttons 1 to 11 is cleared before its handler is added, so repeated
        // InitInspector calls leave one handler on each of them.
        uiButtonList[1].onClick.Clear();
        uiButtonList[1].onClick.Add(new EventDelegate(SubBtnOnClick));
        uiButtonList[2].onClick.Clear();
        uiButtonList[2].onClick.Add(new EventDelegate(AddBtnOnClick));
        uiButtonList[3].onClick.Clear();
        uiButtonList[3].onClick.Add(new EventDelegate(MaxBtnOnClick));
        uiButtonList[4].onClick.Clear();
        uiButtonList[4].onClick.Add(new EventDelegate(TotalPriceBtnOnClick));
        uiButtonList[5].onClick.Clear();
        uiButtonList[5].onClick.Add(new EventDelegate(ReStallOnBtnOnClicl));
        uiButtonList[6].onClick.Clear();
        // Buttons 6 and 10 both take the item off the market, one per view root.
        uiButtonList[6].onClick.Add(new EventDelegate(StallOffBtnOnClick));
        uiButtonList[7].onClick.Clear();
        uiButtonList[7].onClick.Add(new EventDelegate(PasswordBtnOnClick));
        uiButtonList[8].onClick.Clear();
        uiButtonList[8].onClick.Add(new EventDelegate(StallOnBtnOnClick));
        uiButtonList[9].onClick.Clear();
        uiButtonList[9].onClick.Add(new EventDelegate(CancelBtnOnClick));
        uiButtonList[10].onClick.Clear();
        uiButtonList[10].onClick.Add(new EventDelegate(StallOffBtnOnClick));
        uiButtonList[11].onClick.Clear();
        uiButtonList[11].onClick.Add(new EventDelegate(ItemCountBtnOnClick));

        
    }

    /// <summary>
    /// Register and unregister use the same method references, which the event manager needs to
    /// match the pair.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitAuctionItemTip, InitAuctionItemTip);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChoseNumBoard, ChoseNumBoard);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitAuctionItemTip, InitAuctionItemTip);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChoseNumBoard, ChoseNumBoard);
    }

    /// <summary>
    /// Fills count, total and unit price from the server copy CacheSMDAuctionItem, used by the
    /// on-sale and sold-out views. Values are written only when the cached entry's guid equals the
    /// tip item's guid; otherwise the fields keep what they held. Example: a cached price of 500
    /// for a stack of 20 gives a unit price of 25.
    /// </summary>
    void CalcPrice()
    {
        if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM)
        {
            var nItem = GameManager.gameManager.AuctionManager.CacheSMDAuctionItem;
            if (nItem != null && AuctionItemOperator.GetGuid(nItem) == m_AuctionItem_Normal.ItemGuid)
            {
                m_nItemCount = m_AuctionItem_Normal.ItemCount;
                m_ItemCount.text = m_nItemCount + "";
                m_nItemTotalPrice = nItem.Price;
                m_ItemTotalPrice.text = m_nItemTotalPrice + "";
                m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;

              
                SetOnePrice();
            }
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
        {
            var nItem = GameManager.gameManager.AuctionManager.CacheSMDAuctionItem;
            // BenYuan and JieYuan units always count as one, so the unit price equals the total.
            if (nItem != null && nItem.BenYuanItem.Guid == m_AuctionItem_BenYuan.Guid)
            {
                m_nItemCount = 1;
                m_ItemCount.text = m_nItemCount + "";
                m_nItemTotalPrice = nItem.Price;
                m_ItemTotalPrice.text = m_nItemTotalPrice + "";
                m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;
                SetOnePrice();
            }
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
        {
            var nItem = GameManager.gameManager.AuctionManager.CacheSMDAuctionItem;
            if (nItem != null && nItem.JieYuanItem.Guid == m_AuctionItem_JieYuan.Guid)
            {
                m_nItemCount = 1;
                m_ItemCount.text = m_nItemCount + "";
                m_nItemTotalPrice = nItem.Price;
                m_ItemTotalPrice.text = m_nItemTotalPrice + "";
                m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;
                SetOnePrice();
            }
        }
    }

    /// <summary>
    /// Reads the field m_AuctionItem rather than its parameter, so InitAuctionItemTip must assign
    /// that field first. Clearing the other two typed fields keeps GetGuid from returning a guid
    /// left by an earlier item.
    /// </summary>
    void ExChangeAuctionItem(System.Object vAuctionItem)
    {
        if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM) //装备和道具
        {
            m_AuctionItem_BenYuan = null;
            m_AuctionItem_JieYuan = null;
            m_AuctionItem_Normal = m_AuctionItem as CItem;
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
        {
            m_AuctionItem_Normal = null;
            m_AuctionItem_JieYuan = null;
            m_AuctionItem_BenYuan = m_AuctionItem as SMDBenYuanItemUnit;
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
        {
            m_AuctionItem_Normal = null;
            m_AuctionItem_BenYuan = null;
            m_AuctionItem_JieYuan = m_AuctionItem as SMDJieYuanItemUnit;
        }

    }

    /// <summary>
    /// nType is the view state 0 to 5. Handler for Event_InitAuctionItemTip and the only place the
    /// item and layout are set up.
    /// </summary>
    void InitAuctionItemTip(int nType)
    {
        InitInspector();
        m_AuctionItem = GameManager.gameManager.PlayerDataPool.TipAuctionItem;
        if (m_AuctionItem == null)
        {
            // With no tip item the panel keeps whatever it showed before; state and typed fields
            // are not touched.
            return;
        }
        ExChangeAuctionItem(m_AuctionItem);
        m_AuctionState = nType;
        // All item displays and the name label are hidden first, then only the one matching the
        // item type is shown again.
        m_ItemCtrl.gameObject.SetActive(false);
        m_ItemCtrl_BenYuan.gameObject.SetActive(false);
        m_ItemCtrl_JieYuan.gameObject.SetActive(false);
        m_ItemName.gameObject.SetActive(false);
        
        if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM) //物品
        {
            m_ItemCtrl.gameObject.SetActive(true);
            m_ItemCtrl.ChangeItem(m_AuctionItem_Normal,Utils.GetBitNumOfItemShowTypeList(2704));
            m_ItemCtrl.SetBtnOnClickByAuction();
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
        {
            // If the BenYuan table has no row for the unit's Id, its control and name stay hidden.
            var BenYuan =  FB_BenYuanItemBaseProvider.Instance.GetDataById(m_AuctionItem_BenYuan.Id);
            if (BenYuan != null)
            {
                m_ItemCtrl_BenYuan.gameObject.SetActive(true);
                m_ItemCtrl_BenYuan.ChangeItem(m_AuctionItem_BenYuan);
                m_ItemCtrl_BenYuan.SetButtonBtnOnClickByAuction();
                m_ItemName.gameObject.SetActive(true);
                m_ItemName.text = BenYuan.Name;
                m_ItemName.color = Utils.GetColorByString(null,true,BenYuan.Quality);
            }
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
        {
            var JieYuan = FB_JieYuanBaseProvider.Instance.GetDataById(m_AuctionItem_JieYuan.Id);

            
                
         if (JieYuan != null)
            {
                m_ItemCtrl_JieYuan.gameObject.SetActive(true);
             
                // The unit's IsNew flag is cleared on the object itself before it is drawn.
                m_AuctionItem_JieYuan.IsNew = false;
                m_ItemCtrl_JieYuan.ChangeItem(m_AuctionItem_JieYuan,true,false);
                m_ItemCtrl_JieYuan.SetBtnOnClick();
                m_ItemName.gameObject.SetActive(true);
                m_ItemName.text = JieYuan.Name;
                m_ItemName.color = Utils.GetColorByString(null, true, JieYuan.Quality);
            }
        }
        // Values outside 0 to 5 leave the title, roots and prices as they were.
        switch (nType)
        {
            case 0: //摆摊物品
                m_TipTitle.text = StrDictionary.GetClientDictionaryString(1662106);
                InitItemStallOn();
                break;
            case 1: //摆摊装备
                m_TipTitle.text = StrDictionary.GetClientDictionaryString(1662106);
                InitEquipStallOn();
                break;
            case 2: //寄售物品
                m_TipTitle.text = StrDictionary.GetClientDictionaryString(1662107);
                InitItemOnSell();
                break;
            case 3: //寄售装备
                m_TipTitle.text = StrDictionary.GetClientDictionaryString(1662107);
                InitEquipOnSell();
                break;
            case 4: //已售出物品
                m_TipTitle.text = StrDictionary.GetClientDictionaryString(1662108);
                InitItemSoldOut();
                break;
            case 5: //已售出装备
                m_TipTitle.text = StrDictionary.GetClientDictionaryString(1662108);
                InitEquipSoldOut();
                break;
        }
    }

    /// <summary>
    /// Returns -1 when no typed item is set; PasswordBtnOnClick sends the result on to the password
    /// UI.
    /// </summary>
    long GetGuid()
    {
        if (m_AuctionItem_Normal != null)
        {
            return m_AuctionItem_Normal.ItemGuid;
        }
        else if (m_AuctionItem_BenYuan != null)
        {
            return m_AuctionItem_BenYuan.Guid;
        }
        else if (m_AuctionItem_JieYuan != null)
        {
            return m_AuctionItem_JieYuan.Guid;
        }
        return -1;
    }

    /// <summary>
    /// Stall-on view for items: the count buttons are shown and the count starts at the full stack.
    /// </summary>
    void InitItemStallOn() //物品摆摊
    {
        m_StallOnRoot.SetActive(true);
        m_OnSellRoot.SetActive(false);
        m_SoldOutRoot.SetActive(false);
        m_CountAddBtn.SetActive(true);
        m_CountSubBtn.SetActive(true);
        m_CountMaxBtn.SetActive(true);
        if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM)
        {
            m_ItemCount.text = m_AuctionItem_Normal.ItemCount.ToString();
            m_nItemCount = m_AuctionItem_Normal.ItemCount;
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
        {
            m_ItemCount.text = 1.ToString();
            m_nItemCount = 1;
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
        {
            m_ItemCount.text = 1.ToString();
            m_nItemCount = 1;
        }
        // Price is reset, and the total label shows a dictionary text instead of a number until
        // the player enters one through the NumBoard.
        m_ItemPrice.text = 0.ToString();
        m_nItemPrice = 0;
        m_ItemTotalPrice.text = StrDictionary.GetClientDictionaryString(1662109);
        m_nItemTotalPrice = 0;
    }

    /// <summary>
    /// Same as InitItemStallOn but with the count buttons hidden, so the full stack is listed
    /// unless the NumBoard changes the count.
    /// </summary>
    void InitEquipStallOn() //装备摆摊
    {
        m_StallOnRoot.SetActive(true);
        m_OnSellRoot.SetActive(false);
        m_SoldOutRoot.SetActive(false);
        m_CountAddBtn.SetActive(false);
        m_CountSubBtn.SetActive(false);
        m_CountMaxBtn.SetActive(false);
        if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM)
        {
            m_ItemCount.text = m_AuctionItem_Normal.ItemCount.ToString();
            m_nItemCount = m_AuctionItem_Normal.ItemCount;
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
        {
            m_ItemCount.text = 1.ToString();
            m_nItemCount = 1;
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
        {
            m_ItemCount.text = 1.ToString();
            m_nItemCount = 1;
        }
        m_ItemPrice.text = 0.ToString();
        m_nItemPrice = 0;
        m_ItemTotalPrice.text = StrDictionary.GetClientDictionaryString(1662109);
        m_nItemTotalPrice = 0;
    }
    /// <summary>
    /// The on-sale and sold-out views hide the count buttons and take their numbers from the server
    /// entry through CalcPrice.
    /// </summary>
    void InitItemOnSell() //物品寄售 
    {
        m_StallOnRoot.SetActive(false);
        m_OnSellRoot.SetActive(true);
        m_SoldOutRoot.SetActive(false);
        m_CountAddBtn.SetActive(false);
        m_CountSubBtn.SetActive(false);
        m_CountMaxBtn.SetActive(false);
        CalcPrice();
    }

    void InitEquipOnSell() //装备寄售
    {
        m_StallOnRoot.SetActive(false);
        m_OnSellRoot.SetActive(true);
        m_SoldOutRoot.SetActive(false);
        m_CountAddBtn.SetActive(false);
        m_CountSubBtn.SetActive(false);
        m_CountMaxBtn.SetActive(false);
        CalcPrice();
    }
    void InitItemSoldOut()//物品售出
    {
        m_StallOnRoot.SetActive(false);
        m_OnSellRoot.SetActive(false);
        m_SoldOutRoot.SetActive(true);
        m_CountAddBtn.SetActive(false);
        m_CountSubBtn.SetActive(false);
        m_CountMaxBtn.SetActive(false);
        CalcPrice();
    }

    void InitEquipSoldOut() //装备售出
    {
        m_StallOnRoot.SetActive(false);
        m_OnSellRoot.SetActive(false);
        m_SoldOutRoot.SetActive(true);
        m_CountAddBtn.SetActive(false);
        m_CountSubBtn.SetActive(false);
        m_CountMaxBtn.SetActive(false);
        CalcPrice();
    }

    /// <summary>
    /// Shows the unit price: below 1 prints "&lt;1"; a fractional value prints two decimals; a
    /// whole value prints as is. Example: total 10 over 4 gives 2.5, shown as "2.50"; total 12 over
    /// 4 shows "3"; total 3 over 4 shows "&lt;1". The division goes through float, so 10 over 3 is
    /// a float value shown as "3.33".
    /// </summary>
    void SetOnePrice()
    {
        if (m_nItemPrice < 1)
        {
            m_ItemPrice.text = "<1";
        }
        else
        {
            if (m_nItemPrice.ToString().Contains("."))
            {
                m_ItemPrice.text = m_nItemPrice.ToString("f2");
            }
            else
            {
                m_ItemPrice.text = m_nItemPrice.ToString();
            }
        }

    }
    //加
    public void AddBtnOnClick()
    {
        if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM)
        {
            if (m_nItemCount == m_AuctionItem_Normal.ItemCount)
            {
                MessageTipManager.ShowTips(3304);
                return;
            }
            m_nItemCount++;
            m_ItemCount.text = m_nItemCount + "";
            m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;
            SetOnePrice();
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
        {
            if (m_nItemCount == 1)
            {
                MessageTipManager.ShowTips(3304);
                return;
            }
            m_nItemCount++;
            m_ItemCount.text = m_nItemCount + "";
            m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;
            SetOnePrice();
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
        {
            if (m_nItemCount == 1)
            {
                MessageTipManager.ShowTips(3304);
                return;
            }
            m_nItemCount++;
            m_ItemCount.text = m_nItemCount + "";
            m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;
            SetOnePrice();
        }
    }
    //减
    public void SubBtnOnClick()
    {
        if (m_nItemCount == 1)
        {
            MessageTipManager.ShowTips(3305);
            return;
        }
        m_nItemCount--;
        m_ItemCount.text = m_nItemCount + "";
        m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;
        SetOnePrice();
    }

    //满
    public void MaxBtnOnClick()
    {
        if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM)
        {
            m_nItemCount = m_AuctionItem_Normal.ItemCount;
            m_ItemCount.text = m_nItemCount + "";
            m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;

            SetOnePrice();
            
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
        {
            m_nItemCount = 1;
            m_ItemCount.text = m_nItemCount + "";
            m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;

            SetOnePrice();
            
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
        {
            m_nItemCount = 1;
            m_ItemCount.text = m_nItemCount + "";
            //计算单价
            m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;
            SetOnePrice();
        }
    }

    //总价按钮事件
    public void TotalPriceBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_AuctionState == 0 || m_AuctionState == 1 || m_AuctionState == 4 || m_AuctionState == 5)
        {
            m_NumBoard.transform.localPosition = new Vector3(-135f, 27, 0);
            m_NumBoard.gameObject.SetActive(true);
            m_NumBoard.mLabel = m_ItemTotalPrice;
            m_NumBoard.Num = m_nItemTotalPrice;
        }
    }

    /// <summary>
    /// Opens the NumBoard for the count only in state 0; its y position 190 makes ChoseNumBoard
    /// treat the result as a count.
    /// </summary>
    public void ItemCountBtnOnClick()
    {
        if (m_AuctionState == 0)
        {
            m_NumBoard.transform.localPosition = new Vector3(-135, 190, 0);
            m_NumBoard.gameObject.SetActive(true);
            m_NumBoard.mLabel = m_ItemCount;
            m_NumBoard.Num = m_nItemCount;
        }
      
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// Receives the NumBoard result. The board's y position decides what it means: 27 sets the
    /// total as entered, any other value sets the count. For items the count is clamped to 1
    /// through the stack size, so with a stack of 10 an entry of 15 becomes 10 and 0 becomes 1.
    /// BenYuan is always forced to 1. The unit price is recomputed in every case.
    /// </summary>
    void ChoseNumBoard(int nNum)
    {
        if (m_NumBoard.transform.localPosition.y == 27)
        {
            m_nItemTotalPrice = nNum;
            m_ItemTotalPrice.text = m_nItemTotalPrice + "";
        }
        else
        {
            if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM)
            {
                if (nNum >= m_AuctionItem_Normal.ItemCount)
                {
                    nNum = m_AuctionItem_Normal.ItemCount;
                }
                if (nNum <= 1)
                {
                    nNum = 1;
                }
                m_nItemCount = nNum;
                m_ItemCount.text = m_nItemCount + "";
            }
            else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
            {
                if (nNum >= 1)
                {
                    nNum = 1;
                }
                if (nNum <= 1)
                {
                    nNum = 1;
                }
                m_nItemCount = nNum;
                m_ItemCount.text = m_nItemCount + "";
            }
        }
        m_nItemPrice = (float)m_nItemTotalPrice / (float)m_nItemCount;
        SetOnePrice();
    }

    /// <summary>
    /// Lists the item with the current count and total, with an empty password string; a total
    /// below 2 plays a sound and shows tip 1662110 instead, and the panel stays open.
    /// </summary>
    public void StallOnBtnOnClick()
    {
        if (m_nItemTotalPrice < 2)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            MessageTipManager.ShowTips(1662110);
        }
        else
        {
            if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM)
            {
                AuctionItemOperator.StallOn(m_AuctionItem_Normal.ItemGuid,
                    m_nItemCount, m_nItemTotalPrice, string.Empty);
            }
            else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
            {
                AuctionItemOperator.StallOn(m_AuctionItem_BenYuan.Guid,
                    m_nItemCount, m_nItemTotalPrice, string.Empty);
            }
            else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
            {
                AuctionItemOperator.StallOn(m_AuctionItem_JieYuan.Guid,
                    m_nItemCount, m_nItemTotalPrice, string.Empty);
            }
            CloseUIBtnOnClick();
        }
    }

    /// <summary>
    /// Password listing needs VIP level 4 or higher and a total of at least 2. The event fires in
    /// the callback of ShowUI(383), so the password UI gets the guid, count and total, and 0 as its
    /// last argument.
    /// </summary>
    public void PasswordBtnOnClick() //设置密码
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (GameManager.gameManager.PlayerDataPool.VipLvl < 4)
        {
            MessageTipManager.ShowTips(1662111);
        }
        else
        {
            if (m_nItemTotalPrice < 2)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
                MessageTipManager.ShowTips(1662110);
            }
            else
            {
                long lGuid = GetGuid();
                // The callback reads m_nItemTotalPrice and m_nItemCount when it runs, not when the
                // click happened.
                UIManager.ShowUI(383, delegate(bool bSync, object[] vParams)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_OnAuctionPasswordUIOpen, lGuid, m_nItemCount,
                        m_nItemTotalPrice, 0);
                });
            }
        }
    }

    /// <summary>
    /// Relists an item already on the market with the current total. If the server entry has a
    /// password, it opens the password UI with the entry's guid, item id, the total and 1, and
    /// returns without closing this panel. Otherwise it calls ReStallOn with the typed item's guid
    /// and id and then closes.
    /// </summary>
    public void ReStallOnBtnOnClicl() //重新摆摊
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
      
        if (m_nItemTotalPrice < 2)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            MessageTipManager.ShowTips(1662110);
        }
        else
        {
            // The password check and the guid and item id sent to the password UI come from
            // CacheSMDAuctionItem, not from the typed item fields.
            if (GameManager.gameManager.AuctionManager.CacheSMDAuctionItem.PasswordSpecified)
            {
                long lGuid = AuctionItemOperator.GetGuid(GameManager.gameManager.AuctionManager.CacheSMDAuctionItem);
                int nItemId = AuctionItemOperator.GetItemId(GameManager.gameManager.AuctionManager.CacheSMDAuctionItem);

                UIManager.ShowUI(383, delegate(bool bSync, object[] vParams)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_OnAuctionPasswordUIOpen, lGuid, nItemId, m_nItemTotalPrice, 1);
                });
                return;
            }
            else
            {
                if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM)
                {
                    AuctionItemOperator.ReStallOn(m_AuctionItem_Normal.ItemGuid,
                        m_AuctionItem_Normal.ItemId,
                        m_nItemTotalPrice, string.Empty);
                }
                else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
                {
                    AuctionItemOperator.ReStallOn(m_AuctionItem_BenYuan.Guid,
                        m_AuctionItem_BenYuan.Id,
                        m_nItemTotalPrice, string.Empty);
                }
                else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
                {
                    AuctionItemOperator.ReStallOn(m_AuctionItem_JieYuan.Guid,
                        m_AuctionItem_JieYuan.Id,
                        m_nItemTotalPrice, string.Empty);
                }
            }
            CloseUIBtnOnClick();
        }
    }

    /// <summary>
    /// Takes the item off the market by guid with no price check, then closes the panel.
    /// </summary>
    public void StallOffBtnOnClick() //下架
    {
        if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_ITEM)
        {
            AuctionItemOperator.StallOff(m_AuctionItem_Normal.ItemGuid);
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_BENYUAN)
        {
            AuctionItemOperator.StallOff(m_AuctionItem_BenYuan.Guid);
        }
        else if (GameManager.gameManager.AuctionManager.TipAuctionItemType == EAuctionItemType.AUCTION_ITEM_TYPE_JYUAN)
        {
            AuctionItemOperator.StallOff(m_AuctionItem_JieYuan.Guid);
        }
       
        CloseUIBtnOnClick();
    }

    /// <summary>
    /// Both close paths close UI 260; only the sound effect differs between this one and
    /// CancelBtnOnClick.
    /// </summary>
    public void CloseUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(260);
    }

    void CancelBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(260);
    }
}
