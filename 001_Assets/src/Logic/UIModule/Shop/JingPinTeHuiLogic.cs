/*
 * Drives a limited-time direct-purchase gift window: it finds the live activity, fills the reward
 * slots, a passive skill, a 3D model preview, the price and a countdown, and starts payment. Awake
 * binds controls, points FakeTexture at the fake-object camera's render texture, calls OnEnable
 * and starts a per-frame timer whose Update redraws the countdown. OnEnable registers the buy-over
 * event and runs Init, which chooses m_IapGift, m_RMB and m_IapGiftReward. UpdateTime, OnClickBuy,
 * OnEvent_BuyOver and IsBought all read these fields, so Init must have found a gift first.
 * OnDestroy frees the preview model and removes the event.
 */
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Shark;
using System;

public class JingPinTeHuiLogic : ComponentBase
{
    /// <summary>
    /// Five reward slots; Init addresses them by the reward's item list position.
    /// </summary>
    public UnityEngine.GameObject[] m_Items = new UnityEngine.GameObject[5] { null, null, null, null, null };
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public UILabel m_Price;
    UILabel m_LeftTime;
    UILabel m_SkillName;
    UILabel m_CombatPower;
    public UIButton m_BtnClose;
    public UIButton m_BtnBuy;

    UISprite m_SkillIcon;
    UITexture FakeTexture;
    FakeObject FakeObj;

    /// <summary>
    /// Seconds component last drawn; -1 makes the first UpdateTime call draw.
    /// </summary>
    int m_lastSecond = -1;

    FB_IapGift2 m_IapGift;
    FB_RMB m_RMB;
    FB_IapGiftReward2 m_IapGiftReward;
    /// <summary>
    /// End of the matched activity window, compared against server time by the countdown and the
    /// buy check.
    /// </summary>
    DateTime m_EndTime;



    int m_SkillId;


    public override void Awake()
    {
        AttributeList att = GetAttrList();
        // The first five game objects in the attribute list are the reward slots.
        for (int i = 0; i < 5; ++i)
        {
            m_Items[i] = att.m_lstGameObj[i];
        }
        m_LeftTime = att.m_lstLabel[0];
        m_Price = att.m_lstLabel[1];
        m_SkillName = att.m_lstLabel[2];
        m_CombatPower = att.m_lstLabel[3];

        m_SkillIcon = att.m_lstSprite[0];
        UIEventListener.Get(m_SkillIcon.gameObject).onClick = OnClickSkill;

        m_BtnClose = att.m_lstUIButton[0];
        m_BtnBuy = att.m_lstUIButton[1];
        m_BtnClose.onClick.Add(new EventDelegate(OnClickClose));
        m_BtnBuy.onClick.Add(new EventDelegate(OnClickBuy));

        FakeTexture = att.m_lstTexture[0];
        // The preview model created in Init is shown through this texture.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
        Init();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (FakeObj != null) 
        {
            FakeObj.Destroy();
            FakeObj = null;
        }

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }

    public override void Update()
    {
        UpdateTime();
    }
    public void UpdateTime()
    {
        ServerConfig cfg = GameManager.gameManager.ServerCfg;
        // CurServerTime times 10000 turns milliseconds into DateTime ticks of 100 ns each, so both
        // sides are DateTimes on the same scale.
        TimeSpan subTime = m_EndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // Redraws only when the seconds component changes, about once per second even though
        // Update runs every frame.
        if (m_lastSecond != subTime.Seconds)
        {
            // Larger units are dropped once they reach zero; for example, 0 days, 2 hours, 5
            // minutes and 9 seconds prints hours, minutes and seconds only.
            if (subTime.Days > 0)
            {
                string leftTime = subTime.Days.ToString() + Utils.Day + subTime.Hours.ToString() + Utils.Hour + subTime.Minutes.ToString() + Utils.Minute + subTime.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, leftTime);
            }
            else if (subTime.Hours > 0)
            {
                string leftTime = subTime.Hours.ToString() + Utils.Hour + subTime.Minutes.ToString() + Utils.Minute + subTime.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, leftTime);
            }
            else if (subTime.Minutes > 0)
            {
                string leftTime = subTime.Minutes.ToString() + Utils.Minute + subTime.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, leftTime);
            }
            else
            {
                // After the end time every component is zero or negative; a negative seconds
                // component shows the ended text and disables the buy button component.
                if (subTime.Seconds >= 0)
                {
                    string leftTime = subTime.Seconds.ToString() + Utils.Second;
                    m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, leftTime);
                }
                else
                {
                    m_LeftTime.text = StrDictionary.GetClientDictionaryString(139013);
                    m_BtnBuy.enabled = false;
                }
            }
            m_lastSecond = subTime.Seconds;
        }
    }
    public void Init()
    {

        ServerConfig cfg = GameManager.gameManager.ServerCfg;
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // Looks only at activities of kind 25 whose window contains now (start inclusive, end
        // exclusive), then for an FB_IapGift2 row of type 25 whose IapId equals the activity id;
        // the first match sets m_IapGift and m_EndTime.
        for (int i = 0; i < cfg.DirectPurchaseActivities.Count; ++i)
        {
            if (cfg.DirectPurchaseActivities[i].Kind == 25)
            {
                var iter = FB_IapGift2Provider.Instance.GetData().GetEnumerator();
                while (iter.MoveNext())
                {
                    FB_IapGift2 iap_temp = iter.Current.Value;
                    // StartTime and EndTime are used directly as DateTime ticks.
                    DateTime start_temp = new DateTime(cfg.DirectPurchaseActivities[i].StartTime);
                    DateTime end_temp = new DateTime(cfg.DirectPurchaseActivities[i].EndTime);
                    if (now >= start_temp && now < end_temp && iap_temp != null && iap_temp.Type == 25 && iap_temp.IapId == cfg.DirectPurchaseActivities[i].ActivityId)
                    {
                        m_IapGift = iap_temp;
                        m_EndTime = end_temp;
                        break;
                    }
                }

                // Stops scanning further activities once a gift has been chosen.
                if (m_IapGift != null) break;
            }
        }

        // Without a gift, an error is logged and the rest of the window is left unfilled.
        if (m_IapGift == null)
        {
            LogModule.ErrorLog("m_IapGift Is Null");
            return;
        }

        // The first RMB id keys both the price row and the reward row.
        m_RMB = FB_RMBProvider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));
        m_IapGiftReward = FB_IapGiftReward2Provider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));

        // Slot i mirrors reward entry i; an id of 0 or less hides the slot.
        for (int i = 0; i < m_IapGiftReward.ItemIdListLength; ++i)
        {
            if (m_IapGiftReward.GetItemIdList(i) > 0)
            {
                m_Items[i].SetActive(true);
                CItem item_temp = new CItem();
                item_temp.ItemId = m_IapGiftReward.GetItemIdList(i);
                item_temp.ItemCount = m_IapGiftReward.GetItemCountList(i);
                UIItemCtrl uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_Items[i]);
                uiItemCtrl.ChangeItem(item_temp, Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.Scene));
                uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                uiItemCtrl.SetItemQuality();
            }
            else
            {
                m_Items[i].SetActive(false);
            }
        }
        // int.Parse throws when this field is not a number.
        m_SkillId = int.Parse(m_IapGiftReward.ShowPassiveSkillMain);
        FB_PassiveSkillBase skillData = FB_PassiveSkillBaseProvider.Instance.GetDataById(m_SkillId);
        // A missing skill row returns here, leaving the buy state, price, model and combat power
        // unset.
        if (skillData == null)
            return;
        UIManager.SetSkillIcon(m_SkillIcon, skillData.Icon);
        UIManager.SetLabel(m_SkillName, skillData.Name);
        if (IsBought()) {
            m_BtnBuy.isEnabled = false;
        } else {
            m_BtnBuy.isEnabled = true;
        }
        
        // Price is divided by 100 with integer division, so 650 shows as 6.
        m_Price.text = StrDictionary.GetClientDictionaryString(40002003, m_RMB.Price / 100);
        // Any previous preview is destroyed before a new one is built, so re-running Init keeps
        // one model.
        if (FakeObj != null)
        {
            FakeObj.Destroy();
        }
        FakeObj = new FakeObject();
        FakeObj.initFakeObject(m_IapGiftReward.ShowModel, GameManager.gameManager.ActiveScene.FakeObjTrans,
            GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1,
            -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        FakeObj.PlayLeisureAnim(true);
        m_CombatPower.text = m_IapGift.Power.ToString();

    }

    void OnClickClose()
    {
        UIManager.CloseUI(815);
    }

    void OnClickBuy()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        TimeSpan subTime = m_EndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // Blocks payment once the window has closed, using the same end time as the countdown.
        if (subTime.TotalSeconds <= 0)
        {
            MessageTipManager.ShowTips(139013);
            return;
        }
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;

        LoginData loginInfo = GameManager.gameManager.LoginInfo;
        // The pay point is 1 for products with a shop id and Price / 10 otherwise, so 300 gives
        // 30.
        int PayPoint = m_RMB.ShopId > 0 ? 1 : m_RMB.Price / 10;
        Utils.Pay(m_RMB.Name, m_RMB.ID, 1, m_RMB.Price / 100, m_RMB.Name, playerData.Money.GetMoney_YuanBao(),
            Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), playerData.MainPlayerBaseAttr.Level, playerData.MainPlayerBaseAttr.RoleName, loginInfo.AccData.m_nServerId.ToString(), loginInfo.AccData.m_strServerName, playerData.VipLvl.ToString(),
            m_RMB.PlatformProductId, m_RMB.ShopId, PayPoint.ToString());
    }

    void OnClickSkill(UnityEngine.GameObject go)
    {
        // Converts the icon's world position into the first UIRoot's local space so the tip is
        // placed beside it.
        var position = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, position, m_SkillId, 0, 1);
    }

    /// <summary>
    /// An id of -1, or this gift's RMB id, disables the buy button; other purchases are ignored.
    /// </summary>
    public void OnEvent_BuyOver(int id)
    {
        if (id != -1 && id != m_RMB.ID)
            return;
        m_BtnBuy.isEnabled = false;
    }

    /// <summary>
    /// RefreshType 1, 2 and 3 read a counter in mission data slot MDId, whose value / 1000 is
    /// passed to CheckRefreshTime for day, week or month. The purchase counts as used up when value
    /// / 100 equals the returned period and value % 100 reaches LimitValue; for example, 12345
    /// passes 12, compares 123 and has a count of 45. Type 4 compares the whole value with
    /// LimitValue. A negative MDId or any other type gives false.
    /// </summary>
    public bool IsBought()
    {
        bool bought = false;
        int curFlag = -1;
        int curTime = -1;
        int limit = 0;
        switch (m_IapGiftReward.RefreshType)
        {
            case 1:
                if (m_RMB.MDId < 0) bought = false;
                else
                {
                    limit = m_IapGiftReward.LimitValue;
                    curFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(m_RMB.MDId));
                    curTime = TimeCheckHelp.CheckRefreshTime(curFlag / 1000, ERefreshType.Day);
                    if (curFlag / 100 == curTime && curFlag % 100 >= limit) bought = true;
                }
                break;
            case 2:
                if (m_RMB.MDId < 0) bought = false;
                else
                {
                    limit = m_IapGiftReward.LimitValue;
                    curFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(m_RMB.MDId));
                    curTime = TimeCheckHelp.CheckRefreshTime(curFlag / 1000, ERefreshType.Week);
                    if (curFlag / 100 == curTime && curFlag % 100 >= limit) bought = true;
                }
                break;
            case 3:
                if (m_RMB.MDId < 0) bought = false;
                else
                {
                    limit = m_IapGiftReward.LimitValue;
                    curFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(m_RMB.MDId));
                    curTime = TimeCheckHelp.CheckRefreshTime(curFlag / 1000, ERefreshType.Month);
                    if (curFlag / 100 == curTime && curFlag % 100 >= limit) bought = true;
                }
                break;
            case 4:
                if (m_RMB.MDId < 0) bought = false;
                else
                {
                    limit = m_IapGiftReward.LimitValue;
                    curFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(m_RMB.MDId));
                    if (curFlag >= limit) bought = true;
                }
                break;
        }
        return bought;
    }

}
