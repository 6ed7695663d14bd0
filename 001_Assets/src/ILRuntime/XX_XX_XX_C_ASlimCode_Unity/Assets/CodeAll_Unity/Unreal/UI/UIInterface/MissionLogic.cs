/*
 * Runs the mission status screen, which has four tab panels (main, other, daily and group) and
 * keeps only the requested one visible. Awake binds the panels, the title and the tab bar from the
 * AttributeList, registers the event handlers and then calls Start, which shows the panel for the
 * stored selection. A selection can come from a tab-type event, from a list-select event that
 * carries a mission id and an accept flag, or from a tab-bar index. Each route stores jumpType,
 * nJumpMissionId and missionAccept and then calls OnRightBtnClick, which switches the panels,
 * syncs the tab bar and passes any mission id to the other-mission panel.
 */
using Shark;
using UnityEngine;

// 日常，主线，支线(状态栏界面)
public class MissionLogic : ComponentBase
{
    private MissionLogic_Section MainMissionPanel;
    private MissionLogic_Other OtherMissionPanel;
    private MissionLogic_Round DailyMissionPanel;
    private MissionLogic_Round GroupMissionPanel;
    /// <summary>
    /// Holds the last requested tab, mission id and accept flag. Start replays these values, so
    /// they must hold the wanted selection before Start runs. A mission id of -1 means no
    /// particular mission.
    /// </summary>
    private MissionType jumpType;
    private bool missionAccept;
    /// <summary>
    /// Stops the SetMissionSelect handlers from redrawing until this is true. OnEnable and Start
    /// set it, and OnDisable clears it.
    /// </summary>
    private bool started;
    private UICommonRightDiamondTabs tabs;
    private int nJumpMissionId = -1;
    
    public override void Awake()
    {
        // The AttributeList slots have a fixed order: 0 to 3 are the main, other, daily and group
        // panels, 4 is the title and 5 is the tab bar.
        var attrList = GetAttrList();
        MainMissionPanel = CheckAndAddComp<MissionLogic_Section>(attrList.m_lstGameObj[0]);
        OtherMissionPanel = CheckAndAddComp<MissionLogic_Other>(attrList.m_lstGameObj[1]);
        DailyMissionPanel = CheckAndAddComp<MissionLogic_Round>(attrList.m_lstGameObj[2]);
        GroupMissionPanel = CheckAndAddComp<MissionLogic_Round>(attrList.m_lstGameObj[3]);

        var Title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[4], true);
        tabs = CheckAndAddComp<UICommonRightDiamondTabs>(attrList.m_lstGameObj[5], true);
        Title.Init(82, true, false, MONEYTYPE.BIND_DIAMONDS, MONEYTYPE.BIND_COIN, MONEYTYPE.DIAMONDS, MONEYTYPE.UNCHECKED);
        tabs.InitTabs(Title);
        MainMissionPanel.MissionType = MissionType.Main;
        OtherMissionPanel.MissionType = MissionType.Other;
        // Each round panel gets its type, a count and its round id here, while the main and other
        // panels only need their type.
        DailyMissionPanel.Init(MissionType.Daily,8,ERound_Id.R19_DAILYMISSION);
        GroupMissionPanel.Init(MissionType.Group,6,ERound_Id.R11_DUILYMISSION);
        // OnEnable is called directly so that the handlers are registered and started is true
        // before Start replays the stored selection.
        OnEnable();
        
        Start();
    }
    
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<MissionType>(EEventType.Event_SetMissionTypeSelect,SetMissionSelect);
        CEventManager.Instance.RegisterEvent<MissionType, int, bool>(EEventType.Event_SetMissionListSelect, SetMissionSelect);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCurSelectedMissionDiamondId,UpdateCurSelectedDiamondId);
        started = true;
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<MissionType>(EEventType.Event_SetMissionTypeSelect,SetMissionSelect);
        CEventManager.Instance.UnRegisterEvent<MissionType, int,bool>(EEventType.Event_SetMissionListSelect,SetMissionSelect);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCurSelectedMissionDiamondId ,UpdateCurSelectedDiamondId);
        started = false;
    }
    
    public override void OnDestroy()
    {
        OnDisable();
    }

    private void Start()
    {
        started = true;
        OnRightBtnClick(jumpType,nJumpMissionId,missionAccept);
    }

    public void UpdateCurSelectedDiamondId()
    {
        // Broadcasts the current tab as an int, so listeners can check the other-mission state
        // against whichever tab is showing.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_CheckOtherMissionIsNull,(int)jumpType);
    }
    
    private void SwitchTab(int tabIndex)
    {
        // The tab index is cast straight to MissionType, so the tab bar's order must match the
        // enum values. OnRightBtnClick sends the same cast back through tabs.SwitchTab.
        SetMissionSelect((MissionType)tabIndex);
    }
    
    private void SetMissionSelect(MissionType eMissionTabState)
    {
        jumpType = eMissionTabState;
        // A tab-level selection clears the mission id to -1 and forces accept to true, so no
        // specific mission is passed on.
        nJumpMissionId = -1;
        missionAccept = true;
        if (started)
        {
            OnRightBtnClick(jumpType,-1,true);
        }
    }
	
    /// <summary>
    /// A list-level selection keeps the mission id and flag. For example, (Other, 42, false) shows
    /// the other panel and calls its UpdateMissionInfo(42, false, true).
    /// </summary>
    private void SetMissionSelect(MissionType eMissionTabState, int nMissionId, bool bAccept) {
        jumpType = eMissionTabState;
        nJumpMissionId = nMissionId;
        missionAccept = bAccept;
        if (started)
        {
            OnRightBtnClick(jumpType,nJumpMissionId,missionAccept);
        }
    }

    private void OnRightBtnClick(MissionType type, int missionId = -1, bool accept = true, bool updateAtOnce = true)
    {
        // All four panels are hidden first so that only the requested one stays active. A type
        // that matches no branch leaves every panel hidden.
        this.MainMissionPanel.gameObject.SetActive(false);
        this.OtherMissionPanel.gameObject.SetActive(false);
        this.DailyMissionPanel.gameObject.SetActive(false);
        this.GroupMissionPanel.gameObject.SetActive(false);
        
        if (type == MissionType.Main)
        {
            this.MainMissionPanel.gameObject.SetActive(true);
            if (!MainMissionPanel.IsInited)
            {
                MainMissionPanel.ProcessInit();
            }
            // Leaving a round panel unloads its effects. Main and Other unload both round panels,
            // Daily unloads Group's effects and Group unloads Daily's.
            DailyMissionPanel.UnLoadEffct();
            GroupMissionPanel.UnLoadEffct();
        }
        if (type == MissionType.Other)
        {
            this.OtherMissionPanel.gameObject.SetActive(true);
            if (!OtherMissionPanel.IsInited)
            {
                OtherMissionPanel.ProcessInit();
            }
            DailyMissionPanel.UnLoadEffct();
            GroupMissionPanel.UnLoadEffct();
        }
        if (type == MissionType.Daily)
        {
            this.DailyMissionPanel.gameObject.SetActive(true);
            if (!DailyMissionPanel.IsInited)
            {
                DailyMissionPanel.ProcessInit();
            }
            GroupMissionPanel.UnLoadEffct();
        }
        
        if (type == MissionType.Group)
        {
            this.GroupMissionPanel.gameObject.SetActive(true); 
            if (!GroupMissionPanel.IsInited)
            {
                GroupMissionPanel.ProcessInit();
            }

            DailyMissionPanel.UnLoadEffct();
        }

        if (this.tabs != null)
        {
             this.tabs.SwitchTab((int)type);
        }
        
        // The id is passed on whatever tab is shown, but only once the other panel is initialised.
        // A value of -1 means there is nothing to pass on.
        if (missionId > -1 && this.OtherMissionPanel.IsInited)
        {
            this.OtherMissionPanel.UpdateMissionInfo(missionId, accept, updateAtOnce);
        }
    }
}
