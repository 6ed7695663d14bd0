/*
 * Shows a purchase popup with two offers side by side. The left offer lists type-1 reward configs
 * and is bought for the ConsumeYuanBao amount after a confirm box. The right offer lists type-2
 * configs and is paid through Utils.Pay using an FB_RMB price entry. Awake wires up the prefab
 * references, registers for the two update events, then fills the labels, item grids and button
 * states in that order. Item totals come from every FB_ZhanLingLibao entry at the player's current
 * index, and button states follow the unlock checks in ShenWangZhanLingData, refreshed whenever
 * either update event fires.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

internal class ShenWangZhanLingBuyTip : ComponentBase
{
    private UIScrollView m_LeftScrollView;
    private UIGrid m_LeftGrid;
    private GameObject m_ItemInfo;
    private GameObject m_LeftBuyBtn;
    private GameObject m_LeftBuyFinish;
    private UILabel m_LeftMoneyNum;
    private UILabel m_LeftBtnLabel;

    private UIScrollView m_RightScrollView;
    private UIGrid m_RightGrid;
    private GameObject m_RightBuyBtn;
    private GameObject m_RightBuyFinish;
    private UILabel m_RightMoneyNum;
    private UILabel m_RightBtnLabel;
    /// <summary>
    /// Day offset added to the 1000 and 2000 config id bases, so with 1 the purchase configs read
    /// here are 1001 and 2001.
    /// </summary>
    private int m_FirstDay = 1;
    /// <summary>
    /// Cost shown on the left button and inserted into the confirm text; stays 0 if config 1001 is
    /// missing.
    /// </summary>
    private int m_YuanBaoWuShuang;
    /// <summary>
    /// Price of the FB_RMB entry divided by 100, shown on the right button.
    /// </summary>
    private int m_YuanBaoShenWang;
    /// <summary>
    /// FB_RMB id taken from ConsumeMoney of config 2001; OnShenWangBuyClick looks the entry up
    /// again at click time.
    /// </summary>
    private int m_RmbID;
    /// <summary>
    /// Read from the player data pool on every access, so the unlock checks use the latest server
    /// update.
    /// </summary>
    private ShenWangZhanLingData ShenWangZhanLingData => GameManager.gameManager.PlayerDataPool.ShenWangZhanLingData;

    /// <summary>
    /// InitInspector must run first because OnInitData and UpdateBtnState use the fields it
    /// assigns; OnEnable is called directly so both event handlers are registered from creation,
    /// and OnDestroy removes them through OnDisable.
    /// </summary>
    public override void Awake()
    {
        this.InitInspector();
        this.OnEnable();
        this.OnInitData();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_WuShuangZhanLingUpdate, this.UpdateBtnState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShenWangZhanLingUpdate, this.UpdateBtnState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_WuShuangZhanLingUpdate, this.UpdateBtnState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShenWangZhanLingUpdate, this.UpdateBtnState);
    }

    public override void OnDestroy()
    {
        this.OnDisable();
    }

    /// <summary>
    /// Binds prefab references by fixed list position in game objects, labels and buttons;
    /// reordering the AttributeList lists in the prefab breaks these bindings. The buy buttons' own
    /// game objects become m_LeftBuyBtn and m_RightBuyBtn so UpdateBtnState can toggle them.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = this.GetAttrList();
        List<GameObject> defaultObj = attrList.m_lstGameObj;
        this.m_LeftScrollView = defaultObj[0].GetComponent<UIScrollView>();
        this.m_LeftGrid = defaultObj[1].GetComponent<UIGrid>();
        this.m_ItemInfo = defaultObj[2];
        this.m_LeftBuyFinish = defaultObj[3];
        this.m_RightScrollView = defaultObj[4].GetComponent<UIScrollView>();
        this.m_RightGrid = defaultObj[5].GetComponent<UIGrid>();
        this.m_RightBuyFinish = defaultObj[6];
        List<UILabel> lblList = attrList.m_lstLabel;
        this.m_LeftMoneyNum = lblList[0];
        this.m_RightMoneyNum = lblList[1];
        this.m_LeftBtnLabel = lblList[2];
        this.m_RightBtnLabel = lblList[3];
        List<UIButton> list = attrList.m_lstUIButton;
        list[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickClose)));
        list[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnWuShuangBuyClick)));
        list[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnShenWangBuyClick)));
        this.m_LeftBuyBtn = list[1].gameObject;
        this.m_RightBuyBtn = list[2].gameObject;
    }

    private void OnInitData()
    {
        this.InitMoneyCostLab();
        this.InitItemList();
        this.UpdateBtnState();
    }
    private void InitMoneyCostLab()
    {
        // The left price comes straight from ConsumeYuanBao of config 1000 + day; if the config is
        // missing, the label keeps its prefab text.
        FB_ZhanLingLibao wuShuangWuShuangZhanLing = FB_ZhanLingLibaoProvider.Instance.GetDataById(1000 + this.m_FirstDay);
        if (wuShuangWuShuangZhanLing != null)
        {
            this.m_YuanBaoWuShuang = wuShuangWuShuangZhanLing.ConsumeYuanBao;
            UIManager.SetLabel(this.m_LeftBtnLabel, this.m_YuanBaoWuShuang.ToString());
        }

        FB_ZhanLingLibao shenWangZhanLing = FB_ZhanLingLibaoProvider.Instance.GetDataById(2000 + this.m_FirstDay);
        if (shenWangZhanLing != null)
        {
            // Reset to 0 so that a missing FB_RMB entry shows 0 on the right button.
            this.m_YuanBaoShenWang = 0;
            this.m_RmbID = shenWangZhanLing.ConsumeMoney;
            FB_RMB wuShuangWuShuangZhanLing1 = FB_RMBProvider.Instance.GetDataById(this.m_RmbID);
            if (wuShuangWuShuangZhanLing1 != null)
            {
                // Integer division: a Price of 600 shows 6, and 650 also shows 6.
                this.m_YuanBaoShenWang = wuShuangWuShuangZhanLing1.Price / 100;
            }
            UIManager.SetLabel(this.m_RightBtnLabel, StrDictionary.GetClientDictionaryString("#{40002004}", this.m_YuanBaoShenWang.ToString()));
        }
        UIManager.SetLabel(this.m_LeftMoneyNum, StrDictionary.GetClientDictionaryString("#{16000016}"));
        UIManager.SetLabel(this.m_RightMoneyNum, StrDictionary.GetClientDictionaryString("#{16000017}"));
    }

    /// <summary>
    /// Sums rewards per item id across all configs of one type. From each config it takes only the
    /// entry at the player's current index for that type, then lays the sums out as item cells in
    /// the matching grid.
    /// </summary>
    private void InitItemList()
    {
        Dictionary<int, int> WuShuangItemDic = new Dictionary<int, int>();
        Dictionary<int, int> ShenWangItemDic = new Dictionary<int, int>();
        Dictionary<int, FB_ZhanLingLibao>.Enumerator zhanLingLibaoIterator = FB_ZhanLingLibaoProvider.Instance.GetData().GetEnumerator();
        var wuShuangIndex = this.ShenWangZhanLingData.WuShuangIndex;
        var shenWangIndex = this.ShenWangZhanLingData.ShenWangIndex;
        while (zhanLingLibaoIterator.MoveNext())
        {
            // Both the id list and the count list must be longer than the index; configs with a
            // Type other than 1 or 2, or with shorter lists, are skipped.
            if (zhanLingLibaoIterator.Current.Value.Type == 1 && zhanLingLibaoIterator.Current.Value.ItemIDListLength > wuShuangIndex && zhanLingLibaoIterator.Current.Value.ItemNumListLength > wuShuangIndex)
            {
                var itemID = zhanLingLibaoIterator.Current.Value.GetItemIDList(wuShuangIndex);
                var itemNum = zhanLingLibaoIterator.Current.Value.GetItemNumList(wuShuangIndex);
                // Negative ids or counts are dropped. Duplicate ids add up, so two configs giving
                // item 5 with counts 2 and 3 produce one cell of 5.
                if (itemID >= 0 && itemNum >= 0)
                {
                    if (WuShuangItemDic.ContainsKey(itemID))
                    {
                        WuShuangItemDic[itemID] += itemNum;
                    }
                    else
                    {
                        WuShuangItemDic.Add(itemID, itemNum);
                    }
                }
            }
            else if (zhanLingLibaoIterator.Current.Value.Type == 2 && zhanLingLibaoIterator.Current.Value.ItemIDListLength > shenWangIndex && zhanLingLibaoIterator.Current.Value.ItemNumListLength > shenWangIndex)
            {
                var itemID = zhanLingLibaoIterator.Current.Value.GetItemIDList(shenWangIndex);
                var itemNum = zhanLingLibaoIterator.Current.Value.GetItemNumList(shenWangIndex);
                if (itemID >= 0 && itemNum >= 0)
                {
                    if (ShenWangItemDic.ContainsKey(itemID))
                    {
                        ShenWangItemDic[itemID] += itemNum;
                    }
                    else
                    {
                        ShenWangItemDic.Add(itemID, itemNum);
                    }
                }
            }
        }
        if (WuShuangItemDic.Count > 0)
        {
            int index = 0;
            Dictionary<int, int>.Enumerator itemIterator = WuShuangItemDic.GetEnumerator();
            GameObject item;
            while (itemIterator.MoveNext())
            {
                var itemId = itemIterator.Current.Key;
                // The cell at position index under the left grid, built from the m_ItemInfo
                // template.
                item = UITool.GetOrCreateGo(index, this.m_LeftGrid.transform, this.m_ItemInfo);
                UIItemCtrl itemContainer = this.CheckAndAddComp<UIItemCtrl>(item);
                Games.Item.CItem zhanLingItem = new Games.Item.CItem
                {
                    ItemId = itemId,
                    ItemCount = itemIterator.Current.Value
                };
                itemContainer.ChangeItem(zhanLingItem);
                itemContainer.SetBtnOnClickNoneBtnAndNoneGetPath();
                index++;
                var comonItem = FB_CommonItemProvider.Instance.GetDataById(itemId);
                if (comonItem != null)
                {
                    // Names the cell from its quality, so higher quality gives a smaller name:
                    // Quality 5 gives "4" and Quality 1 gives "8". Cells whose item has no
                    // FB_CommonItem entry keep their name.
                    int Order = 9 - comonItem.Quality;
                    item.name = Order.ToString();
                }
            }
        }
        // Reposition lays out the cells once they are filled, then ResetPosition returns the
        // scroll view to its start; this runs even when no item was added.
        this.m_LeftGrid.Reposition();
        this.m_LeftScrollView.ResetPosition();

        // Same build for the type-2 totals, placed in the right grid.
        if (ShenWangItemDic.Count > 0)
        {
            int index = 0;
            Dictionary<int, int>.Enumerator itemIterator = ShenWangItemDic.GetEnumerator();
            GameObject item;
            while (itemIterator.MoveNext())
            {
                var itemId = itemIterator.Current.Key;
                item = UITool.GetOrCreateGo(index, this.m_RightGrid.transform, this.m_ItemInfo);
                UIItemCtrl itemContainer = this.CheckAndAddComp<UIItemCtrl>(item);
                Games.Item.CItem zhanLingItem = new Games.Item.CItem
                {
                    ItemId = itemId,
                    ItemCount = itemIterator.Current.Value
                };
                itemContainer.ChangeItem(zhanLingItem);
                itemContainer.SetBtnOnClickNoneBtnAndNoneGetPath();
                index++;
                var comonItem = FB_CommonItemProvider.Instance.GetDataById(itemId);
                if (comonItem != null)
                {
                    int Order = 9 - comonItem.Quality;
                    item.name = Order.ToString();
                }
            }
        }
        this.m_RightGrid.Reposition();
        this.m_RightScrollView.ResetPosition();
    }

    /// <summary>
    /// Each side shows its buy button until the matching track is unlocked, then shows the finished
    /// marker instead; runs at init and on both update events.
    /// </summary>
    private void UpdateBtnState()
    {
        var isWuShuang = this.ShenWangZhanLingData.IsUnLockWuShuangZhanLing();
        this.m_LeftBuyBtn.SetActive(!isWuShuang);
        this.m_LeftBuyFinish.SetActive(isWuShuang);
        var isShenWang = this.ShenWangZhanLingData.IsUnLockShenWangZhanLing();
        this.m_RightBuyBtn.SetActive(!isShenWang);
        this.m_RightBuyFinish.SetActive(isShenWang);
    }

    /// <summary>
    /// The left offer sends a request only after the player confirms the cost in the OK/Cancel box;
    /// SendMessage is the OK callback.
    /// </summary>
    private void OnWuShuangBuyClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{16000015}", this.m_YuanBaoWuShuang.ToString() + StrDictionary.GetClientDictionaryString("#{16000012}")), null,
                                        this.SendMessage);
    }

    /// <summary>
    /// Requests the purchase of config 1000 + day, which is 1001 with day 1; the buttons change
    /// only when an update event later fires.
    /// </summary>
    private void SendMessage()
    {
        var msg = new Shark.CG_ZhanLingLibaoBuyTest_Ask();
        msg.IdData = 1000 + this.m_FirstDay;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// The right offer is paid through Utils.Pay with the FB_RMB entry chosen in InitMoneyCostLab;
    /// nothing happens if that entry is missing.
    /// </summary>
    private void OnShenWangBuyClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        FB_RMB vRmbConfig = FB_RMBProvider.Instance.GetDataById(m_RmbID);
        if (vRmbConfig == null)
        {
            return;
        }
        PlayerData _PlayerData = GameManager.gameManager.PlayerDataPool;
        LoginData _LoginData = GameManager.gameManager.LoginInfo;
        // Last Pay argument: 1 for entries with a positive ShopId, otherwise Price / 100, so Price
        // 3000 gives 30.
        int vYuanBao = vRmbConfig.ShopId > 0 ? 1 : vRmbConfig.Price / 100;
        Utils.Pay(vRmbConfig.Name, vRmbConfig.ID, 1, vRmbConfig.Price, vRmbConfig.Name,
                            _PlayerData.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), _PlayerData.MainPlayerBaseAttr.Level,
                            _PlayerData.MainPlayerBaseAttr.RoleName, _LoginData.AccData.m_nServerId.ToString(), _LoginData.AccData.m_strServerName, "Vip" + _PlayerData.VipLvl,
                            vRmbConfig.PlatformProductId, vRmbConfig.ShopId, vYuanBao.ToString());
    }

    private void SendMessageShenwang()
    {
        var msg = new Shark.CG_ZhanLingLibaoBuyTest_Ask();
        msg.IdData = 2000 + this.m_FirstDay;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }

    private void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(UIInfo.ShenWangZhanLingBuyTip);
    }
    
}
