/*
 * Shows one auction listing row and starts its purchase. InitThirdTypeItem must run first. It
 * binds the row's widgets and reads the SMDAuctionItem's payload, which may be a common item,
 * equipment, a BenYuan unit or a JieYuan unit. It then shows the matching icon control, name,
 * combat power, total price and per-unit price. The stored m_AuctionData is shared with the click
 * handlers: ThirdItemBtnOnClick and BuyBtnOnClick cache it on the AuctionManager, BuyBtnOnClick
 * also opens the buy tip window, and AskForLevel2PwdShow asks the server for the second-level
 * password prompt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

public class NewThirdTypeItemcs : ComponentBase
{
    /// <summary>
    /// Three icon controls share the same slot in the row, and InitThirdTypeItem makes at most one
    /// of them visible.
    /// </summary>
    private JieYuanItemCtrl m_ItemCtrl_JieYuan;
    private BenYuanItemCtrl m_ItemCtrl_BenYuan;
    private UIItemCtrl m_ItemCtrl;

    private UILabel m_ItemName;
    private GameObject m_EquipPoint;
    private UILabel m_EquipPointLbl;
    private UILabel m_EquipCombatPower;
    private UILabel m_ItemPrice;
    private UILabel m_ItemTotalPrice;
    private GameObject m_PasswordTitle;
    private CItem m_Item;
    private SMDBenYuanItemUnit m_Item_BenYuan;
    private SMDJieYuanItemUnit m_Item_JieYuan;
    private SMDAuctionItem m_AuctionData;

    public SMDAuctionItem AuctionData
    {
        get { return this.m_AuctionData; }
    }

    /// <summary>
    /// The indexes into the attribute lists are fixed positions, so objects 0 to 8 and button 0
    /// must stay in this order in the attribute list.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attri = this.GetAttrList();
        List<GameObject> objs = attri.m_lstGameObj;
        this.m_ItemCtrl_JieYuan = this.CheckAndAddComp<JieYuanItemCtrl>(objs[0], true, null);
        this.m_ItemCtrl_BenYuan = this.CheckAndAddComp<BenYuanItemCtrl>(objs[1], true, null);
        this.m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(objs[2], true, null);
        this.m_ItemName = objs[3].GetComponent<UILabel>();
        this.m_EquipPoint = objs[4];
        this.m_EquipPointLbl = this.m_EquipPoint.GetComponent<UILabel>();
        this.m_EquipCombatPower = objs[5].GetComponent<UILabel>();
        this.m_ItemPrice = objs[6].GetComponent<UILabel>();
        this.m_ItemTotalPrice = objs[7].GetComponent<UILabel>();
        this.m_PasswordTitle = objs[8];
        
        // The list is cleared before adding so that initializing a reused row again does not stack
        // a second AskForLevel2PwdShow handler.
        attri.m_lstUIButton[0].onClick.Clear();
        attri.m_lstUIButton[0].onClick.Add(new EventDelegate(AskForLevel2PwdShow));//二级密码

    }

    public void InitThirdTypeItem(SMDAuctionItem vData)
    {
        this.InitInspector();
        // The divisor for the unit price stays 1 unless the payload is a common item, so for other
        // kinds the unit price equals the total.
        int count = 1;
        this.m_AuctionData = vData;

        // These checks are not exclusive. Each branch clears the other item fields, so if several
        // payloads are set, the last matching branch decides what is shown.
        if (vData.ComItem != null)
        {
            this.m_Item_BenYuan = null;
            this.m_Item_JieYuan = null;

            this.m_Item = new CItem(vData.ComItem);
            this.m_EquipPoint.SetActive(false);
            // The stack size becomes the divisor for the per-unit price further down.
            count = this.m_AuctionData.ComItem.ItemCount;

        }

        if (vData.EquipItem != null)
        {
            this.m_Item_BenYuan = null;
            this.m_Item_JieYuan = null;
            this.m_Item = new CItem(vData.EquipItem);

            this.m_EquipPoint.SetActive(true);
            this.m_EquipPointLbl.text = StrDictionary.GetClientDictionaryString(2030700);
            this.m_EquipCombatPower.text = this.m_Item.GetCombatValue().ToString();

        }


        if (vData.BenYuanItem != null)
        {
            this.m_Item = null;
            this.m_Item_JieYuan = null;

            this.m_Item_BenYuan = vData.BenYuanItem;
            this.m_EquipCombatPower.text = BenYuanData.GetCombatPower(this.m_Item_BenYuan).ToString();
        }

        if (vData.JieYuanItem != null)
        {
            this.m_Item = null;
            this.m_Item_BenYuan = null;

            this.m_Item_JieYuan = vData.JieYuanItem;
            this.m_EquipPoint.SetActive(true);
            this.m_EquipPointLbl.text = StrDictionary.GetClientDictionaryString(2030701);
            this.m_EquipCombatPower.text = GameManager.gameManager.PlayerDataPool.JieYuanData.GetBasicCombatPowerByUnit(this.m_Item_JieYuan).ToString();
        }

        // All three controls are hidden first, and only the one whose data survived the branches
        // above is shown again.
        this.m_ItemCtrl.gameObject.SetActive(false);
        this.m_ItemCtrl_BenYuan.gameObject.SetActive(false);
        this.m_ItemCtrl_JieYuan.gameObject.SetActive(false);
        if (this.m_Item != null)
        {
            this.m_ItemCtrl.gameObject.SetActive(true);
            this.m_ItemCtrl.ChangeItem(m_Item, Utils.GetBitNumOfItemShowTypeList(2701));
            this.m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(this.m_Item.GetName());
            // For equipment, the display name is the item name followed by "·" and the tier name
            // built from JieLvl.
            if (this.m_Item.IsEquipMent())
            {
                sb.Append("·");
                sb.Append(AuctionItemOperator.SetJieLvlName(this.m_Item.GetEquipAttrTab.JieLvl));
            }

            m_ItemName.text = sb.ToString();
            // The pooled builder is returned only after ToString, because the text has to be
            // copied out before the builder is reused.
            MyStrBuilder.Recycle(sb);
        }
        if (this.m_Item_BenYuan != null)
        {
            FB_BenYuanItemBase data = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_Item_BenYuan.Id);
            // If the table has no row for this Id, the control stays hidden and the name label
            // keeps whatever text it had before.
            if (data != null)
            {
                this.m_ItemCtrl_BenYuan.gameObject.SetActive(true);
                this.m_ItemCtrl_BenYuan.ChangeItem(this.m_Item_BenYuan);
                this.m_ItemName.text = data.Name;
            }
        }
        if (this.m_Item_JieYuan != null)
        {
            FB_JieYuanBase data = FB_JieYuanBaseProvider.Instance.GetDataById(m_Item_JieYuan.Id);
            if (data != null)
            {
                this.m_ItemCtrl_JieYuan.gameObject.SetActive(true);
                // The JieYuan control, unlike the common item control, also gets its click
                // behaviour set through SetBtnOnClick.
                this.m_ItemCtrl_JieYuan.ChangeItem(this.m_Item_JieYuan,true,false);
                this.m_ItemCtrl_JieYuan.SetBtnOnClick();
                this.m_ItemName.text = data.Name;

            }
        }

        this.m_ItemTotalPrice.text = this.m_AuctionData.Price.ToString();


        // Worked example: a price of 10 for a count of 4 gives 2.5, which contains a dot and shows
        // as "2.50". A price of 3 for a count of 5 gives 0.6, which shows as "<1". A price of 12
        // for a count of 3 gives 4, which shows as "4".
        double tmp = (double)this.m_AuctionData.Price / count;
        if (tmp < 1)
            this.m_ItemPrice.text = "<1";
        else if (tmp.ToString().Contains("."))
            this.m_ItemPrice.text = tmp.ToString("f2");
        else
            this.m_ItemPrice.text = tmp.ToString();

        // The password title marks listings that carry a password.
        if (this.m_AuctionData.PasswordSpecified)
        {
            this.m_PasswordTitle.SetActive(true);
        }
        else
        {
            this.m_PasswordTitle.SetActive(false);
        }

    }

    /// <summary>
    /// Only plays the click sound and caches the listing; it opens no window.
    /// </summary>
    public void ThirdItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        GameManager.gameManager.AuctionManager.CachaBuyItem = m_AuctionData;
    }
    //二级密码
    public void AskForLevel2PwdShow()
    {

        // The back reference is set only when the buy check window already exists, so that window
        // can find the selected row. The password request is sent either way.
        GameObject ui = UIManager.GetUIByUIInfo((int)EUIID.UI_Buy_New_Check);
        if (ui != null)
        {
            NewAuctionUIControl beginUIComp = this.CheckAndAddComp<NewAuctionUIControl>(ui, true, null);
            beginUIComp.m_curSelectBuyItem = this;
        }
        CG_Level2PwdShow rea = new CG_Level2PwdShow();
        rea.type = (byte)ePasswordReqType.Auction;
        NetworkSystem.Instance.SendMessage(rea);

    }
    public void BuyBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // A player cannot buy their own listing. The tip is shown and the method returns before
        // anything is cached.
        if (m_AuctionData.SellerGuid == Convert.ToInt64(ObjManager.Instance.MainPlayer.GUID))
        {
            MessageTipManager.ShowTips(3317);
            return;
        }

        // The listing is cached before any tip window opens, so handlers of the tip window can
        // read it.
        GameManager.gameManager.AuctionManager.CachaBuyItem = m_AuctionData;

        //装备
        CItem _item = null;

        //本源
        SMDBenYuanItemUnit _benYuanItem = null;

        //劫源
        SMDJieYuanItemUnit _jieYuanItem = null;

        // The ShowUI callbacks capture this variable, not a copy, so each one reads the value it
        // holds when the callback actually runs.
        object item = null;

        // Common items and equipment both go to the tip as EAuctionItemType.JiBu, wrapped in a new
        // CItem.
        if (m_AuctionData.ComItem != null)
        {
            _item = new CItem(m_AuctionData.ComItem);
            item = _item;
            UIManager.ShowUI((int)EUIID.UI_Buy_New_Tip, (bSync, vParam) => {
                //弹出tip
                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionBuyTip, item, EAuctionItemType.JiBu, this.m_AuctionData.PasswordSpecified);
            });
        }
        if (m_AuctionData.EquipItem != null)
        {
            _item = new CItem(m_AuctionData.EquipItem);
            item = _item;
            UIManager.ShowUI((int)EUIID.UI_Buy_New_Tip, (bSync, vParam) => {
                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionBuyTip, item, EAuctionItemType.JiBu, this.m_AuctionData.PasswordSpecified);
            });
        }

        if (m_AuctionData.BenYuanItem != null)
        {
            // A new unit is filled with Id, Guid, IsBind, Level and StarCount instead of passing
            // the listing's own object.
            _benYuanItem = new SMDBenYuanItemUnit();
            _benYuanItem.Id = m_AuctionData.BenYuanItem.Id;
            _benYuanItem.Guid = m_AuctionData.BenYuanItem.Guid;
            _benYuanItem.IsBind = m_AuctionData.BenYuanItem.IsBind;
            _benYuanItem.Level = m_AuctionData.BenYuanItem.Level;
            _benYuanItem.StarCount = m_AuctionData.BenYuanItem.StarCount;
            item = _benYuanItem;

            UIManager.ShowUI((int)EUIID.UI_Buy_New_Tip, (bSync, vParam) => {
                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionBuyTip, item, EAuctionItemType.BenYuan, this.m_AuctionData.PasswordSpecified);
            });
        }

        if (m_AuctionData.JieYuanItem != null)
        {
            // The JieYuan copy carries only Id, Guid and IsNew.
            _jieYuanItem = new SMDJieYuanItemUnit();
            _jieYuanItem.Id = m_AuctionData.JieYuanItem.Id;
            _jieYuanItem.Guid = m_AuctionData.JieYuanItem.Guid;
            _jieYuanItem.IsNew = m_AuctionData.JieYuanItem.IsNew;
            item = _jieYuanItem;

            UIManager.ShowUI((int)EUIID.UI_Buy_New_Tip, (bSync, vParam) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionBuyTip, item, EAuctionItemType.JieYuan, this.m_AuctionData.PasswordSpecified);
            });
        }
    }
}
