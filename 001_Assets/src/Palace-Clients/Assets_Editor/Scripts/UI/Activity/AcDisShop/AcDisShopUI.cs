/*
 * Fills the limited-time shop grid with one entry for each non-null row of the ancient seal shop
 * table, and shows a countdown to the end time taken from the server config. Awake runs InitVar
 * before InitInspector. InitInspector binds the widgets and calls Init, which builds the list and
 * ends with InitTime. Update drives the countdown only after InitTime has set IsActiveTime. The
 * countdown deadline is kept as a Time.time value, while the label text is recomputed from server
 * time.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

internal class AcDisShopUI : ComponentBase
{
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public UILabel m_Time;
    public GameObject m_Tag;

    private GameObject itemRoot01;

    private bool IsActiveTime = false;
    /// <summary>
    /// Absolute Time.time at which the activity ends: the remaining seconds at InitTime plus the
    /// Time.time of that moment.
    /// </summary>
    private double m_fResidueTime = 0;
    private DateTime m_EndTime;
    /// <summary>
    /// Seconds part of the remaining time last written to the label; -1 forces the next FormatTime
    /// to write.
    /// </summary>
    private int m_lastSecond;
    private float m_SecondUpdate;

    public override void Awake()
    {
        InitVar();
        InitInspector();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    public override void Update()
    {
        if (!IsActiveTime)
            return;

        if (Time.time < m_fResidueTime)
        {
            FormatTime();
            // Within the last 60 seconds this event is fired on every Update call, not just once.
            if (m_fResidueTime - Time.time <= 60)
            {
                // 发送活动结束消息
                CEventManager.Instance.FireEvent(EEventType.Event_LimitActivityTimeOutReset);
            }
        }
        else
        {
            // Past the deadline the label shows a fixed dictionary text, and the countdown stops
            // until InitTime runs again.
            m_Time.text = StrDictionary.GetClientDictionaryString(1667049);
            IsActiveTime = false;
        }
    }

    public void Init()
    {
        NGUITools.HideChildren(m_Grid, itemRoot01);
        List<FB_AncientSealShopItem> allItemList = FB_AncientSealShopItemProvider.Instance.ListData;
        GameObject itemObg = null;
        for (int i = 0; i < allItemList.Count; i++)
        {
            var tabInfo = allItemList[i];
            if (tabInfo == null)
                continue;
            itemObg = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Tag);
            CheckAndAddComp<AcDisShopItem>(itemObg).Init(tabInfo);

            if (!itemObg.activeSelf)
            {
                itemObg.SetActive(true);
            }
        }
        m_Grid.Reposition();
        InitTime();
    }

    private void InitInspector()
    {
        var attrList = GetAttrList().m_lstGameObj;
        m_ScrollView = attrList[0].GetComponent<UIScrollView>();
        m_Grid = attrList[1].GetComponent<UIGrid>();
        m_Time = attrList[2].GetComponent<UILabel>();
        m_Tag = attrList[3];
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        Init();
    }

    private void InitVar()
    {
        IsActiveTime = false;
        m_fResidueTime = 0;
        m_lastSecond = -1;
    }

    private void ResetInspector()
    {
        m_ScrollView = null;
        m_Grid = null;
        m_Time = null;
        m_Tag = null;
        itemRoot01 = null;
    }

    private void ResetVar()
    {
        IsActiveTime = false;
        m_fResidueTime = 0;
        m_lastSecond = -1;
    }


    private void InitTime()
    {
        IsActiveTime = true;

        // CurServerTime is multiplied by 10000 to get DateTime ticks of 100 ns, so it is read as
        // milliseconds since 0001-01-01.
        DateTime dateTimeNow = new DateTime((long)(ServerTimeHelper.CurServerTime * 10000));

        var serConfig = GameManager.gameManager.ServerCfg;
        // The end time is rebuilt from its fields, so it keeps whole seconds only.
        m_EndTime = new DateTime(serConfig.ActivityTreasureHuntEnd.Year, serConfig.ActivityTreasureHuntEnd.Month,
            serConfig.ActivityTreasureHuntEnd.Day, serConfig.ActivityTreasureHuntEnd.Hour,
            serConfig.ActivityTreasureHuntEnd.Minute, serConfig.ActivityTreasureHuntEnd.Second);

        // Example: an end of 20:00:00 and a server time of 19:58:30 give 90 seconds; with
        // Time.time at 500 the deadline becomes 590.
        m_fResidueTime = (m_EndTime - dateTimeNow).TotalSeconds;
        m_fResidueTime += Time.time;

        FormatTime();
    }

    private void FormatTime()
    {
        DateTime dateTimeNow = new DateTime((long)(ServerTimeHelper.CurServerTime * 10000));
        TimeSpan resDateTime = m_EndTime - dateTimeNow;
        // The label changes only when the seconds part differs from the last write, so repeated
        // calls within the same second do nothing.
        if (m_lastSecond != resDateTime.Seconds)
        {
            // Example: 1 day 3 h 20 m left shows days and hours; 2 h 5 m shows hours and minutes;
            // 40 m 10 s shows only 40 minutes; under a minute shows 0 minutes.
            if (resDateTime.Days != 0)
            {
                m_Time.text = resDateTime.Days + Utils.Day + resDateTime.Hours + Utils.Hour;
            }
            else if (resDateTime.Hours != 0)
            {
                m_Time.text = resDateTime.Hours + Utils.Hour + resDateTime.Minutes + Utils.Minute;
            }
            else
            {
                m_Time.text = resDateTime.Minutes + Utils.Minute;
            }
            m_lastSecond = resDateTime.Seconds;
        }
    }
}
