/*
 * Drives the second-level password screen by choosing one of three layouts from mission flag 75,
 * mission flag 74 and the player's force-cancel time compared with server time, and by opening or
 * closing five sub-panels. Each button stores its action in m_CurOpenType before starting a pop
 * animation, and the animation callbacks switch on that field to decide which sub-panel root to
 * show or hide. While a force-cancel countdown is running, Update rewrites the remaining-time
 * label each time the minute changes, and it rebuilds the layout once when the countdown ends.
 * While enabled, the Event_UpdateLevel2PwdPanel event rebuilds the layout and closes whichever
 * sub-panel is current.
 */
using System;
using UnityEngine;
using Shark;
using UnityEngine.UI;

public class Level2PwdMainPanel : ComponentBase
{
    #region 成员变量

    private GameObject m_Stage_1;

    private GameObject m_Stage_2;

    private GameObject m_BtnInfo_1;

    private GameObject m_BtnInfo_2;

    private GameObject m_BtnInfo_3;

    private UILabel m_TimeLabel;

    private UILabel m_ButtonLabel;

    private Level2PwdSetUpPanel m_Level2PwdSetUpPanel;

    private Level2PwdUnLock m_Level2PwdUnLockPanel;

    private Level2PwdChangePwdPanel m_Level2PwdChangePwdPanel;

    private Level2PwdClearPwd m_Level2PwdClearPwdPanel;

    private Level2PwdForceLock2Panel m_Level2PwdForceLock_2Panel;

    /// <summary>
    /// Number of list labels the stage 1 layout fills; InitPanel reads them with GetChild, so the
    /// stage 1 LabelList needs at least this many children or the lookup throws.
    /// </summary>
    private readonly int Stage1LabelMax = 5;

    /// <summary>
    /// Number of list labels the stage 2 layout fills; the stage 2 LabelList needs at least this
    /// many children.
    /// </summary>
    private readonly int Stage2LabelMax = 4;

    /// <summary>
    /// Minutes component of the last countdown written to the label; the starting value of -1 makes
    /// the first countdown frame always write it.
    /// </summary>
    private int nTime1 = -1;

    /// <summary>
    /// True while Update is showing an active countdown, so that InitPanel runs exactly once after
    /// the countdown ends.
    /// </summary>
    private bool bMark = false;

    /// <summary>
    /// Action chosen by the last button press; the pop and close callbacks switch on it, so it must
    /// be set before an animation starts.
    /// </summary>
    private Level2PwdType m_CurOpenType;

    /// <summary>
    /// Holds the window CloseCurOpenPanel is about to close; it is null when the current type has
    /// no window.
    /// </summary>
    private GameObject m_CurOpenWindow;
    
    #endregion
    
    #region 系统函数

    public override void Awake()
    {
        // Fields must be bound first, because InitPanel and SetAllFalse dereference the objects
        // filled in here.
        this.SetAttributes();
        this.InitPanel();
        this.bMark = false;

        // Called explicitly so that the sub-panels start hidden and the refresh event is
        // registered.
        this.OnEnable();

        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        // Countdown state: flag 75 is set and the force-cancel time is still in the future, which
        // is the same condition that makes InitPanel pick the stage 2 layout.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MISSION_FLAG_75)
            && GameManager.gameManager.PlayerDataPool.Level2PwdForceCancelTime > ServerTimeHelper.CurServerTime)
        {
            // Multiplying by 10000 turns each value into DateTime ticks of 100 ns, so both times
            // are read as milliseconds; only their difference is used.
            var endDateTime = new DateTime(GameManager.gameManager.PlayerDataPool.Level2PwdForceCancelTime * 10000);
            var curDateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            bMark = true;
            var sapnDateTime = endDateTime - curDateTime;
            // Minutes is the minutes component (0–59), not the total, so the label is rewritten
            // whenever that component changes, roughly once a minute.
            if (nTime1 != sapnDateTime.Minutes)
            {
                nTime1 = sapnDateTime.Minutes;
                // Values are rounded up: with 2 h 10 min left, TotalHours is 2.17 and is shown as
                // 3 with string 1669420; with 45 min 30 s left, TotalMinutes is 45.5 and is shown
                // as 46 with string 1669421.
                if (sapnDateTime.TotalHours >= 1)
                    m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1669420, System.Math.Ceiling(sapnDateTime.TotalHours));
                else
                    m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1669421, System.Math.Ceiling(sapnDateTime.TotalMinutes));
            }
        }
        else if (bMark)
        {
            // The countdown has ended or the flag was cleared, so the panel rebuilds once to leave
            // the stage 2 layout.
            bMark = false;
            InitPanel();
        }
    }

    /// <summary>
    /// Hides the root object of all five sub-panels.
    /// </summary>
    void SetAllFalse()
    {
        m_Level2PwdSetUpPanel.SetRootObjActive(false);
        m_Level2PwdUnLockPanel.SetRootObjActive(false);
        m_Level2PwdChangePwdPanel.SetRootObjActive(false);
        m_Level2PwdClearPwdPanel.SetRootObjActive(false);
        m_Level2PwdForceLock_2Panel.SetRootObjActive(false);
    }
    public override void OnEnable()
    {
        SetAllFalse();
        // Paired with the unregister in OnDisable; OnDestroy also calls OnDisable, so the handler
        // is removed on destroy as well.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLevel2PwdPanel, InitAllPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLevel2PwdPanel, InitAllPanel);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    #endregion
    #region 内部方法

    /// <summary>
    /// Binds fields and button handlers by position in the attribute list (game objects 0–11,
    /// buttons 0–5), so reordering those lists on the object changes what each slot is bound to.
    /// </summary>
    void SetAttributes()
    {
        var attr = GetAttrList();

        m_Stage_1 = attr.m_lstGameObj[0];
        m_Stage_2 = attr.m_lstGameObj[1];
        m_BtnInfo_1 = attr.m_lstGameObj[2];
        m_BtnInfo_2 = attr.m_lstGameObj[3];
        m_BtnInfo_3 = attr.m_lstGameObj[4];
        m_TimeLabel = attr.m_lstGameObj[5].GetComponent<UILabel>();
        m_ButtonLabel = attr.m_lstGameObj[6].GetComponent<UILabel>();
        m_Level2PwdSetUpPanel = this.CheckAndAddComp<Level2PwdSetUpPanel>(attr.m_lstGameObj[7]);
        m_Level2PwdUnLockPanel = this.CheckAndAddComp<Level2PwdUnLock>(attr.m_lstGameObj[8]);
        m_Level2PwdChangePwdPanel = this.CheckAndAddComp<Level2PwdChangePwdPanel>(attr.m_lstGameObj[9]);
        m_Level2PwdClearPwdPanel = this.CheckAndAddComp<Level2PwdClearPwd>(attr.m_lstGameObj[10]);
        m_Level2PwdForceLock_2Panel = this.CheckAndAddComp<Level2PwdForceLock2Panel>(attr.m_lstGameObj[11]);

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickCancelForceUnLock));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickSetPwd));
        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickUnLock));
        attr.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickForceUnLock));
        attr.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickChangePwd));
        attr.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickClearPwd));
    }

    /// <summary>
    /// Handler for Event_UpdateLevel2PwdPanel: it rebuilds the layout first and then closes the
    /// sub-panel recorded in m_CurOpenType.
    /// </summary>
    void InitAllPanel()
    {
        InitPanel();
        CloseCurOpenPanel();

    }

    void CloseCurOpenPanel ()
    {
        // LPT_FORCE_LEVEL_2_PWD and LPT_CANCEL_LEVEL_2_FORCE_PWD open no panel, so they fall
        // through to default and nothing is closed.
        switch (m_CurOpenType)
        {
            case Level2PwdType.LPT_SET_LEVEL_2_PWD:
                {
                    m_CurOpenWindow = m_Level2PwdSetUpPanel.gameObject;
                }
                break;
            case Level2PwdType.LPT_CHECK_LEVEL_2_PWD:
                {
                    m_CurOpenWindow = m_Level2PwdUnLockPanel.gameObject;
                }
                break;
            case Level2PwdType.LPT_CHANGE_LEVEL_2_PWD:
                {
                    m_CurOpenWindow = m_Level2PwdChangePwdPanel.gameObject;
                }
                break;
            case Level2PwdType.LPT_CLEAR_LEVEL_2_PWD:
                {
                    m_CurOpenWindow = m_Level2PwdClearPwdPanel.gameObject;
                }
                break;
            case Level2PwdType.LPT_CHECK_LEVEL_2_FORCE_PWD:
                {
                    m_CurOpenWindow = m_Level2PwdForceLock_2Panel.gameObject;
                }
                break;
            default:
                {
                    m_CurOpenWindow = null;
                }
                break;
        }
        if (m_CurOpenWindow != null)
        {
            // FinishCallBack hides the matching root once the close animation completes.
            UIAnimationUtil.CommonCloseUI(m_CurOpenWindow, null, null, true, FinishCallBack);
        }
            
    }

    /// <summary>
    /// Reads m_CurOpenType when the animation finishes, not when it started, so the root it hides
    /// belongs to the type current at that moment.
    /// </summary>
    void FinishCallBack()
    {
        switch (m_CurOpenType)
        {
            case Level2PwdType.LPT_SET_LEVEL_2_PWD:
                {
                    m_Level2PwdSetUpPanel.SetRootObjActive(false);
                }
                break;
            case Level2PwdType.LPT_CHECK_LEVEL_2_PWD:
                {
                    m_Level2PwdUnLockPanel.SetRootObjActive(false);
                }
                break;
            case Level2PwdType.LPT_CHANGE_LEVEL_2_PWD:
                {
                    m_Level2PwdChangePwdPanel.SetRootObjActive(false);
                }
                break;
            case Level2PwdType.LPT_CLEAR_LEVEL_2_PWD:
                {
                    m_Level2PwdClearPwdPanel.SetRootObjActive(false);
                }
                break;
            case Level2PwdType.LPT_CHECK_LEVEL_2_FORCE_PWD:
                {
                    m_Level2PwdForceLock_2Panel.SetRootObjActive(false);
                }
                break;
        }
    }
    /// <summary>
    /// 初始化面板
    /// </summary>
    public void InitPanel()
    {
        var missionManager = GameManager.gameManager.MissionManager.Missions;
        Transform m_Stage1 = m_Stage_1.transform;
        Transform m_Stage2 = m_Stage_2.transform;
        Transform Stage1_Label = m_Stage1.Find("LabelList");
        Transform Stage2_Label = m_Stage2.Find("LabelList");
        // Three layouts: flag 75 not set; flag 75 set with no pending force-cancel time; or flag
        // 75 set with the force-cancel time still ahead, which shows stage 2 and the countdown
        // that Update maintains.
        if (!missionManager.GetMissionFlagById(EMissionFlagId.MISSION_FLAG_75))
        {
            m_Stage_1.SetActive(true);
            m_Stage_2.SetActive(false);
            m_BtnInfo_1.SetActive(false);
            m_BtnInfo_2.SetActive(true);
            m_BtnInfo_3.SetActive(false);
            m_Stage1.Find("LabelTop/Label1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669320);
            m_Stage1.Find("LabelTop/Label2").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669321);
            for (int i = 0; i < Stage1LabelMax; i++)
            {
                // List labels use ids 1669411 to 1669415, and each one is shown only if the
                // provider has an entry for that id.
                var dataStr = FB_StrDictionaryProvider.Instance.GetDataById(1669411 + i);
                Transform label = Stage1_Label.GetChild(i);
                if (dataStr != null)
                {
                    label.GetComponent<UILabel>().text = dataStr.StrDictionary;
                    label.gameObject.SetActive(true);
                }
                else
                {
                    label.gameObject.SetActive(false);
                }
                
                // The text is then set again from GetClientDictionaryString for the same id,
                // whether or not the provider entry existed.
                label.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669411 + i);
            }
            // Counting down from the last child, any children past Stage1LabelMax are hidden.
            for (int i = Stage1_Label.childCount - 1; i >= Stage1LabelMax; i--)
            {

                Stage1_Label.GetChild(i).gameObject.SetActive(false);
            }
            
        }
        else if (GameManager.gameManager.PlayerDataPool.Level2PwdForceCancelTime <= ServerTimeHelper.CurServerTime)
        {
            m_Stage_1.SetActive(true);
            m_Stage_2.SetActive(false);
            m_BtnInfo_1.SetActive(true);
            m_BtnInfo_2.SetActive(false);
            m_BtnInfo_3.SetActive(false);
            // Same stage 1 lists as the first layout, but with top string 1669319 and the first
            // button group.
            m_Stage1.Find("LabelTop/Label1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669319);
            m_Stage1.Find("LabelTop/Label2").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669321);

            for (int i = 0; i < Stage1LabelMax; i++)
            {
                var dataStr = FB_StrDictionaryProvider.Instance.GetDataById(1669411 + i);
                Transform label = Stage1_Label.GetChild(i);
                if (dataStr != null)
                {
                    label.GetComponent<UILabel>().text = dataStr.StrDictionary;
                    label.gameObject.SetActive(true);
                }
                else
                {
                    label.gameObject.SetActive(false);
                }
            }
            for (int i = Stage1_Label.childCount - 1; i >= Stage1LabelMax; i--)
            {
                Stage1_Label.GetChild(i).gameObject.SetActive(false);
            }

            // The button caption depends on flag 74, the same flag OnClickUnLock checks when
            // choosing between the check panel and a direct force request.
            if (missionManager.GetMissionFlagById(EMissionFlagId.MISSION_FLAG_74))
                m_ButtonLabel.text = StrDictionary.GetClientDictionaryString(1669341);
            else
                m_ButtonLabel.text = StrDictionary.GetClientDictionaryString(1669342);
        }
        else
        {
            m_Stage_1.SetActive(false);
            m_Stage_2.SetActive(true);
            m_BtnInfo_1.SetActive(false);
            m_BtnInfo_2.SetActive(false);
            m_BtnInfo_3.SetActive(true);
            
            m_Stage2.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669322);
            for (int i = 0; i < Stage2LabelMax; i++)
            {
                // Stage 2 uses ids 1669416 to 1669419, which follow on directly from the stage 1
                // range.
                var dataStr = FB_StrDictionaryProvider.Instance.GetDataById(1669416 + i);
                Transform label = Stage2_Label.GetChild(i);
                if (dataStr != null)
                {
                    label.GetComponent<UILabel>().text = dataStr.StrDictionary;
                    label.gameObject.SetActive(true);
                }
                else
                {
                    label.gameObject.SetActive(false);
                }
            }
            for (int i = Stage2_Label.childCount - 1; i >= Stage2LabelMax; i--)
            {
                Stage2_Label.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Both tables are repositioned, including the one for the hidden stage, because label
        // visibility may have changed.
        Stage1_Label.GetComponent<UITable>().Reposition();
        Stage2_Label.GetComponent<UITable>().Reposition();

    }
    /// <summary>
    /// 修改二级密码界面
    /// </summary>
    public void OnClickChangePwd()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Set before the animation starts so that PopUiAnimationCallBack activates this panel's
        // root when the pop finishes.
        m_CurOpenType = Level2PwdType.LPT_CHANGE_LEVEL_2_PWD;
        UIAnimationUtil.AddPopUIAnimation(2, m_Level2PwdChangePwdPanel.gameObject, true,PopUiAnimationCallBack);
    }

    public void OnClickClearPwd()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        m_CurOpenType = Level2PwdType.LPT_CLEAR_LEVEL_2_PWD;

        UIAnimationUtil.AddPopUIAnimation(2, m_Level2PwdClearPwdPanel.gameObject, true, PopUiAnimationCallBack);
    }

    public void OnClickSetPwd()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        m_CurOpenType = Level2PwdType.LPT_SET_LEVEL_2_PWD;
        UIAnimationUtil.AddPopUIAnimation(2, m_Level2PwdSetUpPanel.gameObject, true, PopUiAnimationCallBack);
    }
    public void OnClickUnLock()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // With flag 74 the check panel opens; without it, a force request goes straight to the
        // server with an empty first parameter and no panel opens.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MISSION_FLAG_74))
        {
            m_CurOpenType = Level2PwdType.LPT_CHECK_LEVEL_2_PWD;
            UIAnimationUtil.AddPopUIAnimation(2, m_Level2PwdUnLockPanel.gameObject, true, PopUiAnimationCallBack);
        }
        else
        {
            m_CurOpenType = Level2PwdType.LPT_FORCE_LEVEL_2_PWD;
            CG_SetLevel2Pwd_Ask msg = new CG_SetLevel2Pwd_Ask();
            msg.Level2PwdType = (int)Level2PwdType.LPT_FORCE_LEVEL_2_PWD;
            msg.strParam_1 = "";
            NetworkSystem.Instance.SendMessage(msg);
        }   
    }
    
    public void OnClickForceUnLock()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        m_CurOpenType = Level2PwdType.LPT_CHECK_LEVEL_2_FORCE_PWD;
        UIAnimationUtil.AddPopUIAnimation(2, m_Level2PwdForceLock_2Panel.gameObject, true, PopUiAnimationCallBack);
    }

    /// <summary>
    /// Runs after a pop animation and activates the root of the sub-panel that matches
    /// m_CurOpenType; types without a case open nothing.
    /// </summary>
    void PopUiAnimationCallBack()
    {
        switch (m_CurOpenType)
        {
            case Level2PwdType.LPT_SET_LEVEL_2_PWD:
                {
                    m_Level2PwdSetUpPanel.SetRootObjActive(true);
                }
                break;
            case Level2PwdType.LPT_CHECK_LEVEL_2_PWD:
                {
                    m_Level2PwdUnLockPanel.SetRootObjActive(true);
                }
                break;
            case Level2PwdType.LPT_CHANGE_LEVEL_2_PWD:
                {
                    m_Level2PwdChangePwdPanel.SetRootObjActive(true);
                }
                break;
            case Level2PwdType.LPT_CLEAR_LEVEL_2_PWD:
                {
                    m_Level2PwdClearPwdPanel.SetRootObjActive(true);
                }
                break;
            case Level2PwdType.LPT_CHECK_LEVEL_2_FORCE_PWD:
                {
                    m_Level2PwdForceLock_2Panel.SetRootObjActive(true);
                }
                break;
        }
    }
    /// <summary>
    /// 取消二级密码锁定设置
    /// </summary>
    public void OnClickCancelForceUnLock()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // This type has no case in the open or close switches, so a later InitAllPanel closes no
        // panel.
        m_CurOpenType = Level2PwdType.LPT_CANCEL_LEVEL_2_FORCE_PWD;

        CG_SetLevel2Pwd_Ask msg = new CG_SetLevel2Pwd_Ask();
        // Only the type is sent; the string parameters are left unset.
        msg.Level2PwdType = (int)Level2PwdType.LPT_CANCEL_LEVEL_2_FORCE_PWD;
        NetworkSystem.Instance.SendMessage(msg);
    }
    #endregion
}
