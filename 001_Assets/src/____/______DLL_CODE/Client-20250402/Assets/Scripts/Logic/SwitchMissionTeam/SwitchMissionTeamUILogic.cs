/*
 * Drives the left-side tabbed panel of the main HUD, which shows mission, team, world boss, damage
 * ranking, prison, instance, guild and other activity panels. SetAttributes wires the child
 * objects and button callbacks in Awake. After that, UpdatePanel, together with the InitPanel,
 * InitNormalPanel, InitDamagePanel, InitGuildDinnerPanel, InitCopyScenePanel and InitMarryScene
 * methods, picks which tab buttons are visible from the current scene and the two mode flags.
 * Clicks, key presses and CEventManager events then switch tabs through ClearAllPanel, which hides
 * every panel and highlight before one is re-enabled. OnShowBtnClick and OnHideBtnClick slide the
 * whole panel in or out with tweens, and IsShow records which state it is in.
 */
using Common;
using Games.GlobeDefine;
using Games.LogicObj;
using LitJson;
using Shark;

using UnityEngine;

public class SwitchMissionTeamUILogic : ComponentBase
{
    #region property

    /// <summary>
    /// 任務按鈕
    /// </summary>
    Transform MissionBtn;

    /// <summary>
    /// 隊伍按鈕
    /// </summary>
    Transform TeamBtn;

    /// <summary>
    /// 世界BOSS按鈕
    /// </summary>
    Transform WorldBossBtn;

    /// <summary>
    /// 傷害排行按鈕
    /// </summary>
    Transform DamageBtn;

    /// <summary>
    /// 監獄按鈕
    /// </summary>
    Transform PrisonBtn;

    /// <summary>
    /// 副本按鈕
    /// </summary>
    Transform CopySceneBtn;

    Transform GuildDuoMaoMaoBtn;

    /// <summary>
    /// 宗門宴會
    /// </summary>
    Transform GuildDinnerBtn;

    // 请宣按钮
    Transform QingXuanBtn;
    /// <summary>
    /// Reads the team manager from GameManager on every access, so the value can be null;
    /// UpdateTeamTips and ShowTeamTips check for that before using it.
    /// </summary>
    TeamManager TeamManager
    {
        get { return GameManager.gameManager.TeamManager; }
    }

    /// <summary>
    /// 隊伍提示
    /// </summary>
    GameObject TeamTips;

    /// <summary>
    /// 任務FUNC
    /// </summary>
    MissionShortCut MissionPanel;

    /// <summary>
    /// 隊伍FUNC
    /// </summary>
    TeamShortCut TeamPanel;

    /// <summary>
    /// 世界BOSSFUNC
    /// </summary>
    WorldBossShortCut WorldBossPanel;

    DamageShortCut DamagePanel;

    PrisonSceneStageLogic PrisonPanel;
    
    /// <summary>
    /// Public so other code can reach the instance-stage panel; like the other panels it is found
    /// under Panel/MainPanel and gets its component in SetAttributes.
    /// </summary>
    public CopySceneStage CopySceneStagePanel;

    MarryStageUI               MarrySceneStageUI;
    GuildDuoMaoMao GuildDuoMaoMaoPanel;

    GuildDinnerStageUILogic GuildDinnerLogic;

    // 请宣面板
    QingXuanShortCut QingXuanShortCut;

    /// <summary>
    /// 开箱进度条显示
    /// </summary>
    MineCountInfoLogic MineCountLogic;

    /// <summary>
    /// Shown and hidden by the chest-count events and by Awake when the scene passes
    /// Utils.IsInPiaoMiao; it is independent of the tab switching in ClearAllPanel.
    /// </summary>
    ChestCountInfoLogic ChestCountLogic;

    /// <summary>
    /// 切換面板按鈕
    /// </summary>
    GameObject ChangePanel;

    /// <summary>
    /// 切換面板文字
    /// </summary>
    UILabel ChangePanelLabel;

    /// <summary>
    /// 顯示面板按鈕
    /// </summary>
    GameObject ShowBtn;

    /// <summary>
    /// 隱藏按鈕
    /// </summary>
    GameObject HideBtn;


    /// <summary>
    /// 主面板開啟動畫
    /// </summary>
    TweenPosition ShowTween;

    /// <summary>
    /// 主面板關閉動畫
    /// </summary>
    TweenPosition HideTween;

    /// <summary>
    /// 面板是否開啟
    /// </summary>
    public bool IsShow = true;

    /// <summary>
    /// 任務、隊伍面板
    /// </summary>
    GameObject m_panel;

    #endregion

    #region variable

    /// <summary>
    /// 是否開啟傷害面板
    /// </summary>
    public static bool IsShowDamagePanel = false;

    /// <summary>
    /// Set only by the guild-dinner area event; while true, InitPanel, OnMissionBtnClick and
    /// OnChangeBtnClick route to the guild dinner layout instead of the damage or normal layout.
    /// </summary>
    bool IsShowGuildDinnerPanel = false;

    private bool IsGuildDefence = false;

    /// <summary>
    /// Replaced in SetAttributes by the attribute list's button list; its index order must match
    /// the BtnAddClick calls there.
    /// </summary>
    System.Collections.Generic.List<UIButton> mLstBtn;

    /// <summary>
    /// Played together with ShowTween in PlayShowTween but not by PlayHideTween.
    /// </summary>
    TweenPosition m_MainPanelTween;

    #endregion

    Games.LogicObj.Obj_MainPlayer vMainPlayer
    {
        get { return Singleton<ObjManager>.Instance.MainPlayer; }
    }

    /// <summary>
    /// Set-up order matters: SetAttributes must run first because ClearAllPanel and
    /// SetSelectHighLight use the fields it fills, and the mission tab is then selected as the
    /// default before OnEnable recomputes the layout for the current scene.
    /// </summary>
    public override void Awake()
    {
        mLstBtn = new System.Collections.Generic.List<UIButton>();
        SetAttributes();
        ClearAllPanel();
        SetSelectHighLight(MissionBtn, true);
        MissionPanel.gameObject.SetActive(true);

        GameManager.gameManager.PlayerDataPool.IsDestinyCopySceneReconnect = false;
        // Called directly so the scene-based layout and the event and key registrations are in
        // place as soon as setup finishes.
        OnEnable();

        // Creates a per-frame timer; Update uses it only to poll the team applicant tip.
        CreateUpdateTimer(UpdateTimerType.FRAME);

        // In the scenes that Utils.IsInPiaoMiao accepts, the chest counter is shown at start
        // instead of waiting for Event_ShowChestCountInfo.
        if (Utils.IsInPiaoMiao(GameManager.gameManager.RunningScene)) 
        {
             ShowChestCountInfoUI();
        }
    }

    /// <summary>
    /// Resolves every child reference by fixed path or by position in the attribute list. The
    /// indexes are a contract with the prefab, so reordering its list would silently bind the wrong
    /// objects or throw out of range.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList ltList = GetAttrList();

        // The Find lookups dereference their results directly, so a renamed or missing child
        // throws during Awake.
        TeamTips = transform.Find("Panel/Btns/TeamBtn/Tip").gameObject;
        ChangePanel = transform.Find("Panel/MainPanel/ChangeBtn").gameObject;
        MissionPanel = CheckAndAddComp<MissionShortCut>(transform.Find("Panel/MainPanel/MissionRoot").gameObject);
        TeamPanel = CheckAndAddComp<TeamShortCut>(transform.Find("Panel/MainPanel/TeamRoot").gameObject);
        CopySceneStagePanel = CheckAndAddComp<CopySceneStage>(transform.Find("Panel/MainPanel/CopyScenePanel").gameObject);
        MarrySceneStageUI = CheckAndAddComp<MarryStageUI>(transform.Find("Panel/MainPanel/MarryInfo").gameObject);
        GuildDuoMaoMaoPanel = CheckAndAddComp<GuildDuoMaoMao>(transform.Find("Panel/MainPanel/GuildDuoMaoMaoPanel").gameObject);
        MineCountLogic = CheckAndAddComp<MineCountInfoLogic>(transform.Find("Panel/MineCountInfo").gameObject);
        ChestCountLogic = CheckAndAddComp<ChestCountInfoLogic>(transform.Find("Panel/ChestCountInfo").gameObject);
        ShowBtn = transform.Find("ShowButton").gameObject;
        HideBtn = transform.Find("HideButton").gameObject;

        var attrObjList = ltList.m_lstGameObj;
        MissionBtn = attrObjList[0].transform;
        TeamBtn = attrObjList[1].transform;
        WorldBossBtn = attrObjList[2].transform;
        DamageBtn = attrObjList[3].transform;
        PrisonBtn = attrObjList[4].transform;
        CopySceneBtn = attrObjList[5].transform;
        GuildDuoMaoMaoBtn = attrObjList[6].transform;
        WorldBossPanel = CheckAndAddComp<WorldBossShortCut>(attrObjList[7]);
        PrisonPanel = CheckAndAddComp<PrisonSceneStageLogic>(attrObjList[8]);
        DamagePanel = CheckAndAddComp<DamageShortCut>(attrObjList[9]);
        ChangePanelLabel = attrObjList[10].GetComponent<UILabel>();
        m_panel = attrObjList[11];
        // The object at index 11 must carry at least two TweenPosition components; the first is
        // taken as the show tween and the second as the hide tween.
        TweenPosition[] arrTween = attrObjList[11].GetComponents<TweenPosition>();
        ShowTween = arrTween[0];
        HideTween = arrTween[1];
        // Both tweens share OnTweenFinish, which reports the final IsShow value whichever
        // direction finished.
        ShowTween.SetOnFinished(OnTweenFinish);
        HideTween.SetOnFinished(OnTweenFinish);

        GuildDinnerLogic = CheckAndAddComp<GuildDinnerStageUILogic>(attrObjList[12]);
        GuildDinnerBtn = attrObjList[13].transform;

        m_MainPanelTween = attrObjList[14].GetComponent<TweenPosition>();

        QingXuanBtn = attrObjList[15].transform;
        QingXuanShortCut = CheckAndAddComp<QingXuanShortCut>(attrObjList[16]);

        mLstBtn = ltList.m_lstUIButton;
        // Buttons 0 and 1 are the hide and show buttons, and their ClickTime is set to 0.05
        // seconds.
        mLstBtn[0].ClickTime = 0.05f;
        mLstBtn[1].ClickTime = 0.05f;
        BtnAddClick(0, OnHideBtnClick);
        BtnAddClick(1, OnShowBtnClick);
        BtnAddClick(2, OnTeamBtnClick);
        BtnAddClick(3, OnMissionBtnClick);
        BtnAddClick(4, OnWorldBossBtnClick);
        BtnAddClick(5, OnDamageBtnClick);
        BtnAddClick(6, OnChangeBtnClick);
        BtnAddClick(7, HelpPanelBtnonclick);
        BtnAddClick(8, OnCopySceneBtnClick);
        BtnAddClick(9, OnPrisonBtnOnClick);
        // Buttons 10 and 11 both open the wedding panel, and index 12 gets no handler here.
        BtnAddClick(10, OnMarryBtnClick);
        BtnAddClick(11, OnMarryBtnClick);
        BtnAddClick(13, OnGuildDuoMaoMaoOnClick);
        BtnAddClick(14, OnGuildDinnerBtnClick);
        BtnAddClick(15, OnQingXuanBtnClick);
    }


    // 按鈕點擊事件註冊
    private void BtnAddClick(int btnIndex, EventDelegate.Callback call)
    {
        EventDelegate myEvent = new EventDelegate(call);
        mLstBtn[btnIndex].onClick.Add(myEvent);
    }

    /// <summary>
    /// Lays the panel out for the current scene first, then subscribes to the events that change
    /// tabs and modes later; each subscription needs a matching UnRegisterEvent in OnDisable.
    /// </summary>
    public override void OnEnable()
    {
        UpdatePanel(GameManager.gameManager.CheckIsSceneCopyMap());

        CEventManager.Instance.RegisterEvent(EEventType.Event_AddApplicant, ShowTeamTips);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JointTeam, OnJoinTeam);
        CEventManager.Instance.RegisterEvent<bool, int>(EEventType.Event_OpenWorldBossDamagePanel, ShowDamagePanel);	
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateGuildDinnerStagePanel, ShowGuildDinnerPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateWorldBossDamage, OnUpdateDamagePanel);
        CEventManager.Instance.RegisterEvent<bool, int>(EEventType.Event_ShowWorldBossSelectEffect, SetWorldBossSelectEffect);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateLevelScene, SetMoXiangYaTimeLabel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowHideLeftMissionPanel, UpdatePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenGuildDefencePanel, OpenGuildDefencePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenGuildGasRefiningPanel, OpenGuildGasRefiningPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenGuildBattlePanel, OpenGuildBattlePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateDuoMaoMaoPanel, UpdateDuoMaoMaoPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowLeftMissionPanel, ShowMissionPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_HideMissionTeamUI, OnHidePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowMissionTeamUI, OnShowPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowMissionPanelByTween, OnShowBtnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowMineCountInfo, ShowMineCountInfoUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowChestCountInfo, ShowChestCountInfoUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseMineCountInfo, CloseMineCountInfoUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseChestCountInfo, CloseChestCountInfoUI);

        // The mission shortcut is bound to Q and the team shortcut to G, both firing on key down;
        // the names passed here must match the ones given to UnRegisterKeyEvent.
        GameManager.Instance.KeyEvent.RegisterKeyEvent("MissionKeyEvent", OnQKeyEvent, new System.Collections.Generic.List<KeyCode>() { KeyCode.Q }, KeyEventState.Down);
        GameManager.Instance.KeyEvent.RegisterKeyEvent("TeamKeyEvent", OnZKeyEvent, new System.Collections.Generic.List<KeyCode>() { KeyCode.G }, KeyEventState.Down);

    }

    /// <summary>
    /// Removes every event and key subscription that OnEnable added, and clears the world boss
    /// selection effect so it is not left on screen while disabled.
    /// </summary>
    public override void OnDisable()
    {

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddApplicant, ShowTeamTips);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JointTeam, OnJoinTeam);
        CEventManager.Instance.UnRegisterEvent<bool, int>(EEventType.Event_OpenWorldBossDamagePanel, ShowDamagePanel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateGuildDinnerStagePanel, ShowGuildDinnerPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateWorldBossDamage, OnUpdateDamagePanel);
        CEventManager.Instance.UnRegisterEvent<bool, int>(EEventType.Event_ShowWorldBossSelectEffect, SetWorldBossSelectEffect);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateLevelScene, SetMoXiangYaTimeLabel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenGuildGasRefiningPanel, OpenGuildGasRefiningPanel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowHideLeftMissionPanel, UpdatePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenGuildDefencePanel, OpenGuildDefencePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenGuildBattlePanel, OpenGuildBattlePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateDuoMaoMaoPanel, UpdateDuoMaoMaoPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowLeftMissionPanel, ShowMissionPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_HideMissionTeamUI, OnHidePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowMissionTeamUI, OnShowPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowMissionPanelByTween, OnShowBtnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowMineCountInfo, ShowMineCountInfoUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowChestCountInfo, ShowChestCountInfoUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseMineCountInfo, CloseMineCountInfoUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseChestCountInfo, CloseChestCountInfoUI);
        WorldBossPanel.ClearEffect();
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("MissionKeyEvent", OnQKeyEvent, KeyEventState.Down);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("TeamKeyEvent", OnZKeyEvent, KeyEventState.Down);
    }
    /// <summary>
    /// 注销事件并清除按钮点击回调
    /// </summary>
    public override void OnDestroy()
    {
        // Runs the unsubscribe path again in case the component is destroyed without being
        // disabled first.
        OnDisable();
        // Empties each button's onClick list so no button keeps a reference to this destroyed
        // instance.
        for (int i = 0; i < mLstBtn.Count; i++)
        {
            mLstBtn[i].onClick.Clear();
        }
        mLstBtn = null;
        IsShowDamagePanel = false;
        IsShowGuildDinnerPanel = false;
    }

 

#region 更新方法
    /// <summary>
    /// Polls only the team tip, because no event is subscribed here for applicants leaving the
    /// list.
    /// </summary>
    public override void Update()
    {
        UpdateTeamTips();
    }

    #endregion

    #region 標籤顯示Func

    /// <summary>
    /// Used by the Event_ShowLeftMissionPanel event; unlike OnMissionBtnClick it plays no sound,
    /// does not open the extra mission UI and does not touch the change button.
    /// </summary>
    public void ShowMissionPanel()
    {
        if (MissionPanel.gameObject.activeSelf)
        {
            return;
        }
        ClearAllPanel();
        SetSelectHighLight(MissionBtn, true);
        MissionPanel.SetRootObjActive(true);
    }

   /// <summary>
   /// 點擊任務按鈕
   /// </summary>
    public void OnMissionBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Clicking the mission tab while it is already showing opens UI 82, and the tab is still
        // rebuilt afterwards.
        if (MissionPanel.gameObject.activeSelf)
        {
            // 打开更多
            UIManager.ShowUI(82);
        }
        ClearAllPanel();
        SetSelectHighLight(MissionBtn, true);
        MissionPanel.SetRootObjActive(true);

        // The change button's label depends on the mode: in guild dinner mode it toggles to the
        // dinner panel, otherwise it follows the damage-panel rules.
        if (IsShowGuildDinnerPanel)
        {
            UpdateChangeBtnForGuildDinner();
            return;
        }
        UpodateChangeBtn();
    }


    /// <summary>
    /// 婚礼场景 点击活动
    /// </summary>
    public void OnMarryBtnClick()
    {
        // Shows the wedding panel's inner MarryInfo child and calls OnShow(false); ClearAllPanel
        // runs first, so no other tab stays visible.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        ClearAllPanel();
        MarrySceneStageUI.transform.Find("MarryInfo").gameObject.SetActive(true);
        MarrySceneStageUI.gameObject.SetActive(true);
        MarrySceneStageUI.OnShow(false);
    }

    /// <summary>
    /// 點擊隊伍按鈕
    /// </summary>
    public void OnTeamBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // As with the mission tab, a second click on an already active team tab opens UI 125.
        if (TeamPanel.gameObject.activeSelf)
        {
            UIManager.ShowUI(125);
        }
        ClearAllPanel();
        SetSelectHighLight(TeamBtn, true);
        TeamPanel.SetRootObjActive(true);
        // Tells the instance evaluation button to move out of the way of the team panel.
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_MoveCSEvaluetion, true);
    }

    /// <summary>
    /// 點擊切換面板按鈕
    /// </summary>
    public void OnChangeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Acts as a toggle: from the damage or guild dinner panel it returns to the normal layout
        // and calls ShowHuiMiePanel on the QingXuan shortcut; from the normal layout it enters
        // dinner mode if that flag is set, otherwise damage mode.
        if (DamagePanel.gameObject.activeSelf || GuildDinnerLogic.gameObject.activeSelf)
        {
            InitNormalPanel();

            QingXuanShortCut.ShowHuiMiePanel();
            return;
        }
        if (IsShowGuildDinnerPanel)
        {
            InitGuildDinnerPanel();
            return;
        }
        InitDamagePanel();
    }

    /// <summary>
    /// Shows the change button only while IsShowDamagePanel is true and picks its label. With the
    /// damage panel active, the label is string 11176 in a world boss scene, 1170035 when
    /// RunningScene is 1650, and 11177 otherwise. With the damage panel inactive, it is 1170034 in
    /// scene 1650 and 11178 otherwise.
    /// </summary>
    private void UpodateChangeBtn()
    {
        ChangePanel.SetActive(IsShowDamagePanel);

        if (!ChangePanel.activeSelf)
        {
            return;
        }
        if (DamagePanel.gameObject.activeSelf)
        {
            // 世界boss場景
            if (Utils.IsInWorldBossScene(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
            {
                UIManager.SetLabel(ChangePanelLabel, StrDictionary.GetClientDictionaryString(11176));
            }
            else if (GameManager.Instance.RunningScene == 1650)
            {
                UIManager.SetLabel(ChangePanelLabel, StrDictionary.GetClientDictionaryString(1170035));
            }
            else
            {
                UIManager.SetLabel(ChangePanelLabel, StrDictionary.GetClientDictionaryString(11177));
            }
        }
        else
        {
            if (GameManager.Instance.RunningScene == 1650)
            {
                UIManager.SetLabel(ChangePanelLabel, StrDictionary.GetClientDictionaryString(1170034));
            }
            else
            {
                UIManager.SetLabel(ChangePanelLabel, StrDictionary.GetClientDictionaryString(11178));
            }

        }
    }

    /// <summary>
    /// Does the same job for guild dinner mode: string 11177 is used while the dinner panel is
    /// active, and 10290 is used while another tab is showing.
    /// </summary>
    void UpdateChangeBtnForGuildDinner()
    {
        ChangePanel.SetActive(IsShowGuildDinnerPanel);
        if (!ChangePanel.activeSelf)
        {
            return;
        }
        if (GuildDinnerLogic.gameObject.activeSelf)
        {
            UIManager.SetLabel(ChangePanelLabel, StrDictionary.GetClientDictionaryString(11177));
        }
        else
        {
            UIManager.SetLabel(ChangePanelLabel, StrDictionary.GetClientDictionaryString(10290));
        }
    }

    /// <summary>
    /// 加入隊伍
    /// </summary>
    public void OnJoinTeam()
    {
        // Switches to the team tab when the player joins a team; it plays no sound and does not
        // open UI 125, unlike a manual click.
        ClearAllPanel();
        SetSelectHighLight(TeamBtn, true);
        TeamPanel.SetRootObjActive(true);
    }

    /// <summary>
    /// 世界BOSS按鈕
    /// </summary>
    public void OnWorldBossBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Returns early when this tab is already active, so repeated clicks do not rebuild the
        // panel; the prison, hide-and-seek, damage, dinner, QingXuan and instance tabs follow the
        // same pattern.
        if (WorldBossPanel.gameObject.activeSelf)
        {
            return;
        }
        ClearAllPanel();
        SetSelectHighLight(WorldBossBtn, true);
        WorldBossPanel.SetRootObjActive(true);
        UpodateChangeBtn();
    }

    /// <summary>
    /// 监狱按钮
    /// </summary>
    public void OnPrisonBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (PrisonPanel.gameObject.activeSelf)
        {
            return;
        }
        ClearAllPanel();
        SetSelectHighLight(PrisonBtn, true);
        PrisonPanel.SetRootObjActive(true);
    }

    /// <summary>
    /// 点击躲猫猫的按钮
    /// </summary>
    public void OnGuildDuoMaoMaoOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (GuildDuoMaoMaoPanel.gameObject.activeSelf)
        {
            return;
        }
        ClearAllPanel();
        SetSelectHighLight(GuildDuoMaoMaoBtn, true);
        GuildDuoMaoMaoPanel.SetRootObjActive(true);
    }

    /// <summary>
    /// 傷害排行按鈕
    /// </summary>
    public void OnDamageBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (DamagePanel.gameObject.activeSelf)
        {
            return;
        }
        ClearAllPanel();
        SetSelectHighLight(DamageBtn, true);
        DamagePanel.SetRootObjActive(true);
        UpodateChangeBtn();
    }
    /// <summary>
    /// 宗门宴会
    /// </summary>
    public void OnGuildDinnerBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (GuildDinnerLogic.gameObject.activeSelf)
        {
            return;
        }
        ClearAllPanel();
        SetSelectHighLight(GuildDinnerBtn, true);
        GuildDinnerLogic.SetRootObjActive(true);

        UpdateChangeBtnForGuildDinner();
    }
    public void OnQingXuanBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (QingXuanShortCut.gameObject.activeSelf)
        {
            return;
        }
        ClearAllPanel();
        SetSelectHighLight(QingXuanBtn, true);
        QingXuanShortCut.SetRootObjActive(true);
    }
	
    public void OnCopySceneBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (CopySceneStagePanel.gameObject.activeSelf)
        {
            return;
        }
        ClearAllPanel();
        SetSelectHighLight(CopySceneBtn, true);
        CopySceneStagePanel.SetRootObjActive(true);

        // Looks up the limit row for the current instance id; the evaluation button is shown if
        // the row has an evaluation logic other than -1, or if its instance type is 11. A missing
        // row leaves the button unchanged.
        Shark.FB_CopySceneLimit copySceneLimitData = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
        if (copySceneLimitData != null)
        {
            // 如果是评价副本，打开按钮
            if (copySceneLimitData.EvaluationLogic != -1)
            {
                CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowCSEvaluetion, true);
            }
            else if (copySceneLimitData.CopySceneType == 11)
            {
                CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowCSEvaluetion, true);
            }
        }
    }

    /// <summary>
    /// 打开任务面板与隐藏之前按住的按钮位置
    /// </summary>
    private void PlayShowTween()
    {
        // ResetToBeginning before PlayForward makes each tween start from its first position even
        // if it was interrupted midway.
        ShowTween.ResetToBeginning();
        ShowTween.PlayForward();
        m_MainPanelTween.ResetToBeginning();
        m_MainPanelTween.PlayForward();
    }

    /// <summary>
    /// 关闭任务面板
    /// </summary>
    private void PlayHideTween()
    {
        HideTween.ResetToBeginning();
        HideTween.PlayForward();
    }

    /// <summary>
    /// 點擊顯示面板
    /// </summary>
    public void OnShowBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        if (IsShow)
        {
            return;
        }
        // Flips to shown and swaps which of the show and hide buttons is visible, so only the
        // button for the opposite action can be pressed.
        IsShow = !IsShow;
        // Keeps the mission shortcut's bVisiable flag in step with IsShow.
        MissionPanel.bVisiable = IsShow;
        ShowBtn.SetActive(!IsShow);
        HideBtn.SetActive(IsShow);

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowSectionRewardEffect, true);
        PlayShowTween();
    }

    /// <summary>
    /// Driven by Event_HideMissionTeamUI; it deactivates the tweened container directly without
    /// touching IsShow or playing a tween, and OnShowPanel reverses it.
    /// </summary>
    private void OnHidePanel()
    {
        if (m_panel != null)
        {
            m_panel.SetActive(false);
        }

    }

    private void OnShowPanel()
    {
        if (m_panel != null)
        {
            m_panel.SetActive(true);
        }
    }

    /// <summary>
    /// 點擊隱藏面板
    /// </summary>
    public void OnHideBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        if (!IsShow)
        {
            return;
        }
        IsShow = !IsShow;
        MissionPanel.bVisiable = IsShow;
        ShowBtn.SetActive(!IsShow);
        HideBtn.SetActive(IsShow);

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowSectionRewardEffect, false);
        PlayHideTween();
    }

    /// <summary>
    /// When the panel is hidden, this plays the show tween and fires the reward effect but leaves
    /// IsShow and the show and hide buttons unchanged; when the panel is already shown, only the
    /// sound plays.
    /// </summary>
    public void HelpPanelBtnonclick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        //打开副本帮助
        if (!IsShow)
        {
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowSectionRewardEffect, true);
            PlayShowTween();
        }
    }

    /// <summary>
    /// 更新右邊傷害面板
    /// </summary>
    public void OnUpdateDamagePanel(int nWorldBossId)
    {
        // Damage updates are ignored unless the damage tab is active. A positive boss id refreshes
        // the ranking for that boss, and zero or a negative id resets the panel.
        if (DamagePanel.gameObject.activeSelf)
        {
            if (nWorldBossId > 0)
            {
                DamagePanel.UpdatePanel(nWorldBossId);

                // The SDK event is sent once per player: only for boss id 1, only after
                // WorldBossData reports it dead, and only while the FirstKillBossChuWei preference
                // is still false. Setting the preference first stops any later update from sending
                // it again.
                if (nWorldBossId == 1 && GameManager.gameManager.PlayerDataPool.WorldBossData.IsBossDie(nWorldBossId) && !PlayerPreferenceData.FirstKillBossChuWei)
                {

                    PlayerPreferenceData.FirstKillBossChuWei = true;
                    JsonData json = ChanConnector.GetJsonData();
                    json["event_type"] = "EventActivityComplete";
                    json["ActivityName"] = "TBoss01";
                    json["ActivityID"] = "4";
                    json["ActivityClass"] = "Boss";
                    SdkEvent.Dot(json);
                }
            }
            // 只顯示自己的
            else
            {
                DamagePanel.ResetPanle();
            }
        }

    }

    /// <summary>
    /// 左邊面板開關動畫結束
    /// </summary>
    public void OnTweenFinish()
    {
        // Fired after both the show and hide tweens, passing IsShow so listeners can tell which
        // way the panel moved.
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_CloseWorldBossRewardIcon, IsShow);
    }

    #endregion

    #region 更新

    #region 設置按鈕高亮

    /// <summary>
    /// Toggles the tab's HighLight child and forces its first UISprite, searched including inactive
    /// children, back to full alpha. A null transform or a missing HighLight child does nothing.
    /// </summary>
    private void SetSelectHighLight(Transform nTrans, bool nActive)
    {
        if (nTrans == null)
        {
            return;
        }
        Transform highlight = nTrans.Find("HighLight");
        if (highlight != null)
        {
            highlight.gameObject.SetActive(nActive);
            highlight.GetComponentInChildren<UISprite>(true).alpha = 1f;
        }
    }

    #endregion

    #region 清空面板
    
    /// <summary>
    /// Hides the change button, every tab panel and every highlight; each tab handler calls this
    /// before enabling its own panel, so only one panel stays visible at a time.
    /// </summary>
    private void ClearAllPanel()
    {
        ChangePanel.SetActive(false);
        MissionPanel.SetRootObjActive(false);
        QingXuanShortCut.SetRootObjActive(false);
        TeamPanel.SetRootObjActive(false);
        WorldBossPanel.SetRootObjActive(false);
        PrisonPanel.SetRootObjActive(false);
        DamagePanel.SetRootObjActive(false);
        GuildDinnerLogic.SetRootObjActive(false);
        GuildDuoMaoMaoPanel.SetRootObjActive(false);
        CopySceneStagePanel.SetRootObjActive(false);
        
        SetSelectHighLight(MissionBtn, false);
        SetSelectHighLight(PrisonBtn, false);
        SetSelectHighLight(TeamBtn, false);
        SetSelectHighLight(WorldBossBtn, false);
        SetSelectHighLight(DamageBtn,false);
        SetSelectHighLight(GuildDinnerBtn, false);
        SetSelectHighLight(CopySceneBtn, false);
        SetSelectHighLight(GuildDuoMaoMaoBtn, false);
        SetSelectHighLight(QingXuanBtn, false);
        MarrySceneStageUI.gameObject.SetActive(false);

        // 兼容婚礼场景下面的打开更多界面会报错
        if (GameManager.gameManager.RunningScene == 116)
        {
            MarrySceneStageUI.gameObject.SetActive(true);
            MarrySceneStageUI.OnShow(false);
           MarrySceneStageUI.transform.Find("MarryInfo").gameObject.SetActive(false);

        }


    }
    #endregion

    #region 初始化一般模式面板

    /// <summary>
    /// Chooses the layout by priority: damage mode wins over guild dinner mode, and normal mode is
    /// used when neither flag is set.
    /// </summary>
    private void InitPanel()
    {
        if (IsShowDamagePanel)
        {
            InitDamagePanel();
            return;
        }
        if (IsShowGuildDinnerPanel)
        {
            InitGuildDinnerPanel();
            return;
        }
        InitNormalPanel();

    }
    /// <summary>
    /// Computes which scene-specific tab applies from CurSceneClassId: world boss scenes, prison
    /// classes 160 to 178, class 100 only while activity 30 is running, or class 1650. The mission
    /// tab is shown only when none of these apply.
    /// </summary>
    private void InitNormalPanel()
    {
        ClearAllPanel();

        var isWorldBossScene = Utils.IsInWorldBossScene(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        // Both bounds are inclusive, so classes 160 and 178 count as prison scenes.
        var isPrisionScene = GameManager.gameManager.PlayerDataPool.CurSceneClassId >= 160 && GameManager.gameManager.PlayerDataPool.CurSceneClassId <=178;
        var isGuildDuoMoaMaoScene = GameManager.gameManager.PlayerDataPool.CurSceneClassId == 100;
        var isQingXuanScene = GameManager.gameManager.PlayerDataPool.CurSceneClassId == 1650;
        if (isGuildDuoMoaMaoScene)
        {
            isGuildDuoMoaMaoScene = ActivityUtils.IsActivityTime(30);
        }
        MissionBtn.gameObject.SetActive(!isWorldBossScene && !isPrisionScene && !isGuildDuoMoaMaoScene && !isQingXuanScene);
        WorldBossBtn.gameObject.SetActive(isWorldBossScene);
        PrisonBtn.gameObject.SetActive(isPrisionScene);
        GuildDuoMaoMaoBtn.gameObject.SetActive(isGuildDuoMoaMaoScene);
        DamageBtn.gameObject.SetActive(false);
        GuildDinnerBtn.gameObject.SetActive(false);
        CopySceneBtn.gameObject.SetActive(false);
        QingXuanBtn.gameObject.SetActive(isQingXuanScene);

            // The selection block below runs only when the team panel's object is not active, so a
            // visible team tab is not replaced by the scene default.
            if (!TeamPanel.gameObject.activeSelf)
            {
                MissionPanel.SetRootObjActive(!isWorldBossScene && !isPrisionScene && !isGuildDuoMoaMaoScene && !isQingXuanScene);
                SetSelectHighLight(MissionBtn, MissionPanel.gameObject.activeSelf);

                WorldBossPanel.SetRootObjActive(isWorldBossScene);
                SetSelectHighLight(WorldBossBtn, isWorldBossScene);

                PrisonPanel.SetRootObjActive(isPrisionScene);
                PrisonBtn.gameObject.SetActive(isPrisionScene);
                SetSelectHighLight(PrisonBtn, isPrisionScene);

                GuildDuoMaoMaoBtn.gameObject.SetActive(isGuildDuoMoaMaoScene);
                GuildDuoMaoMaoPanel.SetRootObjActive(isGuildDuoMoaMaoScene);
                SetSelectHighLight(GuildDuoMaoMaoBtn, isGuildDuoMoaMaoScene);

                QingXuanShortCut.SetRootObjActive(isQingXuanScene);
                SetSelectHighLight(QingXuanBtn, isQingXuanScene);
            }

        // The change button is refreshed for whichever mode flag is currently set, even though
        // this method itself always builds the normal layout.
        if (IsShowGuildDinnerPanel)
        {
            UpdateChangeBtnForGuildDinner();
        }
        else
        {
            UpodateChangeBtn();
        }

        // In class 100, while activity 31 is running, the gas refining panel is also opened, which
        // switches to the instance layout through InitCopyScenePanel.
        bool canOpenGasRefining = GameManager.gameManager.PlayerDataPool.CurSceneClassId == 100;
        if (canOpenGasRefining)
        {
            canOpenGasRefining = ActivityUtils.IsActivityTime(31);
        }
        if (canOpenGasRefining)
        {
            OpenGuildGasRefiningPanel();
        }

       
    }

    #endregion

    #region 初始化傷害面板

    /// <summary>
    /// Shows only the damage tab, selected and highlighted, and then sets the change button label
    /// through UpodateChangeBtn.
    /// </summary>
    private void InitDamagePanel()
    {
        ClearAllPanel();

        PrisonBtn.gameObject.SetActive(false);
        WorldBossBtn.gameObject.SetActive(false);
        MissionBtn.gameObject.SetActive(false);
        SetSelectHighLight(DamageBtn, true);
        DamagePanel.SetRootObjActive(true);

        DamageBtn.gameObject.SetActive(true);

        GuildDinnerBtn.gameObject.SetActive(false);
        CopySceneBtn.gameObject.SetActive(false);

        CopySceneStagePanel.gameObject.SetActive(false);
        QingXuanBtn.gameObject.SetActive(false);

        UpodateChangeBtn();
    }

    /// <summary>
    /// Shows only the guild dinner tab, selected and highlighted; unlike InitDamagePanel it leaves
    /// the QingXuan button's visibility unchanged.
    /// </summary>
    private void InitGuildDinnerPanel()
    {
        ClearAllPanel();

        PrisonBtn.gameObject.SetActive(false);
        WorldBossBtn.gameObject.SetActive(false);
        MissionBtn.gameObject.SetActive(false);
        SetSelectHighLight(GuildDinnerBtn, true);

        GuildDinnerBtn.gameObject.SetActive(true);

        DamageBtn.gameObject.SetActive(false);
        CopySceneBtn.gameObject.SetActive(false);

        CopySceneStagePanel.gameObject.SetActive(false);

        GuildDinnerLogic.SetRootObjActive(true);

        UpdateChangeBtnForGuildDinner();
    }


    #endregion

    #region 是否開啟傷害面板

    /// <summary>
    /// Stores the flag before anything else, because UpodateChangeBtn and later InitPanel calls
    /// read it. A false value returns to the normal layout, and a true value enters damage mode and
    /// initialises the ranking for the given boss id.
    /// </summary>
    private void ShowDamagePanel(bool bActive, int nWorldBossId)
    {
        IsShowDamagePanel = bActive;

        ChangePanel.SetActive(IsShowDamagePanel);
        if (!IsShowDamagePanel)
        {
            InitNormalPanel();
            return;
        }
        // 打開傷害面板
        UpodateChangeBtn();
        InitDamagePanel();
        DamagePanel.Init(nWorldBossId);
    }

    /// <summary>
    /// On leaving the dinner area, the normal layout is rebuilt only when the team tab is not
    /// showing. On entering, the dinner layout is built and then initialised.
    /// </summary>
    private void ShowGuildDinnerPanel(bool isEnterArea)
    {
        IsShowGuildDinnerPanel = isEnterArea;
        GuildDinnerLogic.gameObject.SetActive(IsShowGuildDinnerPanel);
        if (!IsShowGuildDinnerPanel)
        {
            if (!TeamPanel.gameObject.activeSelf)
            {
                InitNormalPanel();
                return;
            }
        }
        else 
        {
            InitGuildDinnerPanel();
            GuildDinnerLogic.Init();
        }
    }
    #endregion
    /// <summary>
    /// Hides the team tip once the applicant list is empty; it does nothing while no tip is shown.
    /// </summary>
    private void UpdateTeamTips()
    {
        if (TeamManager == null)
        {
            return;
        }

        if (!IsShowTeamTips)
        {
            return;
        }

        if (TeamManager.LstNewApplicant.Count == 0)
        {
            IsShowTeamTips = false;
            TeamTips.SetActive(false);
        }
    }

    /// <summary>
    /// Prevents ShowTeamTips from re-enabling an already visible tip and lets UpdateTeamTips skip
    /// its check while no tip is shown.
    /// </summary>
    private bool IsShowTeamTips = false;
    /// <summary>
    /// Shows the tip on Event_AddApplicant only if at least one applicant is pending;
    /// UpdateTeamTips hides it again later.
    /// </summary>
    private void ShowTeamTips()
    {
        if (TeamManager == null)
        {
            return;
        }

        if (IsShowTeamTips)
        {
            return;
        }
        if (TeamManager.LstNewApplicant.Count > 0)
        {
            IsShowTeamTips = true;
            TeamTips.SetActive(true);
        }
    }
    /// <summary>
    /// 設置世界boss面板選擇效果
    /// </summary>
    private void SetWorldBossSelectEffect(bool bSelect, int nId)
    {
        // A false flag clears any boss selection effect whatever the id; a true flag highlights
        // the boss with that id.
        if (!bSelect)
        {
            WorldBossPanel.ClearEffect();
            return;
        }
        WorldBossPanel.SelectWorldBoss(nId);
    }

    private void SetMoXiangYaTimeLabel(long lTime)
    {
        WorldBossPanel.SetMoXiangYaTimeLabel(lTime);
    }
    #endregion

    /// <summary>
    /// Entry point for recomputing the layout, from OnEnable and from
    /// Event_ShowHideLeftMissionPanel. It resets the evaluation UI, shows the fly-off button only
    /// outside instances and only while the player is not flying, then routes to the instance
    /// layout, the wedding layout for RunningScene 116, or InitPanel.
    /// </summary>
    public void UpdatePanel(bool bShowCopyScenePanel)
    {
        // 評價面板
        CEventManager.Instance.FireEvent(EEventType.Event_ClearCSEvaluetion);

        // 心法按鈕出現
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_IsOpenFlyOffBtn, !bShowCopyScenePanel && !Singleton<ObjManager>.Instance.MainPlayer.IsFlying); 

        // 記錄評價面板的按鈕
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowCSEvaluetion, false); 
        if (bShowCopyScenePanel)
        {
            InitCopyScenePanel();
        }
        else if (GameManager.gameManager.RunningScene == 116)
        {
            InitMarryScene();
        }
        else
        {
            InitPanel();
        }

    }

    /// <summary>
    /// 初始化婚礼场景
    /// </summary>
    public void InitMarryScene()
    {
        // After ClearAllPanel the team button is forced visible, the mission and instance buttons
        // are hidden, and the wedding panel is shown with OnShow(true).
        ClearAllPanel();

        TeamBtn.gameObject.SetActive(true);

        MissionBtn.gameObject.SetActive(false);

        CopySceneBtn.gameObject.SetActive(false);

        MarrySceneStageUI.gameObject.SetActive(true);
        MarrySceneStageUI.OnShow(true);

        MarrySceneStageUI.transform.Find("MarryInfo").gameObject.SetActive(true);

    }

    /// <summary>
    /// Builds the instance layout, then refines it from scene tables. A missing scene class row or
    /// a prison class from 160 to 170 falls back to InitPanel; a type 1 instance sends the next
    /// tower id on Event_UpdateTowerStageInfo.
    /// </summary>
    public void InitCopyScenePanel()
    {
        ClearAllPanel();

        PrisonBtn.gameObject.SetActive(false);
        WorldBossBtn.gameObject.SetActive(false);
        MissionBtn.gameObject.SetActive(false);
        DamageBtn.gameObject.SetActive(false);
        GuildDinnerBtn.gameObject.SetActive(false);

        SetSelectHighLight(CopySceneBtn, true);
        CopySceneStagePanel.SetRootObjActive(true);

        CopySceneBtn.gameObject.SetActive(true);

        // 評價面板
        CEventManager.Instance.FireEvent(EEventType.Event_ClearCSEvaluetion);

        int nCurSceneClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        FB_SceneClass sceneClassData = FB_SceneClassProvider.Instance.GetDataById(nCurSceneClassId);
        if (sceneClassData == null)
        {
            InitPanel();
            return;
        }

        // 心法按鈕出現
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_IsOpenFlyOffBtn, sceneClassData.IsCanFly); 

        // 监狱副本不初始化副本面板
        if (nCurSceneClassId >= 160 && nCurSceneClassId <= 170)
        {
            InitPanel();
            return;
        }

        // 初始化試煉塔
        Shark.FB_CopySceneLimit copySceneLimitData = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
        if (copySceneLimitData != null && copySceneLimitData.CopySceneType == 1)
        {
            // 试练塔
            CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateTowerStageInfo, TowerPanel.GetNextTowerId());
            return;
        }
    }

    /// <summary>
    /// 打开宗门炼气面板
    /// </summary>
    private void OpenGuildGasRefiningPanel()
    {
        // Reuses the instance layout and then hides the evaluation button; the defence handler
        // below does the same.
        InitCopyScenePanel();
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowCSEvaluetion, false);
    }


    /// <summary>
    /// 打开宗门防守面板
    /// </summary>
    private void OpenGuildDefencePanel()
    {
        InitCopyScenePanel();
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowCSEvaluetion, false);
    }

    /// <summary>
    /// 打开宗门公会战面板
    /// </summary>
    private void OpenGuildBattlePanel()
    {
        // Hides the evaluation button before InitCopyScenePanel runs, the reverse of the gas
        // refining and defence handlers.
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowCSEvaluetion, false);
        InitCopyScenePanel();
    }

    /// <summary>
    /// 宗门躲猫猫结束
    /// </summary>
    private void UpdateDuoMaoMaoPanel()
    {
        // Rebuilds the normal layout when the player is outside class 100 or activity 30 has
        // ended. It also rebuilds it while the activity is running but its tab button is hidden,
        // so the button can appear.
        var isGuildDuoMoaMaoScene = GameManager.gameManager.PlayerDataPool.CurSceneClassId == 100;
        if (isGuildDuoMoaMaoScene)
        {
            isGuildDuoMoaMaoScene = ActivityUtils.IsActivityTime(30);
        }
        if (!isGuildDuoMoaMaoScene )
        {
            InitNormalPanel();
        }
        if (GuildDuoMaoMaoBtn.gameObject.activeSelf)
        {
            return;
        }
        InitNormalPanel();
    }

    public void ShowMineCountInfoUI()
    {
        // Shows the mine counter and asks the server for object positions of group points 6005 and
        // 6006, one message each.
        MineCountLogic.SetRootObjActive(true);

        Shark.CG_GetAllGroupPointObjPos CGGetGroup = new Shark.CG_GetAllGroupPointObjPos();
        CGGetGroup.GroupPointId = 6005;
        NetworkSystem.Instance.SendMessage(CGGetGroup);

        Shark.CG_GetAllGroupPointObjPos CGGetGroup1 = new Shark.CG_GetAllGroupPointObjPos();
        CGGetGroup1.GroupPointId = 6006;
        NetworkSystem.Instance.SendMessage(CGGetGroup1);
    }
    public void CloseMineCountInfoUI()
    {
        MineCountLogic.SetRootObjActive(false);
    }

    /// <summary>
    /// Shows the chest counter and requests group point positions by scene: 6021 and 6022 in
    /// RunningScene 118, and 6023 and 6024 in 119. Other scenes send no request.
    /// </summary>
    public void ShowChestCountInfoUI()
    {
        ChestCountLogic.SetRootObjActive(true);
        if(GameManager.gameManager.RunningScene == 118) { 
            Shark.CG_GetAllGroupPointObjPos CGGetGroupChest = new Shark.CG_GetAllGroupPointObjPos();
            CGGetGroupChest.GroupPointId = 6021;
            NetworkSystem.Instance.SendMessage(CGGetGroupChest);

            Shark.CG_GetAllGroupPointObjPos CGGetGroupChest1= new Shark.CG_GetAllGroupPointObjPos();
            CGGetGroupChest1.GroupPointId = 6022;
            NetworkSystem.Instance.SendMessage(CGGetGroupChest1);
        }
        else if(GameManager.gameManager.RunningScene == 119)
        {
            Shark.CG_GetAllGroupPointObjPos CGGetGroupChest2 = new Shark.CG_GetAllGroupPointObjPos();
            CGGetGroupChest2.GroupPointId = 6023;
            NetworkSystem.Instance.SendMessage(CGGetGroupChest2);

            Shark.CG_GetAllGroupPointObjPos CGGetGroupChest3 = new Shark.CG_GetAllGroupPointObjPos();
            CGGetGroupChest3.GroupPointId = 6024;
            NetworkSystem.Instance.SendMessage(CGGetGroupChest3);
        }
    }

    public void CloseChestCountInfoUI()
    {
        ChestCountLogic.SetRootObjActive(false);
    }

    /// <summary>
    /// Does nothing if UI 82 is already open. Otherwise the mission object is forced active before
    /// OnMissionBtnClick, so that call sees an active tab and always opens UI 82.
    /// </summary>
    private void OnQKeyEvent(string obj, object[] param)
    {
        if (UIManager.UIIsOpenedById(82))
        {
            return;
        }
        if (!MissionPanel.gameObject.activeSelf)
        {
            MissionPanel.gameObject.SetActive(true);
        }
        UIManager.PushCacheByKey(82);
        OnMissionBtnClick();
    }

    /// <summary>
    /// Bound to G; mirrors the Q handler for the team tab, so the forced activation makes
    /// OnTeamBtnClick open UI 125 unless it is already open.
    /// </summary>
    private void OnZKeyEvent(string obj, object[] param)
    {
        if (UIManager.UIIsOpenedById(125))
        {
            return;
        }
        if (!TeamPanel.gameObject.activeSelf)
        {
            TeamPanel.gameObject.SetActive(true);
        }
        UIManager.PushCacheByKey(125);
        OnTeamBtnClick();
    }
}
