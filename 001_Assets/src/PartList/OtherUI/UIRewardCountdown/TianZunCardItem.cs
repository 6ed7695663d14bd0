/*
 * Card view for one of three timed privilege cards sold as in-app purchases. The panel calls Init
 * with the shared FB_IapGift2 row and the card index. Init finds the player's time-limited
 * privilege of each of the three types, picks the FB_RMB id this card sells, then shows either the
 * for-sale state with reward items and a model, or the owned state with daily items, take or renew
 * buttons and an expiry countdown. Update refreshes the countdown while owned. The buttons start a
 * payment or send a server request, and OnEvent_BuyOver reruns Init after a matching purchase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class TianZunCardItem : ComponentBase
{
    /// <summary>
    /// Five reward slots, taken from attribute-list objects 0 to 4; reward list entry i is shown in
    /// slot i.
    /// </summary>
    public GameObject[] m_Items = new GameObject[5];
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public UILabel m_PriceLabel;
    public UILabel m_TakeLabel;
    public UILabel m_Info;
    public UILabel m_LeftTime;
    public UILabel m_RenewLabel;
    public UIButton m_BtnBuy;
    public UIButton m_BtnTake;
    public UIButton m_BtnRenew;
    public GameObject m_StateCanBuy;
    public GameObject m_StateBought;
    private UILabel m_MsgInfo;

    private FB_IapGift2 m_IapGift;
    private FB_IapGiftReward2 m_IapGiftReward;
    private FB_RMB m_RMB;
    /// <summary>
    /// Indexed by card position: 0, 1 and 2 hold the ETianJi, EDiYu and ERenKang rows, the same
    /// order as m_PrivilegeUnit and as the index passed to Init.
    /// </summary>
    private FB_teQuanGain[] m_teQuanGain = new FB_teQuanGain[3];
    /// <summary>
    /// The player's non-permanent privilege of each type, or null when none is held; permanent ones
    /// are never stored here. IsBought, CanRenew and the expiry read the slot at m_Index.
    /// </summary>
    private SMDPrivilegeUnit[] m_PrivilegeUnit = new SMDPrivilegeUnit[3];
    private UIModel m_cardModel;
    private int m_Index;
    /// <summary>
    /// Seconds part of the last drawn countdown; UpdateTime rebuilds the label only when it
    /// changes, so the text is redone about once a second even though Update runs every frame.
    /// </summary>
    private int m_lastSecond = -1;

    /// <summary>
    /// Expiry of the owned card in DateTime ticks, set by Init only on the owned path.
    /// </summary>
    private DateTime m_EndTime;
    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGos = attrList.m_lstGameObj;
        // Attribute-list slots are fixed by the prefab: objects 0 to 4 are reward slots, 5 the
        // scroll view, 6 the grid, 7 the for-sale state, 8 the owned state and 9 the model holder;
        // labels 0 to 4 and buttons 0 to 2 follow the field order below.
        for (int i = 0; i < 5; i++)
        {
            m_Items[i] = lstGos[i];
        }
        m_ScrollView = lstGos[5].GetComponent<UIScrollView>();
        m_Grid = lstGos[6].GetComponent<UIGrid>();
        m_StateCanBuy = lstGos[7];
        m_StateBought = lstGos[8];
        m_cardModel = CheckAndAddComp<UIModel>(lstGos[9]);

        m_PriceLabel = attrList.m_lstLabel[0];
        m_TakeLabel = attrList.m_lstLabel[1];
        m_Info = attrList.m_lstLabel[2];
        m_LeftTime = attrList.m_lstLabel[3];
        m_RenewLabel = attrList.m_lstLabel[4];

        m_BtnBuy = attrList.m_lstUIButton[0];
        m_BtnTake = attrList.m_lstUIButton[1];
        m_BtnRenew = attrList.m_lstUIButton[2];

        m_BtnBuy.onClick.Add(new EventDelegate(OnClickBuy));
        m_BtnTake.onClick.Add(new EventDelegate(OnClickTake));
        m_BtnRenew.onClick.Add(new EventDelegate(OnClickRenew));

        // Both states start hidden until Init chooses one. The Msg child is looked up with ?., so
        // a missing child leaves m_MsgInfo null instead of throwing here.
        m_StateBought.SetActive(false);
        m_StateCanBuy.SetActive(false);
        m_MsgInfo = transform.Find("Msg")?.GetComponent<UILabel>();
        OnEnable();
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
    }
    public override void OnDisable()
    {
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    public override void Update()
    {
        UpdateTime();
    }

    /// <summary>
    /// Does nothing unless the card is owned. CurServerTime is scaled by TicksPerMillisecond, so it
    /// is treated as milliseconds and turned into DateTime ticks, which means m_EndTime must hold
    /// ticks too. The text drops leading zero units rather than padding them.
    /// </summary>
    public void UpdateTime()
    {
        if (IsBought() == false)
        {
            return;
        }
        ServerConfig serverConfig = GameManager.gameManager.ServerCfg;
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        TimeSpan timeSpan = m_EndTime - now;
        if (m_lastSecond != timeSpan.Seconds)
        {
            // With 1 day 3 h 4 min 5 s left the first branch shows all four units; with 0 days 0 h
            // 4 min 5 s the third branch shows only minutes and seconds.
            if (timeSpan.Days > 0)
            {
                string strTime = timeSpan.Days.ToString() + Utils.Day + timeSpan.Hours.ToString() + Utils.Hour +
                    timeSpan.Minutes.ToString() + Utils.Minute + timeSpan.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = strTime;
            }
            else if (timeSpan.Hours > 0)
            {
                string strTime = timeSpan.Hours.ToString() + Utils.Hour +
                    timeSpan.Minutes.ToString() + Utils.Minute + timeSpan.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = strTime;
            }
            else if (timeSpan.Minutes > 0)
            {
                string strTime = timeSpan.Minutes.ToString() + Utils.Minute + timeSpan.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = strTime;
            }
            else if (timeSpan.Seconds >= 0)
            {
                string strTime = timeSpan.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = strTime;
            }
            else
            {
                // After expiry the seconds part goes negative. The request for all privilege data
                // is sent only while the label still has text, and the label is cleared right
                // after, so a run of negative seconds sends it once.
                if (!string.IsNullOrEmpty(m_LeftTime.text))
                {
                    CG_Privilege_Ask nety = new CG_Privilege_Ask();
                    nety.Action = (int)ePrivilegegAction.PRIVILEGE_ACTION_ASK_ALL;
                    NetworkSystem.Instance.SendMessage(nety);
                }
                m_LeftTime.text = "";
            }
            m_lastSecond = timeSpan.Seconds;
        }
    }

    /// <summary>
    /// Rebuilds the whole card from its arguments; OnEvent_BuyOver calls it again with the stored
    /// gift and index.
    /// </summary>
    public void Init(FB_IapGift2 IapGift, int index)
    {
        m_IapGift = IapGift;
        m_Index = index;

        m_teQuanGain[0] = FB_teQuanGainProvider.Instance.GetDataById((int)PrivilegeType.ETianJi);
        m_teQuanGain[1] = FB_teQuanGainProvider.Instance.GetDataById((int)PrivilegeType.EDiYu);
        m_teQuanGain[2] = FB_teQuanGainProvider.Instance.GetDataById((int)PrivilegeType.ERenKang);
        // For each of the three types, keep the first entry in the player's privilege list whose
        // Id equals the type's first TeQuan id and that is not permanent; with no match the slot
        // stays null.
        for (int j = 0; j < 3; j++)
        {
            m_PrivilegeUnit[j] = null;
            List<SMDPrivilegeUnit> lst = GameManager.gameManager.PlayerDataPool.PrivilegeUnitList;
            for (int k = 0; k < lst.Count; k++)
            {
                if (lst[k].Id == m_teQuanGain[j].GetTeQuanIdList(0) && lst[k].Forever == false)
                {
                    m_PrivilegeUnit[j] = lst[k];
                    break;
                }
            }
        }

        // Choosing the RMB id this card sells. Card ETianjCard always sells RmbIdList 0. Card
        // EDiyuCard sells type 0's advance id 0 when a type-0 privilege is held and enabled, else
        // RmbIdList 1. Card ERengKangCard takes RmbIdList 2 when its type-2 slot is null;
        // otherwise it sells type 1's advance id 1 if that privilege is enabled, then type 0's
        // advance id 1, else RmbIdList 2. An index matching none of these leaves id at 0.
        int id = 0;
        if (index == (int)RechargeIapGiftIndex.ETianjCard)
        {
            id = m_IapGift.GetRmbIdList(0);
        }
        else if (index == (int)RechargeIapGiftIndex.EDiyuCard)
        {
            if (m_PrivilegeUnit[0] == null)
            {
                id = m_IapGift.GetRmbIdList(1);
            }
            else if (m_PrivilegeUnit[0].Enabled)
            {
                id = m_teQuanGain[0].GetAdvanceRmbIdList(0);
            }
            else
            {
                id = m_IapGift.GetRmbIdList(1);
            }
        }
        else if (index == (int)RechargeIapGiftIndex.ERengKangCard)
        {
            if (m_PrivilegeUnit[2] == null)
            {
                id = m_IapGift.GetRmbIdList(2);
            }
            else if (m_PrivilegeUnit[1].Enabled)
            {
                id = m_teQuanGain[1].GetAdvanceRmbIdList(1);
            }
            else if (m_PrivilegeUnit[0].Enabled)
            {
                id = m_teQuanGain[0].GetAdvanceRmbIdList(1);
            }
            else
            {
                id = m_IapGift.GetRmbIdList(2);
            }
        }
        // Only the message of the type whose position equals index is set, so an index of 0 to 2
        // picks exactly one of the three rows.
        for (int i = 0; i < m_teQuanGain.Length; i++)
        {
            if (i == index)
            {
                m_MsgInfo.text = StrDictionary.GetClientDictionaryString(m_teQuanGain[i].StrDictionaryID);
            }
        }
        // The same id keys both the FB_RMB row and the reward row; if either lookup returns null,
        // Init stops here and the card keeps its previous display.
        m_RMB = FB_RMBProvider.Instance.GetDataById(id);
        m_IapGiftReward = FB_IapGiftReward2Provider.Instance.GetDataById(id);

        if (null == m_IapGiftReward || null == m_RMB)
        {
            return;
        }

        m_Info.text = StrDictionary.GetClientDictionaryString(m_IapGiftReward.Infor);

        // Owned path: daily reward items, the owned state and a take or renew button. Take wins
        // whenever today's gift is unclaimed; renew appears only after today's claim and inside
        // the renew window; otherwise take is shown but disabled.
        if (IsBought())
        {
            int cnt0 = 0;
            for (int i = 0; i < m_IapGiftReward.DailyItemIdListLength; i++)
            {
                if (m_IapGiftReward.GetDailyItemIdList(i) > 0)
                {
                    m_Items[i].SetActive(true);
                    Games.Item.CItem drop = new Games.Item.CItem();
                    drop.ItemId = m_IapGiftReward.GetDailyItemIdList(i);
                    drop.ItemCount = m_IapGiftReward.GetDailyItemCountList(i);
                    var itemCtrl = CheckAndAddComp<UIItemCtrl>(m_Items[i]);
                    itemCtrl.ChangeItem(drop, Utils.GetBitNumOfItemShowTypeList(ItemOrEquipShowType.ItemNumber17003));
                    itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    itemCtrl.SetItemQuality();
                    ++cnt0;
                }
                else
                {
                    m_Items[i].SetActive(false);
                }
            }
            // Slots past the end of the reward list are hidden so items from an earlier Init do
            // not stay visible.
            for (int i = m_IapGiftReward.DailyItemIdListLength; i < m_Items.Length; i++)
            {
                m_Items[i].SetActive(false);
            }

            m_Grid.Reposition();
            m_ScrollView.ResetPosition();
            // Scrolling is allowed only with more than three shown items: 3 items stay fixed,
            // while 4 can scroll.
            m_ScrollView.enabled = cnt0 > 3;

            m_StateBought.SetActive(true);
            m_StateCanBuy.SetActive(false);
            m_MsgInfo.gameObject.SetActive(false);
            if (CanTake())
            {
                m_BtnRenew.gameObject.SetActive(false);
                m_BtnTake.gameObject.SetActive(true);
                m_BtnTake.isEnabled = true;
            }
            else if (CanRenew())
            {
                m_BtnRenew.gameObject.SetActive(true);
                m_BtnTake.gameObject.SetActive(false);
                // The shown price is Price / 100 with integer division, so 3000 shows 30 and 2999
                // shows 29.
                m_RenewLabel.text = StrDictionary.GetClientDictionaryString(40002004, m_RMB.Price / 100)+ StrDictionary.GetClientDictionaryString(13342);
            }
            else
            {
                m_BtnRenew.gameObject.SetActive(false);
                m_BtnTake.gameObject.SetActive(true);
                m_BtnTake.isEnabled = false;
            }

            m_BtnBuy.gameObject.SetActive(false);
            // ExpiryTime is read as ticks, matching the tick-based now used in UpdateTime and
            // CanRenew.
            m_EndTime = new DateTime(m_PrivilegeUnit[m_Index].ExpiryTime);
        }
        else
        {
            int cnt0 = 0;
            for (int i = 0; i < m_IapGiftReward.ItemIdListLength; i++)
            {
                if (m_IapGiftReward.GetItemIdList(i) > 0)
                {
                    m_Items[i].SetActive(true);
                    Games.Item.CItem drop = new Games.Item.CItem();
                    drop.ItemId = m_IapGiftReward.GetItemIdList(i);
                    drop.ItemCount = m_IapGiftReward.GetItemCountList(i);
                    var itemCtrl = CheckAndAddComp<UIItemCtrl>(m_Items[i]);
                    itemCtrl.ChangeItem(drop, Utils.GetBitNumOfItemShowTypeList(ItemOrEquipShowType.ItemNumber17003));
                    itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    itemCtrl.SetItemQuality();
                    cnt0++;
                }
                else
                {
                    m_Items[i].SetActive(false);
                }
            }
            for (int i = m_IapGiftReward.ItemIdListLength; i < m_Items.Length; i++)
            {
                m_Items[i].SetActive(false);
            }
            m_Grid.Reposition();
            m_ScrollView.ResetPosition();
            m_ScrollView.enabled = cnt0 > 3;

            m_StateBought.SetActive(false);
            m_StateCanBuy.SetActive(true);
            m_MsgInfo.gameObject.SetActive(true);
            m_PriceLabel.text = StrDictionary.GetClientDictionaryString(40002004, m_RMB.Price / 100);
            m_BtnBuy.gameObject.SetActive(true);
            m_BtnRenew.gameObject.SetActive(false);
            m_BtnTake.gameObject.SetActive(false);
            // The reward's ShowModel id is resolved through FB_FakeObject to a CharModel row,
            // whose ResPath and id are handed to the UIModel.
            int charModelId = FB_FakeObjectProvider.Instance.GetDataById(m_IapGiftReward.ShowModel).CharModelId;
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(charModelId);

            m_cardModel.gameObject.name = charModelId.ToString();
            m_cardModel.ShowUIModel(charModel.ResPath, charModelId);
        }
    }

    void OnClickBuy()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginInfo = GameManager.gameManager.LoginInfo;
        // The last Pay argument is 1 for rows with a ShopId and Price / 10 otherwise, e.g. Price
        // 600 with no ShopId passes "60".
        var ccc = m_RMB.ShopId>0? 1: m_RMB.Price / 10;
        Utils.Pay(m_RMB.Name, m_RMB.ID, 1, m_RMB.Price, m_RMB.Name
                    , playerData.Money.GetMoney_YuanBao(),
                    Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(),
                    playerData.MainPlayerBaseAttr.Level, playerData.MainPlayerBaseAttr.RoleName,
                    loginInfo.AccData.m_nServerId.ToString(), loginInfo.AccData.m_strServerName,
                     "Vip" + playerData.VipLvl.ToString(),
                     m_RMB.PlatformProductId, m_RMB.ShopId, ccc.ToString());
    }

    void OnClickRenew()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginInfo = GameManager.gameManager.LoginInfo;
        // Renewing makes the same payment call as buying, for the RMB id Init chose.
        var ccc = m_RMB.ShopId > 0 ? 1 : m_RMB.Price / 10;
        Utils.Pay(m_RMB.Name, m_RMB.ID, 1, m_RMB.Price, m_RMB.Name
                    , playerData.Money.GetMoney_YuanBao(),
                    Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(),
                    playerData.MainPlayerBaseAttr.Level,
                    playerData.MainPlayerBaseAttr.RoleName,
                    loginInfo.AccData.m_nServerId.ToString(),
                    loginInfo.AccData.m_strServerName,
                    "Vip" + playerData.VipLvl.ToString(),
                     m_RMB.PlatformProductId, m_RMB.ShopId, ccc.ToString());
    }

    void OnClickTake()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        CG_Privilege_Ask msg = new CG_Privilege_Ask();
        msg.Action = (int)ePrivilegegAction.PRIVILEGE_ACTION_FETCH_DAILY;
        // Param carries the RMB id Init chose, so the daily fetch targets this card's privilege.
        msg.Param = m_RMB.ID;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnEvent_BuyOver(int id)
    {
        // An id of -1 is the panel's signal to rebuild every card; any other id rebuilds only the
        // card selling that RMB id.
        if (id == -1 || id == m_RMB.ID)
        {
            Init(m_IapGift, m_Index);
        }
    }

    public bool IsBought()
    {
        // Owned means a time-limited privilege of this card's type is held and enabled.
        if (null == m_PrivilegeUnit[m_Index])
        {
            return false;
        }
        return m_PrivilegeUnit[m_Index].Enabled;
    }

    public bool CanTake()
    {
        // Days stores the last claim as year * 1000 + day of year, so day 45 sits in the last
        // three digits as 045. No record for this reward, or a stored day other than today's
        // server day, means the daily gift can be taken.
        int days = -1;
        PlayerData pd = GameManager.gameManager.PlayerDataPool;
        for (int i = 0; i < pd.TianZunCardDailyGift.Count; ++i)
        {
            if (pd.TianZunCardDailyGift[i].Id == m_IapGiftReward.Id)
            {
                days = pd.TianZunCardDailyGift[i].Days;
                break;
            }
        }
        if (days == -1)
        {
            return true;
        }

        DateTime now = new DateTime((long)(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond));
        if (days % 1000 != now.DayOfYear || days / 1000 != now.Year)
        {
            return true;
        }

        return false;
    }

    public bool CanRenew()
    {
        // Renewal opens five days before expiry: the result is true once now passes ExpiryTime
        // minus 5 days, and it stays true after expiry.
        DateTime endTime = new DateTime(m_PrivilegeUnit[m_Index].ExpiryTime);
        DateTime renewTime = endTime.AddDays(-5);

        DateTime now = new DateTime((long)(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond));

        if ((now - renewTime).TotalSeconds > 0)
        {
            return true;
        }

        return false;
    }
}
