/*
 * Tracks a copy scene's kill counts for two kinds of monster and the countdown before a boss
 * arrives. Event_XuLingXianZhen updates the kill labels. Event_XuLingXianZhenBossEnter stores the
 * boss time and starts a repeating timer that counts whole seconds down in m_Second, and
 * Event_XuLingXianZhenBossLeave stops it. While the countdown object is visible, Update sets the
 * progress bar from the remaining time every frame. m_BossTime holds DateTime ticks, and the
 * server clock is multiplied by 10000 into ticks before comparison.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Shark;
using DataPool;

public class XuLingXianZhenStageUILogic : ComponentBase
{
    GameObject m_Time;
    UILabel m_Second;
    TweenAlpha m_DaoShu;
    UIProgressBar m_TimeBar;
    GameObject m_Effect;
    UILabel m_Normal;
    UILabel m_Special;

    /// <summary>
    /// Boss arrival time in DateTime ticks, or -1 when no boss is pending.
    /// </summary>
    long m_BossTime;
    /// <summary>
    /// Seconds still to show, or -1 when idle.
    /// </summary>
    int m_CountDown;
    int m_TimeId;

    void InitVariables()
    {
        m_BossTime = -1;
        m_CountDown = -1;
        m_TimeId = -1;
    }

    void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> gList = attrList.m_lstGameObj;
        List<UILabel> lList = attrList.m_lstLabel;
        m_Time = gList[0];
        m_Second = gList[1].GetComponent<UILabel>();
        m_DaoShu = gList[2].GetComponent<TweenAlpha>();
        m_TimeBar = gList[3].GetComponent<UIProgressBar>();
        m_Effect = gList[4];

        m_Normal = lList[0];
        m_Special = lList[1];
    }
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        // Awake registers the events and sets the initial labels here, then starts the per-frame
        // update timer.
        OnEnable();
        Start();
    }

    void Start()
    {
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_SyncXuLingXianZhen>(EEventType.Event_XuLingXianZhen, UpdateMountCount);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_XuLingXianZhenBossEnter, UpdateCountDown);
        CEventManager.Instance.RegisterEvent(EEventType.Event_XuLingXianZhenBossLeave, UpdateBossLeave);
        OnShow();
    }

    public override void Update()
    {
        UpdateTime();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_SyncXuLingXianZhen>(EEventType.Event_XuLingXianZhen, UpdateMountCount);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_XuLingXianZhenBossEnter, UpdateCountDown);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_XuLingXianZhenBossLeave, UpdateBossLeave);
    }

    void Dispose()
    { 
    }

    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }

    public void OnShow()
    { 
        SetInitInfo();
    }

    public void OnHide()
    { 
    }

    void SetInitInfo()
    {
        m_Time.SetActive(false);
        UIManager.SetLabel(m_Normal, StrDictionary.GetClientDictionaryString(26002, 0));
        UIManager.SetLabel(m_Special, StrDictionary.GetClientDictionaryString(26003, 0));
        // Any running countdown timer is removed, so reopening starts with zero counts and no
        // countdown.
        CheckAndRemoveTimer(m_TimeId);
    }
    #region 聊天信息更新
    //倒计时
    void UpdateCdTime(System.Object obj)
    {
        // Each tick shows the current value and then decrements it. When 6 is shown, the count
        // becomes 5 and the fade tween starts. After 0 is shown the count is -1, and the next tick
        // removes the timer and hides the countdown.
        if (m_CountDown >= 0)
        {
            m_Second.text = Convert.ToString(m_CountDown);
            --m_CountDown;

            if (m_CountDown == 5)
            {
                m_DaoShu.enabled = true;
                m_DaoShu.PlayForward();
            }
        }
        else
        {
            RemoveTimer(m_TimeId);
            m_DaoShu.enabled = false;
            m_Time.SetActive(false);
        }
    }

    void UpdateTime()
    {
        if (!m_Time.activeSelf)
        {
            return;
        }

        // The remaining ticks divided by 1.5e8 (15 seconds of ticks) give the bar value, so it
        // reads 1 at 15 seconds left and 0 at arrival. After arrival the bar keeps its last value.
        if (m_BossTime - ServerTimeHelper.CurServerTime * 10000 >= 0)
        {
            DateTime CountDown = new DateTime(m_BossTime - ServerTimeHelper.CurServerTime * 10000);
            UpdateExp(CountDown.Ticks / 1.5e8f);
        }
    }

    void UpdateExp(float OldExp)
    {
        m_TimeBar.value = OldExp;
    }

    void UpdateMountCount(GC_SyncXuLingXianZhen vMsg)
    {
        // Each count updates only when its field is present, so a partial sync leaves the other
        // label unchanged.
        if (vMsg.KillLittleMonsterSpecified)
        {
            UIManager.SetLabel(m_Normal, StrDictionary.GetClientDictionaryString(26002, vMsg.KillLittleMonster));
        }
        if (vMsg.KillMiddleMonsterSpecified)
        {
            UIManager.SetLabel(m_Special, StrDictionary.GetClientDictionaryString(26003, vMsg.KillMiddleMonster));
        }
    }

    void UpdateCountDown(long vTime)
    {
        m_BossTime = vTime;
        DateTime BossTime = new DateTime(vTime);
        DateTime Now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        TimeSpan span = BossTime - Now;
        // A boss 30.7 seconds away truncates to 30. Zero or less leaves the countdown hidden,
        // although m_BossTime is still stored.
        m_CountDown = (int)(span.TotalSeconds);
        if (m_CountDown <= 0)
        {
            return;
        }
        m_DaoShu.enabled = false;
        m_DaoShu.ResetToBeginning();
        m_Second.text = Convert.ToString(m_CountDown);
        m_Time.SetActive(true);
        // Removing the previous timer first stops two timers from decrementing the same count when
        // the boss event repeats.
        CheckAndRemoveTimer(m_TimeId); 
        m_TimeId = CreateAndAddTimer(0, 0.98f, -1, false, UpdateCdTime);
    }

    void UpdateBossLeave()
    {
        RemoveTimer(m_TimeId);
        m_DaoShu.enabled = false;
        m_Time.SetActive(false);
        // With the countdown hidden, UpdateTime returns early, so the bar stops changing.
        m_BossTime = -1;
    }
    #endregion
}
