/*
 * Shows a limited-time gift panel whose gift id comes from the server config. SetUI looks up the
 * FB_IapGift row and its UI row, sets the title sprites, fills one grid item per positive RMB id
 * and sets the buy-all button. Awake creates an update timer, and Update redraws the countdown to
 * the configured end time only when its seconds part changes. Buy-all resolves an FB_RMB row
 * through client config 16600, checks level, VIP and purchase limits, then starts payment through
 * Utils.Pay; Event_UpdateIapGiftUI reruns SetUI.
 */
using System;
using Shark;
using UnityEngine;

public class SDirPurchaseLogic : ComponentBase
{
    UIButton m_CloseBtn;
    UISprite m_TitleSpr;
    UISprite m_LeftTitleSpr;
    UIButton m_TipsBtn;
    UILabel m_TimeLab;//结束时间
    UIGrid m_Grid;//物品栏列表
    GameObject m_IapGiftItemObj;//商品物体
    /// <summary>
    /// Refilled from ServerCfg.NewIapGiftId on every SetUI call, so a config change followed by
    /// Event_UpdateIapGiftUI shows the new gift.
    /// </summary>
    int IapGiftId = 0;//商品ID
    
    UIButton m_BuyAllBtn;//购买全部

    /// <summary>
    /// Counts only the positive entries of the gift's RMB id list, sets how many grid items SetUI
    /// fills, and is reset to 0 on each call.
    /// </summary>
    int m_AwardCount;

    FB_IapGift m_FB_IapGift;
    FB_IapGiftUI m_FB_IapGiftUI;

    /// <summary>
    /// Seconds part of the last drawn countdown, so the label is rebuilt at most once per change of
    /// that part.
    /// </summary>
    private int m_lastSecond = 0;//上一次的秒
    /// <summary>
    /// Order matters: InitVariables must bind the widgets before SetUI draws, and OnEnable is
    /// called here directly to register the refresh event.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        SetUI();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    
    public override void Update()
    {
        UpdateEndTime();
    }

    

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateIapGiftUI, SetUI);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateIapGiftUI, SetUI);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }
    

    /// <summary>
    /// 初始化所有变量
    /// </summary>
    private void InitVariables()
    {
        // Slots are bound by position (0 close, 1 title, 2 left title, 3 tips, 4 time label, 5
        // grid, 6 item template, 7 buy-all), so the list needs at least eight entries.
        AttributeList mAttrList = GetAttrList();
        m_CloseBtn = mAttrList.m_lstGameObj[0].GetComponent<UIButton>();
        m_TitleSpr = mAttrList.m_lstGameObj[1].GetComponent<UISprite>();
        m_LeftTitleSpr = mAttrList.m_lstGameObj[2].GetComponent<UISprite>();
        m_TipsBtn = mAttrList.m_lstGameObj[3].GetComponent<UIButton>();
        m_TimeLab = mAttrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_Grid = mAttrList.m_lstGameObj[5].GetComponent<UIGrid>();
        m_IapGiftItemObj = mAttrList.m_lstGameObj[6];
        m_BuyAllBtn = mAttrList.m_lstGameObj[7].GetComponent<UIButton>();

        m_CloseBtn.onClick.Add(new EventDelegate(CloseBtnOnClick));
        m_TipsBtn.onClick.Add(new EventDelegate(TipsBtnOnClick));
        m_BuyAllBtn.onClick.Add(new EventDelegate(BuyAllBtnOnClick));
    }

    /// <summary>
    /// Reads the help string id from the current UI row, so it relies on SetUI having run, which
    /// Awake does before any click.
    /// </summary>
    private void TipsBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        string buttonText = StrDictionary.GetClientDictionaryString(3201002);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(m_FB_IapGiftUI.Help), buttonText, NGUIText.Alignment.Left);
    }

    void CloseBtnOnClick()
    {
        UIManager.CloseUI((int)UIInfo.SDirPurchaseUI);
    }

    private void InitInspector()
    {
        
    }

    public void SetUI()
    {
        IapGiftId = GameManager.gameManager.ServerCfg.NewIapGiftId;
        
        m_FB_IapGift = FB_IapGiftProvider.Instance.GetDataById(IapGiftId);
        // The UI row is looked up by the gift row's IapId, not by the gift id itself.
        m_FB_IapGiftUI = FB_IapGiftUIProvider.Instance.GetDataById(m_FB_IapGift.IapId);

        UIManager.SetSprite(m_TitleSpr ,m_FB_IapGiftUI.PicTitle);
        UIManager.SetSprite(m_LeftTitleSpr, m_FB_IapGiftUI.PicSlogan);

        SetBuyAllState();

        // Example: an RMB id list of 5, 7, 0 gives a count of 2, and grid items 0 and 1 are filled
        // with indexes 0 and 1.
        m_AwardCount = 0;
        if (m_FB_IapGift != null)
        {
            for (int i = 0; i < m_FB_IapGift.RmbIdListLength; i++)
            {
                if (m_FB_IapGift.GetRmbIdList(i) > 0)
                    m_AwardCount++;
            }
        }

        // Existing grid children are reused by index and new ones cloned from m_IapGiftItemObj, so
        // repeated calls grow the grid only to the largest count seen.
        GameObject item = null;
        for (int i = 0; i < m_AwardCount; i++)
        {
            if (i < m_Grid.transform.childCount)
            {
                item = m_Grid.transform.GetChild(i).gameObject;
            }
            else
            {
                item = NGUITools.AddChild(m_Grid.gameObject, m_IapGiftItemObj, false);
            }

            var iapGiftUIItemLogic = CheckAndAddComp<IapGiftUIItemLogic>(item);
            iapGiftUIItemLogic.SetUI(m_FB_IapGift, m_FB_IapGiftUI, i);
        }
    }

    /// <summary>
    /// Reads the RMB id from client config 16600, or -1 if that row is absent, then its purchase
    /// counter. A count above 0 disables the button and shows the bought text; a missing RMB row
    /// keeps the count at 0 and the button active.
    /// </summary>
    private void SetBuyAllState()
    {
        int id = -1;
        FB_ClientConfig clientConfigData = FB_ClientConfigProvider.Instance.GetDataById(16600);
        if (clientConfigData != null)
        {
            id = clientConfigData.Param;
        }

        int nBuyCnt = 0;
        FB_RMB vCurRMB = FB_RMBProvider.Instance.GetDataById(id);
        if (vCurRMB != null)
        {
            nBuyCnt = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
        }

        if (nBuyCnt > 0)
        {
            // Turning off the UIButton component stops its click handling while the object stays
            // visible.
            m_BuyAllBtn.enabled = false;
            m_BuyAllBtn.transform.Find("Price").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(60000011);
        }
        else
        {
            m_BuyAllBtn.enabled = true;
            m_BuyAllBtn.transform.Find("Price").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(60000012);
        }
    }

    /// <summary>
    /// 1秒一次每次到0点
    /// </summary>
    private void UpdateEndTime()
    {
        // The DateTime(long) constructor takes 100-nanosecond ticks, so multiplying by 10000
        // treats CurServerTime as milliseconds; the difference to NewIapGiftEndTime is the time
        // left.
        var timeSpan = GameManager.gameManager.ServerCfg.NewIapGiftEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if(m_lastSecond != timeSpan.Seconds)
        {
            string timestr = string.Empty;
            // Example: 1 day, 2 hours, 0 minutes and 5 seconds left prints all four parts, zero
            // minutes included; 0 days, 0 hours and 3 minutes prints only minutes and seconds.
            if (timeSpan.Days != 0)
            {
                timestr = timeSpan.Days.ToString() + Utils.Day + timeSpan.Hours.ToString() + Utils.Hour
                            + timeSpan.Minutes.ToString() + Utils.Minute + timeSpan.Seconds.ToString() + Utils.Second;
            }
            else if(timeSpan.Hours != 0)
            {
                timestr = timeSpan.Hours.ToString() + Utils.Hour + timeSpan.Minutes.ToString() + Utils.Minute 
                            + timeSpan.Seconds.ToString() + Utils.Second;
            }
            else if(timeSpan.Minutes != 0)
            {
                timestr = timeSpan.Minutes.ToString() + Utils.Minute + timeSpan.Seconds.ToString() + Utils.Second;
            }
            else
            {
                timestr = timeSpan.Seconds.ToString() + Utils.Second;
            }
            m_TimeLab.text = StrDictionary.GetClientDictionaryString(3201004, timestr);
            m_lastSecond = timeSpan.Seconds;
        }
    }

    

    /// <summary>
    /// Resolves the same config 16600 RMB row as SetBuyAllState, logs an error and stops if it is
    /// missing, and shows tip 3201005 when a limit refuses. Otherwise it calls Utils.Pay with the
    /// product, role and server data.
    /// </summary>
    private void BuyAllBtnOnClick()
    {
        int id = -1;
        FB_ClientConfig data = FB_ClientConfigProvider.Instance.GetDataById(16600);
        if (data != null)
        {
            id = data.Param;
        }

        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData dataA = GameManager.gameManager.LoginInfo;

        FB_RMB vCurRMB = FB_RMBProvider.Instance.GetDataById(id);
        if (vCurRMB == null)
        {
            Debug.LogErrorFormat("the FB_RMB is null,  the rmbid is{0} and the ClientConfig'ID is {1}", id, 16600);
            return;
        }
        if (!CanBuyItemByRefresh(vCurRMB))
        {
            MessageTipManager.ShowTips(3201005);
            return;
        }
        // Example: ShopId 0 with Price 60 gives cashNum 6, and any ShopId above 0 forces 1.
        // Integer division drops the remainder, so Price 65 also gives 6.
        int cashNum = vCurRMB.ShopId > 0 ? 1 : vCurRMB.Price / 10;
        Utils.Pay(vCurRMB.Name, vCurRMB.ID, 1, vCurRMB.Price, vCurRMB.Name, playerData.Money.GetMoney_YuanBao(), 
            Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), 
            playerData.MainPlayerBaseAttr.Level, 
            playerData.MainPlayerBaseAttr.RoleName, 
            dataA.AccData.m_nServerId.ToString(), 
            dataA.AccData.m_strServerName, 
            playerData.VipLvl.ToString(), 
            vCurRMB.PlatformProductId, vCurRMB.ShopId, 
            cashNum.ToString());
    }


    /// <summary>
    /// 判断购买次数
    /// </summary>
    /// <param name="vCurRMB"></param>
    /// <returns></returns>
    bool CanBuyItemByRefresh(FB_RMB vCurRMB)
    {
        // 检查玩家等级限制
        if (vCurRMB.BuyLevelLimit > GameManager.Instance.PlayerDataPool.AttrData.Level)
        {
            // A level limit above the player's level refuses the purchase; an equal level passes.
            return false;
        }

        //检查玩家VIP等级限制
        if (vCurRMB.BuyVipLimit > GameManager.gameManager.PlayerDataPool.VipLvl)
        {
            return false;
        }
        //配置购买数量  是否达到可购买上限
        bool result_1 = true;
        // Stays true unless a limit refuses. RefreshType 1 to 3 use a packed counter renewed per
        // hour, day or week, type 4 a plain count, and -1, 0 and every other type pass with no
        // count check.
        Int32 nCountMission = -1;
        Int32 nTimeMission = -1;
        switch (vCurRMB.RefreshType)
        {
            case 1:
                if (vCurRMB.MDId >= 0)
                {
                    nCountMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                    nTimeMission = TimeCheckHelp.CheckRefreshTime(nCountMission / 1000, ERefreshType.RT_HOUR);
                    // The counter is read as packed digits: for 123405, /100 gives stamp 1234,
                    // %100 gives count 5 and /1000 gives 123, the value passed to
                    // CheckRefreshTime. Only when the returned stamp equals the stored one is the
                    // count compared with LimitValue; otherwise the purchase is allowed.
                    if (nCountMission / 100 == nTimeMission)
                    {
                        if (nCountMission % 100 >= vCurRMB.LimitValue)
                        {
                            result_1 = false;
                        }
                        else
                        {
                            result_1 = true;
                        }
                    }
                }
                else
                {
                    // A negative MDId means there is no counter to read, and the purchase is
                    // refused for this type.
                    result_1 = false;
                }
                break;
            case 2:
                if (vCurRMB.MDId >= 0)
                {
                    nCountMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                    nTimeMission = TimeCheckHelp.CheckRefreshTime(nCountMission / 1000, ERefreshType.RT_DAY);
                    if (nCountMission / 100 == nTimeMission)
                    {
                        if (nCountMission % 100 >= vCurRMB.LimitValue)
                        {
                            result_1 = false;
                        }
                        else
                        {
                            result_1 = true;
                        }
                    }
                }
                else
                {
                    result_1 = false;
                }
                break;
            case 3:
                if (vCurRMB.MDId >= 0)
                {
                    nCountMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                    nTimeMission = TimeCheckHelp.CheckRefreshTime(nCountMission / 1000, ERefreshType.RT_WEEK);
                    if (nCountMission / 100 == nTimeMission)
                    {
                        if (nCountMission % 100 >= vCurRMB.LimitValue)
                        {
                            result_1 = false;
                        }
                        else
                        {
                            result_1 = true;
                        }
                    }
                }
                else
                {
                    result_1 = false;
                }
                break;
            case 4:
                if (vCurRMB.MDId >= 0)
                {
                    nCountMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                    // Type 4 compares the raw counter with LimitValue, so a limit of 1 refuses
                    // once one purchase is recorded.
                    if (nCountMission >= vCurRMB.LimitValue)
                    {
                        result_1 = false;
                    }
                    else
                    {
                        result_1 = true;
                    }
                }
                else
                {
                    result_1 = false;
                }
                break;
            case -1:
                break;
            case 0:
                break;
            default:
                break;
        }
        return result_1;
    }


}
