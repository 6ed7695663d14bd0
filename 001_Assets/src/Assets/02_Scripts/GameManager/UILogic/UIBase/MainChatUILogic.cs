/*
 * Drives the compact chat strip on the main game screen and the row of shortcut buttons around it.
 * Awake wires widgets from the attribute list, registers event handlers, restores saved channel
 * filters and the voice channel, then drains the chat manager's pending main-chat queue each frame
 * into a list view, dropping channels the player has filtered out. The strip can be expanded or
 * collapsed; both directions shift the same set of widgets by TransPosY, and several buttons are
 * repositioned relative to whichever state is current. Optional buttons (lucky packet,
 * JingXiXianGou, red-bag list) are instantiated under m_btnsParent when an event asks for them and
 * destroyed when hidden. A long press on the sound button records voice through ChatWindow, while
 * a short press toggles the voice channel picker.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;

public class MainChatUILogic : ComponentBase
{
    /// <summary>
    /// Values are indices into the attribute list's UIButton list (mLstBtn), so each must match the
    /// slot order configured on the prefab; gaps such as 3 and 4 are slots this class never binds.
    /// </summary>
    private enum Btn_Index
    {
        SAVE_SETTINGS_BTN = 0,
        DEFAULT_SETTING_BTN = 1,
        CHANGE_CHANNALAD_BTN = 2,
        CHANGE_GUILD = 5,
        CHANGE_TEAM = 6,
        GUILDZHAOJI = 7,
        WORLD_SOUND = 8,
        GUILD_SOUND = 9,
        TEAM_SOUND = 10,
        MAIL_BTN = 11,
        OPEN_BTN = 12,
        CLOSE_BTN = 13,
        OPEN_SETTINGS_BTN = 14,
        OPEN_ACTION_BTN = 15,
        GUILDLUCKYPACKET = 16,
        JINGXIXIANGOU = 17,
        OPEN_3DVIEW_BTN = 18,
        OPEN_TAKEPHOTO_BTN = 19,
        GM_BTN = 20,
        SURVEY_BTN = 21,
    }

    /// <summary>
    /// Order matters: OnEnable runs InitAttr, which fills SoundLabel, ShiJiao and the other fields
    /// that Start reads, so Start must come after it.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        InitVar();
        OnEnable();
        Start();
        CreateUpdateTimer(Shark.UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Calling OnDisable here removes every event and key registration made in OnEnable, so
    /// handlers do not outlive this component.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
        ResetVar();
    }
    private GameObject OpenBtn;
    private GameObject CloseBtn;

    private Transform MessageTable;
    public ChatWindow ChatUIWindow; // 聊天界面
    private UIPanel ScrollViewPanel;
    private UIScrollView ScrollView;

    private GameObject ChatSettings;

    private UIToggle WorldToggle;
    private UIToggle GuildToggle;
    private UIToggle CurrentToggle;
    private UIToggle TeamToggle;
    private UIToggle FormTeamToggle;
    private UIToggle SystemToggle;


    [HideInInspector]
    public bool isAPSWorldToggle = true;

    [HideInInspector]
    public bool isAPSGuildToggle = true;

    [HideInInspector]
    public bool isAPSCurrentToggle = true;

    [HideInInspector]
    public bool isAPSTeamToggle = true;

    private UIToggle APSWorldToggle;
    private UIToggle APSGuildToggle;
    private UIToggle APSCurrentToggle;
    private UIToggle APSTeamToggle;

    /// <summary>
    /// Vertical amount, in local units, that expanding the chat strip adds to backgrounds and
    /// shifts widgets by; InitAttr overwrites the initial 70 with 120, which matches the fixed 120
    /// offset used in SetPos.
    /// </summary>
    private int TransPosY = 70;

    private bool isWorldToggle = true;
    private bool isGuildToggle = true;
    private bool isCurrentToggle = true;
    private bool isTeamToggle = true;
    private bool isFormTeamToggle = true;
    private bool isSystemToggle = true;

    private UISprite BackGround;
    private UISprite m_Bg1;
    private UISprite m_Bg2;
    /// <summary>
    /// Read through GameManager on every access rather than cached, so it always reflects the
    /// manager the game currently holds.
    /// </summary>
    private ChatManager ChatManager
    {
        get
        {
            return GameManager.gameManager.ChatManager;
        }
    }

    private ChatListView ListView;

    private GameObject GuildRedPoint;
    private GameObject TeamRedPoint;

    private GameObject SoundBtn;
    private GameObject SoundPanel;
    private UISprite m_QuickSoundBtn;
    private UISprite m_SoundArrow;
    private UILabel SoundLabel;

    private Transform GuildZhaoJi;
    private Transform ShiJiao;
    private Transform TakePhoto;
    private Transform m_btnsParent;
    private GameObject GuildLuckyPacket;
    private TweenPosition m_GuildTweenPosition;
    private Animator m_GuildAnimator;
    private GameObject m_GuildLuckyPacketEffect;
    private GameObject JingXiXianGouBtn;
    private Animator JingXiXianGouAnimator;
    private Transform m_SurveyBtn;
    private UIAnchor Center;
    private GameObject m_GoAutoCombatOn;
    private GameObject m_GoAutoCombatOff;
    private GameObject TeamChannalBtn;
    private GameObject m_AcRedBagBtnList;
    AcRedBagBtnList m_AcRedBagBtnListcript;
    // 默认设置
    private bool defaultWorld = true;
    private bool defaultGuild = true;
    private bool defaultCurrent = true;
    private bool defaultTeam = true;
    private bool defaultFormTeam = true;
    private bool defaultSystem = true;
    private bool defaultSoundWorld;
    private bool defaultSoundGuild = true;
    private bool defaultSoundCurrent;
    private bool defaultSoundTeam = true;
    // Pose
    private GameObject Pose;

    /// <summary>
    /// Replaced by the attribute list's button list in InitAttr; the GUILDLUCKYPACKET and
    /// JINGXIXIANGOU slots are later overwritten with buttons found inside instantiated copies.
    /// </summary>
    private List<UIButton> mLstBtn = new List<UIButton>();

    /// <summary>
    /// Hold threshold in seconds: releasing sooner toggles the channel picker, holding longer
    /// switches the sound button into voice recording.
    /// </summary>
    private float PressDuration = 0.5f;
    private float PressStartTime;
    private bool IsSoundBtnPress;
    private bool IsSpeech;

    private EChannalType SoundChannal;
    private UICamera.MouseOrTouch CurrentTouch;
    /// <summary>
    /// Reused buffer for converted messages handed to the list view each frame; it is cleared
    /// before every fill.
    /// </summary>
    private List<ChatInfo> m_cacheChatInfos = new List<ChatInfo>();
    private bool m_AddYPos;
    /// <summary>
    /// Set once the lucky-packet effect has been created, so repeated show events do not spawn the
    /// effect again; cleared when the button copy is destroyed.
    /// </summary>
    private bool guildLuckyPacketMark;
    private string guildLuckyPacketEffect = "WSUIeffect/WS_UI_kaihongbao_02";

    private Vector3 GuildLuckyPacketInitPos = new Vector3(240f, 227f, 0f);
    private Transform m_GuildLuckyPacketBtnObj;

    /// <summary>
    /// Static so other code can test whether the settings panel is open; set when the panel is
    /// shown and cleared when settings are saved.
    /// </summary>
    public static bool IsShowingChatingSetPanel = false;
    /// <summary>
    /// True until the first ShowJingXiXianGouBtn call, so the button created during initial setup
    /// appears without the scale tween and effect.
    /// </summary>
    private bool m_First = true;
    private bool m_bIsOpenLimitActivy;
    /// <summary>
    /// Updated only by activity-type button events in JingXiXianGouBtnOpt, and read by SetPos.
    /// </summary>
    private bool m_bIsOpenLimit;

    /// <summary>
    /// Order each frame: voice-hold detection, closing the picker on outside taps, then draining
    /// queued chat lines.
    /// </summary>
    public override void Update()
    {
        UpdateSoundBtnPress();
        CheckToClose();
        UpdateMainChatMessage();
    }
    private Vector3 JingXiXianGouBtnInitPos = new Vector3(170f, 227f, 0f);
    private UIButton GMBtn;
    private GameObject m_SurveyBtnObj;
    private GameObject m_SurveyBtnRedPoint;
    private UIGrid m_BtnsGrid;
    /// <summary>
    /// Resolves the chat window and pose object from main UI anchors only when they were not
    /// assigned, then restores saved settings and the voice channel label.
    /// </summary>
    void Start()
    {
        if (ChatUIWindow == null)
        {
            GameObject chatAnchorObj = NewMianUIControlLogic.Instance.GetObjByAnchor(EMainUIAchorType.Type_Left, 197);
            ChatUIWindow = ComponentFactory.Inst.GetComponent<ChatWindow>(chatAnchorObj.transform.GetChild(0).gameObject);
        }
        if (Pose == null)
        {
            GameObject poseAnchorObj = NewMianUIControlLogic.Instance.GetObjByAnchor(EMainUIAchorType.Type_Center, 195);
            Pose = poseAnchorObj;
        }
        // Loads filter flags before any chat is drained, so UpdateMainChatMessage filters with the
        // saved values from the first frame.
        LoadConfig();

        // Stored preference 0, 1 and 2 map to world, guild and team; any other value leaves
        // SoundChannal and the label untouched.
        int tempSoundType = PlayerPreferenceData.ChatSoundChannal;
        if (tempSoundType == 0)
        {
            SetSoundBtn(EChannalType.CHANNAL_WORLD);
        }
        else if (tempSoundType == 1)
        {
            SetSoundBtn(EChannalType.CHANNAL_GUILD);
        }
        else if (tempSoundType == 2)
        {
            SetSoundBtn(EChannalType.CHANNAL_TEAM);
        }
        // Syncs the 3D view button's Open and Close children with the camera's current mode.
        Update3DBtn();
    }

    /// <summary>
    /// Binds fields to fixed positions in the prefab's attribute lists, so reordering those lists
    /// on the prefab silently rebinds fields to the wrong objects. Runs from OnEnable, so bindings
    /// are refreshed on every enable.
    /// </summary>
    void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> mLstGo = attrList.m_lstGameObj;

        MessageTable = mLstGo[0].transform;
        ScrollViewPanel = mLstGo[1].GetComponent<UIPanel>();
        ScrollView = mLstGo[2].GetComponent<UIScrollView>();

        WorldToggle = mLstGo[3].GetComponent<UIToggle>();
        GuildToggle = mLstGo[4].GetComponent<UIToggle>();
        CurrentToggle = mLstGo[5].GetComponent<UIToggle>();
        TeamToggle = mLstGo[6].GetComponent<UIToggle>();
        FormTeamToggle = mLstGo[7].GetComponent<UIToggle>();
        SystemToggle = mLstGo[8].GetComponent<UIToggle>();

        APSWorldToggle = mLstGo[9].GetComponent<UIToggle>();
        APSGuildToggle = mLstGo[10].GetComponent<UIToggle>();
        APSCurrentToggle = mLstGo[11].GetComponent<UIToggle>();
        APSTeamToggle = mLstGo[12].GetComponent<UIToggle>();
        BackGround = mLstGo[13].GetComponent<UISprite>();
        // Uses CheckAndAddComp so the list view component exists even if the prefab object lacks
        // it.
        ListView = CheckAndAddComp<ChatListView>(mLstGo[14]);
        SoundLabel = mLstGo[16].GetComponent<UILabel>();

        GuildZhaoJi = mLstGo[17].transform;

        // GetAndAddComponent guarantees a trigger, so the press and release handlers can swap the
        // button's Open and Close children for visual feedback.
        UIEventTrigger trigger = NGUITools.GetAndAddComponent<UIEventTrigger>(GuildZhaoJi);
        if (trigger != null)
        {
            trigger.onPress.Add(new EventDelegate(ZhaoJiBtnOnPress));
            trigger.onRelease.Add(new EventDelegate(ZhaoJiBtnOnRelease));
        }

        GuildLuckyPacket = mLstGo[18];
        JingXiXianGouBtn = mLstGo[19];
        GuildRedPoint = mLstGo[20];
        TeamRedPoint = mLstGo[21];
        TeamChannalBtn = mLstGo[22];

        Center = mLstGo[23].GetComponent<UIAnchor>();

        UIEventTrigger soundTrigger = mLstGo[25].GetComponent<UIEventTrigger>();
        soundTrigger.onPress.Add(new EventDelegate(OnSoundBtnPress));
        soundTrigger.onRelease.Add(new EventDelegate(OnSoundBtnRelease));
        soundTrigger.onDragStart.Add(new EventDelegate(OnSoundBtnDragStart));

        ShiJiao = mLstGo[27].transform;
        TakePhoto = mLstGo[28].transform;
        m_btnsParent = mLstGo[29].transform;
        m_AcRedBagBtnList = mLstGo[30];
        UIEventTrigger takePhotoTrigger = NGUITools.GetAndAddComponent<UIEventTrigger>(TakePhoto);
        if (takePhotoTrigger != null)
        {
            takePhotoTrigger.onPress.Add(new EventDelegate(TakePhotoOnPress));
            takePhotoTrigger.onRelease.Add(new EventDelegate(TakePhotoOnRelease));
        }
        m_Bg1 = attrList.m_lstSprite[0];
        m_Bg2 = attrList.m_lstSprite[1];

        m_QuickSoundBtn = attrList.m_lstSprite[2];
        m_SoundArrow = attrList.m_lstSprite[3];

        // The quick voice button is visible only when EnvUtils allows voice.
        m_QuickSoundBtn.gameObject.SetActive(EnvUtils.ShowVoiceBtn());

        mLstBtn = attrList.m_lstUIButton;

        // BtnAddClick clears existing click handlers before adding, so re-running InitAttr on a
        // later enable does not stack duplicate click callbacks.
        BtnAddClick((int)Btn_Index.SAVE_SETTINGS_BTN, OnSaveSettingsBtnClick);
        BtnAddClick((int)Btn_Index.DEFAULT_SETTING_BTN, OnDefaultSettingBtnClick);
        BtnAddClick((int)Btn_Index.CHANGE_CHANNALAD_BTN, OnShowChatUIBtnOnClick);
        BtnAddClick((int)Btn_Index.CHANGE_GUILD, OnGuildBtnClick);
        BtnAddClick((int)Btn_Index.CHANGE_TEAM, OnTeamBtnClick);
        BtnAddClick((int)Btn_Index.GUILDZHAOJI, ZhaoJiBtnOnClick);
        // The three sound buttons share one handler and pass their own GameObject, so
        // OnSoundBtnClick tells them apart by object name.
        BtnAddClickWithGo((int)Btn_Index.WORLD_SOUND, OnSoundBtnClick, mLstBtn[(int)Btn_Index.WORLD_SOUND].gameObject);
        BtnAddClickWithGo((int)Btn_Index.GUILD_SOUND, OnSoundBtnClick, mLstBtn[(int)Btn_Index.GUILD_SOUND].gameObject);
        BtnAddClickWithGo((int)Btn_Index.TEAM_SOUND, OnSoundBtnClick, mLstBtn[(int)Btn_Index.TEAM_SOUND].gameObject);
        BtnAddClick((int)Btn_Index.MAIL_BTN, OnMailBtnClick);
        BtnAddClick((int)Btn_Index.OPEN_BTN, OnOpenBtnClick);
        BtnAddClick((int)Btn_Index.CLOSE_BTN, OnCloseBtnClick);
        BtnAddClick((int)Btn_Index.OPEN_SETTINGS_BTN, OnOpenSettingsBtnClick);
        BtnAddClick((int)Btn_Index.OPEN_ACTION_BTN, OpenActionUI);
        BtnAddClick((int)Btn_Index.OPEN_3DVIEW_BTN, On3DBtnClick);
        BtnAddClick((int)Btn_Index.OPEN_TAKEPHOTO_BTN, OnTakePhotoBtnClick);
        // On iOS builds where IsTiShenFu reports true, the take-photo button is hidden and the
        // ZhaoJi button takes its horizontal slot so no gap is left.
        if (EnvUtils.IsUNITY_IOS() || EnvUtils.IsUNITY_IPHONE())
        {
            if (GfxLogicBrige.Instance.IsTiShenFu() && mLstBtn[(int)Btn_Index.OPEN_TAKEPHOTO_BTN] != null)
            {
                mLstBtn[(int)Btn_Index.OPEN_TAKEPHOTO_BTN].gameObject.SetActive(false);
                Vector3 pos = mLstBtn[(int)Btn_Index.GUILDZHAOJI].transform.localPosition;
                pos.x = mLstBtn[(int)Btn_Index.OPEN_TAKEPHOTO_BTN].transform.localPosition.x;
                mLstBtn[(int)Btn_Index.GUILDZHAOJI].transform.localPosition = pos;
            }
        }
        // The GM button is first hidden outside the editor in non-debug builds, then shown again
        // if any of the three later checks passes, so those checks override the first rule.
        GMBtn = attrList.m_lstUIButton[(int)Btn_Index.GM_BTN];
        if ((Application.platform != RuntimePlatform.WindowsEditor) && (Application.platform != RuntimePlatform.OSXEditor) && (!Debug.isDebugBuild))
        {
            GMBtn.gameObject.SetActive(false);
        }
        if (EnvUtils.IsDEVELOPMENT_BUILD() || GfxLogicBrige.Instance.IsShowGMBtn() || Singleton<HotfixCfgMgr>.Instance.IsOpenGM())
        {
            GMBtn.gameObject.SetActive(true);
        }
        GMBtn.onClick.Add(new EventDelegate(GMBtnOnClick));
        m_SurveyBtn = mLstBtn[(int)Btn_Index.SURVEY_BTN].transform;
        UIEventTrigger surveyTrigger = NGUITools.GetAndAddComponent<UIEventTrigger>(m_SurveyBtn);
        if (m_SurveyBtn != null)
        {
            surveyTrigger.onPress.Add(new EventDelegate(SurveyOnPress));
            surveyTrigger.onRelease.Add(new EventDelegate(SurveyOnRelease));
        }
        m_SurveyBtnObj = mLstBtn[(int)Btn_Index.SURVEY_BTN].gameObject;
        BtnAddClick((int)Btn_Index.SURVEY_BTN, OnSurveyBtnClick);
        OpenBtn = mLstGo[26];
        CloseBtn = mLstGo[31];
        ChatSettings = mLstGo[32];
        // Overrides the field initializer of 70; every expand and collapse from here on moves by
        // 120.
        TransPosY = 120;
        SoundBtn = mLstGo[35];
        SoundPanel = mLstGo[36];
		m_SurveyBtnRedPoint = mLstGo[37];
		m_BtnsGrid = mLstGo[38].GetComponent<UIGrid>();
        // The guild-channel button is always hidden after binding, even though its click handler
        // was attached above.
        attrList.m_lstUIButton[(int)Btn_Index.CHANGE_GUILD].gameObject.SetActive(false);
    }
	Vector3 m_AcRedbBagInitPos;
	/// <summary>
	/// Both InitVar and ResetVar set the same base position used for the red-bag list, so it starts
	/// at the same point on each lifecycle.
	/// </summary>
	void InitVar()
	{
		m_AcRedbBagInitPos = new Vector3(-150f, 255, 0f);
	}
    void ResetVar()
    {
        m_AcRedbBagInitPos = new Vector3(-150f, 255, 0f);
    }
    /// <summary>
    /// The survey button shows its Open child while pressed and its Close child otherwise.
    /// </summary>
    private void SurveyOnPress()
    {
        m_SurveyBtn.Find("Open").gameObject.SetActive(true);
        m_SurveyBtn.Find("Close").gameObject.SetActive(false);
    }
    private void SurveyOnRelease()
    {
        m_SurveyBtn.Find("Close").gameObject.SetActive(true);
        m_SurveyBtn.Find("Open").gameObject.SetActive(false);
    }
    /// <summary>
    /// Registers the survey UI in the cache with the value 8 before showing it.
    /// </summary>
    private void OnSurveyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_CLICK_S01);
        UIManager.AddCacheUIInfoToUI((int)UIInfo.UI_Survey, 8);
        UIManager.ShowUI((int)UIInfo.UI_Survey);
    }
    public void GMBtnOnClick()
    {
        NGUIDebug.Clear();
        UIManager.ShowUI((int)UIInfo.UI_QAndA);
    }

    /// <summary>
    /// Clears then adds, so each button keeps exactly one click callback set by this class.
    /// </summary>
    void BtnAddClick(int btnIndex, EventDelegate.Callback callBack)
    {
        mLstBtn[btnIndex].onClick.Clear();
        EventDelegate cb = new EventDelegate(callBack);
        mLstBtn[btnIndex].onClick.Add(cb);
    }

    /// <summary>
    /// Same as BtnAddClick, but the callback receives callParam when the button fires.
    /// </summary>
    void BtnAddClickWithGo(int btnIndex, EventDelegate.CallbackWithGO callBack, GameObject callParam)
    {
        mLstBtn[btnIndex].onClick.Clear();
        EventDelegate cb = new EventDelegate(callBack, callParam);
        mLstBtn[btnIndex].onClick.Add(cb);
    }

    /// <summary>
    /// Every registration here has a matching removal in OnDisable; adding an event in one place
    /// without the other leaves a stale handler or a missing one.
    /// </summary>
    public override void OnEnable()
    {
        // Rebinding runs first because every refresh call below reads fields that InitAttr sets.
        InitAttr();
        ResetRedPoint();
        ResetTeamChannal();
        CheckJingXiXianGouBtn();
        InitSurveyBtn();
        OnCheckSurveyRedPoint();
        SetSurveyObjLabel();
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnMainChatClose, OnCloseSettingsBtnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_Update3DView, Update3DBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowGuildDinnerQuestionUI, ShowGuildDinnerQuestionUI);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowGuildLuckyPacket, ShowGuildLuckyPacketBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChatRedPoint, ResetRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CleanChat, OnCleanChat);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTeamChatBtn, ResetTeamChannal);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowJingXiXianGouButton, ShowJingXiXianGouBtn);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_JingXiXianGouAnimator, SetJingXiXianGouAnimator);
        CEventManager.Instance.RegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, JingXiXianGouBtnOpt);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateLevelLabel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryScene, CheckMarryScene);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeJingXiXianGouYPos, ChangeJingXiXianGouBtnYPos);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SurveyGetReward, OnSurveryGetReward);
        CEventManager.Instance.RegisterEvent(EEventType.EventCheckSurveyRedPoint, OnCheckSurveyRedPoint);
		CEventManager.Instance.RegisterEvent(EEventType.Event_SetGuildLuckyPacketBtnPos, SetGuildLuckyPacketBtnPos);
		CEventManager.Instance.RegisterEvent(EEventType.Event_SetAcRedBagBtnPos, SetAcRedBagBtnPos);
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowAcRedBagBtnList, ShowAcRedBagBtnList);
		// Fired right after its handler is registered, so ShowAcRedBagBtnList runs immediately
		// with false and builds or removes the red-bag list to match current data.
		CEventManager.Instance.FireEvent(EEventType.Event_ShowAcRedBagBtnList, false);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_Change2DMode, ChangeTo2DMode);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseChatingSetPanel, OnSaveSettingsBtnClick);
        // Registers the B key under the name "UIBagKeyEvent"; OnDisable removes it by that same
        // name.
        GameManager.Instance.KeyEvent.RegisterKeyEvent("UIBagKeyEvent", OnBKeyEvent, new List<KeyCode>() { KeyCode.B }, KeyEventState.Down, "None", false, false);//B
    }
    /// <summary>
    /// Shows the survey red dot exactly when the red-point manager reports a claimable survey
    /// reward.
    /// </summary>
    void OnCheckSurveyRedPoint()
    {
        m_SurveyBtnRedPoint.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckRewardSurveyRedPoint());
    }
    /// <summary>
    /// Hides the survey button after its reward is taken; the button row grid is not repositioned
    /// here.
    /// </summary>
    void OnSurveryGetReward()
    {
        if (m_SurveyBtnObj.activeSelf)
        {
            m_SurveyBtnObj.SetActive(false);
        }
    }

    /// <summary>
    /// Mirrors OnEnable's registrations one for one, with the same generic signatures, so each
    /// removal finds its handler.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnMainChatClose, OnCloseSettingsBtnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_Update3DView, Update3DBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowGuildDinnerQuestionUI, ShowGuildDinnerQuestionUI);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowGuildLuckyPacket, ShowGuildLuckyPacketBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChatRedPoint, ResetRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CleanChat, OnCleanChat);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTeamChatBtn, ResetTeamChannal);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowJingXiXianGouButton, ShowJingXiXianGouBtn);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_JingXiXianGouAnimator, SetJingXiXianGouAnimator);
        CEventManager.Instance.UnRegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, JingXiXianGouBtnOpt);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateLevelLabel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryScene, CheckMarryScene);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeJingXiXianGouYPos, ChangeJingXiXianGouBtnYPos);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SurveyGetReward, OnSurveryGetReward);
        CEventManager.Instance.UnRegisterEvent(EEventType.EventCheckSurveyRedPoint, OnCheckSurveyRedPoint);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetGuildLuckyPacketBtnPos, SetGuildLuckyPacketBtnPos);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetAcRedBagBtnPos, SetAcRedBagBtnPos);
		CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowAcRedBagBtnList, ShowAcRedBagBtnList);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_Change2DMode, ChangeTo2DMode);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseChatingSetPanel, OnSaveSettingsBtnClick);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("UIBagKeyEvent", OnBKeyEvent, KeyEventState.Down, false);//B
    }

    // 更新主聊天框
    private void UpdateMainChatMessage()
    {
        // Nothing queued means nothing to do, which avoids resetting the scroll view on idle
        // frames.
        if (ChatManager.GetMainChatInfoCount() <= 0)
        {
            return;
        }

        // Filtering happens in the manager's own list before the copy, so filtered messages are
        // discarded rather than kept for later.
        RemoveNotNeedShowChat();
        List<ChatInfo> mMainInfoLst = ChatManager.GetMainChatInfoLst();
        m_cacheChatInfos.Clear();
        // Each queued entry is copied into a fresh ChatInfo via Init with false, so the list view
        // holds its own objects independent of the manager's queue.
        for (int i = 0; i < mMainInfoLst.Count; i++)
        {
            ChatInfo info = new ChatInfo();
            info.Init(mMainInfoLst[i], false);
            m_cacheChatInfos.Add(info);
        }
        // Appends the converted batch; ResetPosition must follow because the content height has
        // just changed.
        ListView.AddList(m_cacheChatInfos, ChatUIWindow, false);
        ResetPosition();
        // Clearing after display means each queued message is shown exactly once.
        ChatManager.ClearMainChatInfo();
    }

    /// <summary>
    /// When content is at least as tall as the clip region the view pins to the bottom so the
    /// newest lines stay visible; when shorter it pins to the top. For example, 300 units of text
    /// in a 240-unit clip pins to Bottom, 180 units pins to Top.
    /// </summary>
    private void ResetPosition()
    {
        if (ListView.GetHeight() >= ScrollView.panel.baseClipRegion.w)
        {
            ScrollView.contentPivot = UIWidget.Pivot.Bottom;
        }
        else
        {
            ScrollView.contentPivot = UIWidget.Pivot.Top;
        }

        ScrollView.ResetPosition();
    }

    // 打开聊天框
    public void OnOpenBtnClick()
    {
        // Swaps which of Open and Close is visible, so the strip can only be expanded from the
        // collapsed state through this button.
        if (OpenBtn.activeSelf == true)
        {
            OpenBtn.SetActive(false);
        }

        if (CloseBtn.activeSelf == false)
        {
            CloseBtn.SetActive(true);
        }
        // Shared flag telling other code the main chat strip is expanded.
        GameManager.gameManager.m_bIsOpenMainChatUI = true;
        // Grows the strip by TransPosY; OnCloseBtnClick passes the negative value to undo exactly
        // the same change.
        ChangePositionAndBgSize(TransPosY);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);
        // Listeners, including JingXiXianGouBtnOpt here, reposition their buttons for the expanded
        // layout.
        CEventManager.Instance.FireEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, true, EMainChatBtnOpt.Opt_MainChatBtn);
    }

    // 关闭聊天框
    public void OnCloseBtnClick()
    {
        // Reverse of OnOpenBtnClick: restores the Open button and shrinks every widget by the same
        // amount it grew.
        if (OpenBtn.activeSelf == false)
        {
            OpenBtn.SetActive(true);
        }

        if (CloseBtn.activeSelf == true)
        {
            CloseBtn.SetActive(false);
        }
        GameManager.gameManager.m_bIsOpenMainChatUI = false;
        ChangePositionAndBgSize(-TransPosY);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);
        CEventManager.Instance.FireEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, false, EMainChatBtnOpt.Opt_MainChatBtn);
    }

    /// <summary>
    /// Opens the chat window on the guild channel through the event system rather than calling the
    /// window directly.
    /// </summary>
    public void OnGuildBtnClick()
    {
        CEventManager.Instance.FireEvent<EChannalType>(EEventType.Event_OpenChat, EChannalType.CHANNAL_GUILD);
    }

    /// <summary>
    /// Same as the guild button, but opens the team channel and plays a click sound.
    /// </summary>
    public void OnTeamBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);
        CEventManager.Instance.FireEvent<EChannalType>(EEventType.Event_OpenChat, EChannalType.CHANNAL_TEAM);
    }

    // 显示或关闭声道选择
    public void OnSoundBtnPress()
    {
        // While Utils.IsInOtherWorld reports true the press is ignored, so neither the picker
        // toggle nor voice recording can start.
        if (Utils.IsInOtherWorld())
        {
            return; //在情侣空间，然果灵境，阴阳界暂时不能说话等
        }
        // Starts a press: voice mode is off until UpdateSoundBtnPress sees the hold exceed
        // PressDuration, and the touch is kept for handing to ChatWindow.
        IsSoundBtnPress = true;
        IsSpeech = false;
        PressStartTime = Time.time;
        CurrentTouch = UICamera.currentTouch;
    }

    /// <summary>
    /// The click sound plays even when the press was ignored, since the flag check comes after it.
    /// </summary>
    public void OnSoundBtnRelease()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);
        if (IsSoundBtnPress == false)
        {
            return;
        }
        // A release within PressDuration counts as a tap and toggles the channel picker; a release
        // after a longer hold does not toggle it.
        if (Time.time - PressStartTime < PressDuration)
        {
            if (SoundPanel.activeSelf)
            {
                ShowSoundPanel(false);
            }
            else
            {
                ShowSoundPanel(true);
            }
        }
        // Only a hold that reached voice mode tells ChatWindow to stop recording.
        if (IsSpeech == true)
        {
            ChatUIWindow.AudioBtnRelease();
        }
        // Both flags reset so the next press starts from a clean state.
        IsSoundBtnPress = false;
        IsSpeech = false;
    }

    private void ShowSoundPanel(bool bShow)
    {
        // The arrow sprite flips vertically while the picker is open and horizontally while
        // closed, so its direction follows the picker state.
        m_SoundArrow.flip = bShow ? UIBasicSprite.Flip.Vertically : UIBasicSprite.Flip.Horizontally;
        if (SoundPanel.activeSelf != bShow)
        {
            SoundPanel.SetActive(bShow);
        }
    }

    /// <summary>
    /// Runs every frame but acts at most once per press: after IsSpeech becomes true, the early
    /// return stops further calls into ChatWindow.
    /// </summary>
    public void UpdateSoundBtnPress()
    {
        if (IsSoundBtnPress == false)
        {
            return;
        }
        if (IsSpeech == true)
        {
            return;
        }
        // Example: pressed at 10.0s with PressDuration 0.5, the first frame after 10.5s sets the
        // channel and starts recording.
        if (Time.time - PressStartTime > PressDuration)
        {
            IsSpeech = true;
            ChatUIWindow.SetAudioChannal(SoundChannal);
            ChatUIWindow.AudioBtnOnPress(CurrentTouch);

            // The touch is handed over once, then dropped from this class.
            CurrentTouch = null;
        }
    }

    /// <summary>
    /// Maps the button name to a channel and stores 0, 1 or 2 as the preference, the same encoding
    /// Start reads back.
    /// </summary>
    public void OnSoundBtnClick(GameObject go)
    {
        EChannalType tempChannal = EChannalType.CHANNAL_NULL;
        // Names must match the prefab objects exactly; an unmatched name leaves the preference
        // unchanged and passes CHANNAL_NULL on.
        if (go.name == "WorldSoundBtn")
        {
            tempChannal = EChannalType.CHANNAL_WORLD;
            PlayerPreferenceData.ChatSoundChannal = 0;
        }
        else if (go.name == "GuildSoundBtn")
        {
            tempChannal = EChannalType.CHANNAL_GUILD;
            PlayerPreferenceData.ChatSoundChannal = 1;
        }
        else if (go.name == "TeamSoundBtn")
        {
            tempChannal = EChannalType.CHANNAL_TEAM;
            PlayerPreferenceData.ChatSoundChannal = 2;
        }
        // Applies the channel and closes the picker whether or not a name matched.
        SetSoundBtn(tempChannal);
        ShowSoundPanel(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);
    }

    /// <summary>
    /// Stores the channel used when recording starts and sets the label text from the string
    /// dictionary for world, guild or team.
    /// </summary>
    private void SetSoundBtn(EChannalType channal)
    {
        SoundChannal = channal;
        switch (channal)
        {
            case EChannalType.CHANNAL_WORLD:
                UIManager.SetLabel(SoundLabel, StrDictionary.GetClientDictionaryString(1672041));
                break;
            case EChannalType.CHANNAL_GUILD:
                UIManager.SetLabel(SoundLabel, StrDictionary.GetClientDictionaryString(1672042));
                break;
            case EChannalType.CHANNAL_TEAM:
                UIManager.SetLabel(SoundLabel, StrDictionary.GetClientDictionaryString(1672043));
                break;

            // Any other channel, including CHANNAL_NULL, changes SoundChannal but leaves the label
            // showing the previous text.
            default:
                break;
        }
    }

    /// <summary>
    /// Positive posy expands and negative collapses; every change here must be mirrored by the
    /// opposite call, since nothing records the original sizes.
    /// </summary>
    void ChangePositionAndBgSize(int posy)
    {
        BackGround.height += posy;
        m_Bg1.height += posy;
        m_Bg2.height += posy;
        Vector3 pos = new Vector3(0, posy, 0);
        m_QuickSoundBtn.transform.localPosition += pos;
        SoundPanel.transform.localPosition += pos;
        OpenBtn.transform.parent.localPosition += pos;
        ShiJiao.localPosition += pos;
        TakePhoto.localPosition += pos;
        GuildZhaoJi.localPosition += pos;
        m_SurveyBtnObj.transform.localPosition += pos;
        // The panel moves by half of posy while its clip height grows by posy; since NGUI clip
        // regions are centred, the bottom edge stays put and only the top extends. For posy 120,
        // the panel rises 60 and the clip grows 120.
        ScrollViewPanel.transform.localPosition += new Vector3(0, posy / 2f, 0);
        // Only the height component of the clip region changes; its offset and width stay as they
        // were.
        ScrollViewPanel.baseClipRegion += new Vector4(0, 0, 0, posy);
        ResetPosition();
    }

    // 打开设置
    public void OnOpenSettingsBtnClick()
    {
        // Enables the centre anchor each time settings open or close.
        Center.enabled = true;
        // Reloads from preferences first, so the toggles show saved values and any unsaved edits
        // from a previous opening are discarded.
        LoadConfig();
        WorldToggle.value = isWorldToggle;
        GuildToggle.value = isGuildToggle;
        CurrentToggle.value = isCurrentToggle;
        TeamToggle.value = isTeamToggle;
        FormTeamToggle.value = isFormTeamToggle;
        SystemToggle.value = isSystemToggle;
        APSWorldToggle.value = isAPSWorldToggle;
        APSGuildToggle.value = isAPSGuildToggle;
        APSCurrentToggle.value = isAPSCurrentToggle;
        APSTeamToggle.value = isAPSTeamToggle;

        if (ChatSettings.activeSelf == false)
        {
            IsShowingChatingSetPanel = true;
            ChatSettings.SetActive(true);
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);
    }

    // 关闭设置
    public void OnCloseSettingsBtnClick()
    {
        // Closing goes through save, so dismissing the panel keeps the current toggle states; if
        // the panel is already hidden nothing is saved.
        Center.enabled = true;
        if (ChatSettings.activeSelf == false)
        {
            return;
        }

        OnSaveSettingsBtnClick();

        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);
    }

    // 保存设置
    public void OnSaveSettingsBtnClick()
    {
        // Copies toggle states into the fields CheckIsNeedShowInRoll reads, so filtering changes
        // take effect on the next drained batch.
        isWorldToggle = WorldToggle.value;
        isGuildToggle = GuildToggle.value;
        isCurrentToggle = CurrentToggle.value;
        isTeamToggle = TeamToggle.value;
        isFormTeamToggle = FormTeamToggle.value;
        isSystemToggle = SystemToggle.value;
        isAPSWorldToggle = APSWorldToggle.value;
        isAPSGuildToggle = APSGuildToggle.value;
        isAPSCurrentToggle = APSCurrentToggle.value;
        isAPSTeamToggle = APSTeamToggle.value;
        // Persisting happens before the panel hides; the save sound plays even when the panel was
        // already hidden.
        SaveConfig();
        if (ChatSettings.activeSelf == true)
        {
            IsShowingChatingSetPanel = false;
            ChatSettings.SetActive(false);
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_MESSAGE_S01, 1);
    }

    // 默认设置
    public void OnDefaultSettingBtnClick()
    {
        // Only the toggles change here; nothing is persisted until the save button or a close runs
        // OnSaveSettingsBtnClick.
        WorldToggle.value = defaultWorld;
        GuildToggle.value = defaultGuild;
        CurrentToggle.value = defaultCurrent;
        TeamToggle.value = defaultTeam;
        FormTeamToggle.value = defaultFormTeam;
        SystemToggle.value = defaultSystem;
        APSWorldToggle.value = defaultSoundWorld;
        APSGuildToggle.value = defaultSoundGuild;
        APSCurrentToggle.value = defaultSoundCurrent;
        APSTeamToggle.value = defaultSoundTeam;
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_CLICK_S01, 1);
    }

    // 邮件
    public void OnMailBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);
        // After the mail UI is shown, the callback adds a cache entry with the value 1.
        UIManager.ShowUI((int)UIInfo.UI_Mail, (bool bSync, object[] vParam) =>
        {
            UIManager.AddCacheUIInfo(1);
        });
    }

    /// <summary>
    /// Reads the ten filter and auto-play flags from preferences into fields; the toggles are
    /// updated separately by the caller.
    /// </summary>
    void LoadConfig()
    {
        isWorldToggle = PlayerPreferenceData.ChatSettingWorld;
        isGuildToggle = PlayerPreferenceData.ChatSettingGuild;
        isCurrentToggle = PlayerPreferenceData.ChatSettingCurrent;
        isTeamToggle = PlayerPreferenceData.ChatSettingTeam;
        isFormTeamToggle = PlayerPreferenceData.ChatSettingFormTeam;
        isSystemToggle = PlayerPreferenceData.ChatSettingSystem;
        isAPSWorldToggle = PlayerPreferenceData.ChatAPSoundWorld;
        isAPSGuildToggle = PlayerPreferenceData.ChatAPSoundGuild;
        isAPSCurrentToggle = PlayerPreferenceData.ChatAPSoundCurrent;
        isAPSTeamToggle = PlayerPreferenceData.ChatAPSoundTeam;
    }

    /// <summary>
    /// Filter flags are written unconditionally, but the chat manager's auto-play data is refreshed
    /// only when at least one of the four auto-play flags differs from its stored value.
    /// </summary>
    void SaveConfig()
    {
        PlayerPreferenceData.ChatSettingWorld = isWorldToggle;
        PlayerPreferenceData.ChatSettingGuild = isGuildToggle;
        PlayerPreferenceData.ChatSettingCurrent = isCurrentToggle;
        PlayerPreferenceData.ChatSettingTeam = isTeamToggle;
        PlayerPreferenceData.ChatSettingFormTeam = isFormTeamToggle;
        PlayerPreferenceData.ChatSettingSystem = isSystemToggle;
        // Each comparison is made before that preference is overwritten, otherwise it would
        // compare the new value with itself.
        bool isChanged = false;
        if (PlayerPreferenceData.ChatAPSoundWorld != isAPSWorldToggle)
        {
            isChanged = true;
        }
        PlayerPreferenceData.ChatAPSoundWorld = isAPSWorldToggle;

        if (PlayerPreferenceData.ChatAPSoundGuild != isAPSGuildToggle)
        {
            isChanged = true;
        }
        PlayerPreferenceData.ChatAPSoundGuild = isAPSGuildToggle;
        if (PlayerPreferenceData.ChatAPSoundCurrent != isAPSCurrentToggle)
        {
            isChanged = true;
        }
        PlayerPreferenceData.ChatAPSoundCurrent = isAPSCurrentToggle;
        if (PlayerPreferenceData.ChatAPSoundTeam != isAPSTeamToggle)
        {
            isChanged = true;
        }
        PlayerPreferenceData.ChatAPSoundTeam = isAPSTeamToggle;
        if (isChanged)
        {
            ChatManager.UpdateAutoPlaySoundData();
        }
    }


    /// <summary>
    /// Drops queued messages whose channel is filtered out, working on the chat manager's own list.
    /// </summary>
    private void RemoveNotNeedShowChat()
    {
        List<ChatInfo> msgList = ChatManager.GetMainChatInfoLst();
        // Walks backwards so removing index i does not shift entries that are still to be checked.
        for (int i = (msgList.Count - 1); i >= 0; i--)
        {
            if (!CheckIsNeedShowInRoll(msgList[i].Channal))
            {
                ChatManager.RemoveMainChatInfo(i);
            }
        }
    }

    /// <summary>
    /// Each filtered channel returns its saved toggle; friend messages defer to the chat manager's
    /// receive check.
    /// </summary>
    private bool CheckIsNeedShowInRoll(EChannalType channel)
    {
        if (channel == EChannalType.CHANNAL_WORLD)
        {
            return isWorldToggle;
        }
        if (channel == EChannalType.CHANNAL_GUILD)
        {
            return isGuildToggle;
        }
        if (channel == EChannalType.CHANNAL_CURRENT)
        {
            return isCurrentToggle;
        }
        if (channel == EChannalType.CHANNAL_TEAM)
        {
            return isTeamToggle;
        }
        if (channel == EChannalType.CHANNAL_FORMTEAM)
        {
            return isFormTeamToggle;
        }
        if (channel == EChannalType.CHANNAL_SYSTEM)
        {
            return isSystemToggle;
        }
        if (channel == EChannalType.CHANNAL_FRIEND)
        {
            return ChatManager.CanReceiveChannalMsg((int)EChannalType.CHANNAL_FRIEND);
        }
        // Channels not listed above are always shown.
        return true;
    }

    /// <summary>
    /// Only shows the pose object; nothing here hides it again.
    /// </summary>
    public void OpenActionUI()
    {
        if (Pose.activeSelf == false)
        {
            Pose.SetActive(true);
        }
    }


    public void SetRedPointSysMsg()
    {
    }


    #region Drag Win
    
    /// <summary>
    /// Dragging the sound button is passed to ChatWindow only when a main player exists and the
    /// chat manager allows sending on the selected voice channel.
    /// </summary>
    public void OnSoundBtnDragStart()
    {
        if (Singleton<ObjManager>.Instance.MainPlayer == null)
        {
            return;
        }
        if(!ChatManager.CanSendChatMessage(SoundChannal))
        {
            return;
        }
        ChatUIWindow.OnDragStart(); 
    }
    #endregion

    //按下其他位置，收起声道按钮
    public void CheckToClose()
    {
        // Only runs while the voice channel picker is open; otherwise it returns on the first
        // check.
        if (!SoundPanel.activeSelf)
        {
            return;
        }
        // Editor and standalone builds test a mouse click once per press; other platforms test
        // every active touch each frame.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool IsClickOtherPos = true;
                RaycastHit[] hits = GameManager.gameManager.PhysicHelper.RaycastAll(Input.mousePosition);  //获取所有射线投射到的物体
                for (int i = 0; i < hits.Length; i++)
                {
                    // Any collider whose name contains "SoundBtn" counts as inside, which covers
                    // the three channel buttons as well as the main sound button.
                    if (hits[i].collider.gameObject.name.Contains("SoundBtn"))
                    {
                        IsClickOtherPos = false;
                        break;
                    }
                }
                if (IsClickOtherPos)
                {
                    ShowSoundPanel(false);
                }
            }
        }
        else
        {

            // On touch devices only the picker and the sound button themselves count as inside; a
            // touch elsewhere closes the picker.
            Touch[] touchsArr = GameManager.gameManager.PhysicHelper.GetTouchs();
            if (touchsArr.Length > 0)
            {
                bool IsClickOtherPos = true;
                for (int i = 0; i < touchsArr.Length; ++i)
                {
                    RaycastHit[] hits = GameManager.gameManager.PhysicHelper.RaycastAll(touchsArr[i].position);
                    for (int j = 0; j < hits.Length; j++)
                    {
                        // The inner break ends the hit scan and the outer break stops checking
                        // further touches once one touch landed inside.
                        if (hits[j].collider.gameObject == SoundPanel || hits[j].collider.gameObject == SoundBtn)
                        {
                            IsClickOtherPos = false;
                            break;
                        }
                    }
                    if (!IsClickOtherPos)
                    {
                        break;
                    }
                }
                if (IsClickOtherPos)
                {
                    ShowSoundPanel(false);
                }
            }
        }
    }

    #region R2 输入框按钮



    /// <summary>
    /// Forwards to ChatWindow only if it was resolved, avoiding a null call when Start found no
    /// window.
    /// </summary>
    public void OnShowChatUIBtnOnClick()
    {
        if (ChatUIWindow != null)
        {
            ChatUIWindow.OnShowChatUIBtnOnClick();
        }
    }
    public void UpdateAutoCombatBtn(bool bIsAutoCombat)
    {
        m_GoAutoCombatOff.SetActive(!bIsAutoCombat);
        m_GoAutoCombatOn.SetActive(bIsAutoCombat);
    }

    public void OnResetCameraClick()
    {
        CameraLogic.Instance.ResetCameraPos();
    }
    #endregion

    /// <summary>
    /// Same press and release swap of Open and Close children as the survey and ZhaoJi buttons.
    /// </summary>
    private void TakePhotoOnPress()
    {
        TakePhoto.Find("Open").gameObject.SetActive(true);
        TakePhoto.Find("Close").gameObject.SetActive(false);
    }

    private void TakePhotoOnRelease()
    {
        TakePhoto.Find("Close").gameObject.SetActive(true);
        TakePhoto.Find("Open").gameObject.SetActive(false);
    }

    /// <summary>
    /// The take-photo button opens the map-marking UI.
    /// </summary>
    public void OnTakePhotoBtnClick()
    {
        UIManager.ShowUI((int)UIInfo.UI_MapMarked);
    }

    /// <summary>
    /// Creates or reuses a copy of the lucky-packet prefab under m_btnsParent, found by the name
    /// "GuildLuckyPacketBtn", or destroys it when show is false.
    /// </summary>
    public void ShowGuildLuckyPacketBtn(bool show)
    {
        GameObject luckyPacketBtn = null;
        // The existing copy is found by name, so a second show event reuses it instead of stacking
        // another instance.
        if (m_btnsParent.Find("GuildLuckyPacketBtn") != null)
        {
            luckyPacketBtn = m_btnsParent.Find("GuildLuckyPacketBtn").gameObject;
        }
        if (show)
        {
            if (luckyPacketBtn == null)
            {
                luckyPacketBtn = NGUITools.AddChild(m_btnsParent.gameObject, GuildLuckyPacket);
            }
            // Resets to the initial position before playing the tween forward, so the tween starts
            // from a known point each time.
            luckyPacketBtn.transform.localPosition = GuildLuckyPacketInitPos;
            m_GuildTweenPosition = luckyPacketBtn.GetComponent<TweenPosition>();
            luckyPacketBtn.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(OnTweenEnd));
            m_GuildLuckyPacketEffect = luckyPacketBtn.transform.Find("BG_ui_guwu_01/kongzhi/GuildLuckyPacketBtn/AlertSprite/Effect").gameObject;
            // Overwrites the GUILDLUCKYPACKET slot in mLstBtn with the button inside this copy, so
            // BtnAddClick binds to the live instance.
            mLstBtn[(int)Btn_Index.GUILDLUCKYPACKET] = luckyPacketBtn.transform.Find("BG_ui_guwu_01/kongzhi/GuildLuckyPacketBtn/AlertSprite").gameObject.GetComponent<UIButton>();
            m_GuildLuckyPacketBtnObj = luckyPacketBtn.transform.Find("BG_ui_guwu_01");
            SetGuildLuckyPacketBtnPos();
            BtnAddClick((int)Btn_Index.GUILDLUCKYPACKET, OnGuildLuckyPacketBtnClick);
            // The effect is spawned only once per copy; guildLuckyPacketMark resets when the copy
            // is destroyed so a new copy gets its own effect.
            if (!guildLuckyPacketMark)
            {
                EffectManager.Instance.CreateEffect(guildLuckyPacketEffect, m_GuildLuckyPacketEffect, 0, guildLuckyPacketEffect);               
                guildLuckyPacketMark = true;
            }
            m_GuildTweenPosition.PlayForward();
        }
        else
        {
            // Hiding when no copy exists does nothing and leaves the effect flag unchanged.
            if (luckyPacketBtn != null)
            {
                NGUITools.Destroy(luckyPacketBtn);
                guildLuckyPacketMark = false;
            }
        }
    }
    /// <summary>
    /// The implicit Unity check skips positioning until a lucky-packet copy has been created;
    /// inside the marry room scene the inner object sits 70 units higher.
    /// </summary>
    void SetGuildLuckyPacketBtnPos()
    {
        if (m_GuildLuckyPacketBtnObj)
        {
            if (GameManager.gameManager.RunningScene == (int)TableID.DEF_SCENE_MARRYROOM)
            {
                m_GuildLuckyPacketBtnObj.localPosition = new Vector3(0, 70, 0);
            }
            else
            {
                m_GuildLuckyPacketBtnObj.localPosition = Vector3.zero;
            }
        }
    }
    /// <summary>
    /// bCreateJXXGBtn is reset on every call and set only while a newly created copy plays its
    /// intro tween.
    /// </summary>
    public void ShowJingXiXianGouBtn(bool show)
    {
        bCreateJXXGBtn = false;
        GameObject obj = null;
        if (m_btnsParent.Find("JingXiXianGouBtn") != null)
        {
            obj = m_btnsParent.Find("JingXiXianGouBtn").gameObject;
        }
        if (show)
        {
            if (obj == null)
            {
                obj = NGUITools.AddChild(m_btnsParent.gameObject, JingXiXianGouBtn);
                TweenScale ts = obj.GetComponent<TweenScale>();
                // The intro scale tween and effect play only for copies created after the first
                // call, so the button existing at start-up appears without them.
                if (ts != null && m_First == false)
                {
                    bCreateJXXGBtn = true;
                    ts.ResetToBeginning();
                    ts.PlayForward();
                    // NewIcon stays hidden during the intro; JiXiXianGouBtnTweenOver shows it when
                    // the tween ends, and the handler list is cleared first so only that callback
                    // runs.
                    obj.transform.Find("kongzhi/NewIcon").gameObject.SetActive(false);
                    ts.onFinished.Clear();
                    ts.onFinished.Add(new EventDelegate(JiXiXianGouBtnTweenOver));
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_GNKQ_01", obj, 0, "WS_UI_GNKQ_01", 3000);
                }
            }
            // Runs for both new and reused copies, so the animator reference and click binding
            // always point at the live instance.
            JingXiXianGouAnimator = obj.GetComponent<Animator>();
            mLstBtn[(int)Btn_Index.JINGXIXIANGOU] = obj.transform.Find("kongzhi/JingXiXianGou").gameObject.GetComponent<UIButton>();
            BtnAddClick((int)Btn_Index.JINGXIXIANGOU, OnJingXiXianGouBtnClick);
            SetJingXiXianGouBtnPos(obj.transform);
        }
        else
        {
            if (obj != null)
            {
                NGUITools.Destroy(obj);
            }
        }
        m_First = false;
    }

    /// <summary>
    /// If the copy was destroyed before the tween finished, the lookup fails and nothing is shown.
    /// </summary>
    void JiXiXianGouBtnTweenOver()
    {
        GameObject obj = null;
        if (m_btnsParent.Find("JingXiXianGouBtn") != null)
        {
            obj = m_btnsParent.Find("JingXiXianGouBtn").gameObject;
        }
        else
        {
            return;
        }
        Transform t = obj.transform.Find("kongzhi/NewIcon");
        if (t != null)
        {
            t.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Repositions the red-bag list and, if present, the JingXiXianGou button for the current
    /// expanded or collapsed state.
    /// </summary>
    void ChangeJingXiXianGouBtnYPos()
    {
		SetAcRedBagBtnPos();
        GameObject obj = null;
        if (m_btnsParent.Find("JingXiXianGouBtn") != null)
        {
            obj = m_btnsParent.Find("JingXiXianGouBtn").gameObject;
        }
        else
        {
            return;
        }
        SetJingXiXianGouBtnPos(obj.transform);
    }

    /// <summary>
    /// shake true enables the animator and shows NewIcon; false freezes it at the start of the
    /// animation state.
    /// </summary>
    public void SetJingXiXianGouAnimator(bool shake)
    {
        GameObject obj = null;
        if (m_btnsParent.Find("JingXiXianGouBtn") != null)
        {
            obj = m_btnsParent.Find("JingXiXianGouBtn").gameObject;
        }
        else
        {
            return;
        }
        if (JingXiXianGouAnimator != null)
        {
            // Playing the state at time 0 and sampling with Update(0) before disabling leaves the
            // button at its first frame rather than mid-shake.
            if (!shake)
            {
                JingXiXianGouAnimator.Play("WS_UI_guwu_01", 0, 0f);
                JingXiXianGouAnimator.Update(0f);
            }
            JingXiXianGouAnimator.enabled = shake;
        }
        Transform t = obj.transform.Find("kongzhi/NewIcon");
        // While a fresh copy is in its intro tween, NewIcon is left alone so the tween-end
        // callback controls it.
        if (t != null && !bCreateJXXGBtn)
        {
            t.gameObject.SetActive(shake);
        }

    }
    /// <summary>
    /// Outside the marry room scene the button's visibility is re-evaluated; inside it the current
    /// state is kept.
    /// </summary>
    public void CheckMarryScene()
    {
        if (GameManager.gameManager.RunningScene != (int)TableID.DEF_SCENE_MARRYROOM)
        {
            CheckJingXiXianGouBtn();
        }
    }

    /// <summary>
    /// An entry counts as finished if its mission flag is set or its deletion time is before the
    /// server time; entries with no table data set hasNoExistId. The button shows only when not
    /// every entry is finished and every entry has table data.
    /// </summary>
    public void CheckJingXiXianGouBtn()
    {
        List<SMDJingXiXianGouUnit> dataList = GameManager.gameManager.PlayerDataPool.JingXiXianGouData;
        if (dataList != null && dataList.Count > 0)
        {
            int count = 0;
            bool hasNoExistId = false;
            for (int i = 0; i < dataList.Count; i++)
            {
                SMDJingXiXianGouUnit unit = dataList[i];
                FB_SYHJingXiXianGouBase provider = FB_SYHJingXiXianGouBaseProvider.Instance.GetDataById(unit.Id);
                if (provider != null)
                {
                    bool flag = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)provider.FlagId);
                    // Example: three entries, one with its flag set and two unexpired with data,
                    // gives count 1 of 3 with no unknown id, so the button shows.
                    if (flag || unit.DelTime < ServerTimeHelper.CurServerTime)
                    {
                        count++;
                    }
                }
                else
                {
                    hasNoExistId = true;
                }
            }
            // Because unknown entries never increase count, one unknown id alone keeps count below
            // the total and leads to the hide branch.
            if (count == dataList.Count)
            {
                ShowJingXiXianGouBtn(false);
            }
            else if(!hasNoExistId)
            {
                ShowJingXiXianGouBtn(true);
            }
            else
            {
                ShowJingXiXianGouBtn(false);
            }
        }
        else
        {
            ShowJingXiXianGouBtn(false);
        }
    }

    /// <summary>
    /// See ShowJingXiXianGouBtn: true only between creating a new copy and its intro tween
    /// starting.
    /// </summary>
    bool bCreateJXXGBtn = false;
    /// <summary>
    /// Handles every main-chat button event, including the ones fired by expand and collapse, so
    /// both dependent buttons follow layout changes.
    /// </summary>
    void JingXiXianGouBtnOpt(bool bIsOpen, EMainChatBtnOpt eType)
    {
        // Only activity-type events update m_bIsOpenLimit; others just trigger repositioning.
        if (eType == EMainChatBtnOpt.Opt_Activity || eType == EMainChatBtnOpt.Opt_Activity_Box)
        {
            m_bIsOpenLimit = bIsOpen;
        }

        SetAcRedBagBtnPos();
        GameObject obj = null;
        if (m_btnsParent.Find("JingXiXianGouBtn") != null)
        {
            obj = m_btnsParent.Find("JingXiXianGouBtn").gameObject;
        }
        else
        {
            return;
        }
        SetJingXiXianGouBtnPos(obj.transform);
    }

    public void OnTweenEnd()
    {
    }
    /// <summary>
    /// While Utils.IsInOtherWorld reports true, the click sends nothing; otherwise it asks the
    /// server for the guild lucky packet.
    /// </summary>
    public void OnGuildLuckyPacketBtnClick()
    {
        if (Utils.IsInOtherWorld())
        {
            return;
        }
        CG_GetGuildLuckyPacket msg = new CG_GetGuildLuckyPacket();
        NetworkSystem.Instance.SendMessage(msg);
    }
    public void OnJingXiXianGouBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);
        UIManager.ShowUI((int)UIInfo.UI_MoreFunctionList);
    }
    /// <summary>
    /// Toggles the camera's 3D mode, stores the result as the player's preference and refreshes the
    /// button; refused while the player is flying.
    /// </summary>
    public void On3DBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)(SoundDefine.UI_BUTTON_CLICK_S01));
        Obj_MainPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
        if (player == null)
        {
            return;
        }

        // Flying blocks the switch and shows a tip instead, leaving mode and preference unchanged.
        if (player.IsFlying)
        {
            MessageTipManager.ShowTips((int)TableID.DEF_CANNOT_SET_3DVIEW_WHEN_FLYING);
            return;
        }

        // The preference is written from CameraLogic.Is3DMode after the switch, so it matches what
        // the camera reports.
        CameraLogic.Set3DMode(!CameraLogic.Is3DMode);
        PlayerPreferenceData.IsSet3DView = CameraLogic.Is3DMode;
        Update3DBtn();
    }

    /// <summary>
    /// The Close child is shown in 3D mode and the Open child in 2D mode.
    /// </summary>
    private void Update3DBtn()
    {
        bool is3d = CameraLogic.Is3DMode;
        ShiJiao.Find("Close").gameObject.SetActive(is3d);
        ShiJiao.Find("Open").gameObject.SetActive(!is3d);
    }

    /// <summary>
    /// Switches to 2D only when the player has not chosen 2D before or force is true, and the
    /// player's level is at least the configured level; a missing config or attribute data skips
    /// the switch.
    /// </summary>
    private void ChangeTo2DMode(bool force = false)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)(SoundDefine.UI_BUTTON_CLICK_S01));
        if (Singleton<ObjManager>.Instance.MainPlayer == null)
        {
            return;
        }
        // This method does not set HaveSet2DMode, so without force it can apply again on later
        // events.
        if (!PlayerPreferenceData.HaveSet2DMode || force)
        {
            RoleAttrData attrData = GameManager.Instance.PlayerDataPool.AttrData;

            FB_ClientConfig provider = FB_ClientConfigProvider.Instance.GetDataById((int)(IDSeg.ID_Game3DView2DViewLevel));
            if (provider != null && attrData != null)
            {
                // Example: with the configured value at 30, a level 30 player is switched to 2D
                // and a level 29 player is not.
                if (attrData.Level >= provider.Param)
                {
                    CameraLogic.Set3DMode(false);
                    PlayerPreferenceData.IsSet3DView = CameraLogic.Is3DMode;
                    Update3DBtn();
                }
            }
        }
    }

    #region Guild dinner
    /// <summary>
    /// Opens the chat window and selects its guild channel, in that order.
    /// </summary>
    public void ShowGuildDinnerQuestionUI()
    {
        if (ChatUIWindow != null)
        {
            ChatUIWindow.OnShowChatUIBtnOnClick();
            ChatUIWindow.OnChannelBtnClick(ChatUIWindow.GuildBtn);
        }
    }
    #endregion
    /// <summary>
    /// A red dot is hidden while the chat window is open on that channel, since the player is
    /// already reading it.
    /// </summary>
    public void ResetRedPoint()
    {
        if (ChatUIWindow == null)
        {
            return;
        }

        // Otherwise the guild dot shows whenever any guild messages are cached.
        if (ChatUIWindow.CurrentChannel == EChannalType.CHANNAL_GUILD && ChatUIWindow.IsUIOpen)
        {
            GuildRedPoint.SetActive(false);
        }
        else
        {
            GuildRedPoint.SetActive(ChatManager.GetCacheChatInfoCount(EChannalType.CHANNAL_GUILD) > 0);
        }
        if (ChatUIWindow.CurrentChannel == EChannalType.CHANNAL_TEAM && ChatUIWindow.IsUIOpen)
        {
            TeamRedPoint.SetActive(false);
        }
        else
        {
            // The team dot needs a cached entry with a positive Guid and a non-empty name, so
            // entries without a sender do not light it.
            bool hasRedPoint = false;
            List<ChatInfo> dataList = ChatManager.GetChatInfoCacheLst(EChannalType.CHANNAL_TEAM);
            if (dataList != null)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    ChatInfo info = dataList[i];
                    // Stops at the first matching entry; the dot is toggled only when its state
                    // changes.
                    if (info.Guid > 0 && !string.IsNullOrEmpty(info.Name))
                    {
                        hasRedPoint = true;
                        break;
                    }
                }
            }
            if (TeamRedPoint.activeSelf != hasRedPoint)
            {
                TeamRedPoint.SetActive(hasRedPoint);
            }
        }

    }
    /// <summary>
    /// The team channel button is shown only while the player is in a team with a positive id, and
    /// the grid repositions so other buttons close the gap.
    /// </summary>
    private void ResetTeamChannal()
    {
        TeamChannalBtn.SetActive(GameManager.gameManager.TeamManager.TeamId > 0);
		m_BtnsGrid.Reposition();
    }
    /// <summary>
    /// Resets the list view with the arguments 10 and 20, then repins the scroll view for the
    /// now-empty content.
    /// </summary>
    private void OnCleanChat()
    {
        ListView.ResetView(10, 20);
        ResetPosition();
    }
    #region 帮会召集

    /// <summary>
    /// Press and release swap the ZhaoJi button's Open and Close children for visual feedback.
    /// </summary>
    private void ZhaoJiBtnOnPress()
    {
        GuildZhaoJi.Find("Open").gameObject.SetActive(true);
        GuildZhaoJi.Find("Close").gameObject.SetActive(false);
    }

    private void ZhaoJiBtnOnRelease()
    {
        GuildZhaoJi.Find("Close").gameObject.SetActive(true);
        GuildZhaoJi.Find("Open").gameObject.SetActive(false);
    }

    /// <summary>
    /// Checks run in order: other world, main player, flying without landing or prison scene, guild
    /// membership, VIP level, restricted scenes, then cost; each failing check shows a tip or
    /// returns.
    /// </summary>
    public void ZhaoJiBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.UI_BUTTON_S01, 1);

        if (Utils.IsInOtherWorld())
        {
            return;
        }

        Obj_MainPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
        if (player == null)
        {
            return;
        }

        // && binds tighter than ||, so this means flying and unable to land, or any prison scene.
        if (player.IsFlying == true && player.IsCanLand == false || Utils.IsPrisonScene())
        {
            MessageTipManager.ShowTips((int)TableID.DEF_CANNOT_GUILDZHAOJI_WHEN_FLYING);
            return;
        }
        // A guild id of zero or less means no guild, so the request is refused with a tip.
        if (GameManager.gameManager.PlayerDataPool.GuildId <= 0)
        {
            MessageTipManager.ShowTips((int)TableID.DEF_CANNOT_GUILDZHAOJI_WHEN_NO_GUILD);
            return;
        }
        // Players below VIP level 4 get a tip with id 1128 and cannot use it.
        if (GameManager.gameManager.PlayerDataPool.VipLvl < 4)
        {
            MessageTipManager.ShowTips(1128);
            return;
        }
        // Couple-type scenes and the four listed scene ids refuse it; a scene with no table data
        // skips this check.
        FB_SceneClass sceneData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (sceneData != null)
        {
            if (sceneData.Type == (int)ESceneClassType.ESCENECLASS_COUPLE || sceneData.SceneID == (int)TableID.DEF_SCENE_QUESTION || sceneData.SceneID == (int)TableID.DEF_SCENE_ARTIFACT_HALL || sceneData.SceneID == (int)TableID.DEF_SCENE_SKY || sceneData.SceneID == (int)TableID.DEF_SCENE_MARRYROOM)
            {
                MessageTipManager.ShowTips((int)TableID.DEF_CANNOT_GUILDZHAOJI_WHEN_PLAY_SPECIAL_MATCH);
                return;
            }
        }
        // The stored mission value packs a day stamp times 1000 plus the day's use count; a stamp
        // that differs from today's means no uses yet today. Example: 7003 with today's stamp 7
        // gives 3 uses.
        int zhaojiNum = 0;
        int valueNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)EMissionDataId.MDI_GUILD_ZHAOJI_NUM);
        int tempNum = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.ERT_Day);
        if (valueNum / 1000 != tempNum)
        {
            zhaojiNum = 0;
        }
        else
        {
            zhaojiNum = valueNum % 1000;

        }
        // Cost is 10 per earlier use today, capped at 50: 3 uses cost 30, six or more cost 50.
        int needMoney = zhaojiNum * 10;
        if (needMoney > 50)
        {
            needMoney = 50;
        }
        // The first use of the day is free and skips the money check; later uses need enough
        // guild-bound gold, otherwise the bind-money UI opens.
        if (zhaojiNum != 0)
        {
            if (GameManager.gameManager.PlayerDataPool.Money.CanDelMoney(MONEYTYPE.GUILD_BIND_GOLD, needMoney))
            {
                string right = StrDictionary.GetClientDictionaryString(1130);
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1131, needMoney), right, SendGuildZhaoJiMsg, null);
            }
            else
            {
                UIManager.ShowUI((int)(UIInfo.ROLEBINDMONEY));
            }
        }
        else
        {
            string right = StrDictionary.GetClientDictionaryString(1130);
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1131, needMoney), right, SendGuildZhaoJiMsg, null);
        }
    }

    // 发送召集消息
    private void SendGuildZhaoJiMsg()
    {
        // The server request is sent first; the chat announcement below is sent only if the
        // current scene has table data.
        CG_GuildZhaoJi_Ask msg = new CG_GuildZhaoJi_Ask();
        NetworkSystem.Instance.SendMessage(msg);

        FB_SceneClass sceneData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        if (sceneData == null)
        {
            return;
        }

        // The instance id is shown plus one, while the raw id goes into the link parameters.
        String guildZhaojiStr = StrDictionary.GetClientDictionaryString(1123, sceneData.Name + (GameManager.gameManager.PlayerDataPool.CurSceneInstId + 1));
        List<UrlData> urlDataLst = new List<UrlData>();
        UrlData urlData = new UrlData();
        urlData.ShowStr = StrDictionary.GetClientDictionaryString(1124, sceneData.Name + (GameManager.gameManager.PlayerDataPool.CurSceneInstId + 1));
        // The link starts at character 4 of the message and carries scene class id, instance id
        // and the player's x and z, in that order.
        urlData.StartPos = 4;
        urlData.UrlType = (int)UrlDataType.URL_TYPE_SCENE;
        urlData.Params.Add(GameManager.gameManager.PlayerDataPool.CurSceneClassId.ToString());
        urlData.Params.Add(GameManager.gameManager.PlayerDataPool.CurSceneInstId.ToString());
        urlData.Params.Add(Singleton<ObjManager>.Instance.MainPlayer.ObjTransform.position.x.ToString());
        urlData.Params.Add(Singleton<ObjManager>.Instance.MainPlayer.ObjTransform.position.z.ToString());
        urlDataLst.Add(urlData);

        // MsgType 3 marks the message as a ZhaoJi announcement, per the comment.
        CG_ChatSendMsg msg2 = new CG_ChatSendMsg();
        msg2.Message = guildZhaojiStr;
        msg2.MsgType = 3; // 帮会召集
        msg2.UrlData.AddRange(urlDataLst);
        NetworkSystem.Instance.SendMessage(msg2);

        // 显示
        ChatInfo info = ChatTool.AllocChat();
        // The sent message is also added to the local send history as a guild-channel entry, so
        // the player sees it without waiting for the server.
        info.Init(EChannalType.CHANNAL_GUILD, String.Empty, msg2.UrlData, Singleton<ObjManager>.Instance.MainPlayer.ServerID,
            Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName, GameManager.gameManager.PlayerDataPool.VipLvl, (int)Singleton<ObjManager>.Instance.MainPlayer.MenPai, Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.Level, true,
            false, -1L, -1L, -1, null, -1, -1, -1, false, -1, GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo);
        ChatManager.AddSendHistoryMessage(info);
        MessageTipManager.ShowTips((int)TableID.DEF_GUILDZHAOJI_SUCCESS);
    }
    #endregion

    /// <summary>
    /// At level 95 or above the ZhaoJi button is shown once and the grid repositions; the survey
    /// button is re-evaluated on every level change.
    /// </summary>
    private void UpdateLevelLabel()
    {
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 95)
        {
            if (!GuildZhaoJi.gameObject.activeSelf)
            {
                GuildZhaoJi.gameObject.SetActive(true);
                m_BtnsGrid.Reposition();
            }
        }
        InitSurveyBtn();
    }

    /// <summary>
    /// The survey button shows when the reward state is not 2 and the questionnaire bit is set in
    /// FunctionOpen; the grid repositions only when visibility actually changes.
    /// </summary>
    private void InitSurveyBtn()
    {
        if (GameManager.gameManager.PlayerDataPool.SurveyRewardState != 2 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)ECLIENT_FUNCTIONOPEN.ECFO_QUESTIONNAIRE_INVESTIGATION))
        {
            if (!m_SurveyBtnObj.activeSelf)
            {
                m_SurveyBtnObj.SetActive(true);
				m_BtnsGrid.Reposition();
            }
        }
        else if (m_SurveyBtnObj.activeSelf)
        {
            m_SurveyBtnObj.SetActive(false);
            m_BtnsGrid.Reposition();
        }
    }
    /// <summary>
    /// Both Open and Close children carry a SurveyLabel that gets the same dictionary text, so the
    /// label does not change between press states.
    /// </summary>
    private void SetSurveyObjLabel()
    {
        UILabel closeLabel = m_SurveyBtnObj.transform.Find("Close/SurveyLabel").GetComponent<UILabel>();
        UILabel openLabel = m_SurveyBtnObj.transform.Find("Open/SurveyLabel").GetComponent<UILabel>();
        string surveyText = StrDictionary.GetClientDictionaryString(2040661);
        closeLabel.text = surveyText;
        openLabel.text = surveyText;
    }
	/// <summary>
	/// The list copy is found under m_btnsParent by the prefab's name; when the data reports no
	/// unopened red bag it is destroyed and the cached component cleared.
	/// </summary>
	void ShowAcRedBagBtnList(bool isHide)
	{
		GameObject redBagListObj = null;
		Transform mTrans = m_btnsParent.Find(m_AcRedBagBtnList.name);
		if (mTrans != null)
		{
			redBagListObj = mTrans.gameObject;
		}
        if (!GameManager.gameManager.PlayerDataPool.AcRedBagData.IsNoOpenRedBag())
        {
            NGUITools.Destroy(redBagListObj);
            m_AcRedBagBtnListcript = null;
            return;
        }
		// The cached component is reused when present, so the list is created and given its
		// component at most once until it is destroyed.
		if (m_AcRedBagBtnListcript == null)
		{
			if (redBagListObj == null)
			{
				redBagListObj = NGUITools.AddChild(m_btnsParent.gameObject, m_AcRedBagBtnList);
			}
			m_AcRedBagBtnListcript = CheckAndAddComp<AcRedBagBtnList>(redBagListObj);
		}
		// isHide is forwarded to the list's Init on every call, then the list is repositioned.
		m_AcRedBagBtnListcript.Init(isHide);
        SetAcRedBagBtnPos();
    }
	/// <summary>
	/// Positions the list through its static transform AcRedBagBtnList.AcRedBagBtnListTrans rather
	/// than the local copy.
	/// </summary>
	void SetAcRedBagBtnPos()
	{
        SetPos(AcRedBagBtnList.AcRedBagBtnListTrans, m_AcRedbBagInitPos);
	}
    /// <summary>
    /// Uses the fixed base position (170, 227, 0), adjusted by SetPos.
    /// </summary>
    void SetJingXiXianGouBtnPos(Transform mTrans)
    {
        SetPos(mTrans, JingXiXianGouBtnInitPos);
    }

    /// <summary>
    /// A null transform is ignored. The position is reset to the base each call, so repeated calls
    /// never accumulate offsets.
    /// </summary>
    void SetPos(Transform mTrans, Vector3 pos)
    {
        if (mTrans == null)
        {
            return;
        }
        mTrans.localPosition = pos;
        // While CloseBtn is active the strip is expanded, so the button moves up 120 to stay
        // clear; for example (170, 227) becomes (170, 347).
        if (CloseBtn.activeSelf)
        {
            mTrans.localPosition += new Vector3(0f, 120f, 0f);
        }
        if (!m_bIsOpenLimit && GameManager.gameManager.RunningScene == (int)TableID.DEF_SCENE_MARRYROOM)
        {
            int hunliId = GameManager.gameManager.PlayerDataPool.HunLiId;
        }
    }

    /// <summary>
    /// The B key opens the skill module only when it is not already open, pushing its cache key and
    /// adding a cache entry with the value 1 first.
    /// </summary>
    void OnBKeyEvent(string obj, object[] param)
    {
        if (!UIManager.UIIsOpenedById((int)UIInfo.UI_NewSkillModule))
        {
            UIManager.PushCacheByKey((int)UIInfo.UI_NewSkillModule);
            UIManager.AddCacheUIInfoToUI((int)UIInfo.UI_NewSkillModule, 1);
            UIManager.ShowUI((int)UIInfo.UI_NewSkillModule);
        }
    }
}
