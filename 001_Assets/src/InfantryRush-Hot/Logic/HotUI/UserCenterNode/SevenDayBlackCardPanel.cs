/*
 * Builds the seven-day black-card sign-in panel. It holds seven SevenDayItem rows, each with one
 * free reward and up to two paid rewards, plus two total rewards for completing all seven days, a
 * VIP-card purchase popup and a countdown to the bonus end time. SevenDayBlackCardPanel.Start
 * feeds day numbers 1 to 7 to the rows and is rerun whenever the VIP-card event fires, so every
 * slot is rebuilt from the current BlackCardData. Claims go to the server as CG_BlackCard_Ask with
 * Action 3 (free day), 4 (paid day) or 5 (total: Param 0 for free, 1 for paid). The OnEvent_
 * methods then mark the matching slots as claimed without a full rebuild.
 */
using Shark;
using System;
using UnityEngine;

/// <summary>
/// One day's row. Slot 0 is the free reward, slot 1 the first paid reward, and slot 2 an optional
/// second paid reward from the same record.
/// </summary>
public class SevenDayItem : ComponentBase
{
    #region 界面属性
    private GameObject[] m_Item = new GameObject[3];
    private GameObject[] m_GetIcon = new GameObject[3];
    private UIItemCtrl[] m_ItemCtrl = new UIItemCtrl[3];
    private GameObject m_NotTime;

    /// <summary>
    /// The 1-based day number set by Init and sent as Param in claim requests.
    /// </summary>
    private int m_DayIndex;
    #endregion

    #region 界面功能
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        for (int i = 0; i < 3; ++i)
        {
            m_Item[i] = attrList.m_lstGameObj[i];
            // Each slot object needs children named GetIcon and SquareItemBig.
            m_GetIcon[i] = m_Item[i].transform.Find("GetIcon").gameObject;
            m_ItemCtrl[i] = CheckAndAddComp<UIItemCtrl>(m_Item[i].transform.Find("SquareItemBig").gameObject);
        }
        // Overlay for days not yet reached; it also blocks both claim handlers.
        m_NotTime = attrList.m_lstGameObj[3];
    }
    /// <summary>
    /// Only wiring happens here, so Init must follow before the row shows data or handles clicks.
    /// </summary>
    public override void Awake()
    {
        this.InitInspector();
        OnEnable();
    }

    public void Init(int dayIndex)
    {
        m_DayIndex = dayIndex;
        SMDBlackCardData data = GameManager.gameManager.PlayerDataPool.BlackCardData;
        // A day is locked when it lies beyond the count of logged-in days. For example, with 3
        // login days, days 4 to 7 show m_NotTime.
        m_NotTime.SetActive(dayIndex > data.LoginDays.Count);

        // Free rewards use record 1000 + day and paid rewards use 2000 + day; for example, day 3
        // reads 1003 and 2003.
        FB_BlackCardSignInReward freeReward = FB_BlackCardSignInRewardProvider.Instance.GetDataById(1000+dayIndex);
        Games.Item.CItem item1 = new Games.Item.CItem();
        item1.ItemId = freeReward.GetItemIDList(0);
        item1.ItemCount = freeReward.GetItemNumList(0);
        m_ItemCtrl[0].ChangeItem(item1,Utils.GetBitNumOfItemShowTypeList(18003));
        m_ItemCtrl[0].SetItemQuality();

        bool rewarded = false;
        // The free reward counts as claimed if this day appears anywhere in FreeBonus; duplicate
        // entries change nothing.
        for (int i = 0; i < data.FreeBonus.Count; ++i)
        {
            if (data.FreeBonus[i] == m_DayIndex)
            {
                rewarded = true;
                break;
            }
        }
        m_GetIcon[0].SetActive(rewarded);

        // The free slot is clickable only when it is unclaimed and the day has been reached.
        if (rewarded || m_NotTime.activeSelf)
        {
            m_ItemCtrl[0].SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        else
        {
            m_ItemCtrl[0].SetButtonClick(OnClickFree);
        }

         FB_BlackCardSignInReward paidReward = FB_BlackCardSignInRewardProvider.Instance.GetDataById(2000 + dayIndex);
        Games.Item.CItem item2 = new Games.Item.CItem();
        item2.ItemId = paidReward.GetItemIDList(0);
        item2.ItemCount = paidReward.GetItemNumList(0);
        // Paid items are shown as bound while the player lacks the VIP card.
        item2.BindFlag = !data.VipCard;
        m_ItemCtrl[1].ChangeItem(item2, Utils.GetBitNumOfItemShowTypeList(18003));
        m_ItemCtrl[1].SetItemQuality();

        rewarded = false;
        for (int i = 0; i < data.PayBonus.Count; ++i)
        {
            if (data.PayBonus[i] == m_DayIndex)
            {
                rewarded = true;
                break;
            }
        }
        m_GetIcon[1].SetActive(rewarded);

        // Paid slots also need the VIP card before they become clickable.
        if (rewarded || m_NotTime.activeSelf || !data.VipCard)
        {
            m_ItemCtrl[1].SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        else
        {
            m_ItemCtrl[1].SetButtonClick(OnClickPaid);
        }

        //bug 43125 多增加一个奖励
        FB_BlackCardSignInReward second = FB_BlackCardSignInRewardProvider.Instance.GetDataById(2000 + dayIndex);
        // A second paid entry appears only when its item ID is positive; otherwise slot 2 is
        // hidden.
        if (second.GetItemIDList(1) > 0)
        {
            m_Item[2].SetActive(true);
            Games.Item.CItem item3 = new Games.Item.CItem();
            item3.ItemId = second.GetItemIDList(1);
            item3.ItemCount = second.GetItemNumList(1);
            item3.BindFlag = !data.VipCard;
            m_ItemCtrl[2].ChangeItem(item3, Utils.GetBitNumOfItemShowTypeList(18003));
            m_ItemCtrl[2].SetItemQuality();

            // Slot 2 reuses the paid claimed flag from PayBonus and, like slot 1, claims through
            // OnClickPaid.
            m_GetIcon[2].SetActive(rewarded);

            if (rewarded || m_NotTime.activeSelf || !data.VipCard)
            {
                m_ItemCtrl[2].SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            else
            {
                m_ItemCtrl[2].SetButtonClick(OnClickPaid);
            }
	        }
        else
        {
            m_Item[2].SetActive(false);
        }
	}

    private void OnClickFree(GameObject go)
    {
        // Returns early on locked days. The claimed and VIP conditions are enforced only by Init
        // choosing whether to attach this handler.
        if (m_NotTime.activeSelf)
        {
            return;
        }
        CG_BlackCard_Ask blackCardAsk = new CG_BlackCard_Ask();
        blackCardAsk.Action = 3;
        blackCardAsk.Param = m_DayIndex;
        NetworkSystem.Instance.SendMessage(blackCardAsk);
    }

    private void OnClickPaid(GameObject go)
    {
        if (m_NotTime.activeSelf)
        {
            return;
        }
        CG_BlackCard_Ask blackCardAsk = new CG_BlackCard_Ask();
        blackCardAsk.Action = 4;
        blackCardAsk.Param = m_DayIndex;
        NetworkSystem.Instance.SendMessage(blackCardAsk);
    }

    /// <summary>
    /// Marks the free slot as claimed and removes its click handler without rerunning Init.
    /// </summary>
    public void OnFreeReceived()
    {
        m_GetIcon[0].SetActive(true);
        m_ItemCtrl[0].SetBtnOnClickNoneBtnAndNoneGetPath();
    }

    /// <summary>
    /// Updates both paid slots, including slot 2 even while it is hidden, and clears their m_Bind
    /// markers.
    /// </summary>
    public void OnPaidReceived()
    {
        m_GetIcon[1].SetActive(true);
        m_ItemCtrl[1].SetBtnOnClickNoneBtnAndNoneGetPath();
        m_ItemCtrl[1].m_Bind.SetActive(false);

        m_GetIcon[2].SetActive(true);
        m_ItemCtrl[2].SetBtnOnClickNoneBtnAndNoneGetPath();
        m_ItemCtrl[2].m_Bind.SetActive(false);
    }
    #endregion
}

/// <summary>
/// Hosts the seven day rows and the two seven-day total rewards, and keeps paid items behind the
/// VIP card.
/// </summary>
public class SevenDayBlackCardPanel : ComponentBase
{
    #region 界面属性
    private SevenDayItem[] m_DayItems = new SevenDayItem[7];
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_CommonUserItem;
    private GameObject m_BlackCardUserItem;
    private UIItemCtrl m_CommonUserItemCtrl;
    private UIItemCtrl m_BlackCardItemCtrl;
    private GameObject m_CommonGetIcon;
    private GameObject m_BlackCardGetIcon;
    private UIButton m_BtnNote;
    private UILabel m_TimeLable;
    private UILabel m_PayPrice;
    private GameObject m_LockIcon;
    private GameObject m_BtnGet;
    private GameObject m_BuyVIPPanel;
    /// <summary>
    /// A value of -1 means no countdown timer is active; OnEnable and OnDisable keep this in step.
    /// </summary>
    int timerID = -1;
    string m_Str1;
    #endregion

    #region 界面功能
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        m_ScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        for (int i = 0; i < 7; ++i)
        {
            // Objects 2 to 8 of the attribute list are the day rows, in day order.
            m_DayItems[i] = CheckAndAddComp<SevenDayItem>(attrList.m_lstGameObj[2 + i]);
        }

        m_CommonUserItem = attrList.m_lstGameObj[9];
        m_BlackCardUserItem = attrList.m_lstGameObj[10];
        m_LockIcon = attrList.m_lstGameObj[11];
        m_BtnGet = attrList.m_lstGameObj[12];
        m_BuyVIPPanel = attrList.m_lstGameObj[13];

        //detail
        UIEventListener.Get(attrList.m_lstGameObj[14]).onClick = OnClickGet;


        m_CommonUserItemCtrl = CheckAndAddComp<UIItemCtrl>(m_CommonUserItem.transform.Find("SquareItemBig").gameObject);
        m_BlackCardItemCtrl = CheckAndAddComp<UIItemCtrl>(m_BlackCardUserItem.transform.Find("SquareItemBig").gameObject);
        m_CommonGetIcon = m_CommonUserItem.transform.Find("GetIcon").gameObject;
        m_BlackCardGetIcon = m_BlackCardUserItem.transform.Find("GetIcon").gameObject;

        //top
        m_BtnNote = attrList.m_lstUIButton[0];
        m_TimeLable = attrList.m_lstLabel[1];
        m_PayPrice = attrList.m_lstLabel[2];
        m_BtnNote.onClick.Add(new EventDelegate(OnClickNote));

        //buy
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickBuyVIP));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickCloseBuyVIP));

        // Both the detail object and m_BtnGet open the buy popup through OnClickGet.
        UIEventListener.Get(m_BtnGet).onClick = OnClickGet;

        m_Str1 = StrDictionary.GetClientDictionaryString(2003107);
    }
    public override void Awake()
    {
        this.InitInspector();
        OnEnable();
        Start();
        // Registered in Awake and removed only in OnDestroy, so the VIP refresh stays subscribed
        // while the panel is disabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_BlackCard_VipCardUpdate, UpdateVIPCardState);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BlackCard_VipCardUpdate, UpdateVIPCardState);
    }

    void Start()
    {
        // Day numbers are 1-based, and the OnEvent_ handlers rely on that by indexing with id - 1.
        for (int i = 0; i < 7; ++i)
        {
            m_DayItems[i].Init(i + 1);
        }

        // The day-7 records also carry the seven-day totals in TotalItemID and TotalItemNum.
        FB_BlackCardSignInReward freeReward = FB_BlackCardSignInRewardProvider.Instance.GetDataById(1007);
        FB_BlackCardSignInReward paidReward = FB_BlackCardSignInRewardProvider.Instance.GetDataById(2007);
        SMDBlackCardData data = GameManager.gameManager.PlayerDataPool.BlackCardData;

        Games.Item.CItem item1 = new Games.Item.CItem();
        item1.ItemId = freeReward.TotalItemID;
        item1.ItemCount = freeReward.TotalItemNum;
        m_CommonUserItemCtrl.ChangeItem(item1, Utils.GetBitNumOfItemShowTypeList(18003));
        m_CommonUserItemCtrl.SetItemQuality();

        Games.Item.CItem item2 = new Games.Item.CItem();
        item2.ItemId = paidReward.TotalItemID;
        item2.ItemCount = paidReward.TotalItemNum;
        item2.BindFlag = !data.VipCard;
        m_BlackCardItemCtrl.ChangeItem(item2, Utils.GetBitNumOfItemShowTypeList(18003));
        m_BlackCardItemCtrl.SetItemQuality();

        // Totals can be claimed only with exactly seven login days. Any other count, including
        // more, disables both and hides their icons.
        if (data.LoginDays.Count == 7)
        {
            // FreeSpecial marks the free total as already claimed.
            if (!data.FreeSpecial)
            {
                m_CommonUserItemCtrl.SetButtonClick((GameObject go) =>
                    {
                        CG_BlackCard_Ask blackCardAsk = new CG_BlackCard_Ask();
                        blackCardAsk.Action = 5;
                        blackCardAsk.Param = 0;
                        NetworkSystem.Instance.SendMessage(blackCardAsk);
                    }
                );
            }
            else
            {
                m_CommonUserItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }

            // The paid total needs the VIP card and must still be unclaimed.
            if (data.PaySpecial || !data.VipCard)
            {
                m_BlackCardItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            else
            {
                m_BlackCardItemCtrl.SetButtonClick((GameObject go) =>
                    {
                        CG_BlackCard_Ask blackCardAsk = new CG_BlackCard_Ask();
                        blackCardAsk.Action = 5;
                        blackCardAsk.Param = 1;
                        NetworkSystem.Instance.SendMessage(blackCardAsk);
                    }
                );
            }

            m_CommonGetIcon.SetActive(data.FreeSpecial);
            m_BlackCardGetIcon.SetActive(data.PaySpecial);
        }
        else
        {
            m_CommonUserItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_BlackCardItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

            m_CommonGetIcon.SetActive(false);
            m_BlackCardGetIcon.SetActive(false);   
        }
    }

    public override void OnEnable()
    {
        if (timerID < 0)
        {
            timerID = TimerManager.Inst.CreateTimer(0.0f, 1.0f, -1, false, CountDown);
            CountDown(null);
        }

        // Each enable starts with the buy popup closed.
        m_BuyVIPPanel.SetActive(false);
        UpdateLockIcon();

        // The price comes from shop item 1000019, the same record that OnClickBuyVIP checks
        // against.
        FB_ShopItem data = FB_ShopItemProvider.Instance.GetDataById(1000019);
        m_PayPrice.text = data.PayGold.ToString();
    }

    public override void OnDisable()
    {
        TimerManager.Inst.RemoveTimer(timerID);
        timerID = -1;
    }

    /// <summary>
    /// Reruns Start so every slot reapplies its bound flag and click handler for the new VipCard
    /// value.
    /// </summary>
    private void UpdateVIPCardState()
    {
        Start();
        UpdateLockIcon();
    }

    /// <summary>
    /// The lock icon and the get button show only for players without the VIP card.
    /// </summary>
    private void UpdateLockIcon()
    {
        SMDBlackCardData data = GameManager.gameManager.PlayerDataPool.BlackCardData;
        m_LockIcon.SetActive(!data.VipCard);
        m_BtnGet.SetActive(!data.VipCard);
    }

    void OnClickClose()
    {
        SetRootObjActive(false);
    }

    void OnClickNote()
    {
        var data = FB_UIInfoProvider.Instance.GetDataById(1645);
        string title = StrDictionary.GetClientDictionaryString(data.GetMoreInfoTitleIdList(2));
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(data.GetMoreInfoContentIdList(2)), title, NGUIText.Alignment.Left);
    }

    void OnClickGet(GameObject go)
    {
        // Players who hold the VIP card never see the buy popup.
        if (GameManager.gameManager.PlayerDataPool.BlackCardData.VipCard)
        {
            return;
        }
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.TYPE.FROM_SIDE, m_BuyVIPPanel, false, null);
    }

    void OnClickBuyVIP()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        var data = FB_ShopItemProvider.Instance.GetDataById(1000019);
        // Buys only when the balance in the shop item's currency covers PayGold. For example,
        // PayGold 300 with 250 held opens the HCYBShop UI instead.
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(data.GoldType) >= data.PayGold)
        {
            CG_BuyVipCard buyVipCard = new CG_BuyVipCard();
            buyVipCard.VipCardLvl = 4;
            NetworkSystem.Instance.SendMessage(buyVipCard);
            // The popup closes at once; the rows refresh only when Event_BlackCard_VipCardUpdate
            // fires.
            m_BuyVIPPanel.SetActive(false);
        }
        else
        {
            UIManager.ShowUI(UIInfo.HCYBShop);
        }
    }

    void OnClickCloseBuyVIP()
    {
        m_BuyVIPPanel.SetActive(false);
    }

    public void OnEvent_BlackCard_GetFreeRewards(int id)
    {
        // id is the 1-based day, so id 1 updates m_DayItems[0], and values outside 1 to 7 throw.
        m_DayItems[id-1].OnFreeReceived();
    }

    /// <summary>
    /// 充值奖励
    /// </summary>
    /// <param name="id"></param>
    public void OnEvent_BlackCard_GetPaidRewards(int id)
    {
        m_DayItems[id-1].OnPaidReceived();
    }

    public void OnEvent_BlackCard_GetTotalFreeRewards()
    {
        m_CommonGetIcon.SetActive(true);
    }

    public void OnEvent_BlackCard_GetTotalPaidRewards()
    {
        m_BlackCardGetIcon.SetActive(true);
        // Once claimed, the total paid item no longer shows its bound marker.
        m_BlackCardItemCtrl.m_Bind.SetActive(false);
    }

    public void CountDown(object obj)
    {
        // Same countdown as the ticket panel but against BlackCardBonusEndTime. CurServerTime is
        // multiplied by 10,000 to turn milliseconds into ticks, and the label stops changing once
        // the end time passes.
        DateTime endTime = GameManager.gameManager.ServerCfg.BlackCardBonusEndTime;
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (curTime < endTime)
        {
            TimeSpan span = endTime - curTime;
            if (span.Days > 0)
            {
                m_TimeLable.text = m_Str1 + span.Days + Utils.Day + span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
            }
            else
            {
                m_TimeLable.text = m_Str1 + span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
            }
        }
    }
    #endregion
}
