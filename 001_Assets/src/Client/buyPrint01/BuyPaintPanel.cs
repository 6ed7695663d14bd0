/*
 * Shows the two paid painting tiers. The panel has one character model, two grids listing the
 * season's summed pay-item rewards, prices read from the RMB table, and buttons whose state
 * follows the player's PaintingPayId. Awake creates two parent nodes, binds the widgets, registers
 * Event_UpdatePaintBuyPanel (which reruns UpdateBtnState) and builds everything once through Init.
 * Each buy click is gated on the client by a cooldown kept in RMBGiftCDList. After that gate, the
 * low tier goes through Utils.Pay while the high tier sends a request to the server.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

class BuyPaintPanel : ComponentBase
{
    public UIModel m_Model;
    /// <summary>
    /// Character model row that OnEnable shows in m_Model.
    /// </summary>
    const int m_ModelId = 73000;
    /// <summary>
    /// Two parent nodes, each passed to NGUITools.GetChild with its prefab: itemRoot01 for plain
    /// item entries and itemRoot02 for equipment entries.
    /// </summary>
    GameObject itemRoot01;
    GameObject itemRoot02;
    UIScrollView m_scrollViewLow;
    UIGrid m_gridLow;
    UIScrollView m_scrollViewHigh;
    UIGrid m_gridHigh;
    GameObject m_itemPref;
    GameObject m_zhanjiaPref;
    GameObject m_BtnLow;
    GameObject m_FinishSignLow;
    GameObject m_FinishMissLow;

    GameObject m_BtnHigh;
    GameObject m_FinishSignHigh;
    GameObject m_FinishMissHigh;
    /// <summary>
    /// Painting pay table ids of the two tiers. UpdateBtnState compares PaintingPayId against these
    /// same values.
    /// </summary>
    private int m_RMBIdLow = 9813;
    private int m_RMBIdHigh = 12801;

    UILabel m_totalValue1;
    UILabel m_totalValue2;

    UILabel m_BtnLabel1;
    UILabel m_BtnLabel2;

    int m_BitNum = 0;

    SMDZhanJiaPainting ZhanJiaPaintingData
    {
        get { return GameManager.gameManager.PlayerDataPool.ZhanJiaData.ZhanJiaPaintingData; }
    }

    #region 初始化
    /// <summary>
    /// InitAttr must run before OnEnable because OnEnable uses m_Model, which InitAttr assigns.
    /// Init then draws with the parent nodes and flag bits set up above.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.RoundMiddle);
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
        InitAttr();
        OnEnable();
        Init();
    }
    #endregion

    #region 监听事件
    /// <summary>
    /// Besides registering the event, shows the character model again each time this runs, provided
    /// the model row exists.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePaintBuyPanel, UpdateBtnState);

        FB_CharModel charMode = FB_CharModelProvider.Instance.GetDataById(m_ModelId);
        if (charMode != null)
        {
            m_Model.ShowUIModel(charMode.ResPath, charMode.Id);
        }
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePaintBuyPanel, UpdateBtnState);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }
    #endregion


    #region 绘制界面
    /// <summary>
    /// Binds by index, so the prefab's attribute lists must keep this order. Button 0 closes,
    /// button 1 buys the low tier and button 2 buys the high tier.
    /// </summary>
    private void InitAttr()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> goList = attr.m_lstGameObj;

        m_Model = this.CheckAndAddComp<UIModel>(goList[0]);
        m_scrollViewLow = goList[1].GetComponent<UIScrollView>();
        m_gridLow = goList[2].GetComponent<UIGrid>();
        m_scrollViewHigh = goList[3].GetComponent<UIScrollView>();
        m_gridHigh = goList[4].GetComponent<UIGrid>();

        m_itemPref = goList[5];

        m_BtnLow = goList[6];

        m_FinishSignLow = goList[7];

        m_BtnHigh = goList[8];

        m_FinishSignHigh = goList[9];

        m_totalValue1 = goList[10].GetComponent<UILabel>();

        m_totalValue2 = goList[11].GetComponent<UILabel>();

        m_zhanjiaPref = goList[12];

        m_FinishMissLow = goList[13];

        m_FinishMissHigh = goList[14];
        m_BtnLabel1 = attr.m_lstLabel[0];
        m_BtnLabel2 = attr.m_lstLabel[1];

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickBuy1));
        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickBuy2));
    }

    /// <summary>
    /// Builds both grids from one summed reward list, then sets the button state and the two price
    /// labels.
    /// </summary>
    void Init()
    {

        List<int> rewards = new List<int>();
        List<int> rewardNums = new List<int>();

        List<FB_ShenWangZhanJiaPaintingReward> tmpList = new List<FB_ShenWangZhanJiaPaintingReward>();
        tmpList.Clear();
        List<FB_ShenWangZhanJiaPaintingReward> rewardList = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.ListData;
        // Keeps reward rows by season parity: odd seasons keep ids below 1000 and even seasons
        // keep ids above 1000. An id of exactly 1000 is kept by neither.
        int SeasonState = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId % 2 == 1 ? 0 : 1000;
        for (int i = 0; i < rewardList.Count; i++)
        {
            if (SeasonState == 1000 && rewardList[i].ID > 1000)
            {
                tmpList.Add(rewardList[i]);
            }
            else if (SeasonState == 0 && rewardList[i].ID < 1000)
            {
                tmpList.Add(rewardList[i]);
            }
        }


        // Sums pay-item counts per id across all kept rows into the parallel lists rewards and
        // rewardNums, skipping -1 slots and keeping first-seen order. Example: rows paying (501,
        // 2) and (501, 3) give a single entry 501 with count 5.
        for (int i = 0; i < tmpList.Count; i++)
        {
            for (int j = 0; j < tmpList[i].PayItemIdListLength; j++)
            {
                if (tmpList[i].GetPayItemIdList(j) != -1)
                {
                    if (rewards.Contains(tmpList[i].GetPayItemIdList(j)))
                    {
                        for (int k = 0; k < rewards.Count; k++)
                        {
                            if (rewards[k] == tmpList[i].GetPayItemIdList(j))
                            {
                                rewardNums[k] += tmpList[i].GetPayItemNunList(j);
                                break;
                            }
                        }
                    }
                    else
                    {
                        rewards.Add(tmpList[i].GetPayItemIdList(j));
                        rewardNums.Add(tmpList[i].GetPayItemNunList(j));
                    }
                }
            }
        }



        if (m_gridLow != null)
        {
            NGUITools.HideChildren(m_gridLow, itemRoot01, 0);
        }
        CItem info = null;
        FB_CommonItem zBaseItemDic = null;
        for (int i = 0; i < rewards.Count; i++)
        {
            // Equipment rewards use m_zhanjiaPref under itemRoot02 and carry the summed count in
            // Num. If their equipment row is missing, Init returns here, leaving later entries,
            // the high grid, button state and prices undrawn.
            if (ItemTool.GetItemClass(rewards[i]) == EItemClass.EIC_SHENWANGZHANJIA)
            {
                GameObject itemObj = NGUITools.GetChild(m_gridLow.gameObject, itemRoot02, m_zhanjiaPref);
                ZhanJiaItemCtrl itemComp = this.CheckAndAddComp<ZhanJiaItemCtrl>(itemObj);
                SMDShenWangEquip info1 = new SMDShenWangEquip();
                FB_ShenWangZhanJiaEquip tmpDic = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(rewards[i]);
                if (tmpDic == null)
                {
                    return;
                }

                info1.TabId = rewards[i];
                info1.Component = tmpDic.Component;
                info1.Num = rewardNums[i];

                itemComp.IsShowBtn(false);
                itemComp.IsEquiped(false);
                itemComp.IsShowCombat(false);
                itemComp.SetItem(info1);
                itemComp.SetNoneBtnOnClick();
                itemComp.gameObject.SetActive(true);

                // Entry names come from quality, e.g. quality 3 gives "6". Plain items without a
                // common row keep whatever name they had.
                int stmpindex = 9 - tmpDic.Quality;

                itemObj.name = stmpindex.ToString();
            }
            else {
                GameObject itemObj = NGUITools.GetChild(m_gridLow.gameObject, itemRoot01, m_itemPref);

                UIItemCtrl itemComp = this.CheckAndAddComp<UIItemCtrl>(itemObj);
                info = new CItem();
                info.ItemId = rewards[i];
                info.ItemCount = rewardNums[i];

                itemComp.ChangeItem(info, m_BitNum);

                itemComp.SetBtnOnClickNoneBtnAndNoneGetPath();

                zBaseItemDic = FB_CommonItemProvider.Instance.GetDataById(info.ItemId);
                if (zBaseItemDic != null)
                {
                    int stmpindex = 9 - zBaseItemDic.Quality;

                    itemObj.name = stmpindex.ToString();
                }
            }

        }

        if (m_gridLow != null)
        {
            m_gridLow.Reposition();
            m_scrollViewLow.ResetPosition();
        }

        if (m_gridHigh != null)
        {
            NGUITools.HideChildren(m_gridHigh, itemRoot01, 0);
        }

        // The high grid lists the same summed rewards as the low grid and builds them the same
        // way.
        for (int i = 0; i < rewards.Count; i++)
        {
            if (ItemTool.GetItemClass(rewards[i]) == EItemClass.EIC_SHENWANGZHANJIA)
            {
                GameObject itemObj = NGUITools.GetChild(m_gridHigh.gameObject, itemRoot02, m_zhanjiaPref);
                ZhanJiaItemCtrl itemComp = this.CheckAndAddComp<ZhanJiaItemCtrl>(itemObj);
                SMDShenWangEquip info1 = new SMDShenWangEquip();
                FB_ShenWangZhanJiaEquip tmpDic = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(rewards[i]);
                if (tmpDic == null)
                {
                    return;
                }

                info1.TabId = rewards[i];
                info1.Component = tmpDic.Component;
                info1.Num = rewardNums[i];

                itemComp.IsShowBtn(false);
                itemComp.IsEquiped(false);
                itemComp.IsShowCombat(false);
                itemComp.SetItem(info1);
                itemComp.SetNoneBtnOnClick();
                itemComp.gameObject.SetActive(true);

                int stmpindex = 9 - tmpDic.Quality;

                itemObj.name = stmpindex.ToString();
            }
            else {
                GameObject itemObj = NGUITools.GetChild(m_gridHigh.gameObject, itemRoot01, m_itemPref);

                UIItemCtrl itemComp = this.CheckAndAddComp<UIItemCtrl>(itemObj);
                info = new CItem();
                info.ItemId = rewards[i];
                info.ItemCount = rewardNums[i];

                itemComp.ChangeItem(info, m_BitNum);

                itemComp.SetBtnOnClickNoneBtnAndNoneGetPath();

                zBaseItemDic = FB_CommonItemProvider.Instance.GetDataById(info.ItemId);
                if (zBaseItemDic != null)
                {
                    int stmpindex = 9 - zBaseItemDic.Quality;

                    itemObj.name = stmpindex.ToString();
                }
            }

        }

        if (m_gridHigh != null)
        {
            m_gridHigh.Reposition();
            m_scrollViewHigh.ResetPosition();
        }

        // Button state is set here on the first draw and afterwards only through
        // Event_UpdatePaintBuyPanel.
        UpdateBtnState();

        FB_ShenWangZhanJiaPaintingPay rmb1 = FB_ShenWangZhanJiaPaintingPayProvider.Instance.GetDataById(m_RMBIdLow);
        if (rmb1 != null)
        {
            m_totalValue1.text = rmb1.Value.ToString();
            FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(rmb1.RMBId);
            if (rmb != null)
            {
                // Integer division drops any remainder, e.g. a Price of 3050 shows as 30 followed
                // by dictionary string 64010.
                int nMoney = rmb.Price / 100;
                UIManager.SetLabel(m_BtnLabel1, nMoney + StrDictionary.GetClientDictionaryString(64010));
            }
        }

        FB_ShenWangZhanJiaPaintingPay rmb2 = FB_ShenWangZhanJiaPaintingPayProvider.Instance.GetDataById(m_RMBIdHigh);
        if (rmb2 != null)
        {
            m_totalValue2.text = rmb2.Value.ToString();
            FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(rmb2.RMBId);
            if (rmb != null)
            {
                int nMoney = rmb.Price / 100;
                UIManager.SetLabel(m_BtnLabel2, nMoney + StrDictionary.GetClientDictionaryString(64010));
            }
        }
    }


    /// <summary>
    /// With no tier bought, both buy buttons show. Owning the low tier shows its finish sign and
    /// the high tier's miss marker, and owning the high tier does the reverse. A PaintingPayId
    /// matching neither id and not 0 hides all buttons and markers.
    /// </summary>
    void UpdateBtnState()
    {
        m_BtnLow.SetActive(ZhanJiaPaintingData.PaintingPayId == 0);
        m_BtnHigh.SetActive(ZhanJiaPaintingData.PaintingPayId == 0);

        m_FinishSignLow.SetActive(ZhanJiaPaintingData.PaintingPayId == m_RMBIdLow);
        m_FinishSignHigh.SetActive(ZhanJiaPaintingData.PaintingPayId == m_RMBIdHigh);

        m_FinishMissLow.SetActive(ZhanJiaPaintingData.PaintingPayId == m_RMBIdHigh);
        m_FinishMissHigh.SetActive(ZhanJiaPaintingData.PaintingPayId == m_RMBIdLow);
    }
    #endregion

    #region 监听点击
    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.TYPE_SE_CLOSE);
        UIManager.CloseUI(597);
    }

    public void OnClickBuy1()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.TYPE_SE_NUMBOARD);
        // Looks up the pay row, then its RMB row; a missing row in either table ends the click
        // without a message.
        FB_ShenWangZhanJiaPaintingPay rmb2 = FB_ShenWangZhanJiaPaintingPayProvider.Instance.GetDataById(m_RMBIdLow);
        if (rmb2 == null)
        {
            return;
        }

        FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(rmb2.RMBId);
        if (rmb == null)
        {
            return;
        }

        PlayerData palyData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        bool isBuy = true;
        // Cooldown gate: an entry for this RMB id whose CDTime is at or after the current server
        // time shows tip 64022 and blocks the purchase.
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.RMBGiftCDList.Count; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].RMBId == rmb.ID)
            {
                if (GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].CDTime >= ServerTimeHelper.CurServerTime)
                {
                    isBuy = false;
                    MessageTipManager.ShowTips(64022);
                    break;
                }
            }
        }
        if (isBuy)
        {
            // An existing entry gets a new CDTime of current server time plus 180000, and a first
            // purchase adds an entry at plus 30000. Either is written before the payment call, so
            // clicks inside that window are refused by the gate above.
            bool isAdd = true;
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.RMBGiftCDList.Count; i++)
            {
                if (GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].RMBId == rmb.ID)
                {
                    GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].CDTime = ServerTimeHelper.CurServerTime + 180000;
                    isAdd = false;
                    break;
                }
            }
            if (isAdd)
            {
                RMBGiftCD info = new RMBGiftCD();
                info.RMBId = rmb.ID;
                info.CDTime = ServerTimeHelper.CurServerTime + 30000;
                GameManager.gameManager.PlayerDataPool.RMBGiftCDList.Add(info);
            }

            // Products with a ShopId above 0 pass "1"; others pass Price divided by 10, e.g. a
            // Price of 600 gives "60".
            int num1 = rmb.ShopId > 0 ? 1 : rmb.Price / 10;
            Utils.Pay(rmb.Name, rmb.ID, 1, rmb.Price, rmb.Name, palyData.Money.GetMoney_YuanBao(), ObjManager.Instance.MainPlayer.GUID.ToString(),
                palyData.MainPlayerBaseAttr.Level, palyData.MainPlayerBaseAttr.RoleName, loginData.AccData.m_nServerId.ToString(), loginData.AccData.m_strServerName,
                palyData.VipLvl.ToString(), rmb.PlatformProductId, rmb.ShopId, num1.ToString());
        }
    }

    /// <summary>
    /// Uses the same table lookups and cooldown gate as OnClickBuy1. Instead of calling Utils.Pay,
    /// it sends CG_BuyTianYuGift_Ask with the RMB id.
    /// </summary>
    public void OnClickBuy2()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.TYPE_SE_NUMBOARD);
        FB_ShenWangZhanJiaPaintingPay rmb2 = FB_ShenWangZhanJiaPaintingPayProvider.Instance.GetDataById(m_RMBIdHigh);
        if (rmb2 == null)
        {
            return;
        }

        FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(rmb2.RMBId);
        if (rmb == null)
        {
            return;
        }

        bool isBuy = true;
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.RMBGiftCDList.Count; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].RMBId == rmb.ID)
            {
                if (GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].CDTime >= ServerTimeHelper.CurServerTime)
                {
                    isBuy = false;
                    MessageTipManager.ShowTips(64022);
                    break;
                }
            }
        }
        if (isBuy)
        {
            bool isAdd = true;
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.RMBGiftCDList.Count; i++)
            {
                if (GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].RMBId == rmb.ID)
                {
                    GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].CDTime = ServerTimeHelper.CurServerTime + 180000;
                    isAdd = false;
                    break;
                }
            }
            if (isAdd)
            {
                RMBGiftCD info = new RMBGiftCD();
                info.RMBId = rmb.ID;
                info.CDTime = ServerTimeHelper.CurServerTime + 30000;
                GameManager.gameManager.PlayerDataPool.RMBGiftCDList.Add(info);
            }

            #region 天域专属
            // Only the RMB id goes into this request; no price or player details are attached.
            CG_BuyTianYuGift_Ask mes = new CG_BuyTianYuGift_Ask();
            mes.id = rmb.ID;
            NetworkSystem.Instance.SendMessage(mes);

            #endregion
        }
    }
    #endregion
}
