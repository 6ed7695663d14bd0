/*
 * Shows the countdown, date range, description and optional icon for the experience-bonus merge
 * activity, and opens the welfare UI when its button is pressed. Awake first binds the inspector
 * references, then fills the description and date labels, then creates an update timer. Each
 * Update re-runs CountDown against MergeExpAddEndTime from the server config. The countdown text
 * is rebuilt only when the seconds component of the remaining time changes, and nTime1 holds the
 * last value shown.
 */
using System;
using System.Text;
using UnityEngine;
using Shark;


public class MergeExpAddAct : ComponentBase
{
    /// <summary>
    /// Last seconds component written to the time label; starting at -1 means the first CountDown
    /// call before the end time always differs and writes text.
    /// </summary>
    private int nTime1 = -1;
    private UILabel m_TimeLable;
    private UILabel m_DayInfo;
    private UILabel m_Dic;
    private UISprite m_Icon;

    /// <summary>
    /// The list indexes must match the prefab's AttributeList order: labels 0 to 2 are time, day
    /// range and description, sprite 0 is the icon, and button 0 starts the exchange flow.
    /// </summary>
    private void InitInspector()
    {
        var attrs = GetAttrList();
        var labels = attrs.m_lstLabel;
        m_TimeLable = labels[0];
        m_DayInfo = labels[1];
        m_Dic = labels[2];
        m_Icon = attrs.m_lstSprite[0];
        attrs.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickEchange));
    }

    public override void Update()
    {
        CountDown();
    }

    public override void Awake()
    {
        // InitInspector has to run before InitInfo, which writes into m_Dic and m_DayInfo.
        InitInspector();
        InitInfo();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public void CountDown()
    {
        DateTime EndTime = GameManager.gameManager.ServerCfg.MergeExpAddEndTime;
        // CurServerTime is scaled from milliseconds to ticks, so a value of 1000 becomes
        // 10,000,000 ticks, one second after DateTime.MinValue.
        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (serverTime < EndTime)
        {
            TimeSpan time = EndTime - serverTime;
            // Only the seconds component is compared, so repeated calls within the same second
            // skip building the string.
            if (nTime1 != time.Seconds)
            {
                nTime1 = time.Seconds;
                StringBuilder tmpBuilder = MyStrBuilder.Get();
                // Days are written only when non-zero: 1 day 2 h 3 m 4 s gives 1, Day, 2, Hour, 3,
                // Minute, 4, Second with the Utils suffixes, while 5 m 9 s gives 0 hours, 5
                // minutes, 9 seconds, and no field is zero-padded.
                if (time.Days != 0)
                {
                    tmpBuilder.Append(time.Days);
                    tmpBuilder.Append(Utils.Day);
                }
                tmpBuilder.Append(time.Hours);
                tmpBuilder.Append(Utils.Hour);
                tmpBuilder.Append(time.Minutes);
                tmpBuilder.Append(Utils.Minute);
                tmpBuilder.Append(time.Seconds);
                tmpBuilder.Append(Utils.Second);
                string strShow = tmpBuilder.ToString();
                // The builder is pooled and handed back right after ToString, so it must not be
                // touched after Recycle.
                MyStrBuilder.Recycle(tmpBuilder);

                m_TimeLable.text = strShow;
            }
        }
        else
        {
            // Once the end time is reached, the fixed dictionary text is written on every call,
            // because nTime1 is no longer checked here.
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }

    }

    public void InitIcon()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        FB_SYHFestivalDic cfg = FB_SYHFestivalDicProvider.Instance.GetDataById(serverCfg.MergeExpAddActivityId);

        // A missing config row hides the icon; a non-null ActivityIcon shows it, and the effect is
        // attached only when that name is also non-empty and not "Nil".
        if (null == cfg)
        {
            m_Icon.gameObject.SetActive(false);
            return;
        }
        if (null != cfg.ActivityIcon)
        {
            m_Icon.spriteName = cfg.ActivityIcon;
            m_Icon.gameObject.SetActive(true);

        }
        else
        {
            m_Icon.gameObject.SetActive(false);
        }

        if (!string.IsNullOrEmpty(cfg.ActivityIcon) && !cfg.ActivityIcon.Equals("Nil"))
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_JCHD_01", m_Icon.gameObject, (int)(EffectLoadTask.ePriority.Default), "ActivityIconEffect");
        }
    }
    public void OnClickEchange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundDefine.MoRenJieMianDianJi, 1f);
        FB_ActivityBase cfg = FB_ActivityBaseProvider.Instance.GetDataById((int)(ETimeLimitActivity.XianYuTeHui_JingYanLingQu));
        // The welfare UI is shown only when the activity row exists and ActivityLimit passes; the
        // jump event carrying the same activity id fires from the ShowUI callback.
        if (null != cfg && ActivityUtils.ActivityLimit(cfg))
        {
            UIManager.ShowUI((int)EUIINFO.UI_PublicWelfert, delegate (bool bSync, object[] vParam)
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityJump, (int)ETimeLimitActivity.XianYuTeHui_JingYanLingQu);
                return;
            });
        }
    }

    public void InitInfo()
    {

        int dataId = 10102;
        FB_SYHXianYuShengHuiBase SHBase = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(dataId);
        if (null == SHBase)
        {
            return;
        }
        m_Dic.text = StrDictionary.GetClientDictionaryString(SHBase.DicId);

        // The displayed last day is one day before MergeExpAddEndTime, so an end time at 00:00 on
        // day 11 is shown as day 10.
        DateTime EndTime = GameManager.gameManager.ServerCfg.MergeExpAddEndTime.AddDays(-1);
        DateTime StartTime = GameManager.gameManager.ServerCfg.MergeExpAddStartTime;
        m_DayInfo.text = StrDictionary.GetClientDictionaryString(170041, StartTime.Month, StartTime.Day, EndTime.Month, EndTime.Day);
    }
}
