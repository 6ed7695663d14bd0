/*
 * Shows the red-packet activity panel. Awake binds the labels, background texture and title
 * effect, fills in the date range and next-round time from server config and player data, and
 * starts a countdown to the activity end. Update refreshes the countdown until the end passes,
 * then shows the ended text and switches to the end-state layout. The next-round label is
 * refreshed from player data or through Event_SetAcRedBagNextStartTime. Hiding the panel
 * recomputes the activity red point and broadcasts it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;

public class AcRedBagPanel : ComponentBase
{
    private GameObject m_LabTimeSTitle;
    private GameObject m_LabTimeSClose;
    private UITexture m_TexAcRedBag;
    private UILabel m_LabTime2;
    private UILabel m_LabLabTimeDur;
    private UILabel m_LabTimeStart;

    private bool IsActiveTime;
    private double m_fResidueTime;//持续时间剩余
    private DateTime m_EndTime;
    private int m_lastSecond;
    private float m_SecondUpdate = 0;

    private string m_EffectName;
    private string m_EffectGroupName;

    /// <summary>
    /// InitVar must run before InitInspector, because InitInspector creates the title effect from
    /// the name and group that InitVar sets. InitInspector must run before Init, which writes to
    /// the labels it fetches.
    /// </summary>
    public override void Awake()
    {
        InitVar();
        InitInspector();
        OnEnable();
        Init();
        //每秒
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    /// <summary>
    /// Registering here pairs with the unregister in OnDisable, so the next-round handler only runs
    /// while the panel is enabled.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetAcRedBagNextStartTime, SetNextStartTime);
        GameManager.gameManager.PlayerDataPool.AcRedBagData.SetSeePanel(true);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetAcRedBagNextStartTime, SetNextStartTime);
        //如果有查看界面活动开始消息，先打开界面看完活动开始消息，再打开的时候才能再次点亮红点
        bool isshow = GameManager.gameManager.UpAndRedPointManager.CheckAcRedBag(); //只要onDisable就更新活动红点状态
        CEventManager.Instance.FireEvent(EEventType.Event_CloseActivityMenuRedPoint, GameManager.gameManager.ServerCfg.AcRedBagId, isshow);
    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    /// <summary>
    /// m_fResidueTime holds the Time.time value at which the activity ends, so Time.time below it
    /// means the activity is still running. In the last 60 seconds the timeout-reset event fires on
    /// every pass.
    /// </summary>
    public override void Update()
    {
        if (!IsActiveTime)
        {
            return;
        }
        if (Time.time < m_fResidueTime)
        {
            FormatTime();
            if ((m_fResidueTime - Time.time) <= 60)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_LimitActivityTimeOutReset);
                return;
            }
        }
        else
        {
            // Passing -1 switches the labels to the ended layout, and clearing IsActiveTime stops
            // all further work in Update.
            m_LabTime2.text = StrDictionary.GetClientDictionaryString(1667049);//已经结束
            SetNextStartTime(-1);
            IsActiveTime = false;
        }
    }

    public void Init()
    {
        //服务器配置
        ServerConfig config = GameManager.gameManager.ServerCfg;
        DateTime start = config.AcRedBagStart;
        DateTime end = config.AcRedBagEnd;
        // The date label shows the day before AcRedBagEnd as the last day, so a start of March 1
        // and an end of March 8 display as 3/1 to 3/7. The countdown in InitTime still uses the
        // unshifted end.
        end = end.AddDays(-1);

        Shark.FB_TianCiHongFuBase data = GameManager.gameManager.PlayerDataPool.AcRedBagData.GetFB_TianCiHongFuBase();//奖池及描述更新 此时加载到的是活动开始前的数据

        m_LabLabTimeDur.text = StrDictionary.GetClientDictionaryString(30004001, start.Month, start.Day, end.Month, end.Day);
        if (data != null)
           GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/AcRedBag/" + data.BeiJing, m_TexAcRedBag, null));

        //红包下次发放时间
        SetNextStartTime();
        //其他文字
        InitTime();
    }
    /// <summary>
    /// 初始化控件
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> gameObjectList = attrList.m_lstGameObj;
        m_LabTimeSTitle = gameObjectList[0];
        m_LabTimeSClose = gameObjectList[1];

        m_TexAcRedBag = attrList.m_lstTexture[0];
        m_LabTime2 = attrList.m_lstLabel[0];
        m_LabLabTimeDur = attrList.m_lstLabel[1];
        m_LabTimeStart = attrList.m_lstLabel[2];

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));

        EffectManager.Instance.CreateEffect(m_EffectName, m_TexAcRedBag.gameObject, 0, m_EffectGroupName, -1, null);
    }

    /// <summary>
    /// 初始化变量
    /// </summary>
    private void InitVar()
    {
        IsActiveTime = false;
        m_fResidueTime = 0;
        m_lastSecond = -1;

        m_EffectName = "WSUIeffect/WS_UI_xshongbaoyu_01";
        m_EffectGroupName = "EffectAcRedTitle";
    }

    /// <summary>
    /// 重置控件
    /// </summary>
    private void ResetInspector()
    {
        m_LabTimeSTitle = null;
        m_LabTimeSClose = null;

        m_TexAcRedBag = null;
        m_LabTime2 = null;
        m_LabLabTimeDur = null;
        m_LabTimeStart = null;

        EffectManager.Instance.RemoveByGroupName(m_EffectGroupName);
    }

    /// <summary>
    /// 重置变量
    /// </summary>
    private void ResetVar()
    {
        IsActiveTime = false;
        m_fResidueTime = 0;
        m_lastSecond = -1;
        m_EffectName = "";
        m_EffectGroupName = "";
    }

    private void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        UIManager.CloseUI(UIInfo.AcRedBagPanel);
    }

    /// <summary>
    /// 初始化活动时间
    /// </summary>
    private void InitTime()
    {
        IsActiveTime = true;
        // Multiplying by 10000 turns the server's millisecond count into DateTime ticks of 100 ns
        // each.
        DateTime GetNowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);//获取现在服务器的时间
        m_EndTime = GameManager.gameManager.ServerCfg.AcRedBagEnd;//获取活动的最终时间
        double redTime = (m_EndTime - GetNowTime).TotalSeconds;
        // The remaining seconds become a Time.time deadline, so Update compares against the local
        // clock. For example, 3600 s left at Time.time 50 gives 3650.
        m_fResidueTime = redTime + Time.time;

        FormatTime();
    }

    /// <summary>
    /// 格式化时间
    /// </summary>
    private void FormatTime()
    {
        DateTime GetNowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);//获取现在服务器的时间
        TimeSpan time = m_EndTime - GetNowTime;
        // The label is rebuilt only when the seconds component changes. 1 day 5 h left shows days
        // and hours, 3 h 20 m shows hours and minutes, and under an hour shows minutes only, so 45
        // s left shows 0 minutes.
        if (m_lastSecond != time.Seconds)//判断是否相等，不相等就输出活动时间
        {
            if (time.Days != 0)
            {
                m_LabTime2.text = time.Days + Utils.Day + time.Hours + Utils.Hour;
            }
            else if (time.Hours != 0)
            {
                m_LabTime2.text = time.Hours + Utils.Hour + time.Minutes + Utils.Minute;
            }
            else
            {
                m_LabTime2.text = time.Minutes + Utils.Minute;
            }
            m_lastSecond = time.Seconds;
        }
    }

    /// <summary>
    /// 设置下一场发奖时间
    /// </summary>
    private void SetNextStartTime()
    {
        int mNextSTime = GameManager.gameManager.PlayerDataPool.AcRedBagData.NextStartTime;
        SetNextStartTime(mNextSTime);
    }

    /// <summary>
    /// The value packs hour and minute as hhmm, so 2030 shows as 20 and 30, and 905 as 09 and 05. A
    /// value of -1 means there is no further round.
    /// </summary>
    private void SetNextStartTime(int mNextSTime)
    {
        if (mNextSTime != -1)
        {
            m_LabTimeStart.text = StrDictionary.GetClientDictionaryString(30004003, (mNextSTime/100).ToString("D2"), (mNextSTime % 100).ToString("D2"));

            //下一场处理
            SetNextStartTimeState(false);
        }
        else
        {
            //活动结束处理
            SetNextStartTimeState(true);
        }
    }

    private void SetNextStartTimeState(bool isEnd)
    {
        // The title and closed objects always end in opposite states: isEnd hides the title and
        // shows the closed object. activeSelf is checked so SetActive is only called when the
        // state changes.
        if (m_LabTimeSTitle != null && m_LabTimeSTitle.activeSelf == isEnd)
        {
            m_LabTimeSTitle.SetActive(!isEnd);
        }
        if (m_LabTimeSClose != null && m_LabTimeSClose.activeSelf != isEnd)
        {
            m_LabTimeSClose.SetActive(isEnd);
        }
    }
}
