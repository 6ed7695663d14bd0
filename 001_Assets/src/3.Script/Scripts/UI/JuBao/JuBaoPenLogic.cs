/*
 * Runs the JuBaoPen panel: a countdown to the activity end, a buy-all button, a next-step buy
 * button, a global counter, reward tiers and a list of global payment messages. On wake it binds
 * widgets, asks the server for global info, registers Event_UpdateJuBaoPenPanel to re-run
 * InitPanel and starts an update timer; Update then runs UpdateEndTime until the end is reached.
 * The countdown sets two flags: m_bEndLastHour disables both buttons in the final hour, and m_bEnd
 * stops the countdown and makes GetCurrentBtnTab return null. Purchases go through BuyData to
 * Utils.Pay.
 */
using Shark;
using System;
using UnityEngine;

public class JuBaoPenLogic : ComponentBase
{
    #region inspector
    private UIGrid m_RewardGrid;
    private GameObject m_RewardItem;
    private UIScrollView m_MsgScroll;
    private UIGrid m_MsgGrid;
    private UIButton m_AllBtn;
    private UIButton m_OneBtn;
    private GameObject m_MsgItem;
    private GameObject m_OneCostObj;
    private UILabel m_GlobalCount;
    private UILabel m_OneBtnCost;
    private UILabel m_OneBtnCount;
    private UILabel m_TimeLabel;

    private GameObject itemRoot01;
    private GameObject itemRoot02;
    #endregion

    private JuBaoData mJuBaoData { get { return GameManager.gameManager.PlayerDataPool.JubaoData; } }

    /// <summary>
    /// Set once server time reaches the end time; Update then skips the countdown and
    /// GetCurrentBtnTab returns null.
    /// </summary>
    bool m_bEnd = false;
    /// <summary>
    /// Row of the JuBaoPen table bought by the buy-all button.
    /// </summary>
    const int ONEKEYID = 7;
    /// <summary>
    /// Widgets must be bound before OnEnable and InitPanel touch them.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        OnEnable();
        InitPanel();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
        SetLeftBtnsState();
    }

    public override void OnEnable()
    {
        GetAllGlobalInfo();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJuBaoPenPanel, InitPanel);
    }

    public override void Update()
    {
        if (!m_bEnd)
        {
            UpdateEndTime();
        }
    }

    public override void OnDisable()
    {
        // Base cleanup runs before the panel event is unregistered.
        base.OnDisable();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJuBaoPenPanel, InitPanel);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }
    void InitInspector()
    {
        AttributeList root = GetAttrList();
        m_RewardGrid = root.m_lstGameObj[0].GetComponent<UIGrid>();
        m_RewardItem = root.m_lstGameObj[1];
        m_MsgScroll = root.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_MsgGrid = root.m_lstGameObj[3].GetComponent<UIGrid>();
        m_AllBtn = root.m_lstGameObj[4].GetComponent<UIButton>();
        m_OneBtn = root.m_lstGameObj[5].GetComponent<UIButton>();
        m_MsgItem = root.m_lstGameObj[6];
        m_OneCostObj = root.m_lstGameObj[7];
        m_GlobalCount = root.m_lstLabel[0];
        m_OneBtnCost = root.m_lstLabel[1];
        m_OneBtnCount = root.m_lstLabel[2];
        m_TimeLabel = root.m_lstLabel[3];
        m_AllBtn.onClick.Add(new EventDelegate(AllBtnOnclick));
        m_OneBtn.onClick.Add(new EventDelegate(OneBtnOnclick));
    }

    void InitPanel()
    {
        var item = GetCurrentBtnTab();
        if (item != null)
        {
            var rmb = FB_RMBProvider.Instance.GetDataById(item.RMBId);
            if (rmb != null)
            {
                // Price is divided by 100 with integer division before formatting, e.g. 1800 and
                // 1850 both show 18.
                m_OneBtnCost.text = StrDictionary.GetClientDictionaryString(40002004, rmb.Price / 100);
            }

        }
        // Shows the PayList size, but any count above 6 shows as 1; e.g. 4 shows "4" and 7 shows
        // "1".
        m_OneBtnCount.text = (mJuBaoData.PayList.Count > 6 ? 1 : mJuBaoData.PayList.Count).ToString();
        m_GlobalCount.text = mJuBaoData.GlobalCount.ToString();
        InitRightRewardItem();
        InitRightMsg();
        SetLeftBtnsState();
    }

    /// <summary>
    /// Both buttons are enabled first and disabled again while m_bEndLastHour is set, so every
    /// refresh in the last hour leaves them disabled.
    /// </summary>
    void SetLeftBtnsState()
    {
        m_AllBtn.isEnabled = true;
        m_OneBtn.isEnabled = true;
        if (m_bEndLastHour)
        {
            m_AllBtn.isEnabled = false;
            m_OneBtn.isEnabled = false;
        }
    }

    /// <summary>
    /// True when PayList holds the product ID given by the JuBaoPen client config Param; false when
    /// that row is missing.
    /// </summary>
    bool IsBuyAll()
    {
        var item = FB_ClientConfigProvider.Instance.GetDataById(EClientConfigParam.JuBaoPen);
        if (item != null)
        {
            if (mJuBaoData.PayList.Contains(item.Param))
            {
                return true;
            }
        }
        return false;
    }

    void InitRightRewardItem()
    {
        var rewardList = FB_SYHJuBaoPenRewardProvider.Instance.ListData;
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        NGUITools.HideChildren(m_RewardGrid, itemRoot01, 0);
        for (int i = 0; i < rewardList.Count; i++)
        {
            var rewardObj = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardItem);
            CheckAndAddComp<JuBanPenRewardItem>(rewardObj).InitItem(rewardList[i]);
        }
        m_RewardGrid.Reposition();
    }
    void InitRightMsg()
    {
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
        NGUITools.HideChildren(m_MsgGrid, itemRoot02, 0);
        // An empty list leaves the grid without repositioning; each message gets the user name and
        // the bonus.
        var list = mJuBaoData.GlobalPayList;
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                var m_Label = NGUITools.GetChild(m_MsgGrid.gameObject, itemRoot02, m_MsgItem).GetComponent<UILabel>();
                if (m_Label != null)
                {
                    m_Label.text = StrDictionary.GetClientDictionaryString(40000304, list[i].UserName, list[i].Bonus);
                }
            }
            m_MsgGrid.Reposition();
            m_MsgScroll.ResetPosition();
        }
    }
    /// <summary>
    /// Seconds part last drawn; the label is rebuilt only when it changes, so repeated calls within
    /// one second don't reformat it.
    /// </summary>
    int m_lastSecond = -1;
    bool m_bEndLastHour = false;
    void UpdateEndTime()
    {
        if (GameManager.gameManager.ServerCfg.JuBaoPen == null)
            return;
        // EndTime is used directly as DateTime ticks, while server time in milliseconds is scaled
        // by TicksPerMillisecond, e.g. 1,500 ms becomes 15,000,000 ticks.
        DateTime endTime = new DateTime(GameManager.gameManager.ServerCfg.JuBaoPen.EndTime);
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        var lastHour = endTime.AddHours(-1);
        if (endTime > curTime)
        {
            m_bEnd = false;
            var difTime = endTime - curTime;
            if (m_lastSecond != difTime.Seconds)
            {
                // Leading zero units are dropped only from the left: 1 day 2 h shows all four
                // parts, while 0 days 2 h 0 min 5 s shows hours, minutes and seconds, including
                // the zero minutes.
                if (difTime.Days != 0)
                {
                    m_TimeLabel.text = difTime.Days.ToString() + Utils.Day + difTime.Hours.ToString() + Utils.Hour + difTime.Minutes.ToString() + Utils.Minute + difTime.Seconds.ToString() + Utils.Second;
                }
                else if (difTime.Hours != 0)
                {
                    m_TimeLabel.text = difTime.Hours.ToString() + Utils.Hour + difTime.Minutes.ToString() + Utils.Minute + difTime.Seconds.ToString() + Utils.Second;
                }
                else if (difTime.Minutes != 0)
                {
                    m_TimeLabel.text = difTime.Minutes.ToString() + Utils.Minute + difTime.Seconds.ToString() + Utils.Second;
                }
                else
                {
                    m_TimeLabel.text = difTime.Seconds.ToString() + Utils.Second;
                }
                m_lastSecond = difTime.Seconds;
            }

            // Once set, the flag stays true until the end is reached, so SetLeftBtnsState runs on
            // every tick from then on.
            if (curTime >= lastHour)
            {
                m_bEndLastHour = true;
            }
            if (m_bEndLastHour)
            {
                SetLeftBtnsState();
            }
        }
        else if (!m_bEnd)
        {
            // Runs once as the end time is crossed: it clears the last-hour flag, sets m_bEnd and
            // shows the end text, after which Update stops calling this method.
            m_bEndLastHour = false;
            m_bEnd = true;
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1667049);
        }
    }
    /// <summary>
    /// 获取当前需要充值的条目
    /// </summary>
    /// <returns></returns>
    FB_SYHJuBaoPen GetCurrentBtnTab()
    {
        FB_SYHJuBaoPen item = null;
        if (!m_bEnd)
        {
            var dic = FB_SYHJuBaoPenProvider.Instance.GetData();
            foreach (var v in dic)
            {
                if (!mJuBaoData.PayList.Contains(v.Value.RMBId))
                {
                    item = v.Value;
                    break;
                }
            }
        }
        return item;
    }
    /// <summary>
    /// 买数据
    /// </summary>
    /// <param name="RMBID"></param>
    void BuyData(int RMBID)
    {
        var m_Player = GameManager.gameManager.PlayerDataPool;
        LoginData login = GameManager.gameManager.LoginInfo;
        var rmb = FB_RMBProvider.Instance.GetDataById(RMBID);
        if (!ReferenceEquals(rmb, null))
        {
            // Quantity is 1 for shop-backed products, otherwise Price / 10 with integer division,
            // e.g. 600 gives 60.
            int amount = (rmb.ShopId > 0) ? 1 : (rmb.Price / 10);
            Utils.Pay(rmb.Name, rmb.ID, 1, rmb.Price, rmb.Name, m_Player.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), m_Player.MainPlayerBaseAttr.Level,
                      m_Player.MainPlayerBaseAttr.RoleName, login.AccData.m_nServerId.ToString(), login.AccData.m_strServerName, "Vip" + m_Player.VipLvl, rmb.PlatformProductId, rmb.ShopId, amount.ToString());
        }
    }
    void GetAllGlobalInfo()
    {
        // Uses a plain ASK action with the JuBaoPen activity ID from the server config.
        var mPackage = new CG_JuBaoFuDai_Ask();
        mPackage.Action = (int)Shark.EActivityAction.ASK;
        mPackage.ActivityId = GameManager.gameManager.ServerCfg.JuBaoPen.ActivityId;
        NetWorkHelper.Instance.SendMessage(mPackage);
    }
    void AllBtnOnclick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EClientSE.Button);
        // Buy-all is allowed only before any payment; any earlier payment shows a tip and stops.
        if (mJuBaoData.PayList.Count > 0)
        {
            MessageTipManager.ShowTips(156207);
            return;
        }
        var item = FB_SYHJuBaoPenProvider.Instance.GetDataById(ONEKEYID);
        if (item != null)
        {
            BuyData(item.RMBId);
        }
    }
    void OneBtnOnclick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EClientSE.Button);
        // Step buying stops once the buy-all product is in PayList or six payments are recorded;
        // otherwise it buys the next unpaid step, and nothing happens when none is left.
        if (IsBuyAll() || mJuBaoData.PayList.Count >= 6)
        {
            MessageTipManager.ShowTips(156207);
            return;
        }
        var item = GetCurrentBtnTab();
        if (item != null)
        {
            BuyData(item.RMBId);
        }
    }
}
