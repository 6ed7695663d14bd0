/*
 * Drives a limited-time purchase panel: it finds the server-configured purchase activity of kind
 * XianShi_MissionGifts2 whose window contains the current server time, fills up to five reward
 * slots and a price label from the matching RMB and reward rows, and ticks a countdown to the
 * window's end. Awake binds widgets and buttons, then calls OnEnable, which subscribes to the
 * first-buy flag event and runs Init; the frame timer created afterwards makes Update redraw the
 * countdown. Init stores m_IapGift, m_RMB, m_IapGiftReward and m_EndTime, which the countdown, the
 * buy click and the event handler all read, so Init has to find a gift before they give meaningful
 * results.
 */
using Games;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;


public class XianShiMiaoShaLogic : ComponentBase
{
    /// <summary>
    /// Reward slots, filled from the first five game objects of the attribute list in Awake; Init
    /// writes one reward entry per slot by index.
    /// </summary>
    public GameObject[] m_Items = new GameObject[5];
    public UILabel m_Price;


    /// <summary>
    /// Seconds component of the last countdown drawn; starting at -1 lets the first frame write the
    /// label for any non-negative remaining time.
    /// </summary>
    int m_lastSecond = -1;
    private UILabel m_LeftTime;
    public UIButton m_BtnClose;
    public UIButton m_BtnBuy;

    GameObject m_HasBuyObj;

    FB_IapGift2 m_IapGift;
    FB_RMB m_RMB;
    FB_IapGiftReward2 m_IapGiftReward;

    /// <summary>
    /// End of the matched activity window, set by Init and read by both the countdown and the buy
    /// click.
    /// </summary>
    private System.DateTime m_EndTime;

    public override void Awake()
    {
        AttributeList attribs = GetAttrList();
        for (int i = 0; i < 5; ++i)
        {
            m_Items[i] = attribs.m_lstGameObj[i];
        }

        // The bought marker, labels and buttons are taken by UI816 enum indexes, so the attribute
        // lists must follow those enums' order.
        m_HasBuyObj = attribs.m_lstGameObj[(int)UI816_GameObjectType.PnBuyed];

        m_LeftTime = attribs.m_lstLabel[(int)UI816_LabelType.LbSurTime];
        m_Price = attribs.m_lstLabel[(int)UI816_LabelType.LbPrice];

        m_BtnClose = attribs.m_lstUIButton[(int)UI816_UIButtonType.BtnClose];
        m_BtnBuy = attribs.m_lstUIButton[(int)UI816_UIButtonType.BtnBuy];

        m_BtnClose.onClick.Add(new EventDelegate(OnClickClose));
        m_BtnBuy.onClick.Add(new EventDelegate(OnClickBuy));

        // OnEnable is invoked by hand so the event subscription and Init run during Awake; the
        // frame timer that drives Update is created after it.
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

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }

    public override void Update()
    {
        UpdateTime();
    }

    public void UpdateTime()
    {
        ServerConfig serverConfig = GameManager.gameManager.ServerCfg;        
        // Remaining time: server time multiplied by TIMESPAN_TICK becomes DateTime ticks and is
        // subtracted from m_EndTime, giving a negative span once the window has closed.
        System.TimeSpan ts = m_EndTime - new System.DateTime(ServerTimeHelper.CurServerTime * Games.GlobeDefine.GameDefine_Time.TIMESPAN_TICK);


        // The label is rewritten only when the seconds component changes, so about once per second
        // instead of every frame.
        if (m_lastSecond != ts.Seconds)
        {

            // The largest non-zero unit picks the format: 1 day 2 h 3 min 4 s gives
            // "1"+Day+"2"+Hour+"3"+Minute+"4"+Second, while 0 days 0 h 3 min 4 s drops the day and
            // hour parts.
            if (ts.Days > 0)
            {
                string sssTime = ts.Days.ToString() + Utils.Day;
                sssTime += ts.Hours.ToString() + Utils.Hour;
                sssTime += ts.Minutes.ToString() + Utils.Minute;
                sssTime += ts.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = sssTime;
            }
            else if (ts.Hours > 0)
            {
                string sssTime = ts.Hours.ToString() + Utils.Hour;
                sssTime += ts.Minutes.ToString() + Utils.Minute;
                sssTime += ts.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = sssTime;

            }
            else if (ts.Minutes > 0)
            {
                string sssTime = ts.Minutes.ToString() + Utils.Minute;
                sssTime += ts.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = sssTime;
            }
            else
            {

                // Reached when every larger component is zero or below; a negative seconds
                // component means the end has passed, and the dictionary text replaces the
                // countdown.
                if (ts.Seconds >= 0)
                {
                    string sssTime = ts.Seconds.ToString() + Utils.Second;
                    m_LeftTime.text = sssTime;
                }
                else
                {
                    m_LeftTime.text = StrDictionary.GetClientDictionaryString(139013);
                }
            }

            m_lastSecond = ts.Seconds;

        }
    }

    /// <summary>
    /// Rerun by every OnEnable, so server config and tables are read afresh each time the panel is
    /// enabled.
    /// </summary>
    public void Init()
    {
        // 获取最新的时间
        System.DateTime endTime = new System.DateTime(ServerTimeHelper.CurServerTime * Games.GlobeDefine.GameDefine_Time.TIMESPAN_TICK);

        // 检查时间符合条件的活动主表
        ServerConfig serverConfig = GameManager.gameManager.ServerCfg;
        // The outer loop keeps activities of the XianShi_MissionGifts2 kind; the inner loop looks
        // for a gift row of the same type whose IapId equals the activity id, accepted only while
        // the current time lies in [StartTime, EndTime). StartTime and EndTime are used directly
        // as DateTime ticks.
        for (int i = 0; i < serverConfig.DirectPurchaseActivities.Count; ++i)
        {
            if (serverConfig.DirectPurchaseActivities[i].Kind == (int)FB_IapGift2.EType.XianShi_MissionGifts2)
            {
                foreach (var pair in FB_IapGift2Provider.Instance.GetData())
                {
                    FB_IapGift2 dataItem = pair.Value;
                    System.DateTime dtStartTime = new System.DateTime(serverConfig.DirectPurchaseActivities[i].StartTime);
                    System.DateTime dtEndTime = new System.DateTime(serverConfig.DirectPurchaseActivities[i].EndTime);
                    if (endTime >= dtStartTime 
                        && endTime < dtEndTime 
                        && (dataItem != null && dataItem.Type == (int)FB_IapGift2.EType.XianShi_MissionGifts2
                            && dataItem.IapId == serverConfig.DirectPurchaseActivities[i].ActivityId))
                    {
                        m_IapGift = dataItem;
                        m_EndTime = dtEndTime;
                        // Leaves only the inner loop; the null check below then stops the outer
                        // loop at the first match.
                        break;
                    }


                    
                }
                if (m_IapGift != null)
                {
                    break;
                }
            }
        }        

        // With no match, the slots, buttons and price are left as they were and the rest of Init
        // is skipped.
        if (m_IapGift == null)
        {
            LogModule.ErrorLog("m_IapGift Is Null");
            return ;
        }


        // The RMB row and the reward row share one key, the first entry of the gift's RMB id list.
        m_RMB = FB_RMBProvider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));
        m_IapGiftReward = FB_IapGiftReward2Provider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));


        // Assumes ItemIdListLength is at most five, one entry per m_Items slot; entries with an id
        // of 0 or below hide their slot, and slots past the list length are not touched.
        for (int i = 0; i < m_IapGiftReward.ItemIdListLength; ++i)
        {
            if (m_IapGiftReward.GetItemIdList(i) > 0)
            {
                m_Items[i].SetActive(true);
                CItem item = new CItem();
                item.ItemId = m_IapGiftReward.GetItemIdList(i);
                item.ItemCount = m_IapGiftReward.GetItemCountList(i);
                UIItemCtrl uiItem = this.CheckAndAddComp<UIItemCtrl>(m_Items[i]);
                uiItem.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList((int)EBitNumOfItemShowType.XianShiMiaoSha));
                uiItem.SetBtnOnClickNoneBtnAndNoneGetPath();
                uiItem.SetItemQuality();
            }
            else
            {
                m_Items[i].SetActive(false);
            }
        }

        // Exactly one of the buy button and the bought marker is shown.
        bool isBought = GameManager.gameManager.PlayerDataPool.XianShiMiaoShaData.IsBought(m_IapGiftReward, m_RMB);


        m_BtnBuy.gameObject.SetActive(!isBought);
        m_HasBuyObj.gameObject.SetActive(isBought);
            
        // Price is kept in hundredths: a Price of 600 is passed to the format string as 6.0.
        m_Price.text = StrDictionary.GetClientDictionaryString(40002003, m_RMB.Price / 100.0);
    }

    void OnClickClose()
    {
        UIManager.CloseUI(UIInfo.XianShiMiaoSha, true, false);
    }
    private void OnClickBuy()
    {
        ServerConfig serverConfig = GameManager.gameManager.ServerCfg;

        System.TimeSpan ts = m_EndTime - new System.DateTime(ServerTimeHelper.CurServerTime * Games.GlobeDefine.GameDefine_Time.TIMESPAN_TICK);
        // Purchases are refused once the window has ended, using the same remaining-time
        // calculation as the countdown.
        if (ts.TotalSeconds <= 0)
        {
            MessageTipManager.ShowTips(139013);
            return;
        }

        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;

        // Quantity passed on as a string: 1 for rows with a shop id, otherwise Price / 10, so a
        // Price of 600 gives 60.
        int nYuanBaoCost = m_RMB.ShopId > 0? 1 : m_RMB.Price / 10;

        // The amount argument uses integer division, so a Price of 650 is sent as 6.
        Utils.Pay(m_RMB.Name, m_RMB.ID, 1, (m_RMB.Price / 100), m_RMB.Name,
            playerData.Money.GetMoney_YuanBao(),
            Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), playerData.MainPlayerBaseAttr.Level, playerData.MainPlayerBaseAttr.RoleName, loginData.AccData.m_nServerId.ToString(), loginData.AccData.m_strServerName, playerData.VipLvl.ToString(), m_RMB.PlatformProductId,m_RMB.ShopId, nYuanBaoCost.ToString());
    }

    public void OnEvent_BuyOver(int id)
    {
        // -1 matches any product; otherwise only this panel's RMB id disables the buy button.
        if (id == -1 || id == m_RMB.ID)
        {
            m_BtnBuy.isEnabled = false;
        }
    }

}
