/*
 * Drives the confirm-purchase tip for an auction item. The tip listens for
 * Event_InitAuctionBuyTip, which hands it an untyped item, its auction item type and a password
 * flag. InitAuctionBuyTip casts the item into one of three typed fields and shows the matching
 * view. It then uses the auction manager's cached buy item to fill the count, the total price and
 * the player's money. The buy button checks money again, then either opens the password UI and
 * forwards the item guid through an event or buys directly, and closes the tip in both cases.
 */
using UnityEngine;
using System;
using Shark;
using System.Collections.Generic;
using Games.Item;
using SharkItemOpt;

public class NewAuctionBuyTip : ComponentBase
{
    #region InspectorAttribute

    private JieYuanItemCtrl m_ItemCtrl_JieYuan;
    private BenYuanItemCtrl m_ItemCtrl_BenYuan;
    private UIItemCtrl m_ItemCtrl;
    private UILabel m_ItemCount;
    private UILabel m_ItemTotalPrice;
    private UILabel m_OwnerPrice;
    #endregion

    #region Field

    private double m_nItemPrice = 0;
    //物品总的售价
    private int m_nItemTotalPrice = 0;
    //拍卖状态
    private int m_AuctionState;
    //拍卖的物品
    private object m_AuctionItem;

    //保存拍卖物品的属性
    private CItem m_AuctionItem_Normal;
    private SMDBenYuanItemUnit m_AuctionItem_BenYuan;
    private SMDJieYuanItemUnit m_AuctionItem_JieYuan;

    //是否设置密码
    private bool m_bIsHavePassword;

    //物品个数
    private int m_nItemCount = 1;

    #endregion

    #region Event

    /// <summary>
    /// Calls OnEnable directly, so the init handler is registered as soon as the component wakes.
    /// </summary>
    public override void Awake()
    {
        this.InitInspector();
        OnEnable();
    }

    private void InitInspector()
    {
        AttributeList tAttrList = this.GetAttrList();
        List<GameObject> attrList = tAttrList.m_lstGameObj;
        List<UIButton> btnList = tAttrList.m_lstUIButton;

        m_ItemCtrl_JieYuan = this.CheckAndAddComp<JieYuanItemCtrl>(attrList[0]);
        m_ItemCtrl_BenYuan = this.CheckAndAddComp<BenYuanItemCtrl>(attrList[1]);
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(attrList[2]);

        m_ItemCount = attrList[4].GetComponent<UILabel>();
        m_ItemTotalPrice = attrList[5].GetComponent<UILabel>();
        m_OwnerPrice = attrList[6].GetComponent<UILabel>();


        // Button index 0 is close and index 1 is buy; clearing onClick before adding keeps
        // repeated InitInspector calls from stacking handlers.
        UIButton tCloseButton = btnList[0];
        EventDelegate tEventDelegate = new EventDelegate(CloseUIBtnOnClick);
        tCloseButton.onClick.Clear();
        tCloseButton.onClick.Add(tEventDelegate);

        UIButton tBuyButton = btnList[1];
        tEventDelegate = new EventDelegate(BuyBtnOnClick);
        tBuyButton.onClick.Clear();
        tBuyButton.onClick.Add(tEventDelegate);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<object, EAuctionItemType, Boolean>(EEventType.Event_InitAuctionBuyTip, this.InitAuctionBuyTip);
    }

    /// <summary>
    /// Unregisters with the same generic signature and delegate that OnEnable used, so a disabled
    /// tip no longer receives init events.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<object, EAuctionItemType, bool>(EEventType.Event_InitAuctionBuyTip, this.InitAuctionBuyTip);
    }
    #endregion

    #region Method

    /// <summary>
    /// 根据数据类型转换类型
    /// </summary>
    /// <param name="vAuctionItem"></param>
    /// <param name="eType"></param>
    private void ExChangeAuctionItem(object vAuctionItem, EAuctionItemType eType)
    {
        if (eType == EAuctionItemType.EAIT_Normal)
        {
            this.m_AuctionItem_BenYuan = null;
            this.m_AuctionItem_JieYuan = null;
            this.m_AuctionItem_Normal = this.m_AuctionItem as CItem;
        }
        else if (eType == EAuctionItemType.EAIT_BenYuan)
        {
            this.m_AuctionItem_Normal = null;
            this.m_AuctionItem_JieYuan = null;
            this.m_AuctionItem_BenYuan = this.m_AuctionItem as SMDBenYuanItemUnit;
        }
        else if (eType == EAuctionItemType.EAIT_JieYuan)
        {
            this.m_AuctionItem_Normal = null;
            this.m_AuctionItem_BenYuan = null;
            this.m_AuctionItem_JieYuan = this.m_AuctionItem as SMDJieYuanItemUnit;
        }
    }

    /// <summary>
    /// 获取转换的Guid
    /// </summary>
    /// <returns></returns>
    private long GetGuid()
    {
        if (this.m_AuctionItem_Normal != null)
        {
            return this.m_AuctionItem_Normal.ItemGuid;
        }
        else if (this.m_AuctionItem_BenYuan != null)
        {
            return this.m_AuctionItem_BenYuan.Guid;
        }
        else if (this.m_AuctionItem_JieYuan != null)
        {
            return this.m_AuctionItem_JieYuan.Guid;
        }

        return -1;
    }

    /// <summary>
    /// 获取道具的个数
    /// </summary>
    /// <returns></returns>
    private int GetCount()
    {
        if (this.m_AuctionItem_Normal != null)
        {
            return this.m_AuctionItem_Normal.ItemCount;
        }
        else if (m_AuctionItem_BenYuan != null)
        {
            return 1;
        }
        else if (m_AuctionItem_JieYuan != null)
        {
            return 1;
        }

        return 1;
    }

    /// <summary>
    /// 初始化拍卖界面
    /// </summary>
    /// <param name="vItem"></param>
    /// <param name="eType"></param>
    /// <param name="IsHavePassword"></param>
    private void InitAuctionBuyTip(object vItem, EAuctionItemType eType, Boolean IsHavePassword)
    {

        this.m_AuctionItem = vItem;
        this.ExChangeAuctionItem(vItem, eType);
        m_ItemCtrl_BenYuan.gameObject.SetActive(false);
        m_ItemCtrl.gameObject.SetActive(false);
        m_ItemCtrl_JieYuan.gameObject.SetActive(false);
        this.m_bIsHavePassword = IsHavePassword;
        if (eType == EAuctionItemType.EAIT_Normal)
        {
            //普通道具
            m_ItemCtrl.gameObject.SetActive(true);
            m_ItemCtrl.ChangeItem(this.m_AuctionItem_Normal, Utils.GetBitNumOfItemShowTypeList((int)EItemDlgShowType.NoBtn));
            m_ItemCtrl.SetBtnOnClickByAuction();

        }
        else if (eType == EAuctionItemType.EAIT_BenYuan)
        {
            FB_BenYuanItemBase data = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_AuctionItem_BenYuan.Id);
            if (data != null)
            {
                m_ItemCtrl_BenYuan.gameObject.SetActive(true);
                m_ItemCtrl_BenYuan.ChangeItem(this.m_AuctionItem_BenYuan);
            }

        }
        else if (eType == EAuctionItemType.EAIT_JieYuan)
        {
            FB_JieYuanBase item_jieyuan = FB_JieYuanBaseProvider.Instance.GetDataById(m_AuctionItem_JieYuan.Id);
            if (item_jieyuan != null)
            {
                m_ItemCtrl_JieYuan.gameObject.SetActive(true);
                m_ItemCtrl_JieYuan.ChangeItem(m_AuctionItem_JieYuan);
            }
        }

        //拍卖的信息
        SMDAuctionItem item = GameManager.gameManager.AuctionManager.CachaBuyItem;


        // The price comes from the auction manager's cached buy item, not from the event item.
        // With no cached item or no typed item, the count, price and money labels keep their
        // earlier values.
        if (item != null && this.GetGuid() != -1)
        {
            m_nItemCount = GetCount();
            m_ItemCount.text = m_nItemCount + "";
            this.m_nItemTotalPrice = item.Price;
            m_ItemTotalPrice.text = this.m_nItemTotalPrice + "";
            long money = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)EMoneyType.Money);
            m_OwnerPrice.text = money.ToString("");
            // The total price label takes one colour when the price exceeds the player's money
            // (for example, price 500 against 300 money) and the other colour otherwise.
            if (m_nItemTotalPrice > money)
            {
                this.m_ItemTotalPrice.color = Utils.GetColorByString("FF5D6B", false);
            }
            else
            {
                this.m_ItemTotalPrice.color = Utils.GetColorByString("FBFFFF", false);
            }
        }
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    public void BuyBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        //判断用于金额
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)EMoneyType.Money) < m_nItemTotalPrice)
        {
            MessageTipManager.ShowTips((int)EProsperityListConfigData.Money, new object[] { });
            return;
        }

        if (m_bIsHavePassword)
        {
            // With a password, the purchase goes through the password UI: once that UI opens, the
            // guid and the buy operation type are fired to it, with -1 for both middle values.
            UIManager.ShowUI(UIInfo.AuctionPasswordUI, delegate (bool bSync, object[] vParams)
            {
                CEventManager.Instance.FireEvent<long, int, int, int>(EEventType.Event_OnAuctionPasswordUIOpen, this.GetGuid(), -1, -1, (int)EIopType.EIOP_Buy);
            });
        }
        else
        {
            // Without a password, the buy is sent directly with the current item guid.
            AuctionItemOperator.BuyItem(this.GetGuid(), 1);
        }

        // Closes in both branches, so the tip is already closed while the password UI is shown.
        CloseUIBtnOnClick();
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    public void CloseUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.CloseUI(UIInfo.AuctionBuyTip, true);
    }
    #endregion

}
