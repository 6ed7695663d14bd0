/*
 * Drives a points-based lucky-draw wheel panel: it shows progress toward the next draw, a
 * countdown to the activity's end, per-task rows that earn points, six reward slots on a spinning
 * wheel, and a history list. A draw is a round trip with the server. OnClickDuoBao checks the
 * local rules and sends request type 2. The reply arrives through the Event_DorveraKunDuoBaoData
 * event and runs RandomStart, which spins the wheel to the server's RewIndex. When the spin tween
 * finishes, RandomEnd sends type 3 to claim the reward, and the type 3 reply marks that slot as
 * taken. The isMoving flag and stopIndex carry the wheel's state between these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CitySkies.GenericHelpers;
using Shark;
using UnityEngine;
using UnitySteer.Behaviors;
using ZyGames.Framework.Common;

public class DorveraKunDuoBaoUI : ComponentBase
{
    /// <summary>
    /// Six reward slots on the wheel, filled in Init and wrapped one-to-one by rewardList in the
    /// same index order as the configured reward items.
    /// </summary>
    GameObject[] rewardObjs;
    GameObject[] missionObjs;
    UIGrid missionGrid;
    TweenRotation tr;
    UISlider slider;
    TweenSlider ts;
    UILabel progressLabel;
    UILabel leftTimeLabel;
    GameObject recordPanel;
    UIGrid recordGrid;
    GameObject recordItem;
    GameObject effectRoot1;
    GameObject effectRoot2;
    GameObject effectRoot5;
    GameObject effectRoot6;
    GameObject effectRoot7;
    Transform effectRoot7Tr;
    GameObject effectRoot8;
    GameObject noRecordObj;
    UILabel duobaoCount;
    GameObject stopBtn;
    UIScrollView sv;

    /// <summary>
    /// Indexed by the server's reward index, so entry i must be the wrapper for reward slot i.
    /// </summary>
    List<DorveraKunDuoBaoReward> rewardList = new List<DorveraKunDuoBaoReward>();
    /// <summary>
    /// Pool of history rows reused across UpdateRecord calls; rows beyond the current record count
    /// are hidden rather than destroyed.
    /// </summary>
    List<GameObject> recordObjList = new List<GameObject>();

    string effectName1 = "WSUIeffect/WS_UI_QKDB_cz_01";
    string effectName2 = "WSUIeffect/WS_UI_QKDB_tishi_01";
    string effectName3 = "WSUIeffect/WS_UI_QKDB_02";
    string effectName4 = "WSUIeffect/WS_UI_QKDB_tianming_01";
    string effectName5 = "WSUIeffect/WS_UI_QKDB_jindutiao_01";
    string effectName6 = "WSUIeffect/WS_UI_QKDB_jindutiao_02";
    string effectName7 = "WSUIeffect/WS_UI_jindutiao_lv_01";
    string effectName8 = "WSUIeffect/WS_UI_QKDB_chouqu_01";

    /// <summary>
    /// Slot the wheel currently rests on; the next spin starts from this angle, and the type 3
    /// reply marks this slot as collected.
    /// </summary>
    int stopIndex;
    int timerId = -1;
    /// <summary>
    /// True from the moment a draw request is sent until the spin tween finishes; it blocks new
    /// draws and closing, and it hides the ready-to-draw effect.
    /// </summary>
    bool isMoving;
    /// <summary>
    /// Authored spin length, cached because RandomStop and OnClickClose set the tween's duration to
    /// zero to skip the spin, and RandomStart restores it.
    /// </summary>
    float spinDuration;

    public override void Awake()
    {
        // The attribute list's object order is fixed by the prefab: 0–5 rewards, 6–15 task rows,
        // then widgets from 16 to 33; changing the prefab order breaks every index below.
        var attr = GetAttrList();

        rewardObjs = new GameObject[6];
        rewardObjs[0] = attr.m_lstGameObj[0];
        rewardObjs[1] = attr.m_lstGameObj[1];
        rewardObjs[2] = attr.m_lstGameObj[2];
        rewardObjs[3] = attr.m_lstGameObj[3];
        rewardObjs[4] = attr.m_lstGameObj[4];
        rewardObjs[5] = attr.m_lstGameObj[5];

        missionObjs = new GameObject[10];
        missionObjs[0] = attr.m_lstGameObj[6];
        missionObjs[1] = attr.m_lstGameObj[7];
        missionObjs[2] = attr.m_lstGameObj[8];
        missionObjs[3] = attr.m_lstGameObj[9];
        missionObjs[4] = attr.m_lstGameObj[10];
        missionObjs[5] = attr.m_lstGameObj[11];
        missionObjs[6] = attr.m_lstGameObj[12];
        missionObjs[7] = attr.m_lstGameObj[13];
        missionObjs[8] = attr.m_lstGameObj[14];
        missionObjs[9] = attr.m_lstGameObj[15];

        tr = attr.m_lstGameObj[16].GetComponent<TweenRotation>();
        spinDuration = tr.duration;

        slider = attr.m_lstGameObj[17].GetComponent<UISlider>();
        ts = attr.m_lstGameObj[17].GetComponent<TweenSlider>();

        progressLabel = attr.m_lstGameObj[18].GetComponent<UILabel>();

        leftTimeLabel = attr.m_lstGameObj[19].GetComponent<UILabel>();

        recordPanel = attr.m_lstGameObj[20];

        recordGrid = attr.m_lstGameObj[21].GetComponent<UIGrid>();
        recordItem = attr.m_lstGameObj[22];
        missionGrid = attr.m_lstGameObj[23].GetComponent<UIGrid>();

        effectRoot1 = attr.m_lstGameObj[24];
        effectRoot2 = attr.m_lstGameObj[25];
        effectRoot5 = attr.m_lstGameObj[26];
        effectRoot6 = attr.m_lstGameObj[27];
        effectRoot7 = attr.m_lstGameObj[28];
        effectRoot7Tr = effectRoot7.transform;
        noRecordObj = attr.m_lstGameObj[29];
        duobaoCount = attr.m_lstGameObj[30].GetComponent<UILabel>();
        effectRoot8 = attr.m_lstGameObj[31];
        stopBtn = attr.m_lstGameObj[32];
        sv = attr.m_lstGameObj[33].GetComponent<UIScrollView>();
        // Buttons 0–4 are draw, close, help, open history and close history.
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickDuoBao));

        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickClose));

        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickHelp));

        attr.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickRecord));

        attr.m_lstUIButton[4].onClick.Add(new EventDelegate(OnCloseRecord));

        stopBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(RandomStop));
        // RandomEnd runs whenever the wheel tween completes, including when it is cut short by a
        // zero duration.
        tr.SetOnFinished(RandomEnd);

        EffectManager.Instance.CreateEffect(effectName1, effectRoot1, 0, effectName1);
        EffectManager.Instance.CreateEffect(effectName2, effectRoot2, 0, effectName2);
        EffectManager.Instance.CreateEffect(effectName5, effectRoot5, 0, effectName5);
        EffectManager.Instance.CreateEffect(effectName6, effectRoot6, 0, effectName6);
        EffectManager.Instance.CreateEffect(effectName7, effectRoot7, 0, effectName7);
        EffectManager.Instance.CreateEffect(effectName8, effectRoot8, 0, effectName8);
        // Registers the data-event listener before Init so that server replies reach UpdateData
        // from the start.
        OnEnable();
        Init();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DorveraKunDuoBaoData, UpdateData);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DorveraKunDuoBaoData, UpdateData);
    }

    public override void OnDestroy()
    {
        TimerManager.Inst.RemoveTimer(timerId);
    }

    /// <summary>
    /// Keeps the progress-bar tip effect in step with the slider: it is hidden at zero and
    /// otherwise placed along x at 452 units times the slider value, so at value 0.5 it sits at x =
    /// 226.
    /// </summary>
    public override void Update()
    {
        if (slider.value == 0f)
        {
            if (effectRoot7.activeSelf)
            {
                effectRoot7.SetActive(false);
            }
        }
        else
        {
            if (!effectRoot7.activeSelf)
            {
                effectRoot7.SetActive(true);
            }
            effectRoot7Tr.localPosition = new Vector3(452 * slider.value, 0, 0);
        }

    }

    /// <summary>
    /// Builds the panel's initial state from the cached activity data, in this order: the points
    /// display, the countdown timer, the reward slots for the player's MenPai, and then one task
    /// row per point source.
    /// </summary>
    void Init()
    {
        var tempData = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData.DuoBaoData;
        var integral = tempData.Integral;
        progressLabel.text = integral + "/3000";
        slider.value = (float) integral / 3000;
        // Draws available = points / 3000, capped by rewards not yet taken; e.g. 7500 points gives
        // 2, but with 5 of 6 rewards taken it shows 1.
        var duobaoNum = integral / 3000;
        duobaoNum = Mathf.Min(
            FB_DorveraKunDuoBaoBaseProvider.Instance.GetDataById(1).RewItemListListLength - tempData.RewList.Count,
            duobaoNum);
        duobaoCount.text = duobaoNum.ToString();
        duobaoCount.gameObject.SetActive(duobaoNum > 0);
        // The ready glow shows once at least one full draw's worth of points is held.
        effectRoot5.SetActive(integral >= 3000);
        UpdateEffectState();

        //剩余时间
        timerId = TimerManager.Inst.CreateTimer(0, 1, -1, false, UpdateLeftTime);
        // Called once directly so the label is filled before the timer's first tick.
        UpdateLeftTime(null);

        //当前门派数据
        FB_DorveraKunDuoBaoBase data = null;
        var baseList = FB_DorveraKunDuoBaoBaseProvider.Instance.ListData;
        // The loop does not break, so if several rows share the player's MenPai, the last one
        // wins.
        for (int i = 0; i < baseList.Count; i++)
        {
            if (baseList[i].MenPai == ObjManager.GetInstance().MainPlayer.MenPai)
            {
                data = baseList[i];
            }
        }

        //奖励格子
        for (int i = 0; i < data.RewItemListListLength; i++)
        {
            // Slot i is marked as already obtained when its index appears in the server's RewList.
            var tempReward = new DorveraKunDuoBaoReward(rewardObjs[i]);
            var listGet = tempData.RewList.Contains(i);
            tempReward.Init(data.GetRewItemListList(i), data.GetRewItemNumList(i), listGet);
            rewardList.Add(tempReward);
        }

        var getIntegralList = FB_DorveraKunDuoBaoGetIntegralProvider.Instance.ListData;
        var tempTr = missionObjs[0].transform;
        tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[0].DescStr;
        // FunIntegralCount entries pack a task id and a count as id * 1000 + count, e.g. 1002 is
        // task 1 with count 2; the % 1000 keeps the count, and a missing entry yields 0.
        var data1 = tempData.FunIntegralCount.Find(x => x / 1000 == 1);
        data1 %= 1000;
        if (data1 > 0)
        {
            // Completed rows are renamed to a 1xx name, with the button hidden and the Complete
            // mark shown; open rows keep a 0xx name with the badges and effects.
            tempTr.name = "mission101";
            tempTr.Find("Btn").gameObject.SetActive(false);
            tempTr.Find("Complete").gameObject.SetActive(true);
        }
        else
        {
            tempTr.name = "mission001";
            // The Double badge stays up while the task's count is below its configured
            // DoubleCount.
            tempTr.Find("Double").gameObject.SetActive(data1 < getIntegralList[0].DoubleCount);
            tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[0].TuiJian == 1));
            EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
            EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
            UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = go =>
            {
                UIManager.AddCacheUIInfoToUI((ushort)EUIID.UIID_JiuYao, (int)EJiuYaoGo.UIWin_JiuYaoWuPinJiShiChange);
                UIManager.ShowUI((int)EUIID.UIID_JiuYao);
            };
        }

        tempTr = missionObjs[1].transform;
        // Row 2 has three layouts based on mission data 1017: states 1 or 2 use a dictionary
        // description with the Double badge forced on, state 3 is complete, and any other value
        // uses the configured description.
        int state = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_1017);
        if (state == 1 || state == 2)
        {
            tempTr.name = "mission002";
            tempTr.Find("Des").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003231);
            tempTr.Find("Double").gameObject.SetActive(true);
            tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[1].TuiJian == 1));
            EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
            EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
            UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = delegate(GameObject go)
            {
                // The jump requires level 100; below that, a tip is shown instead.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 100)
                {
                    MessageTipManager.ShowTips(14516);
                    return;
                }
                UIManager.AddCacheUIInfoToUI((ushort)EUIID.UIID_JiuYao, (int)EJiuYaoGo.UIWin_JiuYaoBuFen);
                UIManager.ShowUI((int)EUIID.UIID_JiuYao);
            };
        }
        else if (state == 3)
        {
            tempTr.name = "mission102";
            tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[1].DescStr;
            tempTr.Find("Btn").gameObject.SetActive(false);
            tempTr.Find("Complete").gameObject.SetActive(true);
            tempTr.Find("Double").gameObject.SetActive(false);

        }
        else
        {
            tempTr.name = "mission002";
            tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[1].DescStr;
            tempTr.Find("Double").gameObject.SetActive(true);
            tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[1].TuiJian == 1));
            EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
            EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
            UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = delegate(GameObject go)
            {
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 100)
                {
                    MessageTipManager.ShowTips(14516);
                    return;
                }
                UIManager.AddCacheUIInfoToUI((ushort)EUIID.UIID_JiuYao, (int)EJiuYaoGo.UIWin_JiuYaoBuFen);
                UIManager.ShowUI((int)EUIID.UIID_JiuYao);
            };
        }

        tempTr = missionObjs[2].transform;
        tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[2].DescStr;
        
        // Row 3 counts as complete when mission data 1659 equals 1, not from FunIntegralCount.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_1659) == 1)
        {
            tempTr.name = "mission103";
            tempTr.Find("Btn").gameObject.SetActive(false);
            tempTr.Find("Complete").gameObject.SetActive(true);
        }
        else
        {

            tempTr.name = "mission003";
            var data3 = tempData.FunIntegralCount.Find(x => (x / 1000) == 3);
            data3 %= 1000;
            tempTr.Find("Double").gameObject.SetActive(data3 < getIntegralList[2].DoubleCount);
            tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[2].TuiJian == 1));
            EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
            EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
            UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = delegate(GameObject go)
            {
                UIManager.AddCacheUIInfoToUI((ushort)EUIID.UIID_JiuYao, (int)EJiuYaoGo.UIWin_JiuYaoFuBenChuanQi);
                UIManager.ShowUI((int)EUIID.UIID_JiuYao);
            };
        }
        
        //月卡
        tempTr = missionObjs[3].transform;
        tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[3].DescStr;
        // Row 4 is complete while GetYueKaState reports a stamp within the last 30 days.
        if (GetYueKaState())
        {
            tempTr.name = "mission104";
            tempTr.Find("Btn").gameObject.SetActive(false);
            tempTr.Find("Complete").gameObject.SetActive(true);
        }
        else
        {
            tempTr.name = "mission004";
            var data4 = tempData.FunIntegralCount.Find(x => (x / 1000) == 4);
            data4 %= 1000;
            tempTr.Find("Double").gameObject.SetActive(data4 < getIntegralList[3].DoubleCount);
            tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[3].TuiJian == 1));
            EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
            EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
            UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = delegate(GameObject go)
            {
                UIManager.AddCacheUIInfoToUI((ushort)EUIID.UIID_JiuYao, (int)EJiuYaoGo.UIWin_JiuYaoYueKa);
                UIManager.ShowUI((int)EUIID.UIID_JiuYao);
            };
        }
        
        //终身卡
        tempTr = missionObjs[4].transform;
        tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[4].DescStr;
        // Row 5 is complete as soon as any VIP investment is held.
        if (GameManager.gameManager.PlayerDataPool.VIPInvestData.IsHaveVIPInvest())
        {
            tempTr.name = "mission105";
            tempTr.Find("Btn").gameObject.SetActive(false);
            tempTr.Find("Complete").gameObject.SetActive(true);
        }
        else
        {
            tempTr.name = "mission005";
            var data5 = tempData.FunIntegralCount.Find(x => (x / 1000) == 5);
            data5 %= 1000;
            tempTr.Find("Double").gameObject.SetActive(data5 < getIntegralList[4].DoubleCount);
            tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[4].TuiJian == 1));
            EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
            EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
            UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = delegate(GameObject go)
            {
                UIManager.AddCacheUIInfoToUI((ushort)EUIID.UIID_JiuYao, (int)EJiuYaoGo.UIWin_JiuYaoFanLi);
                UIManager.ShowUI((int)EUIID.UIID_JiuYao);
            };
        }
        
        //灵元卡
        tempTr = missionObjs[5].transform;
        tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[5].DescStr;
        // Row 6 is complete when the player's purchase record count equals the number of
        // configured purchase entries.
        var allCount = FB_PurchaseAndRestitutProvider.Instance.ListData.Count;
        var buyCount = GameManager.gameManager.PlayerDataPool.LingYuanGouData.Count;
        if (allCount == buyCount)
        {
            tempTr.name = "mission106";
            tempTr.Find("Btn").gameObject.SetActive(false);
            tempTr.Find("Complete").gameObject.SetActive(true);
        }
        else
        {
            tempTr.name = "mission006";
            var data6 = tempData.FunIntegralCount.Find(x => (x / 1000) == 6);
            data6 %= 1000;
            tempTr.Find("Double").gameObject.SetActive(data6 < getIntegralList[5].DoubleCount);
            tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[5].TuiJian == 1));
            EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
            EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
            UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = delegate(GameObject go)
            {
                UIManager.ShowUI((ushort) EUIID.UIID_LingYuanGou);
            };
        }
        
        //鉴定
        tempTr = missionObjs[6].transform;
        tempTr.name = "mission007";
        tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[6].DescStr;
        var data7 = tempData.FunIntegralCount.Find(x => (x / 1000) == 7);
        data7 %= 1000;
        tempTr.Find("Double").gameObject.SetActive(data7 < getIntegralList[6].DoubleCount);
        tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[6].TuiJian == 1));
        EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
        EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
        UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = delegate(GameObject go)
        {
            UIManager.ShowUI((ushort) EUIID.UIID_Common_SpendMoney, delegate(bool bSync, object[] vParam)
            {
                UIManager.AddCacheUIInfo((ushort)ECommonSpendMoneyType.XianYuJianDing);
                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
            });
        };
        
        //悬赏
        missionObjs[7].SetActive(false);

        // Row 9 appears only when the function-open bit is set; otherwise it is hidden like row 8,
        // and config row 7 is never shown.
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpen.ShenWuPKTuiJianOpenBit) == true)
        {
            tempTr = missionObjs[8].transform;
            tempTr.name = "mission009";
            tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[8].DescStr;
            var data9 = tempData.FunIntegralCount.Find(x => (x / 1000) == 9);
            data9 %= 1000;
            tempTr.Find("Double").gameObject.SetActive(data9 < getIntegralList[8].DoubleCount);
            tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[8].TuiJian == 1));
            EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
            EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
            UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = delegate(GameObject go)
            {
                UIManager.ShowUI((ushort) EUIID.UIID_Common_SpendMoney, delegate(bool bSync, object[] vParam)
                {
                    UIManager.AddCacheUIInfo((ushort)ECommonSpendMoneyType.NeiTuJiaSong);
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                });
            };
        }
        else
        {
            missionObjs[8].SetActive(false);
        }

        //打工
        tempTr = missionObjs[9].transform;
        tempTr.name = "mission010";
        tempTr.Find("Des").GetComponent<UILabel>().text = getIntegralList[9].DescStr;
        var data10 = tempData.FunIntegralCount.Find(x => (x / 1000) == 10);
        data10 %= 1000;
        tempTr.Find("Double").gameObject.SetActive(data10 < getIntegralList[9].DoubleCount);
        tempTr.Find("Tuijian").gameObject.SetActive((getIntegralList[9].TuiJian == 1));
        EffectManager.Instance.CreateEffect(effectName3, tempTr.Find("Icon").gameObject, 0, effectName3);
        EffectManager.Instance.CreateEffect(effectName4, tempTr.Find("Double").gameObject, 0, effectName4);
        UIEventListener.Get(tempTr.Find("Btn").gameObject).onClick = delegate(GameObject go)
        {
            UIManager.ShowUI((ushort) EUIID.UIID_WorkingUI);
        };

        // Run after every row's visibility and name are settled, so the grid and scroll view lay
        // out the final set of rows.
        missionGrid.Reposition();
        sv.ResetPosition();
    }

    /// <summary>
    /// The ready-to-draw effect shows only when all four checks pass: the activity has not ended,
    /// no spin is running, rewards remain and at least 3000 points are held.
    /// </summary>
    void UpdateEffectState()
    {
        var tempData = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData;
        // CurServerTime is in milliseconds, and multiplying by TicksPerMillisecond turns it into
        // DateTime ticks, while ActEndTime is used as ticks directly.
        var time = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        var tempTime = new DateTime(tempData.ActEndTime);
        if (tempTime < time)
        {
            effectRoot2.SetActive(false);
            return;
        }

        if (isMoving)
        {
            effectRoot2.SetActive(false);
            return;
        }

        var allsize = FB_DorveraKunDuoBaoBaseProvider.Instance.GetDataById(1).RewItemListListLength;
        if (tempData.DuoBaoData.RewList.Count >= allsize)
        {
            effectRoot2.SetActive(false);
            return;
        }

        if (tempData.DuoBaoData.Integral < 3000)
        {
            effectRoot2.SetActive(false);
            return;
        }

        effectRoot2.SetActive(true);
    }

    /// <summary>
    /// Reads a date stamp from mission data 307, stored as two-digit year * 10000 + month * 100 +
    /// day, and reports whether it lies within 30 days of server time; a stamp of 0 falls back to
    /// year 1, so the result is false.
    /// </summary>
    bool GetYueKaState()
    {
        int data = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_307);
        var time = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        int day = (time.Year % 100) * 10000 + time.Month * 100 + time.Day;
        var temp = DateTime.DaysInMonth(day / 10000 + 2000, day / 100 % 100);
        var yearTime = new DateTime(1, 1, 1);
        if (data != 0)
        {
            // The 2000 offset restores the full year from the two-digit year in the stamp.
            yearTime = new DateTime(data / 10000 + 2000, data / 100 % 100, data % 100);
        }

        return (time - yearTime).TotalDays <= 30;
    }

    #region 界面事件

    /// <summary>
    /// The draw request is sent only after every local rule passes; isMoving is set before sending,
    /// so repeat clicks are ignored until the spin ends.
    /// </summary>
    void OnClickDuoBao()
    {
        var tempData = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData;
        var time = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // The draw is gated by ActContinueTime, whereas the countdown and effect state use
        // ActEndTime.
        var tempTime = new DateTime(tempData.ActContinueTime);
        if (tempTime < time)
        {
            MessageTipManager.ShowTips(30002014); //活动已结束！
            return;
        }

        if (isMoving)
        {
            return;
        }

        var allsize = FB_DorveraKunDuoBaoBaseProvider.Instance.GetDataById(1).RewItemListListLength;
        if (tempData.DuoBaoData.RewList.Count >= allsize)
        {
            MessageTipManager.ShowTips(30002001); //抽奖已经完毕
            return;
        }

        if (tempData.DuoBaoData.Integral < 3000)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(30002000,
                (3000 - tempData.DuoBaoData.Integral))); //积分不足
            return;
        }


        // At least one free bag slot is required: TotalBagSize minus the current item count must
        // be above zero.
        if (GameManager.gameManager.PlayerDataPool.TotalBagSize - GameManager.gameManager.PlayerDataPool.BackPack.GetItemCount() <= 0)
        {
            MessageTipManager.ShowTips(11325);
            return;
        }

        isMoving = true;
        CG_DorveraKunDuoBao sendMsg = new CG_DorveraKunDuoBao();
        sendMsg.Type = (short) 2;
        NetworkSystem.Instance.SendMessage(sendMsg);
    }

    /// <summary>
    /// Dispatches server replies by request type: 2 starts the spin, 3 marks the stopped slot as
    /// obtained, and 4 refreshes the history list.
    /// </summary>
    void UpdateData(int type)
    {
        switch (type)
        {
            case 2:
                RandomStart();
                UpdateEffectState();
                break;
            case 3:
                // stopIndex was set by RandomEnd to the slot the wheel stopped on, which is the
                // reward this claim reply is for.
                rewardList[stopIndex].UpdateState(true);
                UpdateEffectState();
                break;
            case 4:
                UpdateRecord();
                break;
        }

    }

    /// <summary>
    /// Animates the result of a draw: it shows the points left after one 3000 cost, tweens the
    /// slider down to them, replays the one-shot effects, and spins the wheel to the server's
    /// RewIndex.
    /// </summary>
    void RandomStart()
    {
        stopBtn.SetActive(true);
        var integral = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData.DuoBaoData.Integral;
        // Subtracts the cost locally from the stored value, so the display reflects the draw at
        // once, e.g. 4200 stored shows 1200/3000.
        integral = integral - 3000;
        progressLabel.text = integral + "/3000";
        var duobaoNum = integral / 3000;
        duobaoNum = Mathf.Min(
            FB_DorveraKunDuoBaoBaseProvider.Instance.GetDataById(1).RewItemListListLength - GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData.DuoBaoData.RewList.Count,
            duobaoNum);
        duobaoCount.text = duobaoNum.ToString();
        duobaoCount.gameObject.SetActive(duobaoNum > 0);
        ts.from = slider.value;
        ts.to = (float) integral / 3000;
        ts.ResetToBeginning();
        ts.PlayForward();
        effectRoot6.SetActive(false);
        // Toggling off and then on restarts the effect from its beginning.
        effectRoot6.SetActive(true);
        effectRoot5.SetActive(integral >= 3000);
        var rewIndex = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData.DuoBaoData.RewIndex;
        // Each of the six slots spans 60 degrees, so the spin starts at the slot where the wheel
        // last stopped.
        tr.@from.z = -stopIndex * 60;
        // The extra -1800 degrees adds five full turns; e.g. from slot 2 to slot 4 the wheel turns
        // from -120 to -2040 degrees.
        tr.to.z = -1800 - rewIndex * 60;
        // Restores the full duration in case the last spin was skipped with a zero duration.
        tr.duration = spinDuration;
        tr.ResetToBeginning();
        tr.PlayForward();
        effectRoot8.SetActive(false);
        effectRoot8.SetActive(true);

        //播放转盘音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22012,1);
    }

    /// <summary>
    /// Runs when the wheel tween finishes: it records the landing slot, lights its effect, ends the
    /// moving state, and after a delay asks the server for the reward.
    /// </summary>
    void RandomEnd()
    {
        stopIndex = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData.DuoBaoData.RewIndex;

        rewardList[stopIndex].SetEffectState(true);
        isMoving = false;
        AddAndProcessCoroutine(GetReward());
    }

    /// <summary>
    /// Skips the rest of the spin by zeroing the tween duration; the finished callback still fires,
    /// so RandomEnd runs as usual.
    /// </summary>
    void RandomStop()
    {
        //快速转盘结束
        if (isMoving)
        {
            //播放转盘音效
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021,1);
            tr.duration = 0;
        }
    }

    /// <summary>
    /// Sends the claim request (type 3) half a second after the wheel stops, leaving the landing
    /// effect a moment to show first.
    /// </summary>
    IEnumerator GetReward()
    {
        yield return new WaitForSeconds(0.5f);
        CG_DorveraKunDuoBao sendMsg = new CG_DorveraKunDuoBao();
        sendMsg.Type = (short) 3;
        NetworkSystem.Instance.SendMessage(sendMsg);
    }

    /// <summary>
    /// Writes the remaining activity time as days, hours, minutes and seconds; e.g. 90061 seconds
    /// gives 1, 1, 1, 1.
    /// </summary>
    void UpdateLeftTime(object o)
    {
        var tempData = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData;
        var time = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        var tempTime = new DateTime(tempData.ActEndTime);
        if (tempTime > time)
        {
            var sec = (tempTime - time).TotalSeconds;
            // The cast applies before the divisions, so all the arithmetic is on whole seconds.
            int day = (int) sec / 60 / 60 / 24;
            int hour = (int) sec / 60 / 60 % 24;
            int min = (int) sec / 60 % 60;
            int second = (int) sec % 60;
            leftTimeLabel.text =
                StrDictionary.GetClientDictionaryString(30002006,
                    day, hour, min, second);
        }
        else
        {
            leftTimeLabel.text = StrDictionary.GetClientDictionaryString(30002015); //活动已结束
            // Once the activity has ended, the countdown timer stops itself.
            TimerManager.Inst.RemoveTimer(timerId);
        }
    }

    /// <summary>
    /// Rebuilds the history list from the cached records, reusing pooled rows and cloning
    /// recordItem only when more rows are needed.
    /// </summary>
    void UpdateRecord()
    {
        var records = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData.HistoryDuoBaoData;
        noRecordObj.SetActive(records == null || records.Count == 0);
        if (records == null)
        {
            return;
        }

        // Reverse works in place on the cached list before the rows are filled in.
        records.Reverse();
        for (int i = 0; i < records.Count; i++)
        {
            GameObject go = null;
            if (i < recordObjList.Count)
            {
                go = recordObjList[i];
            }
            else
            {
                go = NGUITools.AddChild(recordGrid.gameObject, recordItem);
                recordObjList.Add(go);
            }

            go.SetActive(true);

            // The background shows on even rows only, giving alternating stripes.
            go.transform.Find("Bg").gameObject.SetActive(i % 2 == 0);
            var label = go.GetComponentInChildren<UILabel>();
            var item = FB_CommonItemProvider.Instance.GetDataById(records[i].ItemId);
            // If the item id has no config, the row keeps whatever text it showed before.
            if (item != null)
            {
                var itemName = Utils.GetFellowNameColor(item.Quality) + records[i].ItemName;
                label.text = StrDictionary.GetClientDictionaryString(30002009, records[i].Name, itemName);
            }
        }

        for (int i = records.Count; i < recordObjList.Count; i++)
        {
            recordObjList[i].SetActive(false);
        }

        recordGrid.Reposition();
    }

    /// <summary>
    /// Opens the panel at once, while the rows fill in only when the type 4 reply reaches
    /// UpdateRecord.
    /// </summary>
    void OnClickRecord()
    {
        recordPanel.SetActive(true);
        CG_DorveraKunDuoBao sendMsg = new CG_DorveraKunDuoBao();
        sendMsg.Type = (short) 4;
        NetworkSystem.Instance.SendMessage(sendMsg);
    }

    void OnCloseRecord()
    {
        recordPanel.SetActive(false);
    }

    void OnClickHelp()
    {
        var helpText = StrDictionary.GetClientDictionaryString(30002012);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(30002007), helpText);

    }

    /// <summary>
    /// While the wheel is spinning, the first click only skips the spin; the panel closes on a
    /// later click, once isMoving has cleared.
    /// </summary>
    void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002,1);
        if (isMoving)
        {
            tr.duration = 0;
            return;
        }

        UIManager.CloseUI((int)EUIID.UIID_DorveraKunDuoBao);
    }

    #endregion
}
