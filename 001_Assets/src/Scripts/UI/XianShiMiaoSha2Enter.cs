/*
 * Controls a main-screen entry button with a countdown label and a red point; clicking it opens
 * ChongJiFanliUI. The entry is visible only in City or Event scenes, when the Charge function is
 * open and CheckEnterCondition accepts the current time and the bit flags in
 * MDI_Shared_EveryMonth18; UpdateEnterInfo recomputes this on show and on loading, currency and
 * item events, while mission changes only refresh the red point. m_ShowTips, set by
 * UpdateEnterInfo, gates the per-frame countdown in SetTimeInfo, which clears it at expiry. The
 * red point lights when any gift row with id 1 to 3 passes SetRedPoint.
 */
using UnityEngine;
using Shark;
using Games.Scene;
using Games;
using Games.Item;

public class XianShiMiaoSha2Enter : ComponentBase
{
    private GameObject m_Root;
    private GameObject m_EffectRoot;
    private UILabel m_TipsLeftTime;
    private GameObject m_TipsTip;
    private GameObject m_redPoint;
    /// <summary>
    /// True while the countdown runs; SetTimeInfo does nothing while it is false.
    /// </summary>
    private bool m_ShowTips;
    /// <summary>
    /// Set in SetTimeInfo when the countdown expires: true if some gift is still claimable.
    /// CheckRedPoint uses its own local of the same name.
    /// </summary>
    private bool isShow;

    private void InitVariables()
    {
        m_ShowTips = false;
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void InitInspector()
    {
        AttributeList attribs = GetAttrList();
        var gameObjList = attribs.m_lstGameObj;
        var buttonList = attribs.m_lstUIButton;

        m_Root = gameObjList[(int)EUIGameObjType_XianShi2.Widget_chongjifanli];
        m_EffectRoot = gameObjList[(int)EUIGameObjType_XianShi2.EffectRoot_Widget_chongjifanli];
        // Effect 6008 is attached under the effect root once, when the inspector bindings are
        // made.
        EffectManager.Instance.CreateEffect(6008, m_EffectRoot);
        m_TipsLeftTime = gameObjList[(int)EUIGameObjType_XianShi2.LabTime_chongjifanli].GetComponent<UILabel>();
        m_TipsTip = gameObjList[(int)EUIGameObjType_XianShi2.Tip_chongjifanli];
        // Tip and red point start hidden; CheckRedPoint turns the red point on later.
        m_TipsTip.SetActive(false);
        m_redPoint = gameObjList[(int)EUIGameObjType_XianShi2.TipRedPoint];
        m_redPoint.SetActive(false);

        buttonList[(int)EUIButtonType_XianShi2.Open_chongjifanli].onClick.Add(new EventDelegate(OnOpenBtnClick));
    }

    // 第一次在nui上点击时会调用这里
    public override void Awake()
    {
        InitVariables();
        InitInspector();

        // OnEnable is called directly here, and OnDestroy likewise calls OnDisable, so
        // subscriptions are removed when the object is destroyed.
        OnEnable();

        Start();
    }

    private void Start()
    {
        OnShow();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_LoadingBegin, UpdateEnterInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYuanBao, UpdateEnterInfo);
        // The item event goes to the CItem overload of UpdateEnterInfo; the loading and currency
        // events use the parameterless one.
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_AddItem, UpdateEnterInfo);

        CEventManager.Instance.RegisterEvent(EEventType.Event_MissionChange, CheckRedPoint);

    }

    public override void Update()
    {
        SetTimeInfo();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LoadingBegin, UpdateEnterInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYuanBao, UpdateEnterInfo);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_AddItem, UpdateEnterInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MissionChange, CheckRedPoint);
    }

    private void Dispose()
    {
    }

    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }
    // 主界面上点击时会调用这里
    public void OnShow()
    {
        UpdateEnterInfo();
    }

    public void OnHide()
    {
    }

    private void SetTimeInfo()
    {
        if (m_ShowTips)
        {
            System.DateTime endTime = TimeCheckHelp.GetTime(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2721));
            System.DateTime curTime = new System.DateTime(ServerTimeHelper.CurServerTime * Games.GlobeDefine.GameDefine_Time.TIMESPAN_TICK);
            // Expiry is handled once: m_ShowTips becomes false, so later frames skip this method
            // until UpdateEnterInfo sets it again.
            if (curTime > endTime)
            {
                m_ShowTips = false;

                // 结束后重置。
                isShow = false;
                var listData = FB_ChongJiGiftProvider.Instance.ListData;
                // A gift counts as still claimable when it has an RMB row, the mission data at
                // that row's MDId is positive, and its MDIndex bit in MDI_Shared_EveryMonth18 is
                // clear; for example MDIndex 2 tests mask 4, which is clear in a flag value of 3.
                for (int i = 0; i < listData.Count; i++)
                {
                    if (listData[i].RmbId > 0)
                    {
                        FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(listData[i].RmbId);
                        if (rmb != null)
                        {
                            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId) > 0)
                            {
                                if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_Shared_EveryMonth18) & (1 << listData[i].MDIndex)) == 0)
                                {
                                    isShow = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // With a claimable gift the entry stays up with dictionary text in place of the
                // countdown; otherwise the whole entry is hidden.
                if (isShow)
                {
                    UIManager.SetLabel(m_TipsLeftTime, StrDictionary.GetClientDictionaryString(30001203));

                    return;
                }
                else
                {
                    m_Root.SetActive(false);
                    return;
                }

                
            }

            // Same layout as the purchase panel's countdown, prefixed with a color tag: 2 h 3 min
            // 4 s 560 ms gives "2:03:04.56".
            System.TimeSpan ts1 = endTime - curTime;
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            sb.Append("[ff5d6b]");
            if (ts1.Hours != 0)
            {
                sb.Append(ts1.Hours);
                sb.Append(":");
            }
            sb.Append(ts1.Minutes.ToString("D2"));
            sb.Append(":");
            sb.Append(ts1.Seconds.ToString("D2"));
            sb.Append(".");
            sb.Append((ts1.Milliseconds / 10).ToString("D2"));
            string str = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(m_TipsLeftTime, str);

        }
    }

    private bool CheckEnterCondition()
    {
        // The entry requires the Charge function's bit in the player's FunctionOpen flags; a
        // missing FunctionBase row also hides it.
        FB_FunctionBase data1 = FB_FunctionBaseProvider.Instance.GetDataById((int)EFunctionVisible.Charge);
        if (data1 == null
            || BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, data1.ID) == false)
        {
            return false;
        }
        System.DateTime endTime = TimeCheckHelp.GetTime(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2721));
        System.DateTime curTime = new System.DateTime(ServerTimeHelper.CurServerTime * Games.GlobeDefine.GameDefine_Time.TIMESPAN_TICK);
        // After the end there is a two-day grace window: with the end at 10:00 on one day, 09:00
        // two days later still passes, while 10:01 two days later returns false.
        if (curTime > endTime)
        {
            System.DateTime endTime2 = endTime.AddDays(2);
            if (curTime > endTime2)
            {
                return false;
            }
            else
            {
                // Inside the grace window the entry shows only if some gift is still claimable by
                // the same rule used in SetTimeInfo.
                var listData = FB_ChongJiGiftProvider.Instance.ListData;
                for (int i = 0; i < listData.Count; i++)
                {
                    if (listData[i].RmbId > 0)
                    {
                        FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(listData[i].RmbId);
                        if (rmb != null)
                        {
                            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId) > 0)
                            {
                                if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_Shared_EveryMonth18) & (1 << listData[i].MDIndex)) == 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }


                return false;
            }
        }

        // Before the end the entry is hidden as soon as any gift with positive mission data has
        // its MDIndex bit set; with no such gift, including an empty list, it shows.
        var listData2 = FB_ChongJiGiftProvider.Instance.ListData;
        for (int i = 0; i < listData2.Count; i++)
        {
            if (listData2[i].RmbId > 0)
            {
                FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(listData2[i].RmbId);
                if (rmb != null)
                {
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId) > 0)
                    {
                        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_Shared_EveryMonth18) & (1 << listData2[i].MDIndex)) != 0)
                        {
                            return false;
                        }
                    }
                }
            }
        }

        return true;
    }


    private void UpdateEnterInfo()
    {

        // The scene row is used without a null check, so CurSceneClassId must exist in
        // FB_SceneClass.
        FB_SceneClass data = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        if (data.Type == (int)FB_SceneClass.EType.City || data.Type == (int)FB_SceneClass.EType.Event)
        {
            m_ShowTips = CheckEnterCondition();
            m_Root.SetActive(m_ShowTips);
        }
        else
        {
            m_ShowTips = false;
            m_Root.SetActive(false);
        }

        // The red point is refreshed on every enter-info update as well as on mission changes.
        CheckRedPoint();
    }

    private void UpdateEnterInfo(CItem vItem)
    {
        // Same logic as the parameterless overload; the added item itself is not used.
        FB_SceneClass data = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        if (data.Type == (int)FB_SceneClass.EType.City || data.Type == (int)FB_SceneClass.EType.Event)
        {
            m_ShowTips = CheckEnterCondition();
            m_Root.SetActive(m_ShowTips);
        }
        else
        {
            m_ShowTips = false;
            m_Root.SetActive(false);
        }

        CheckRedPoint();
    }

    public void OnOpenBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(UIInfo.ChongJiFanliUI);
    }

    private void CheckRedPoint()
    {
        bool isShow = false;
        // Gift rows are looked up by id 1 to 3 (index + 1), and the first one that passes stops
        // the scan.
        for (int i = 0; i < 3; i++)
        {
            if (SetRedPoint(i))
            {
                isShow = true;
                break;
            }
        }
        UIChecker.SetActive(m_redPoint, isShow);
    }

    private bool SetRedPoint(int index)
    {
        FB_ChongJiGift data = FB_ChongJiGiftProvider.Instance.GetDataById(index + 1);
        if (data == null)
        {
            return false;
        }

        bool isCanBuy = false;
        int  value = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_Shared_EveryMonth18);

        // True when the gift's MDIndex bit is clear; for example MDIndex 1 against a flag value of
        // 5 (binary 101) gives true because 5 & 2 is 0.
        bool isBought = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_Shared_EveryMonth18) & (1 << data.MDIndex)) == 0;
        //1. 第一种充值相关的
        if (data.RmbId > 0)
        {
            // For RMB-backed gifts the clear bit is not enough: the mission data at the RMB row's
            // MDId must be positive too, and a missing RMB row leaves the result false.
            FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(data.RmbId);
            if (rmb != null)
            {
                isCanBuy = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId) > 0 
                && isBought;
            }
            //2. 特殊用途的，低档位钥匙兑换，福利签到类型的，等方式
        }
        else
        {
            // Gifts without an RMB id depend on the bit alone.
            isCanBuy = isBought;
         
        }

        return isCanBuy;
    }
}
