/*
 * Drives a scene HUD with three parts: a bar driven by the scene point, a coloured TuTeng state
 * and countdown, and a leave countdown. Init refreshes all three, and it runs on enable and on the
 * TuTengChange and RefreshTuTeng events. ScenePointChanged refreshes only the bar. Update rebuilds
 * the panel when the TuTeng state changes and otherwise only refreshes the countdown.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;
using UnityEngine.Rendering.PostProcessing;
using VacuumShaders;
using FMODUnity;
using DG.Tweening;

/// <summary>
/// 伊洛战场副本界面管理器
/// </summary>
public class YiLuoZhanJingStageUILogic : ComponentBase
{
    UIProgressBar Bar;
    UILabel ValueLabel;
    UILabel Desc;
    UILabel StateLabel;
    UILabel CountDownLabel;
    UILabel CountDownDesc;
    UILabel TuTengDesc;
    UILabel TimeLabel;
    GameObject TimePanel;


    WorldBossData BossData
    {
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }

    public override void Awake()
    {
        // The labels are bound from attribute slots 0 to 6 before OnEnable runs, because OnEnable
        // calls Init, which writes to them.
        TimePanel = transform.Find("TimePanel").gameObject;
        var attr = GetAttrList();
        var labels = attr.m_lstLabel;
        Bar = attr.m_lstGameObj[0].GetComponent<UIProgressBar>();
        ValueLabel = labels[0];
        Desc = labels[1];
        StateLabel = labels[2];
        CountDownLabel = labels[3];
        CountDownDesc = labels[4];
        TuTengDesc = labels[5];
        TimeLabel = labels[6];
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        Init();
        CEventManager.Instance.RegisterEvent(EEventType.Event_TuTengChange, Init);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ScenePointChanged, InitScenePoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshTuTeng, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TuTengChange, Init);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ScenePointChanged, InitScenePoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshTuTeng, Init);
    }

    public void OnShow()
    {
        if (IsInited) Init();
    }

    public override void Update()
    {
        ResetTimeLabel();
        var state = BossData.GetTuTengState();
        // CurState holds the state last applied, so panel texts are rebuilt only when it changes.
        // InitPanel already refreshes the countdown, which is why the early return is there.
        if (state != CurState)
        {
            InitPanel(state);
            return;
        }
        RefreshTuTengTime();
    }

    int Count;
    int CurState;

    public void Init()
    {
        var state = BossData.GetTuTengState();
        InitPanel(state);
        InitScenePoint();
        InitLeaveTime(EndTime);
        UIManager.SetLabel(Desc, StrDictionary.GetClientDictionaryString(46308));
    }

    void InitPanel(int nState)
    {
        CurState = nState;
        int id1 = -1;
        int id2 = -1;
        string color = null;
        // States 0 and 1 both use colour index 5 but differ in both text ids. Any other state uses
        // colour index 1 and shares id1 with state 1.
        if (nState == 0)
        {
            id1 = 46311;
            id2 = 46314;
            color = ColorManager.ItemQualityColor[5];
        }
        else if (nState == 1)
        {
            id1 = 46310;
            id2 = 46312;
            color = ColorManager.ItemQualityColor[5];
        }
        else
        {
            id1 = 46310;
            id2 = 46313;
            color = ColorManager.ItemQualityColor[1];
        }

        UIManager.SetLabel(StateLabel, ChatTool.SetTextColor(color, StrDictionary.GetClientDictionaryString(id2)));
        UIManager.SetLabel(CountDownDesc, StrDictionary.GetClientDictionaryString(id1));

        RefreshTuTengTime();
    }

    void InitScenePoint()
    {
        Count = GameManager.gameManager.PlayerDataPool.ScenePoint;
        // The bar shows 100 minus the scene point, floored at 0. A scene point of 30 gives 70/100
        // and a fill of 0.7, while 120 gives 0/100.
        var v1 = Mathf.Max(0, 100 - GameManager.gameManager.PlayerDataPool.ScenePoint);
        var v = v1 / 100f;
        UIManager.SetLabel(ValueLabel, v1.ToString() + "/100");
        Bar.Set(v, true);
    }

    /// <summary>
    /// 离开倒计时
    /// </summary>
    long EndTime = -1;

    public void InitLeaveTime(long lTime)
    {
        EndTime = lTime;
        if (EndTime > ServerTimeHelper.CurServerTime)
        {
            TimePanel.SetActive(true);
            // The label shows whole seconds left plus one, with a minimum of 1, so 4,200 ms left
            // gives 4 + 1 = 5.
            UIManager.SetLabel(TimeLabel, StrDictionary.GetClientDictionaryString(46007, Mathf.Max(1, (EndTime - ServerTimeHelper.CurServerTime) / 1000 + 1)));
        }
        else
        {
            TimePanel.SetActive(false);
        }
    }

    /// <summary>
    /// 根据时间更新TIME
    /// </summary>
    private void ResetTimeLabel()
    {
        if (EndTime < 0) return;

        // This uses the same formula as InitLeaveTime, and once EndTime has passed the value stays
        // clamped at 1.
        float time = Mathf.Max(1, (EndTime - ServerTimeHelper.CurServerTime) / 1000 + 1);
        if (nTime1 != (int)time)
        {
            nTime1 = (int)time;
            UIManager.SetLabel(TimeLabel, StrDictionary.GetClientDictionaryString(46007, time));
            // This writes plain text. In the same Update, the later RefreshTuTengTime call, direct
            // or through InitPanel, rewrites it with colour.
            UIManager.SetLabel(CountDownLabel, Utils.GetTimeStrByMilSec(BossData.GetTuTengLeftTime()));
        }
    }

    private void RefreshTuTengTime()
    {
        // The countdown uses colour index 1 while TuTengLifeTime is still in the future and index
        // 5 once it has passed.
        var color = BossData.TuTengLifeTime > ServerTimeHelper.CurServerTime ? ColorManager.ItemQualityColor[1] : ColorManager.ItemQualityColor[5]; ;
        UIManager.SetLabel(CountDownLabel, ChatTool.SetTextColor(color, Utils.GetTimeStrByMilSec(BossData.GetTuTengLeftTime())));
    }

    /// <summary>
    /// 缓存的时间Label
    /// </summary>
    Dictionary<int, UILabel> m_TimeDic = new Dictionary<int, UILabel>();
    /// <summary>
    /// Holds the last whole-second value shown by ResetTimeLabel, and -1 forces the first write.
    /// </summary>
    int nTime1 = -1;
}
