/*
 * Shows one limited-time gift pack with its reward items, price, combat power, a model preview and
 * a countdown. Init picks the pack from the server's running direct-purchase activities of kind
 * 23, matched to a gift table row of the same type and activity id. It then loads the RMB and
 * reward rows that share the pack's first RMB id. Awake binds the UI and calls OnEnable, which
 * subscribes to the recharge event and runs Init, and Update drives the countdown. The buy button
 * starts an SDK payment; it is disabled by the recharge event and hidden when IsBought reports the
 * limit reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;
using Games.FakeObject;
using Games.GlobeDefine;

/// <summary>
/// 限时特卖礼包
/// </summary>
public class XianShiTeMaiLogic : ComponentBase
{
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public UILabel m_Price;
    private UILabel m_LeftTime;
    private UILabel m_CombatPower;
    public UIButton m_BtnClose;
    public UIButton m_BtnBuy;
    private GameObject m_HasBuyObj;
    private UITexture FakeTexture;
    /// <summary>
    /// Model preview created in Init and destroyed in OnDestroy.
    /// </summary>
    private FakeObject FakeObj;


    /// <summary>
    /// Set only by Init; null means no running activity matched and the rest of the panel stays
    /// unfilled.
    /// </summary>
    private FB_IapGift2 m_IapGift;
    private FB_RMB m_RMB;
    private FB_IapGiftReward2 m_IapGiftReward;
    /// <summary>
    /// End of the matched activity, used by both the countdown and the buy check.
    /// </summary>
    private DateTime m_EndTime;

    private int m_lastSecond = -1;    
    /// <summary>
    /// Five fixed reward slots, filled from attribute game objects 2 to 6.
    /// </summary>
    public GameObject[] m_Items = new GameObject[5];

    public override void Awake()
    {
        AttributeList attlist = GetAttrList();
        m_ScrollView = attlist.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = attlist.m_lstGameObj[1].GetComponent<UIGrid>();
        // Each slot's drag script is pointed at the scroll view, so dragging over an item scrolls
        // the list.
        for (int i = 2; i < 2+5; i++)
        {
            m_Items[i - 2] = attlist.m_lstGameObj[i];
            m_Items[i - 2].GetComponent<UIDragScrollView>().scrollView = m_ScrollView; 
        }
        m_HasBuyObj = attlist.m_lstGameObj[7];
        m_Price = attlist.m_lstLabel[0];
        m_LeftTime = attlist.m_lstLabel[1];
        m_CombatPower = attlist.m_lstLabel[2];
        m_BtnClose = attlist.m_lstUIButton[0];
        m_BtnBuy = attlist.m_lstUIButton[1];
        m_BtnClose.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickClose)));
        m_BtnBuy.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBuy)));
        FakeTexture = attlist.m_lstTexture[0];
        // Shows the target texture of the scene's fake-object camera.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        // OnEnable is called explicitly so the panel is filled on creation.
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
        ServerConfig tmpServerCfg = GameManager.gameManager.ServerCfg;
        // Server milliseconds times TicksPerMillisecond give DateTime ticks.
        TimeSpan timeDiff = m_EndTime - new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // The text is rebuilt only when the seconds component changes.
        if (m_lastSecond != timeDiff.Seconds)
        {
            if (timeDiff.Days > 0)
            {
                string timeStr = timeDiff.Days.ToString() + Utils.Day + timeDiff.Hours.ToString() + Utils.Hour + timeDiff.Minutes.ToString() + Utils.Minute + timeDiff.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, timeStr);
            }
            else if (timeDiff.Hours > 0)
            {
                string timeStr = timeDiff.Hours.ToString() + Utils.Hour + timeDiff.Minutes.ToString() + Utils.Minute + timeDiff.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, timeStr);
            }
            else if (timeDiff.Minutes > 0)
            {
                string timeStr = timeDiff.Minutes.ToString() + Utils.Minute + timeDiff.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, timeStr);
            }
            else if (timeDiff.Seconds >= 0)
            {
                string timeStr = timeDiff.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, timeStr);
            }
            else
            {
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(139013);
                // Only the button component is disabled; its game object stays visible.
                m_BtnBuy.enabled = false;
            }
            m_lastSecond = timeDiff.Seconds;
        }
    }

    public void Init()
    {
        ServerConfig tmpServerCfg = GameManager.gameManager.ServerCfg;
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        for (int i = 0; i < tmpServerCfg.DirectPurchaseActivities.Count; ++i)
        {
            // Only kind 23 activities qualify, and the table row must also have Type 23 and an
            // IapId equal to the activity id.
            if (tmpServerCfg.DirectPurchaseActivities[i].Kind == 23)
            {
                foreach (KeyValuePair<int, FB_IapGift2> kv in FB_IapGift2Provider.Instance.GetData())
                {
                    FB_IapGift2 tmpData = kv.Value;
                    // StartTime and EndTime are DateTime tick counts; the window includes the
                    // start and excludes the end.
                    DateTime beginTime = new DateTime(tmpServerCfg.DirectPurchaseActivities[i].StartTime);
                    DateTime endTime = new DateTime(tmpServerCfg.DirectPurchaseActivities[i].EndTime);
                    if (curTime >= beginTime && curTime < endTime && tmpData != null && tmpData.Type == 23 && tmpData.IapId == tmpServerCfg.DirectPurchaseActivities[i].ActivityId)
                    {
                        m_IapGift = tmpData;
                        m_EndTime = endTime;
                        // break leaves only the table loop; the check below stops the outer
                        // activity loop too, so the first match wins.
                        break;
                    }
                }
                if (m_IapGift != null)
                {
                    break;
                }
            }
        }

        // If no pack matched, an error is logged and the panel is left unfilled.
        if (m_IapGift == null)
        {
            LogModule.ErrorLog("m_IapGift Is Null");
            return;
        }

        // The RMB row and the reward row are both looked up by the pack's first RMB id.
        m_RMB = FB_RMBProvider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));
        m_IapGiftReward = FB_IapGiftReward2Provider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));
        // Slot i shows item i when its id is positive and is hidden otherwise; the reward row's
        // ItemIdListLength decides how many slots are touched.
        for (int i = 0; i < m_IapGiftReward.ItemIdListLength; ++i)
        {
            if (m_IapGiftReward.GetItemIdList(i) > 0)
            {
                m_Items[i].SetActive(true);
                var tempItem = new CItem();
                tempItem.ItemId = m_IapGiftReward.GetItemIdList(i);
                tempItem.ItemCount = m_IapGiftReward.GetItemCountList(i);
                UIItemCtrl bigCtrl = CheckAndAddComp<UIItemCtrl>(m_Items[i]);
                bigCtrl.ChangeItem(tempItem, Utils.GetBitNumOfItemShowTypeList(17003));
                bigCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                bigCtrl.SetItemQuality();
            }
            else
            {
                m_Items[i].SetActive(false);
            }
        }

        //BTN
        if (IsBought())
        {
            m_BtnBuy.gameObject.SetActive(false);
            m_HasBuyObj.gameObject.SetActive(true);
        }
        else
        {
            m_BtnBuy.gameObject.SetActive(true);
            m_HasBuyObj.gameObject.SetActive(false);
        }

        //价格
        m_Price.text = StrDictionary.GetClientDictionaryString(40002003, m_RMB.Price / 100);

        //人物
        FakeObj = new FakeObject();
        FakeObj.initFakeObject(m_IapGiftReward.ShowModel, GameManager.gameManager.ActiveScene.FakeObjTrans,
            GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        FakeObj.PlayLeisureAnim();

        //战力
        m_CombatPower.text = m_IapGift.Power.ToString();
    }

    private void OnClickClose()
    {
        UIManager.CloseUI(UIInfo.XianShiTeMaiLogicUI);
    }
    
    private void OnClickBuy()
    {
        ServerConfig tmpServerCfg = GameManager.gameManager.ServerCfg;
        TimeSpan timeDiff = m_EndTime - new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // Purchases are refused once the activity has ended, even while the button is still shown.
        if (timeDiff.TotalSeconds <= 0)
        {
            MessageTipManager.ShowTips(139013);
            return;
        }
        PlayerData pData = GameManager.gameManager.PlayerDataPool;
        LoginData lData = GameManager.gameManager.LoginInfo;
        // Same fee rule as the sale slots: 1 for shop-backed entries and Price / 10 otherwise.
        int sdkfee = m_RMB.ShopId > 0 ? 1 : m_RMB.Price / 10;
        Utils.Pay(m_RMB.Name, m_RMB.ID, 1, m_RMB.Price / 100, m_RMB.Name, pData.Money.GetMoney_YuanBao(),
            Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), pData.MainPlayerBaseAttr.Level,
            pData.MainPlayerBaseAttr.RoleName, lData.AccData.m_nServerId.ToString(), lData.AccData.m_strServerName,
            pData.VipLvl.ToString(), m_RMB.PlatformProductId, m_RMB.ShopId, sdkfee.ToString());
    }
    
    public void OnEvent_BuyOver(int id)
    {
        // An id of -1 applies to any pack; any other id must equal this pack's RMB id, and with no
        // RMB row loaded only -1 acts.
        if (id != -1 && (m_RMB == null || id != m_RMB.ID)) return;
        m_BtnBuy.isEnabled = false;
    }

    
    /// <summary>
    /// True when the purchase counter has reached LimitValue; an RMB row with a negative MDId has
    /// no limit and is never reported bought. It needs m_RMB and m_IapGiftReward to be loaded.
    /// </summary>
    public bool IsBought()
    {
        bool flag = false;
        int nData = -1;
        int time_nData = -1;
        int nLimitNum = 0;
        // For types 1 to 3, nData % 100 is the purchase count, and nData / 100 is compared with
        // TimeCheckHelp.CheckRefreshTime of nData / 1000 under an hourly, daily or weekly refresh.
        // With nData 1234503 the count is 3 and the compared value is 12345, and the count applies
        // only when the two match. Unknown types return false.
        switch (m_IapGiftReward.RefreshType)
        {
            case 1://原价购买
                if (m_RMB.MDId < 0)
                {//不受限制
                    flag = false;
                }
                else
                {
                    nLimitNum = m_IapGiftReward.LimitValue;
                    nData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId);
                    time_nData = TimeCheckHelp.CheckRefreshTime(nData / 1000, ERefreshType.eRefresh_Hour); //refresh time
                    if (nData / 100 == time_nData)
                    { //当前时间内
                        if (nData % 100 >= nLimitNum)
                        {
                            flag = true;
                        }
                    }
                }
                break;
            case 2://定向每日
                if (m_RMB.MDId < 0)
                {
                    flag = false;
                }
                else
                {
                    nLimitNum = m_IapGiftReward.LimitValue;
                    nData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId);
                    time_nData = TimeCheckHelp.CheckRefreshTime(nData / 1000, ERefreshType.eRefresh_Day);
                    if (nData / 100 == time_nData)
                    {//次数超出
                        if (nData % 100 >= nLimitNum)
                        {
                            flag = true;
                        }
                    }
                }
                break;
            case 3://定向每周
                if (m_RMB.MDId < 0)
                {
                    flag = false;
                }
                else
                {
                    nLimitNum = m_IapGiftReward.LimitValue;
                    nData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId);
                    time_nData = TimeCheckHelp.CheckRefreshTime(nData / 1000, ERefreshType.eRefresh_Week);
                    if (nData / 100 == time_nData)
                    {   //当前时间内
                        if (nData % 100 >= nLimitNum)
                        {
                            flag = true;
                        }
                    }
                }
                break;
            case 4://定向终生
                if (m_RMB.MDId < 0)
                {
                    flag = false;
                }
                else
                {
                    nLimitNum = m_IapGiftReward.LimitValue;
                    nData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId);
                    // Type 4 has no period part: the raw mission value itself is compared with the
                    // limit.
                    if (nData >= nLimitNum)
                    {
                        flag = true;
                    }
                }
                break;
            default:
                break;
        }
        return flag;
    }


}
