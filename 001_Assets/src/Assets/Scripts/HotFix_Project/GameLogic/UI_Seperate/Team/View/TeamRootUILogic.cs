/*
 * Drives the team window, which has three tabs: team platform, my team and applicant list. Each
 * tab's panel is lazily initialised the first time it is shown. Awake gathers the components,
 * registers event listeners, picks the starting tab and creates a per-frame timer that feeds
 * Update. Tab switching and the applicant red point are driven by events. IsShowTeamTips remembers
 * whether the red point on tab 2 is raised, so it is raised and cleared once per change. The
 * static callbacks run after the window opens and reach the live instance only by firing events.
 */
using UnityEngine;
using System;
using Shark;
public class TeamRootUILogic : ComponentBase
{
    /// <summary>
    /// Values match the tab indices given to the tab control. Index 2, the applicant list, is also
    /// the tab that gets the red point.
    /// </summary>
    private enum TeamTabType
    {
        TeamPlatformBtn_Typ = 0,
        MyTeamFB_Type = 1,
        ApplyListFB_Type = 2,
    }

    private UICommonRightDiamondTabs m_tabsControl;

    private TeamPlatformUILogic TeamPlatform;
    private MyTeamUILogic MyTeam;
    private TeamApplicantUILogic ApplyList;

    GameObject NoTeam;               //没有队伍

    /// <summary>
    /// True while the applicant red point is raised. It keeps ShowTeamTips and UpdateTeamTips from
    /// firing the same state twice.
    /// </summary>
    private bool IsShowTeamTips = false;
    private TeamManager TeamManager { get { return GameManager.gameManager.TeamManager; } }
    /// <summary>
    /// Order matters: components exist before listeners are registered, and both exist before Start
    /// selects a tab. Any open robot-member popup is closed when this window opens.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
        if (UIManager.GetUIByUIInfo(UIInfo.TeamRobotMemberUI) != null)
        {
            UIManager.CloseUI(UIInfo.TeamRobotMemberUI);
        }
    }

    /// <summary>
    /// AttributeList slots: 0 is the tab strip, 1 to 3 are the three panels, 4 is the title bar and
    /// 5 is the no-team object.
    /// </summary>
    void InitAttr()
    {
        var attrs = this.gameObject.GetComponent<AttributeList>();
        m_tabsControl = this.CheckAndAddComp<UICommonRightDiamondTabs>(attrs.m_lstGameObj[0], true);
        TeamPlatform = this.CheckAndAddComp<TeamPlatformUILogic>(attrs.m_lstGameObj[1], false);
        MyTeam = this.CheckAndAddComp<MyTeamUILogic>(attrs.m_lstGameObj[2], false);
        ApplyList = this.CheckAndAddComp<TeamApplicantUILogic>(attrs.m_lstGameObj[3], false);

        UICommonTitle uiCommonTitle = this.CheckAndAddComp<UICommonTitle>(attrs.m_lstGameObj[4], true);
        uiCommonTitle.Init(UIInfo.TeamRootUILogic, true, false, MONEYTYPE.MONEYTYPE_Crystal, MONEYTYPE.MONEYTYPE_Diamond, MONEYTYPE.MONEYTYPE_Gold, Shark.MONEYTYPE.MONEYTYPE_NONE);
        m_tabsControl.InitTabs(uiCommonTitle, false);
        NoTeam = attrs.m_lstGameObj[5];
    }

    /// <summary>
    /// Every panel and its root is hidden before the chosen one is shown, so only one panel is
    /// visible. A panel not yet initialised runs ProcessInit; otherwise only its root is
    /// re-enabled.
    /// </summary>
    void SwitchBtn(int index)
    {
        //切换标签按钮
        CloseAllPanel();
        NoTeam.SetActive(false);
        TeamTabType curlayer = (TeamTabType)index;
        m_tabsControl.SwitchTab((int)curlayer);
        switch (curlayer)
        {
            // The default branch covers the platform tab (0) and any index outside the enum.
            default:
                {
                    TeamPlatform.gameObject.SetActive(true);
                    if (TeamPlatform.IsInited)
                    {
                        TeamPlatform.SetRootObjActive(true);
                    }
                    else
                    {
                        TeamPlatform.ProcessInit();
                    }
                }
                break;
            case TeamTabType.MyTeamFB_Type:
                {
                    MyTeam.gameObject.SetActive(true);
                    if (MyTeam.IsInited)
                    {
                        MyTeam.SetRootObjActive(true);
                    }
                    else
                    {
                        MyTeam.ProcessInit();
                    }
                }
                break;
            case TeamTabType.ApplyListFB_Type:
                {
                    ApplyList.gameObject.SetActive(true);
                    if (ApplyList.IsInited)
                    {
                        ApplyList.SetRootObjActive(true);
                    }
                    else
                    {
                        ApplyList.ProcessInit();
                    }
                }
                break;
        }
    }

    private void Start()
    {
        // A player with TeamId 12 starts on my team, and one with TeamId 0 starts on the platform.
        // A positive cached UI info forces my team either way.
        TeamTabType curTabType = this.TeamManager.TeamId > 0 ? TeamTabType.MyTeamFB_Type : TeamTabType.TeamPlatformBtn_Typ;
        if(UIManager.GetCacheUIInfo() > 0)
        {
            curTabType = TeamTabType.MyTeamFB_Type;
        }
        SwitchBtn((int)curTabType);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTeamUI, OnJoinTeam);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddApplicant, ShowTeamTips);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JointTeam, ShowTeamTips);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowTeamPlayformUI, ShowTeamPlatform);
        // Clicks on the diamond tabs arrive here as an index and go to SwitchBtn.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchBtn);

        // Raises the red point at once if applicants are already waiting when the window opens.
        ShowTeamTips();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTeamUI, OnJoinTeam);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddApplicant, ShowTeamTips);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JointTeam, ShowTeamTips);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowTeamPlayformUI, ShowTeamPlatform);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchBtn);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public override void Update()
    {
        UpdateTeamTips();
    }

    /// <summary>
    /// Checked every frame while the point is raised, and cleared once LstNewApplicant becomes
    /// empty.
    /// </summary>
    void UpdateTeamTips()
    {
        if(this.TeamManager == null)
        {
            return;
        }

        if(IsShowTeamTips == false)
        {
            return;
        }

        if(this.TeamManager.LstNewApplicant.Count <= 0 && IsShowTeamTips == true)
        {
            IsShowTeamTips = false;
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondTabRedPoint, 2, false);
        }
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundKeys.COMMON_CLOSE_GUI);
        UIManager.CloseUI(UIInfo.TeamRootUILogic);
    }

    void ShowTeamPlatform()
    {
        SwitchBtn((int)TeamTabType.TeamPlatformBtn_Typ);
    }

    void OnJoinTeam()
    {
        // Switches to my team only from the platform panel, so a player viewing another tab stays
        // where they are.
        if(TeamPlatform.gameObject.activeSelf)
        {
            SwitchBtn((int)TeamTabType.MyTeamFB_Type);
        }
        ShowTeamTips();
    }

    /// <summary>
    /// Both the panel object and its root are turned off, because SwitchBtn turns the root back on
    /// only for panels that are already initialised.
    /// </summary>
    void CloseAllPanel()
    {
        TeamPlatform.gameObject.SetActive(false);
        MyTeam.gameObject.SetActive(false);
        ApplyList.gameObject.SetActive(false);

        TeamPlatform.SetRootObjActive(false);
        MyTeam.SetRootObjActive(false);
        ApplyList.SetRootObjActive(false);
    }

    /// <summary>
    /// 在申请列表标签上显示提示小红点
    /// </summary>
    void ShowTeamTips()
    {
        if(this.TeamManager == null)
        {
            return;
        }

        if(IsShowTeamTips == true)
        {
            //红点标签已经存在或当前处于申请列表界面
            return;
        }

        if(ApplyList.gameObject.activeSelf == true)
        {
            return;
        }

        if (this.TeamManager.LstNewApplicant.Count > 0)
        {
            IsShowTeamTips = true;
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondTabRedPoint, 2, true);
        }
    }

    #region 界面打开接口处理

    /// <summary>
    /// Runs after the window-open attempt and does nothing if it failed. It reaches the instance
    /// only through the platform event.
    /// </summary>
    public static void ShowPlatformUI(bool bSuccess, params object[] param)
    {
        if(!bSuccess)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_ShowTeamPlayformUI);
    }

    public static void SetTargetId(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_ShowTeamPlayformUI);
        // param[0] must be a boxed int. An empty array or another type makes this line throw. The
        // platform event is fired before the target id is passed on.
        int targetId = (int)param[0];
        CEventManager.Instance.FireEvent(EEventType.Event_SetTeamPlayformTargetId, targetId);
    }

    public static void AutoMatch(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_ShowTeamPlayformUI);
        // Same as SetTargetId, except the id starts an automatic team search.
        int targetId = (int)param[0];
        CEventManager.Instance.FireEvent(EEventType.Event_AutoFindTeam, targetId);
    }
    #endregion
}
