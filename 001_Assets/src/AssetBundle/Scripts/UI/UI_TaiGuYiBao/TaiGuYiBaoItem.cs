/*
 * Shows one relic shop entry with its three reward items, quality background, price or free label,
 * remaining stock and a per-second countdown, and handles its buy button. The owning panel calls
 * Init with a RelicShopData row. Init binds widgets through GetAttr, reads the matching
 * FB_TaiGuRelicShopItem row, sets every label and button state, and requests a frame timer that
 * drives Update. Update redraws the countdown only when the seconds component changes, and when
 * time runs out it fires Event_OnTaiGuYiBaoItemMissTime once with tabId. A click goes by money
 * type either to a balance check and a CG_BuyTaiGuRelic request, or to the RMB payment path.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using UnityEngine;
using Shark;

public class TaiGuYiBaoItem : ComponentBase
{
    /// <summary>
    /// Binds widgets by fixed index into the prefab's AttributeList, so reordering that list in the
    /// prefab shifts every field below. Game objects 1–3 become the three item slots, and labels
    /// 0–10 and sprite 0 map in the order written.
    /// </summary>
    private void GetAttr()
    {
        this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(10900);
        AttributeList attrList = this.GetAttrList();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        this.m_btnEffect = lstGameObj[0];
        // Exactly three slots are filled, matching the three-element m_itemCtrls array that Init
        // loops over.
        for (int i = 0; i < 3; i++)
        {
            this.m_itemCtrls[i] = this.CheckAndAddComp<UIItemCtrl>(lstGameObj[1 + i], true, null);
        }
        this.m_newTag = lstGameObj[4];
        this.m_buyBtnGo = lstGameObj[5];
        this.m_btnSprite = this.m_buyBtnGo.GetComponent<GrayUISprite>();
        this.m_btn = this.m_buyBtnGo.GetComponent<UIButton>();
        this.m_btnScale = this.m_buyBtnGo.GetComponent<UIButtonScale>();
        this.m_greenBg = lstGameObj[6];
        this.m_purperBg = lstGameObj[7];
        this.m_OrangeBg = lstGameObj[8];
        this.m_GoldBg = lstGameObj[9];
        List<UILabel> lstLabel = attrList.m_lstLabel;
        this.m_remainingTime = lstLabel[0];
        this.m_resNumDesc = lstLabel[1];
        this.m_resNum = lstLabel[2];
        this.m_normalLabel = lstLabel[3];
        this.m_alreadyBuy = lstLabel[4];
        this.m_alreadyGet = lstLabel[5];
        this.m_withIconLabel = lstLabel[6];
        this.m_greenItemName = lstLabel[7];
        this.m_purperItemName = lstLabel[8];
        this.m_OrangeItemName = lstLabel[9];
        this.m_GoldItemName = lstLabel[10];
        this.m_moneyTypeIcon = attrList.m_lstSprite[0];
        // Assigning onClick with = replaces any earlier handler, so calling GetAttr on every Init
        // leaves exactly one OnClickBuyBtn hooked, even after BuyItemFunc cleared the listener.
        UIEventListener.Get(this.m_buyBtnGo).onClick = new UIEventListener.VoidDelegate(this.OnClickBuyBtn);
    }

    public void Init(Shark.RelicShopData relicShopData)
    {
        // Update returns early while m_canUpdate is false, so clearing it first keeps the
        // countdown from running against half-rebuilt fields until the end of Init.
        this.m_canUpdate = false;
        this.GetAttr();
        this.tabId = relicShopData.TabId;
        Shark.FB_TaiGuRelicShopItem dataById = FB_TaiGuRelicShopItemProvider.Instance.GetDataById(this.tabId);
        if (dataById != null)
        {
            // Remaining stock is the table limit minus the purchases already made, e.g.
            // LimitBuyNum 5 and BuyCount 2 give 3. If the row is missing, m_itemCount keeps its
            // earlier value, which is 0 on a fresh component, and the button ends up gray.
            this.m_itemCount = dataById.LimitBuyNum - relicShopData.BuyCount;
            this.m_curPriceNum = dataById.CcurPrice;
            this.m_moneyType = dataById.MoneyType;
            // Slot i shows the i-th entry of the row's item id list and item count list.
            for (int i = 0; i < this.m_itemCtrls.Length; i++)
            {
                UIItemCtrl uiitemCtrl = this.m_itemCtrls[i];
                CItem cItem = new CItem();
                cItem.ItemId = dataById.GetItemIDList(i);
                cItem.ItemCount = dataById.GetItemNumList(i);
                uiitemCtrl.ChangeItem(cItem, this.m_BitNum);
                uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            this.SwitchColorBg(dataById.Quality, dataById.ItemName);
        }
        // The NEW tag shows only while tabId is in the player's new list, which the panel clears
        // when it closes.
        this.m_newTag.SetActive(GameManager.gameManager.PlayerDataPool.TaiGuRelicNewList.Contains(this.tabId));
        // With no stock left, the button is grayed and both UIButton and UIButtonScale are
        // disabled, so it neither reacts nor animates.
        if (this.m_itemCount > 0)
        {
            this.m_btnSprite.ClearGray();
            this.m_btn.enabled = true;
            this.m_btnScale.enabled = true;
        }
        else
        {
            this.m_btnSprite.SetGray();
            this.m_btn.enabled = false;
            this.m_btnScale.enabled = false;
        }
        // A price of 0 marks a free entry. The free label and button effect show while stock
        // remains, and the already-got label replaces them once stock is used up. The stock
        // caption uses a different dictionary string from paid entries.
        if (this.m_curPriceNum == 0)
        {
            this.m_normalLabel.text = StrDictionary.GetClientDictionaryString(590021, new object[0]);
            this.m_normalLabel.gameObject.SetActive(this.m_itemCount > 0);
            this.m_btnEffect.SetActive(this.m_itemCount > 0);
            this.m_alreadyBuy.gameObject.SetActive(false);
            this.m_alreadyGet.gameObject.SetActive(this.m_itemCount <= 0);
            this.m_withIconLabel.gameObject.SetActive(false);
            this.m_resNumDesc.text = StrDictionary.GetClientDictionaryString(30001007, new object[0]);
        }
        else
        {
            // For paid entries, types 1 and 2 show the price beside a currency icon, and type 3
            // shows it in the plain label without an icon. In each case the already-bought label
            // appears when stock is 0 or below. Any other type leaves these labels as they were.
            switch (this.m_moneyType)
            {
                case 1:
                {
                    this.m_moneyTypeIcon.spriteName = this.YuanBaoSpriteName;
                    this.m_normalLabel.gameObject.SetActive(false);
                    this.m_alreadyBuy.gameObject.SetActive(this.m_itemCount <= 0);
                    this.m_withIconLabel.text = StrDictionary.GetClientDictionaryString(30001010, new object[]
                    {
                        this.m_curPriceNum
                    });
                    this.m_withIconLabel.gameObject.SetActive(this.m_itemCount > 0);
                    break;
                }
                case 2:
                {
                    this.m_moneyTypeIcon.spriteName = this.BindYuanBaoSpriteName;
                    this.m_normalLabel.gameObject.SetActive(false);
                    this.m_alreadyBuy.gameObject.SetActive(this.m_itemCount <= 0);
                    this.m_withIconLabel.text = StrDictionary.GetClientDictionaryString(30001010, new object[]
                    {
                        this.m_curPriceNum
                    });
                    this.m_withIconLabel.gameObject.SetActive(this.m_itemCount > 0);
                    break;
                }
                case 3:
                {
                    this.m_normalLabel.text = StrDictionary.GetClientDictionaryString(30001009, new object[]
                    {
                        this.m_curPriceNum
                    });
                    this.m_normalLabel.gameObject.SetActive(this.m_itemCount > 0);
                    this.m_alreadyBuy.gameObject.SetActive(this.m_itemCount <= 0);
                    this.m_withIconLabel.gameObject.SetActive(false);
                    break;
                }
            }
            // Paid entries never show the button effect or the already-got label.
            this.m_btnEffect.SetActive(false);
            this.m_alreadyGet.gameObject.SetActive(false);
            this.m_resNumDesc.text = StrDictionary.GetClientDictionaryString(30001008, new object[0]);
        }
        // The count is prefixed with one of two NGUI color tags, chosen by whether any stock
        // remains.
        this.m_resNum.text = ((this.m_itemCount > 0) ? "[5FFFB9]" : "[FF5D6B]") + this.m_itemCount.ToString();
        // Multiplying by 10000 turns the stored value into DateTime ticks of 100 ns, so
        // ItemValidTime and CurServerTime are read as milliseconds. Update uses the same
        // conversion.
        this.m_endTime = new DateTime(relicShopData.ItemValidTime * 10000L);
        // While not timed out the span is positive, so its Seconds is 0–59 and never -1; the first
        // Update therefore always redraws.
        this.m_lastSecond = -1;
        TimeSpan timeSpan = this.m_endTime - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // Every component must be zero or negative to count as expired, so a span under one second
        // (only milliseconds left) already counts. The panel's handler for this event removes the
        // entry and rebuilds.
        if (timeSpan.Days <= 0 && timeSpan.Hours <= 0 && timeSpan.Minutes <= 0 && timeSpan.Seconds <= 0)
        {
            this.m_isTimeOut = true;
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OnTaiGuYiBaoItemMissTime, this.tabId, null);
        }
        else
        {
            this.m_isTimeOut = false;
        }
        // The frame timer is what calls Update, and m_canUpdate is set only once the timer has
        // been requested.
        if (!this.m_canUpdate)
        {
            base.CreateUpdateTimer(UpdateTimerType.FRAME);
            this.m_canUpdate = true;
        }
    }

    /// <summary>
    /// Quality 0–3 shows exactly one of four backgrounds and writes the name into that background's
    /// label. Any other quality leaves all backgrounds and names unchanged.
    /// </summary>
    private void SwitchColorBg(int quality, string itemName)
    {
        switch (quality)
        {
            case 0:
                this.m_greenBg.SetActive(true);
                this.m_purperBg.SetActive(false);
                this.m_OrangeBg.SetActive(false);
                this.m_GoldBg.SetActive(false);
                this.m_greenItemName.text = itemName;
                break;
            case 1:
                this.m_greenBg.SetActive(false);
                this.m_purperBg.SetActive(true);
                this.m_OrangeBg.SetActive(false);
                this.m_GoldBg.SetActive(false);
                this.m_purperItemName.text = itemName;
                break;
            case 2:
                this.m_greenBg.SetActive(false);
                this.m_purperBg.SetActive(false);
                this.m_OrangeBg.SetActive(true);
                this.m_GoldBg.SetActive(false);
                this.m_OrangeItemName.text = itemName;
                break;
            case 3:
                this.m_greenBg.SetActive(false);
                this.m_purperBg.SetActive(false);
                this.m_OrangeBg.SetActive(false);
                this.m_GoldBg.SetActive(true);
                this.m_GoldItemName.text = itemName;
                break;
        }
    }

    /// <summary>
    /// Runs every frame once the timer exists, but rebuilds the text only when the seconds
    /// component differs from the last one drawn, about once a second.
    /// </summary>
    public override void Update()
    {
        if (!this.m_canUpdate)
        {
            return;
        }
        if (this.m_isTimeOut)
        {
            return;
        }
        TimeSpan timeSpan = this.m_endTime - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (this.m_lastSecond != timeSpan.Seconds)
        {
            // Once a day or more remains, the hour field is total hours. For example, 1 day 2 h 5
            // min 7 s gives TotalHours 26 and passes "26", "05", "07". Ten hours or fewer are
            // zero-padded from Hours, e.g. 5 becomes "05".
            if (timeSpan.Days > 0 || timeSpan.Hours > 0)
            {
                this.m_remainingTime.text = StrDictionary.GetClientDictionaryString(30001011, new object[]
                {
                    ((int)timeSpan.TotalHours > 9) ? ((int)timeSpan.TotalHours).ToString() : ("0" + timeSpan.Hours),
                    (timeSpan.Minutes > 9) ? timeSpan.Minutes.ToString() : ("0" + timeSpan.Minutes),
                    (timeSpan.Seconds > 9) ? timeSpan.Seconds.ToString() : ("0" + timeSpan.Seconds)
                });
            }
            else if (timeSpan.Minutes > 0)
            {
                // Under an hour, the hour field is fixed to "00".
                this.m_remainingTime.text = StrDictionary.GetClientDictionaryString(30001011, new object[]
                {
                    "00",
                    (timeSpan.Minutes > 9) ? timeSpan.Minutes.ToString() : ("0" + timeSpan.Minutes),
                    (timeSpan.Seconds > 9) ? timeSpan.Seconds.ToString() : ("0" + timeSpan.Seconds)
                });
            }
            else if (timeSpan.Seconds > 0)
            {
                // Under a minute, both leading fields are "00".
                this.m_remainingTime.text = StrDictionary.GetClientDictionaryString(30001011, new object[]
                {
                    "00",
                    "00",
                    (timeSpan.Seconds > 9) ? timeSpan.Seconds.ToString() : ("0" + timeSpan.Seconds)
                });
            }
            else
            {
                // Reached when minutes and seconds are both 0, e.g. 400 ms left. Setting
                // m_isTimeOut makes every later Update return early, so the event fires only once.
                this.m_isTimeOut = true;
                CEventManager.Instance.FireEvent<int>(EEventType.Event_OnTaiGuYiBaoItemMissTime, this.tabId, null);
            }
            this.m_lastSecond = timeSpan.Seconds;
        }
    }

    /// <summary>
    /// The click sound plays even when nothing is bought. Types 1 and 2 compare the matching
    /// balance with m_curPriceNum before sending, and type 3 goes to the RMB path. The default -1,
    /// or any other type, does nothing.
    /// </summary>
    private void OnClickBuyBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (this.m_moneyType > 0)
        {
            switch (this.m_moneyType)
            {
                case 1:
                {
                    if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < this.m_curPriceNum)
                    {
                        // A short YuanBao balance opens UI 281 instead of sending; a short bound
                        // YuanBao balance shows a tip instead.
                        UIManager.ShowUI(281, null, new object[0]);
                        return;
                    }
                    this.BuyItemFunc();
                    break;
                }
                case 2:
                {
                    if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao() < this.m_curPriceNum)
                    {
                        MessageTipManager.ShowTips(3116, new object[0]);
                        return;
                    }
                    this.BuyItemFunc();
                    break;
                }
                case 3:
                {
                    this.OnRMBBuy();
                    break;
                }
            }
        }
    }

    private void BuyItemFunc()
    {
        // At least three free backpack slots are required, the same as the number of reward items
        // per entry; otherwise only a tip shows.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() >= 3)
        {
            // The listener is cleared before the request goes out. GetAttr hooks OnClickBuyBtn
            // again on the next Init, which runs whenever the panel rebuilds its rows.
            UIEventListener.Get(this.m_buyBtnGo).Clear();
            Shark.CG_BuyTaiGuRelic cg_BuyTaiGuRelic = new Shark.CG_BuyTaiGuRelic();
            cg_BuyTaiGuRelic.TabId = this.tabId;
            Shark.NetworkSystem.Instance.SendMessage<Shark.CG_BuyTaiGuRelic>(cg_BuyTaiGuRelic);
            return;
        }
        MessageTipManager.ShowTips(11633, new object[0]);
    }

    private void OnRMBBuy()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // Looks up the shop row and then its FB_RMB row through RmbTabId; if either is missing,
        // the method stops without any message.
        Shark.FB_TaiGuRelicShopItem dataById = FB_TaiGuRelicShopItemProvider.Instance.GetDataById(this.tabId);
        if (dataById == null)
        {
            return;
        }
        Shark.FB_RMB dataById2 = FB_RMBProvider.Instance.GetDataById(dataById.RmbTabId);
        if (dataById2 == null)
        {
            return;
        }
        int num = -1;
        // A failed limit check shows the tip for the reported stage: 1 for VIP, or 2 for level,
        // with the level formatted by Utils.GetLvlString.
        if (!this.CanBuyItemByLimit(dataById2, out num))
        {
            if (num == 1)
            {
                MessageTipManager.ShowTips(64007, new object[]
                {
                    dataById2.BuyVipLimit
                });
                return;
            }
            if (num == 2)
            {
                MessageTipManager.ShowTips(64008, new object[]
                {
                    Utils.GetLvlString(dataById2.BuyLevelLimit, true)
                });
                return;
            }
        }
        else
        {
            // A zero-price RMB row sends a CG_RewardType request instead of starting a payment,
            // whatever stock remains.
            if (dataById2.Price == 0)
            {
                Shark.CG_RewardType cg_RewardType = new Shark.CG_RewardType();
                cg_RewardType.Type = 13;
                cg_RewardType.nParam1 = -1;
                Shark.NetworkSystem.Instance.SendMessage(cg_RewardType);
                return;
            }
            // Payment starts only while stock remains.
            if (this.m_itemCount > 0)
            {
                PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
                LoginData loginInfo = GameManager.gameManager.LoginInfo;
                // Without a positive ShopId, the last argument is Price / 10 by integer division,
                // e.g. Price 68 gives 6; with a ShopId above 0 it is 1.
                int num2 = (dataById2.ShopId <= 0) ? (dataById2.Price / 10) : 1;
                Utils.Pay(dataById2.Name, dataById2.ID, 1, dataById2.Price, dataById2.Name, playerDataPool.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), playerDataPool.MainPlayerBaseAttr.Level, playerDataPool.MainPlayerBaseAttr.RoleName, loginInfo.AccData.m_nServerId.ToString(), loginInfo.AccData.m_strServerName, playerDataPool.VipLvl.ToString(), dataById2.PlatformProductId, dataById2.ShopId, num2.ToString());
            }
        }
    }

    /// <summary>
    /// VIP is checked before level, so a player failing both gets stage 1 only. The stage stays 0
    /// when both checks pass.
    /// </summary>
    private bool CanBuyItemByLimit(Shark.FB_RMB vCurRMB, out int nStage)
    {
        nStage = 0;
        bool result = true;
        if (vCurRMB.BuyVipLimit > GameManager.gameManager.PlayerDataPool.VipLvl)
        {
            nStage = 1;
            result = false;
        }
        else if (vCurRMB.BuyLevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            nStage = 2;
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Filled by GetAttr. Its length of 3 sets how many reward entries Init reads from the row.
    /// </summary>
    private UIItemCtrl[] m_itemCtrls = new UIItemCtrl[3];

    /// <summary>
    /// Stays -1 until Init copies TabId. It is the key for table lookups, the NEW list and the
    /// time-out event.
    /// </summary>
    public int tabId = -1;

    private GameObject m_newTag;

    private GrayUISprite m_btnSprite;

    private GameObject m_btnEffect;

    private GameObject m_buyBtnGo;

    private GameObject m_greenBg;

    private GameObject m_purperBg;

    private GameObject m_OrangeBg;

    private GameObject m_GoldBg;

    private UILabel m_remainingTime;

    private UILabel m_resNumDesc;

    private UILabel m_resNum;

    private UILabel m_normalLabel;

    private UILabel m_alreadyBuy;

    private UILabel m_alreadyGet;

    private UILabel m_withIconLabel;

    private UILabel m_greenItemName;

    private UILabel m_purperItemName;

    private UILabel m_OrangeItemName;

    private UILabel m_GoldItemName;

    private UISprite m_moneyTypeIcon;

    private int m_curPriceNum;

    private int m_BitNum;

    /// <summary>
    /// Remaining stock. A value of 0 or below grays the button and switches labels to their sold or
    /// got state.
    /// </summary>
    private int m_itemCount;

    private string YuanBaoSpriteName = "gold_new_003";

    private string BindYuanBaoSpriteName = "gold_new_001";

    /// <summary>
    /// Stays -1 until Init reads a row; OnClickBuyBtn ignores any value not above 0.
    /// </summary>
    private int m_moneyType = -1;

    /// <summary>
    /// Seconds component last drawn by Update; Init resets it to -1.
    /// </summary>
    private int m_lastSecond;

    /// <summary>
    /// Once true, Update does nothing and the time-out event is not fired again until Init
    /// recomputes it.
    /// </summary>
    private bool m_isTimeOut;

    private DateTime m_endTime;

    private bool m_canUpdate;

    private UIButton m_btn;

    private UIButtonScale m_btnScale;
}
