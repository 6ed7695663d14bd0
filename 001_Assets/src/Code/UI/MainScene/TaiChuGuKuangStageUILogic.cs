/*
 * Shows the stage state of two totems (stage indices 0 and 3), a scene-point progress bar and a
 * leave-time countdown. `Init` redraws everything and runs on enable and on the totem events.
 * `InitScenePoint` runs alone when scene points change. Each `Update` first refreshes the
 * whole-second timer labels. It then compares both totem stages with cached values: on a change it
 * redraws the panel and skips that frame's countdown refresh, and otherwise it refreshes the totem
 * countdown text.
 */
using Common.Utility;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class TaiChuGuKuangStageUILogic : ComponentBase
{
    private UIProgressBar Bar;
    private UILabel ValueLabel;
    private UILabel Desc;
    private UILabel StateLabel;
    private UILabel CountDownLabel;
    private UILabel CountDownDesc;
    private UILabel TuTengDesc;
    private UILabel TimeLabel;
    private GameObject TimePanel;
    private UILabel m_StateLabel2;
    private int Count = 0;
    private int CurState;
    private WorldBossData BossData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WorldBossData;
        }
    }
    private long EndTime = -1;
    /// <summary>
    /// Labels are bound by fixed index in the inspector label list. `OnEnable` is called directly,
    /// so the panel is filled and events are registered during `Awake`.
    /// </summary>
    public override void Awake()
    {
        TimePanel = transform.Find("TimePanel").gameObject;
        AttributeList attr = GetAttrList();
        List<UILabel> list = attr.m_lstLabel;
        Bar = attr.m_lstGameObj[0].GetComponent<UIProgressBar>();
        ValueLabel = list[0];
        Desc = list[1];
        StateLabel = list[2];
        CountDownLabel = list[3];
        CountDownDesc = list[4];
        TuTengDesc = list[5];
        TimeLabel = list[6];
        m_StateLabel2 = list[8];
        OnEnable();


        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    Dictionary<int, UILabel> m_TimeDic = new Dictionary<int, UILabel>();
    int nTime2 = -1;
    public override void OnEnable()
    {
        Init();
        CEventManager.Instance.RegisterEvent(EEventType.Event_TuTengChange, Init);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ScenePointChanged, InitScenePoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshTuTeng, Init);
    }
    /// <summary>
    /// Cached stages for totems 0 and 3; starting at -1 makes the first `Update` redraw the panel.
    /// </summary>
    int CurState_1 = -1;
    int CurState_2 = -1;
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TuTengChange, Init);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ScenePointChanged, InitScenePoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshTuTeng, Init);
        
    }

    public void OnShow()
    {
        if (IsInited)
        {
            Init();
        }
    }
    int nTime1 = -1;
    public override void Update()
    {
        ResetTimeLabel();
        if (CurState_1 != BossData.GetShenShiTuTengStage(0)
            || CurState_2 != BossData.GetShenShiTuTengStage(3))
        {
            CurState_1 = BossData.GetShenShiTuTengStage(0);
            CurState_2 = BossData.GetShenShiTuTengStage(3);
            InitPanel();
            return;
        }
        RefreshTuTengTime();
    }


    /// <summary>
    /// `EndTime` is passed back into `InitLeaveTime`, so this only re-evaluates the current
    /// deadline and never sets a new one.
    /// </summary>
    public void Init()
    {
        int nState = BossData.GetShenShiTuTengStage(0);
        InitPanel();
        InitScenePoint();
        InitLeaveTime(EndTime);
        UIManager.SetLabel(Desc, StrDictionary.GetClientDictionaryString(30150002));
    }

    /// <summary>
    /// A stage value of 0 shows the fixed state text 4704 in place of the countdown label for that
    /// totem. Totem 0 uses `StateLabel`/`CountDownLabel`, and totem 3 uses
    /// `m_StateLabel2`/`CountDownDesc`.
    /// </summary>
    void InitPanel()
    {
        int nState = BossData.GetShenShiTuTengStage(0);
        int TuTengNum = -1;
        int TuTengNum1 = -1;
        string color = null;
        if (nState == 0)
        {
            TuTengNum = 4704;
            color = ColorManager.ItemQualityColor[5];
            CountDownLabel.gameObject.SetActive(false);
            StateLabel.gameObject.SetActive(true);
        }
        else
        {
            CountDownLabel.gameObject.SetActive(true);
            StateLabel.gameObject.SetActive(false);
        }
        if (BossData.GetShenShiTuTengStage(3) == 0)
        {
            TuTengNum1 = 4704;
            color = ColorManager.ItemQualityColor[5];
            m_StateLabel2.gameObject.SetActive(true);
            CountDownDesc.gameObject.SetActive(false);
        }
        else
        {
            m_StateLabel2.gameObject.SetActive(false);
            CountDownDesc.gameObject.SetActive(true);
        }

        UIManager.SetLabel(StateLabel,
                ChatTool.SetTextColor(color, StrDictionary.GetClientDictionaryString(TuTengNum)));
        UIManager.SetLabel(m_StateLabel2,
                ChatTool.SetTextColor(color, StrDictionary.GetClientDictionaryString(TuTengNum1)));

        RefreshTuTengTime();
    }

    /// <summary>
    /// The bar shows what remains of 100. For example, 30 scene points gives "70/100" and a fill of
    /// 0.7, and 120 points clamps to 0.
    /// </summary>
    void InitScenePoint()
    {
        Count = GameManager.gameManager.PlayerDataPool.ScenePoint;
        int tempMax = Mathf.Max(0, 100 - GameManager.gameManager.PlayerDataPool.ScenePoint);
        float tempValue = tempMax / 100.0f;
        UIManager.SetLabel(ValueLabel, tempMax.ToString() + "/100");
        Bar.Set(tempValue, true);
    }

    /// <summary>
    /// Shows the panel only while `EndTime` is ahead of server time. The seconds value is the
    /// difference divided by 1000 with integer division, plus one, and at least 1; for example, a
    /// difference of 2500 gives 3.
    /// </summary>
    public void InitLeaveTime(long lTime)
    {
        EndTime = lTime;
        if (EndTime > ServerTimeHelper.CurServerTime)
        {
            TimePanel.SetActive(true);
            UIManager.SetLabel(TimeLabel, StrDictionary.GetClientDictionaryString(46007, Mathf.Max(1f, (float)((EndTime - ServerTimeHelper.CurServerTime) / 1000 + 1))));
        }
        else
        {
            TimePanel.SetActive(false);
        }
    }

    /// <summary>
    /// Rewrites the labels only when the whole-second value changes, tracked in `nTime1`. Nothing
    /// runs until `EndTime` has been set to a non-negative value.
    /// </summary>
    private void ResetTimeLabel()
    {
        if (EndTime < 0)
        {
            return;
        }
        float time = Mathf.Max(1f, (float)((EndTime - ServerTimeHelper.CurServerTime) / 1000 + 1));
        if (nTime1 != (int)time)
        {
            nTime1 = (int)time;
            UIManager.SetLabel(TimeLabel, StrDictionary.GetClientDictionaryString(46007, time));

            UIManager.SetLabel(CountDownLabel, Utils.GetTimeStrByMilSec((BossData.GetTuTengLeftTime())));
        }
    }

    /// <summary>
    /// Runs only in scene class 610 and when exactly six stage times are listed. Entries 0 and 3
    /// match the totem stage indices used in `InitPanel`.
    /// </summary>
    void RefreshTuTengTime()
    {
        string color = (BossData.TuTengLifeTime <= ServerTimeHelper.CurServerTime) ? ColorManager.ItemQualityColor[5] : ColorManager.ItemQualityColor[1];
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 610)
        {
            if (BossData.ShenShiTuTengTimeList.Count == 6)
            {
                UIManager.SetLabel(CountDownLabel,
                        ChatTool.SetTextColor(ColorManager.ItemQualityColor[1], StrDictionary.GetClientDictionaryString(30150038) +
                                                Utils.GetTimeStrByMilSec((BossData.ShenShiTuTengTimeList[0] - ServerTimeHelper.CurServerTime))));

                UIManager.SetLabel(CountDownDesc,
                        ChatTool.SetTextColor(ColorManager.ItemQualityColor[1], StrDictionary.GetClientDictionaryString(30150038) +
                                                Utils.GetTimeStrByMilSec((BossData.ShenShiTuTengTimeList[3] - ServerTimeHelper.CurServerTime))));
            }
        }
    }
}
