/*
 * Runs the in-game chat panel: channel tabs, a paged message list with a scroll lock, a normal
 * input and a separate shout input that carry clickable link data, expression insertion, voice
 * recording and playback, the guild dinner quiz banner and the tab red points. Awake binds
 * children by path and by AttributeList index and wires callbacks. OnEnable registers global
 * events and hotkeys, and OnDisable removes them. Update refreshes the list, unread notice, label
 * anchoring and quiz countdown while the panel is open, and advances voice playback and recording
 * state every frame. CurrentChannel decides which ChatManager data and which ChatListView are
 * shown. mUrlDataList, InputWindow and InputLabel point at whichever input SetShoutInput made
 * active.
 */
using System;
using System.Collections.Generic;
using Shark;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;
using Games.Item;
using hotfix.FB;

/// <summary>
/// Most child references come from fixed transform paths and fixed AttributeList positions in
/// Awake, so the prefab's hierarchy and list order must match them.
/// </summary>
public class ChatWindow : ComponentBase
{
    /// <summary>
    /// Channel whose messages are listed and that normal sends go to. CTNone means no channel is
    /// selected, which makes the next ChangeChannel call rebuild whatever channel it is given.
    /// </summary>
    public EChannalType CurrentChannel;

    /// <summary>
    /// Previous CurrentChannel, set by ChangeChannel. It is reset to CTNone together with
    /// CurrentChannel wherever a rebuild is forced.
    /// </summary>
    public EChannalType LastChannel;

    /// <summary>
    /// Used for every channel except CTSys and CTPersonal. ChangeChannel leaves just one of the two
    /// list views active.
    /// </summary>
    public ChatListView NormalListView;

    public ChatListView SystemListView;

    private GameObject WorldBtn;

    private GameObject ShoutBtn;

    public GameObject GuildBtn;

    private GameObject CurrentBtn;

    private GameObject TeamBtn;

    private GameObject FormTeamBtn;

    private GameObject SystemBtn;

    private GameObject PersonBtn;

    private GameObject KuaFuBtn; // 跨服

    private GameObject ShenYuBtn; // 沈渊频道

    private GameObject ShenYuCamp; // 沈渊阵营聊

    public UIScrollView ScrollView;

    private GameObject PanelContainer;

    private GameObject ChatUnreadNotice;

    public UILabel ChatUnreadLabel;

    public ChatEmotionPanel EmotionPanel;

    public TweenPosition EmotionPanelTween;

    private GameObject NospeakingNote;

    private GameObject InputContainer;

    public ChatUIInput NormalInput;

    public UIPanel NormalInputPanel;

    private GameObject ShoutPanel;

    public ChatUIInput ShoutInput;

    public UILabel NormalInputLabel;

    public UILabel ShoutInputLabel;

    private GameObject NoGuildPanel;

    private GameObject NoTeamPanel;

    private GameObject GuildDinnerQuestion;

    public UILabel QuestionLabel;

    /// <summary>
    /// Starts at -1 before any countdown value is recorded. It is compared with the current whole
    /// seconds to decide whether the quiz text needs rebuilding.
    /// </summary>
    private int m_lastTotalSecond = -1;

    private GameObject GuildDinnerAnswer;

    public UILabel AnswerLabel;

    private GameObject AudioBtn;

    public ChatMissionTipUILogic ChatMissionPanel;

    private GameObject SpeechPanel;

    private GameObject StartSpeech;

    private GameObject EndSpeech;

    private GameObject CancleSpeech;

    private GameObject WaitReadSpeech;

    public TweenPosition TweenShowUI;

    public TweenPosition TweenCloseUI;

    public TweenPosition TweenUp;

    public TweenPosition TweenReset;

    private GameObject GuildRedPoint;

    private GameObject ShoutRedPoint;

    private GameObject TeamRedPoint;

    public UIItemCtrl m_ShoutNeedItemCtrl;

    /// <summary>
    /// Local position of the position-send button holder. m_ShoutBtnVe3 places the shout button
    /// next to it; m_CenterBtnVe3 is used for the shout button when the position button is hidden.
    /// </summary>
    private Vector3 m_PosBtnVe3 = new Vector3(30, 112, 0);

    private GameObject GoToPositionBtn;

    private GameObject GoToBtn;

    private Vector3 m_ShoutBtnVe3 = new Vector3(90, 112, 0);

    private Vector3 m_CenterBtnVe3 = new Vector3(62, 112, 0);

    private GameObject chatLockBg1;

    private GameObject chatLockBg2;

    public UISprite chatLockState;

    public UITweener chatLockTween;

    [HideInInspector]
    public UIInput InputWindow;

    [HideInInspector]
    public UILabel InputLabel;

    /// <summary>
    /// Side the active input label is anchored to. ChangePos runs only when ChangeInputLabelPos
    /// changes this flag.
    /// </summary>
    private bool m_IsPosRight = true;

    private bool isUIOpen = false;

    /// <summary>
    /// While true and the list is bottom-pivoted, UpdateChatMessage stops merging cached messages,
    /// so the spot the player scrolled to stays put. The unread notice is kept only in this state.
    /// </summary>
    private bool isLockChat = false;

    public bool IsUIOpen
    {
        get { return isUIOpen; }
    }

    /// <summary>
    /// Points at NormalUrlDataList or ShoutUrlDataList, whichever input is active. Each entry's
    /// StartPos is an offset into that input's text, and OnInputFieldChange keeps it in step with
    /// edits.
    /// </summary>
    public List<UrlData> mUrlDataList;

    /// <summary>
    /// Text of the active input as of the last change. It is diffed against the new text to shift
    /// or drop link entries, and SetShoutInput resets it when the input is swapped.
    /// </summary>
    private string mInputStr = "";

    private List<UrlData> NormalUrlDataList;

    private List<UrlData> ShoutUrlDataList;

    /// <summary>
    /// Each recognised expression counts as EMOTIONLENGTH characters toward the MSGMAXLENGTH limit
    /// checked in ChackMsgLength.
    /// </summary>
    private const int EMOTIONLENGTH = 2;

    private const int MSGMAXLENGTH = 50;

    /// <summary>
    /// True between the scroll view's drag start and drag finish. m_ScrollViewOffset holds the clip
    /// offset y at drag start, and comparing it with the live offset tells the drag direction.
    /// </summary>
    private bool m_IsDragScrollView;

    private float m_ScrollViewOffset;

    private Games.LogicObj.Obj_MainPlayer objMainPlayer
    {
        get { return Singleton<ObjManager>.Instance.MainPlayer; }
    }

    private ChatManager ChatManager
    {
        get { return GameManager.gameManager.ChatManager; }
    }

    /// <summary>
    /// The active one of NormalListView and SystemListView, chosen in ChangeChannel. It stays null
    /// until the first channel change.
    /// </summary>
    private ChatListView ListView;

    private bool m_IsPressSoundBtn;

    /// <summary>
    /// Recording UI states. Start follows a press and End follows once recording passes one second.
    /// Cancle is entered when the finger drags up past TouchDelay. WaitRead follows a successful
    /// EndSpeech and lasts until SpeechOutTime runs out. Invalid hides the speech panel.
    /// </summary>
    private enum SpeechState
    {
        Invalid = 0,
        Start = 1,
        End = 2,
        Cancle = 3,
        WaitRead = 4,
    }

    /// <summary>
    /// Zero-based index of the deepest history page loaded. ResetChatMessage loads page 0, and each
    /// successful AddChatMessage loads the next page.
    /// </summary>
    private int ChatStep;

    /// <summary>
    /// Upward drag distance, in touch coordinates, that turns a recording into a cancel.
    /// </summary>
    private float TouchDelay = 40;

    private float TouchPositionY;

    /// <summary>
    /// Seconds allowed in WaitRead before the pending speech is cancelled.
    /// </summary>
    private float SpeechOutTime = 5;

    /// <summary>
    /// Recording length limit in seconds. Each press replaces it from the channel's FB_ChatLimit
    /// row when that row exists.
    /// </summary>
    private float MaxSpeechDuration = 10;

    private bool IsDragSoundBtn;

    public EChannalType SoundChannal;

    private SpeechState m_SpeechState;

    /// <summary>
    /// Stores the option box result from OnGotoShopPanel. While it is true, CanSendShoutMessage
    /// does not show the purchase prompt.
    /// </summary>
    private bool buyShoutItemTipMark;

    private GameObject m_tips_fangZhaPian;

    private GameObject m_ShoutBtnObj;

    private UIGrid m_BtnGrid;

    /// <summary>
    /// Binds the child objects and components and wires the button, input and touch callbacks. It
    /// then calls OnEnable and Start itself, so event registrations and the initial World channel
    /// are in place once Awake returns, and finally requests per-frame Update calls.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5001);

        CurrentChannel = EChannalType.CTWorld;
        LastChannel = EChannalType.CTNone;
        SoundChannal = EChannalType.CTNone;

        //add ADAPT
        this.CheckAndAddComp<AdaptiveChatWindow>(gameObject);

        WorldBtn = transform.Find("Btns/WorldBtn").gameObject;
        ShoutBtn = transform.Find("Btns/ShoutBtn").gameObject;
        GuildBtn = transform.Find("Btns/GuildBtn").gameObject;
        CurrentBtn = transform.Find("Btns/CurrentBtn").gameObject;
        TeamBtn = transform.Find("Btns/TeamBtn").gameObject;
        FormTeamBtn = transform.Find("Btns/FormTeamBtn").gameObject;
        SystemBtn = transform.Find("Btns/SystemBtn").gameObject;
        PersonBtn = transform.Find("Btns/PersonBtn").gameObject;
        KuaFuBtn = transform.Find("Btns/KuaFuBtn").gameObject;
        ShenYuBtn = transform.Find("Btns/ShenYuBtn").gameObject;
        ShenYuCamp = transform.Find("Btns/ShenYuCampBtn").gameObject;
        PanelContainer = transform.Find("Talk/Container").gameObject;
        ChatUnreadNotice = transform.Find("Talk/weidu").gameObject;
        NospeakingNote = transform.Find("Bottom/NospeakingNote").gameObject;
        InputContainer = transform.Find("Bottom/InputContainer").gameObject;
        NoGuildPanel = transform.Find("Talk/Panel/NoGuild").gameObject;
        NoTeamPanel = transform.Find("Talk/Panel/NoTeam").gameObject;
        GuildDinnerQuestion = transform.Find("Talk/Panel/GuildDinnerQuestion/Question").gameObject;
        GuildDinnerAnswer = transform.Find("Talk/Panel/GuildDinnerQuestion/Answer").gameObject;
        AudioBtn = transform.Find("Bottom/AudioBtn").gameObject;
        GuildRedPoint = transform.Find("Btns/GuildBtn/RedPoint").gameObject;
        ShoutRedPoint = transform.Find("Btns/ShoutBtn/RedPoint").gameObject;
        TeamRedPoint = transform.Find("Btns/TeamBtn/RedPoint").gameObject;
        GoToPositionBtn = transform.Find("Bottom/PositionBtn/PositionBtn").gameObject;
        GoToBtn = transform.Find("Bottom/PositionBtn").gameObject;


        chatLockBg1 = transform.Find("Bottom/LockBtn/lockBg1").gameObject;
        chatLockBg2 = transform.Find("Bottom/LockBtn/lockBg2").gameObject;

        // Indices into m_lstGameObj and m_lstUIButton are positions in the prefab's AttributeList.
        // Reordering that list rebinds these fields and callbacks to other objects.
        AttributeList attrList = GetAttrList();
        List<GameObject> ObjList = attrList.m_lstGameObj;
        NormalListView = this.CheckAndAddComp<ChatListView>(ObjList[0]);
        NormalListView.isWorldListView = true;
        SystemListView = this.CheckAndAddComp<ChatListView>(ObjList[1]);
        ScrollView = ObjList[2].GetComponent<UIScrollView>();
        ChatUnreadLabel = ObjList[3].GetComponent<UILabel>();
        EmotionPanel = this.CheckAndAddComp<ChatEmotionPanel>(ObjList[4]);
        EmotionPanelTween = EmotionPanel.gameObject.GetComponent<TweenPosition>();
        NormalInput = ObjList[5].GetComponent<ChatUIInput>();
        NormalInputPanel = ObjList[6].GetComponent<UIPanel>();
        ShoutInput = ObjList[7].GetComponent<ChatUIInput>();
        NormalInputLabel = ObjList[8].GetComponent<UILabel>();
        ShoutInputLabel = ObjList[9].GetComponent<UILabel>();

        QuestionLabel = ObjList[12].GetComponent<UILabel>();
        AnswerLabel = ObjList[13].GetComponent<UILabel>();

        ChatMissionPanel = this.CheckAndAddComp<ChatMissionTipUILogic>(ObjList[14]);
        TweenPosition[] comps = ObjList[15].GetComponents<TweenPosition>();
        // TweenUp and TweenReset are the same TweenPosition, so SetChatHeight and ResetChatHeight
        // drive one tween, and the later call replaces the earlier target.
        TweenUp = comps[0];
        TweenReset = comps[0];
        TweenShowUI = comps[1];
        TweenCloseUI = comps[2];
        // The close animation marks the window closed only when it finishes, through CloseChatUI.
        TweenCloseUI.AddOnFinished(CloseChatUI);



        m_ShoutNeedItemCtrl = this.CheckAndAddComp<UIItemCtrl>(ObjList[22]);
        chatLockState = ObjList[23].GetComponent<UISprite>();
        chatLockTween = ObjList[24].GetComponent<TweenPosition>();
        m_BtnGrid = ObjList[26].GetComponent<UIGrid>();
        ShoutPanel = ObjList[32];
        m_tips_fangZhaPian = ObjList[33];

        SpeechPanel = ObjList[34];
        StartSpeech = ObjList[35];
        EndSpeech = ObjList[36];
        CancleSpeech = ObjList[37];
        WaitReadSpeech = ObjList[38];


        List<UIButton> lstButton = attrList.m_lstUIButton;
        lstButton[0].onClick.Add(new EventDelegate(OnCloseChatUIBtnOnClick));
        lstButton[1].onClick.Add(new EventDelegate(OnChannelBtnClick, WorldBtn));
        lstButton[2].onClick.Add(new EventDelegate(OnChannelBtnClick, ShoutBtn));
        lstButton[3].onClick.Add(new EventDelegate(OnChannelBtnClick, GuildBtn));
        lstButton[4].onClick.Add(new EventDelegate(OnChannelBtnClick, CurrentBtn));
        lstButton[5].onClick.Add(new EventDelegate(OnChannelBtnClick, TeamBtn));
        lstButton[6].onClick.Add(new EventDelegate(OnChannelBtnClick, FormTeamBtn));
        lstButton[7].onClick.Add(new EventDelegate(OnChannelBtnClick, PersonBtn));
        lstButton[8].onClick.Add(new EventDelegate(OnChannelBtnClick, SystemBtn));
        lstButton[9].onClick.Add(new EventDelegate(OnChannelBtnClick, KuaFuBtn));
        lstButton[21].onClick.Add(new EventDelegate(OnChannelBtnClick, ShenYuBtn)); // 沈渊
        lstButton[22].onClick.Add(new EventDelegate(OnChannelBtnClick, ShenYuCamp)); // 沈渊阵营聊
        lstButton[10].onClick.Add(new EventDelegate(OnUnReadMsgBtnClick));
        lstButton[11].onClick.Add(new EventDelegate(OnEnterGuildBtnCllick));
        lstButton[12].onClick.Add(new EventDelegate(OnJoinTeamBtnCllick));
        lstButton[13].onClick.Add(new EventDelegate(OnUnReadMsgBtnClick));
        lstButton[14].onClick.Add(new EventDelegate(OpenEmtionClickByNormal));
        lstButton[15].onClick.Add(new EventDelegate(OnSendMsgBtnClick));
        // Both inputs share one handler, which reads InputWindow, the currently active input.
        NormalInput.onChange.Add(new EventDelegate(OnInputFieldChange));
        ShoutInput.onChange.Add(new EventDelegate(OnInputFieldChange));

        // Press, release and drag on this trigger drive voice recording. Press starts recording,
        // dragging upward cancels it, and release ends or cancels it.
        UIEventTrigger curentBtnTigger = ObjList[39].GetComponent<UIEventTrigger>();
        curentBtnTigger.onPress.Add(new EventDelegate(AudioTouchBtnOnPress));
        curentBtnTigger.onRelease.Add(new EventDelegate(AudioBtnRelease));
        curentBtnTigger.onDragStart.Add(new EventDelegate(OnDragStart));
        curentBtnTigger.onDragEnd.Add(new EventDelegate(OnDragEnd));
        curentBtnTigger.onDrag.Add(new EventDelegate(OnDrag));

        ObjList[40].GetComponent<ProUIButton>().onClick.Add(new EventDelegate(OnLockChatBtnClick));


        lstButton[16].onClick.Add(new EventDelegate(PositionBtnOnClick));
        lstButton[17].onClick.Add(new EventDelegate(ShoutBtnOnClick));
        lstButton[18].onClick.Add(new EventDelegate(ShoutBtnOnClose));
        lstButton[19].onClick.Add(new EventDelegate(OpenEmtionClickByShout));
        lstButton[20].onClick.Add(new EventDelegate(OnSendShoutMsg));
        m_ShoutBtnObj = lstButton[17].gameObject;
        EmotionPanel.Init(this);

        // Runs after every field is bound, because OnEnable's UpdateShoutItemNum uses
        // m_ShoutNeedItemCtrl and Start selects a channel using the list views and buttons.
        OnEnable();
        Start();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Calls OnDisable so every event and key registration made in OnEnable is removed, then marks
    /// the panel closed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
        isUIOpen = false;
    }

    /// <summary>
    /// Resets the speech UI, creates both link lists and makes the normal input active. It then
    /// hooks the scroll drag callbacks and the lock tween callback, sets the no-speaking text,
    /// selects World and shows the extra channel tabs.
    /// </summary>
    void Start()
    {
        OnUIAdapt();
        SetSpeechState(SpeechState.Invalid);
        IsDragSoundBtn = false;
        // Awake left CTWorld here. Clearing it to CTNone lets ExeChannelBtnClick(WorldBtn) below
        // pass ChangeChannel's differs check and actually build the list.
        CurrentChannel = EChannalType.CTNone;
        LastChannel = EChannalType.CTNone;
        NormalUrlDataList = new List<UrlData>();
        ShoutUrlDataList = new List<UrlData>();
        mUrlDataList = NormalUrlDataList;
        ScrollView.onDragStarted = OnScrollViewDragStart;
        ScrollView.onDragFinished = OnScrollViewDragFinished;
        InputWindow = NormalInput;
        InputLabel = NormalInputLabel;

        chatLockTween.SetOnFinished(UpdateLockChatState);

        if (NospeakingNote != null)
        {
            UILabel label = NospeakingNote.GetComponent<UILabel>();
            if (label != null)
            {
                label.text = StrDictionary.GetClientDictionaryString(2213);
            }
        }
        ExeChannelBtnClick(WorldBtn);
        ResetShenYuBtn();
        ResetTheShenYuBtn();
    }

    /// <summary>
    /// Refreshes the shout item count first, then registers handlers. Each registration here has a
    /// matching UnRegister in OnDisable; adding one without the other leaves the handler firing on
    /// a disabled or destroyed window.
    /// </summary>
    public override void OnEnable()
    {
        UpdateShoutItemNum();
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowRedPointOnBlood, UpdateShoutItemNum);
        CEventManager.Instance.RegisterEvent<long, string>(EEventType.Event_ChatShowEquip, OnEquipTipsDisplay);
        CEventManager.Instance.RegisterEvent<int, string>(EEventType.Event_ChatShowItem, OnItemTipsDisplay);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChatSetSpeechState, SetSpeechStateInvalid);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChatJoinGuild, OnJoinGuild);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshGuildDinnerQuestion, OnRefreshGuildDinnerQuestion);
        CEventManager.Instance.RegisterEvent<string>(EEventType.Event_AnswerGuildDinnerQuestion, AnswerGuildDinnerQuestion);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChatTeam, OnTeamChange);
        CEventManager.Instance.RegisterEvent<EChannalType>(EEventType.Event_OpenChat, OnOpenChatWindow);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenChatMissionPanel, OpenMissionPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnUIAdapt, OnUIAdapt);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChatRedPoint, ResetRedPoint);
        // Same event as the line above with a second handler, so a red-point update also refreshes
        // the shout item count.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChatRedPoint, UpdateShoutItemNum);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CleanChat, OnCleanChat);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateLevelLabel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ChatWindowControl, HideShoutPanel);

        GfxLogicBrige.GfxEventManager.RegisterEvent<float, bool>(GfxEventType.Gfx_ResetChatWindow, SetChatHeight);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseChatWindow, OnCloseChatUIOnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseChatPanel_Shot, ShoutBtnOnClose);

        // Escape closes the panel and Return sends. Both handlers do nothing while the panel is
        // closed.
        GameManager.gameManager.KeyEvent.RegisterKeyEvent("chatwindow_CloseChatUI", OnKeyEventCloseChatUI, new List<KeyCode>() { KeyCode.Escape }, KeyEventState.Down, "None", false);
        GameManager.gameManager.KeyEvent.RegisterKeyEvent("chatwindow_SendChatMsg", OnSendChatMsg, new List<KeyCode>() { KeyCode.Return }, KeyEventState.Down, "None", false);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowRedPointOnBlood, UpdateShoutItemNum);
        CEventManager.Instance.UnRegisterEvent<long, string>(EEventType.Event_ChatShowEquip, OnEquipTipsDisplay);
        CEventManager.Instance.UnRegisterEvent<int, string>(EEventType.Event_ChatShowItem, OnItemTipsDisplay);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChatSetSpeechState, SetSpeechStateInvalid);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChatJoinGuild, OnJoinGuild);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshGuildDinnerQuestion, OnRefreshGuildDinnerQuestion);
        CEventManager.Instance.UnRegisterEvent<string>(EEventType.Event_AnswerGuildDinnerQuestion, AnswerGuildDinnerQuestion);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChatTeam, OnTeamChange);
        CEventManager.Instance.UnRegisterEvent<EChannalType>(EEventType.Event_OpenChat, OnOpenChatWindow);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenChatMissionPanel, OpenMissionPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnUIAdapt, OnUIAdapt);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChatRedPoint, ResetRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChatRedPoint, UpdateShoutItemNum);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CleanChat, OnCleanChat);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateLevelLabel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ChatWindowControl, HideShoutPanel);

        GfxLogicBrige.GfxEventManager.UnRegisterEvent<float, bool>(GfxEventType.Gfx_ResetChatWindow, SetChatHeight);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseChatWindow, OnCloseChatUIOnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseChatPanel_Shot, ShoutBtnOnClose);

        GameManager.gameManager.KeyEvent.UnRegisterKeyEvent("chatwindow_CloseChatUI", OnKeyEventCloseChatUI);
        GameManager.gameManager.KeyEvent.UnRegisterKeyEvent("chatwindow_SendChatMsg", OnSendChatMsg);
    }
    /// <summary>
    /// Skips the whole frame during loading. Voice playback and the speech state timers run whether
    /// or not the panel is open.
    /// </summary>
    public override void Update()
    {
        if (LoadingWindow.IsLoading)
        {
            return;
        }
        if (isUIOpen)
        {
            UpdateScrollView();
            UpdateChatMessage();
            UpdateUnreadMsg();
            ChangeInputLabelPos();
            UpdateGuildDinnerQuestion();
        }
        else
        {
            // 遮罩时 input会消失 影响电子公告拉取 所以不缩进遮罩改为，遮罩时更改位置至不可见区
            if (this.isShout)
            {
                this.ChangeInputLabelPos();
            }
        }
        UpdateAutoPlaySound();
        UpdateSpeechState();
    }

    /// <summary>
    /// Tab click handler: plays the click sound and delegates to ExeChannelBtnClick, which code
    /// paths that need no sound call directly.
    /// </summary>
    public void OnChannelBtnClick(GameObject go)
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22003);

        ExeChannelBtnClick(go);
    }

    /// <summary>
    /// Maps the tab to a channel by its GameObject name, so renaming a tab object breaks its
    /// mapping. A name that matches no branch only changes the layout and highlight. Overlays and
    /// the scroll layout are reset first, because the guild quiz and the no-guild or no-team
    /// notices shrink the scroll view again from that baseline.
    /// </summary>
    public void ExeChannelBtnClick(GameObject go)
    {
        if (go == null) return;
        SetCanInput(true);
        if (NoGuildPanel.activeSelf)
            NoGuildPanel.SetActive(false);
        if (GuildDinnerQuestion.activeSelf)
            GuildDinnerQuestion.SetActive(false);
        if (GuildDinnerAnswer.activeSelf)
            GuildDinnerAnswer.SetActive(false);
        if (NoTeamPanel.activeSelf)
            NoTeamPanel.SetActive(false);

        ResetScrollView();
        // Defaults for talking channels. The branches below turn these off for channels without
        // voice.
        isShowAudioBtn = true;
        if (m_tips_fangZhaPian.activeSelf == false)
        {
            m_tips_fangZhaPian.SetActive(true);
        }

        if (go.name == "WorldBtn")
        {
            ChangeChannel(EChannalType.CTWorld);
        }
        else if (go.name == "GuildBtn")
        {
            // A guild id above zero counts as membership here. Otherwise the no-guild notice is
            // shown and OnNoPanelActive shrinks the list area beneath it.
            if (GameManager.gameManager.PlayerDataPool.GuildId > 0)
                SetGuildDinnerQuestionLabel();
            else
            {
                if (!NoGuildPanel.activeSelf)
                    NoGuildPanel.SetActive(true);
                OnNoPanelActive();
            }
            ChangeChannel(EChannalType.CTGuild);
        }
        else if (go.name == "CurrentBtn")
        {
            ChangeChannel(EChannalType.CTCurrent);
        }
        else if (go.name == "TeamBtn")
        {
            // A TeamId of zero or more is treated as being in a team.
            if (GameManager.gameManager.TeamManager.TeamId >= 0)
                NoTeamPanel.SetActive(false);
            else
            {
                NoTeamPanel.SetActive(true);
                OnNoPanelActive();
            }
            ChangeChannel(EChannalType.CTTeam);
        }
        else if (go.name == "FormTeamBtn")
        {
            // Channels without input swap the input for NospeakingNote and hide voice and the
            // m_tips_fangZhaPian object.
            ChangeChannel(EChannalType.CTFLAT);
            SetCanInput(false);
            isShowAudioBtn = false;
            if (m_tips_fangZhaPian.activeSelf == true)
            {
                m_tips_fangZhaPian.SetActive(false);
            }
        }
        else if (go.name == "PersonBtn")
        {
            ChangeChannel(EChannalType.CTPersonal);
            SetCanInput(false);
            isShowAudioBtn = false;
            if (m_tips_fangZhaPian.activeSelf == true)
            {
                m_tips_fangZhaPian.SetActive(false);
            }
        }
        else if (go.name == "SystemBtn")
        {
            ChangeChannel(EChannalType.CTSys);
            SetCanInput(false);
            isShowAudioBtn = false;
            if (m_tips_fangZhaPian.activeSelf == true)
            {
                m_tips_fangZhaPian.SetActive(false);
            }
        }
        else if (go.name == "KuaFuBtn")
        {
            ChangeChannel(EChannalType.CTKuaFu);
            isShowAudioBtn = false;
        }
        else if (go.name == "ShenYuBtn") // 沈渊
        {
            ChangeChannel(EChannalType.CTSY);
            isShowAudioBtn = false;
        }
        else if (go.name == "ShenYuCampBtn") // 沈渊阵营聊
        {
            ChangeChannel(EChannalType.CTSYCamp);
            isShowAudioBtn = false;
        }

        // isShowAudioBtn only permits the button; EnvUtils.ShowVoiceBtn must also agree. The input
        // layout below follows isShowAudioBtn alone.
        AudioBtn.gameObject.SetActive(isShowAudioBtn && EnvUtils.ShowVoiceBtn());
        ResetBtnColor(go);

        // With the audio slot the input sprite is 274 wide instead of 334, and its clip region is
        // 214 wide instead of 274. That is 60 units narrower, with the widgets shifted right to
        // leave room for the button.
        if (isShowAudioBtn)
        {
            NormalInput.gameObject.GetComponent<UISprite>().width = 274;
            NormalInput.gameObject.transform.localPosition = new Vector3(185, 1, 0);
            NormalInputPanel.baseClipRegion = new Vector4(0, 0, 214, 48);
            NormalInputPanel.gameObject.transform.localPosition = new Vector3(108, 0, 0);
            NormalInputLabel.transform.localPosition = new Vector3(-88, 0, 0);
        }
        else
        {
            NormalInput.gameObject.GetComponent<UISprite>().width = 334;
            NormalInput.gameObject.transform.localPosition = new Vector3(124, 1, 0);
            NormalInputPanel.baseClipRegion = new Vector4(0, 0, 274, 48);
            NormalInputPanel.gameObject.transform.localPosition = new Vector3(138, 0, 0);
            NormalInputLabel.transform.localPosition = new Vector3(-118, 0, 0);
        }
        // The position-send button appears only for CTCurrent, CTTeam and CTGuild, and the shout
        // button moves beside it or back to the centre position. The activeSelf checks limit these
        // moves to real show and hide transitions.
        if (CurrentChannel == EChannalType.CTCurrent || CurrentChannel == EChannalType.CTTeam || CurrentChannel == EChannalType.CTGuild)
        {
            if (GoToPositionBtn.activeSelf == false)
            {
                GoToPositionBtn.SetActive(true);
                GoToBtn.transform.localPosition = m_PosBtnVe3;
                m_ShoutBtnObj.transform.localPosition = m_ShoutBtnVe3;
            }
        }
        else
        {
            if (GoToPositionBtn.activeSelf == true)
            {
                GoToPositionBtn.SetActive(false);
                m_ShoutBtnObj.transform.localPosition = m_CenterBtnVe3;
            }
        }
        // Lets ResetRedPoint and UpdateShoutItemNum recompute with the new CurrentChannel, so the
        // red point of the channel now being viewed clears.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChatRedPoint);
    }

    /// <summary>
    /// Ignored when already open. Otherwise it plays the show tween, marks the panel open at once,
    /// hides the speech UI, turns the section reward effect off and rebuilds the current page.
    /// </summary>
    public void OnShowChatUIBtnOnClick()
    {
        if (isUIOpen)
        {
            return;
        }
        TweenShowUI.ResetToBeginning();
        TweenShowUI.PlayForward();
        isUIOpen = true;

        SetSpeechState(SpeechState.Invalid);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowSectionRewardEffect, false);

        ResetChatMessage();
    }

    /// <summary>
    /// The sound plays even when already closed. isUIOpen stays true until the tween's finished
    /// callback CloseChatUI runs, so Update keeps refreshing during the slide.
    /// </summary>
    public void OnCloseChatUIBtnOnClick()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22003);

        if (!isUIOpen)
        {
            return;
        }
        TweenCloseUI.ResetToBeginning();
        TweenCloseUI.PlayForward();
        SetSpeechState(SpeechState.Invalid);
    }

    /// <summary>
    /// Closes without animation by jumping straight to the close tween's end position. It handles
    /// the close-window event.
    /// </summary>
    public void OnCloseChatUIOnClick()
    {
        if (!isUIOpen)
            return;
        transform.localPosition = TweenCloseUI.to;
        isUIOpen = false;
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowSectionRewardEffect, true);

        SetSpeechState(SpeechState.Invalid);
    }

    /// <summary>
    /// Toggles the lock. UpdateScrollView also calls this to flip the lock from the drag direction.
    /// </summary>
    public void OnLockChatBtnClick()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22021);

        SetLockChat(!isLockChat);
    }

    /// <summary>
    /// Unlocks, which lets UpdateChatMessage resume merging cached messages and lets
    /// SetTotalUnreadCount hide the notice on the next frame.
    /// </summary>
    public void OnUnReadMsgBtnClick()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22021);

        SetLockChat(false);
    }

    /// <summary>
    /// Does nothing in the other-world state. If function bit 35 is not set in FunctionOpen, it
    /// shows that FB_FunctionBase row's locked tip instead. A GuildId of -1 opens UI 98; any other
    /// id requests that guild's data.
    /// </summary>
    public void OnEnterGuildBtnCllick()
    {
        if (Utils.IsInOtherWorld(true))
        {
            return;
        }

        byte[] openFunc = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        const int GUILD_WINDOW_ID = 35;
        if (!BitOperator.GetBitFlag(openFunc, GUILD_WINDOW_ID))
        {
            Shark.FB_FunctionBase table = FB_FunctionBaseProvider.Instance.GetDataById(GUILD_WINDOW_ID);
            if (table == null)
                return;
            MessageTipManager.ShowTips(table.LockedTipsID);
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.GuildId == -1)
            UIManager.ShowUI(98);
        else
            GameManager.gameManager.GuildManager.GetCurGuildDataMsg(GameManager.gameManager.PlayerDataPool.GuildId,
                                                                    GuildViewType.normal);
    }

    public void OnJoinTeamBtnCllick()
    {
        UIManager.ShowUI(125, TeamRootUILogic.ShowPlatformUI);
    }

    /// <summary>
    /// Clears the highlight on every channel tab listed here, then highlights go.
    /// </summary>
    private void ResetBtnColor(GameObject go)
    {
        SetHighLight(WorldBtn, false);
        SetHighLight(GuildBtn, false);
        SetHighLight(CurrentBtn, false);
        SetHighLight(TeamBtn, false);
        SetHighLight(FormTeamBtn, false);
        SetHighLight(SystemBtn, false);
        SetHighLight(PersonBtn, false);
        SetHighLight(KuaFuBtn, false);
        SetHighLight(ShenYuBtn, false);
        SetHighLight(ShenYuCamp, false); // 沈渊阵营聊
        SetHighLight(go, true);
    }

    /// <summary>
    /// Requires children named highLight and normal. Transform.Find returns null for a missing
    /// child, and the .gameObject access then throws.
    /// </summary>
    private void SetHighLight(GameObject go, bool active)
    {
        go.transform.Find("highLight").gameObject.SetActive(active);
        go.transform.Find("normal").gameObject.SetActive(!active);
    }

    /// <summary>
    /// Acts only when the channel differs. It records LastChannel, makes SoundChannal follow the
    /// viewed channel, and shows the list view for the channel: SystemListView for CTSys and
    /// CTPersonal. It then rebuilds page 0 and unlocks.
    /// </summary>
    public void ChangeChannel(EChannalType channel)
    {
        if (CurrentChannel != channel)
        {
            LastChannel = CurrentChannel;
            CurrentChannel = channel;
            SoundChannal = channel;
            if (NormalListView.gameObject.activeSelf)
                NormalListView.gameObject.SetActive(false);
            if (SystemListView.gameObject.activeSelf)
                SystemListView.gameObject.SetActive(false);

            if (channel == EChannalType.CTSys || channel == EChannalType.CTPersonal)
                ListView = SystemListView;
            else
                ListView = NormalListView;

            if (!ListView.gameObject.activeSelf)
                ListView.gameObject.SetActive(true);

            ResetChatMessage();
            SetLockChat(false);
        }
    }

    /// <summary>
    /// Skips while locked with a bottom pivot, so arriving messages do not pull the view. Otherwise
    /// it rebuilds the page only when the channel has cached messages and
    /// ChatManager.UpdateChatCache reports that it merged them.
    /// </summary>
    public void UpdateChatMessage()
    {
        if (isLockChat && ScrollView.contentPivot == UIWidget.Pivot.Bottom)
        {
            return;
        }
        if (ChatManager.GetCacheChatInfoCount(CurrentChannel) <= 0)
        {
            return;
        }
        if (!ChatManager.UpdateChatCache(CurrentChannel))
        {
            return;
        }
        ResetChatMessage();
    }

    /// <summary>
    /// The unread figure is the count of cached, not yet merged, messages in the current channel.
    /// </summary>
    public void UpdateUnreadMsg()
    {
        int chatCacheCount = ChatManager.GetCacheChatInfoCount(CurrentChannel);
        SetTotalUnreadCount(chatCacheCount);
    }

    /// <summary>
    /// Runs only while the list is being dragged. It loads an older page when IsDragToBottom
    /// allows, then uses the constrain offset and the offset change since the drag started to turn
    /// the lock on or off.
    /// </summary>
    public void UpdateScrollView()
    {
        if (!m_IsDragScrollView)
        {
            return;
        }
        if (IsDragToBottom())
        {
            AddChatMessage();
        }

        // The y sign of CalculateConstrainOffset shows which end of the content has been pulled
        // past the clip edge.
        Vector3 constraint = ScrollView.panel.CalculateConstrainOffset(ScrollView.bounds.min, ScrollView.bounds.max);
        if (CanUnLockChatMessage(constraint))
        {
            if (!isLockChat)
            {
                OnLockChatBtnClick();
            }
        }
        else if (CanLockChatMessage(constraint))
        {
            if (isLockChat)
            {
                OnLockChatBtnClick();
            }
        }
    }

    /// <summary>
    /// A true result makes UpdateScrollView turn the lock on. For a list inserting at BACK it needs
    /// constraint.y &gt;= 0 and a clip offset y larger than at drag start. Otherwise it needs
    /// constraint.y &lt; 0 and a smaller offset. A null ListView takes the second branch.
    /// </summary>
    private bool CanUnLockChatMessage(Vector3 constraint)
    {
        bool Can = false;
        if (ListView != null && ListView.Insert == ChatListView.InsertPosition.BACK)
        {
            if (constraint.y >= 0 && m_ScrollViewOffset < ScrollView.panel.clipOffset.y)
            {
                // 下拉
                Can = true;
            }
        }
        else
        {
            if (constraint.y < 0 && m_ScrollViewOffset > ScrollView.panel.clipOffset.y)
            {
                //上拉
                Can = true;
            }
        }
        return Can;
    }

    /// <summary>
    /// A true result makes UpdateScrollView turn the lock off. It mirrors CanUnLockChatMessage with
    /// strict comparisons, so in the non-BACK branch a constraint.y of exactly 0 gives false here
    /// and also there.
    /// </summary>
    private bool CanLockChatMessage(Vector3 constraint)
    {
        bool Lock = false;
        if (ListView != null && ListView.Insert == ChatListView.InsertPosition.BACK)

        {
            if (constraint.y < 0)
            {
                if (m_ScrollViewOffset > ScrollView.panel.clipOffset.y)
                {
                    Lock = true;
                }
            }
        }
        else
        {
            if (constraint.y > 0)
            {
                if (m_ScrollViewOffset < ScrollView.panel.clipOffset.y)
                {
                    Lock = true;
                }
            }
        }
        return Lock;
    }
    /// <summary>
    /// True only when the content is pulled past its edge (constraint.y &gt; 0) and the channel
    /// holds more messages than the loaded pages at 20 per page. Example: with ChatStep 0 and 35
    /// messages, 35 &gt; 20, so a page is added; with exactly 20 messages nothing is added.
    /// </summary>
    private bool IsDragToBottom()
    {
        bool Drag = true;

        Bounds b = ScrollView.bounds;
        Vector3 constraint = ScrollView.panel.CalculateConstrainOffset((Vector2)b.min, (Vector2)b.max);
        if (constraint.y <= 0)
        {
            Drag = false;
        }

        if (ChatManager.GetChatInfoCount(CurrentChannel) <= (ChatStep + 1) * 20)
        {
            Drag = false;
        }

        return Drag;

    }

    /// <summary>
    /// Rebuilds the list from page 0. ResetView gets the channel's maximum message count and the
    /// rows per page: 20 for the normal view, 30 for SystemListView. An empty first page leaves the
    /// view reset without a ResetPosition call.
    /// </summary>
    private void ResetChatMessage()
    {
        ChatStep = 0;

        List<ChatInfo> NormalTalk = ChatManager.GetChatInfoListByStep(CurrentChannel, ChatStep);
        int MaxCount = ChatManager.GetChatInfoMaxCount(CurrentChannel);

        int TalkCount = ListView != SystemListView ? 20 : 30;
        ListView.ResetView(MaxCount, TalkCount);

        if (NormalTalk == null || NormalTalk.Count <= 0)
        {
            return;
        }
        ListView.AddList(NormalTalk);
        ResetPosition();
    }

    /// <summary>
    /// Loads the next page. If that page is empty, ChatStep is rolled back so a later drag asks for
    /// the same page again. It returns AddStepList's result, or 0 when nothing was added.
    /// </summary>
    private float AddChatMessage()
    {
        ChatStep++;
        List<ChatInfo> NewMessages = ChatManager.GetChatInfoListByStep(CurrentChannel, ChatStep);
        if (NewMessages == null || NewMessages.Count <= 0)
        {
            ChatStep--;
            return 0;
        }
        // For InsertPosition values 0 and 1, Abs(value - 1) swaps them, so older pages go to the
        // end opposite the one that receives new messages.
        return ListView.AddStepList(NewMessages, (ChatListView.InsertPosition)Mathf.Abs((int)ListView.Insert - 1));
    }

    /// <summary>
    /// Send path for the active input. It checks the player, channel permission and non-empty text,
    /// and blocks CTCurrent in the other-world state. The packet carries the stripped, rewritten
    /// text with the link list, while send history gets a ChatInfo built from the original text
    /// with symbols stripped. The input and link list are then cleared, and an SDK chat event is
    /// reported.
    /// </summary>
    public void OnSendMsgBtnClick()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22021);

        if (objMainPlayer == null)
        {
            return;
        }
        if (!ChatManager.CanSendChatMessage(CurrentChannel))
        {
            return;
        }

        if ((InputWindow == null) || String.IsNullOrEmpty(InputWindow.value))
        {
            return;
        }

        if (CurrentChannel == EChannalType.CTCurrent && Utils.IsInOtherWorld(true))
        {
            return;
        }

        string msgOrg = InputWindow.value;
        string msg = msgOrg;
        // Rewrites each recognised [:name] in msg to [:index] and shifts link offsets by the size
        // change. msgOrg keeps the text as typed.
        bool checkMsgOk = ChackMsgLength(msgOrg, ref msg);
        if (!checkMsgOk)
        {
            MessageTipManager.ShowTips(2220);
            return;
        }

        // StripSymbols removes NGUI markup. ResetUrlStartPositon then moves link offsets left once
        // for each character removed before them.
        string strShow = NGUIText.StripSymbols(msg);
        ResetUrlStartPositon(strShow, msg);
        // 公会宫廷晚宴发言特殊处理 (改公会场景？)
        if (CurrentChannel == EChannalType.CTGuild)
        {
            // Any guild message is also tested as a quiz answer before it is sent.
            AnswerGuildDinnerQuestion(strShow);
        }
        CG_ChatSendMsg send = new CG_ChatSendMsg();
        send.Message = strShow;
        send.MsgType = (int)CurrentChannel;
        send.UrlData.AddRange(mUrlDataList);
        NetworkSystem.Instance.SendMessage(send);

        ChatInfo chatInfo = ChatTool.AllocChat();
        chatInfo.Init(CurrentChannel, NGUIText.StripSymbols(msgOrg), send.UrlData,
            objMainPlayer.ServerID, objMainPlayer.BaseAttr.RoleName,
            GameManager.gameManager.PlayerDataPool.VipLvl, objMainPlayer.MenPai, objMainPlayer.BaseAttr.Level,
            true, false, -1, -1, -1, null, -1, -1, -1, false, -1,
            GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo);
        ChatManager.AddSendHistoryMessage(chatInfo);

        mUrlDataList.Clear();
        InputWindow.value = string.Empty;

        // sdk 埋点
        LitJson.JsonData eventData = ChanConnector.GetJsonData();
        eventData["event_type"] = "EventChat";
        SdkEvent.Dot(eventData);
    }

    /// <summary>
    /// Sends the player's scene and coordinates as a clickable link in the current channel. Sending
    /// is refused without permission or a player, while flying without being able to land, in
    /// prison scenes, during the VIP cooldown, and in scene type 2 or the listed scene IDs.
    /// </summary>
    public void PositionBtnOnClick()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22021);

        if (!ChatManager.CanSendChatMessage(CurrentChannel))
        {
            return;
        }

        Games.LogicObj.Obj_MainPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
        if (player == null)
        {
            return;
        }
        if ((player.IsFlying && !player.IsCanLand) || Utils.IsPrisonScene())
        {
            MessageTipManager.ShowTips(2003265);
            return;
        }

        int nCoolDown = 70000;
        // Without a VIP limit row the cooldown check is skipped. The time left is in milliseconds
        // and is floored to seconds: 2500 gives 2 and shows the tip, while 900 gives 0 and lets
        // the send go through.
        FB_VIPLimit fbVipLimitData = FB_VIPLimitProvider.Instance.GetDataById((int)FB_VIPLimit.COOLDOWNID.GETXY);
        if (fbVipLimitData != null)
        {
            nCoolDown = fbVipLimitData.GetVIPList(GameManager.gameManager.PlayerDataPool.VipLvl);

            int nLeftTime = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeLeft(nCoolDown) / 1000;
            if (nLeftTime > 0)
            {
                MessageTipManager.ShowTips(2003266, nLeftTime);
                return;
            }
        }

        FB_SceneClass fbSceneClassData =
            FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        if (fbSceneClassData == null)
        {
            return;
        }

        // 竞技者联盟中不可使用
        if (2 == fbSceneClassData.Type || 97 == fbSceneClassData.SceneID || 100 == fbSceneClassData.SceneID ||
            101 == fbSceneClassData.SceneID || 116 == fbSceneClassData.SceneID)
        {
            MessageTipManager.ShowTips(2003267);
            return;
        }

        // The scene text appends CurSceneInstId + 1, so instance 0 is displayed as 1. The link
        // text below is built the same way.
        string sShowXYMsg = StrDictionary.GetClientDictionaryString(1123,
            fbSceneClassData.Name +
            (GameManager.gameManager.PlayerDataPool.CurSceneInstId + 1));


        // Drops any links typed into the input, because this message reuses mUrlDataList, which is
        // cleared again after sending.
        mUrlDataList.Clear();
        UrlData urlData = new UrlData();

        string ShowXYStr = StrDictionary.GetClientDictionaryString(1124, fbSceneClassData.Name +
                                                                              (GameManager.gameManager.PlayerDataPool.
                                                                                   CurSceneInstId + 1));
        urlData.ShowStr = ShowXYStr;
        urlData.StartPos = 4;
        urlData.UrlType = (int)EChatUrlType.ECUT_RedressPos;

        // Link parameters in order: scene class id, instance id, x, z.
        urlData.Params.Add(GameManager.gameManager.PlayerDataPool.CurSceneClassId.ToString());
        urlData.Params.Add(GameManager.gameManager.PlayerDataPool.CurSceneInstId.ToString());
        urlData.Params.Add(player.ObjTransform.position.x.ToString());
        urlData.Params.Add(player.ObjTransform.position.z.ToString());

        mUrlDataList.Add(urlData);

        CG_ChatSendMsg send = new CG_ChatSendMsg();
        send.Message = sShowXYMsg;
        send.MsgType = (int)CurrentChannel;
        send.UrlData.AddRange(mUrlDataList);
        NetworkSystem.Instance.SendMessage(send);

        mUrlDataList.Clear();
    }

    /// <summary>
    /// Opens the expression panel if it is not already open. The chat rises by the panel
    /// background's height plus its y offset, passed with bCharge false because it is already in UI
    /// units, and the panel slides up from that depth to zero. Example: a background of height 200
    /// at y 20 lifts the chat to 220.
    /// </summary>
    public void OpenEmtionClick()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22003);
        if (EmotionPanel == null)
            return;
        if (EmotionPanel.gameObject.activeSelf)
            return;
        EmotionPanel.SetRootObjActive(true);

        float height = EmotionPanel.EmotionBg.height + EmotionPanel.EmotionBg.transform.localPosition.y;
        SetChatHeight(height, false);

        Vector3 pos = EmotionPanelTween.transform.localPosition;
        pos.y = -height;
        EmotionPanelTween.from = pos;
        EmotionPanelTween.to = Vector3.zero;
        EmotionPanelTween.ResetToBeginning();
        EmotionPanelTween.PlayForward();
    }

    /// <summary>
    /// Opens the expression panel for the shout input with scroll view order 101; the normal-input
    /// variant below uses -1.
    /// </summary>
    public void OpenEmtionClickByShout()
    {
        OpenEmtionClick();
        EmotionPanel.SetScrollViewOrder(101);
    }

    public void OpenEmtionClickByNormal()
    {
        OpenEmtionClick();
        EmotionPanel.SetScrollViewOrder(-1);
    }

    /// <summary>
    /// Keeps link offsets aligned with the typed text by diffing the input against mInputStr. The
    /// early returns cover an unchanged string, a new string that contains the old one (such as
    /// typing at the end), and emptied input, which drops every link.
    /// </summary>
    public void OnInputFieldChange()
    {
        string curStr = InputWindow.value;

        // Newlines are removed from the input. curStr was read before this, so the diff below uses
        // the text as typed.
        if (InputWindow.value.Contains("\n"))
        {
            InputWindow.value = InputWindow.value.Replace("\n", "");
        }

        // 前后一致不处理, 如果前后字符串在长度相同的情况下 内容部分一致不处理
        if (curStr.Equals(mInputStr))
        {
            return;
        }

        if (curStr.Contains(mInputStr))
        {
            mInputStr = curStr;
            return;
        }

        if (String.IsNullOrEmpty(curStr))
        {
            mInputStr = curStr;
            mUrlDataList.Clear();
            return;
        }

        // Each link is dropped when the text is shorter than its start, or when its shown text no
        // longer fits or no longer matches at that start. It is shifted by the length change when
        // the text before it changed. Example: with old text "hello[X]" and a link at 5, deleting
        // the first h gives prefixes "ello[" and "hello", which differ, so StartPos becomes 5 - (8
        // - 7) = 4.
        for (int i = 0; i < mUrlDataList.Count; ++i)
        {
            UrlData urlData = mUrlDataList[i];
            // pos 长度小于当前字符串, 删除url
            if (curStr.Length < urlData.StartPos)
            {
                mUrlDataList.RemoveAt(i);
                i--;
                continue;
            }

            string InputRePosStr = curStr.Substring(0, urlData.StartPos);
            string InputOldPosStr = mInputStr.Substring(0, urlData.StartPos);
            if (InputRePosStr.Equals(InputOldPosStr))
            {
                // 开始位置后的字符串长度+开始位置 大于新的字符串长度  表明已经不足形成缩略字符  删除url
                if (urlData.StartPos + urlData.ShowStr.Length > curStr.Length)
                {
                    mUrlDataList.RemoveAt(i);
                    --i;
                    continue;
                }

                if (!curStr.Substring(urlData.StartPos, urlData.ShowStr.Length).Equals(urlData.ShowStr))
                {
                    mUrlDataList.RemoveAt(i);
                    --i;
                    continue;
                }
            }
            else
            {
                //除了最开始的，其他长度发生变化
                //最开始的位置，会影响其他位置的变化，前部分增长，url往后移，所以是减去
                urlData.StartPos -= mInputStr.Length - curStr.Length;
            }
        }
        mInputStr = curStr;
    }

    /// <summary>
    /// Records the clip offset at drag start so UpdateScrollView can tell the drag direction.
    /// </summary>
    void OnScrollViewDragStart()
    {
        m_IsDragScrollView = true;
        m_ScrollViewOffset = ScrollView.panel.clipOffset.y;
    }

    void OnScrollViewDragFinished()
    {
        m_IsDragScrollView = false;
        return;
    }

    /// <summary>
    /// A positive count shows the notice with its text. It is then hidden again whenever the chat
    /// is not locked, so it stays visible only while locked. A zero count while locked leaves the
    /// notice as it was.
    /// </summary>
    void SetTotalUnreadCount(int count)
    {
        if (ChatUnreadNotice == null)
        {
            return;
        }

        if (ChatUnreadLabel == null)
        {
            return;
        }

        if (count > 0)
        {
            if (!ChatUnreadNotice.activeSelf)
            {
                ChatUnreadNotice.SetActive(true);
            }
            ChatUnreadLabel.text = StrDictionary.GetClientDictionaryString(2219, count);
        }

        if (!isLockChat)
        {
            if (ChatUnreadNotice.activeSelf)
            {
                ChatUnreadNotice.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Finished callback of TweenCloseUI. It marks the panel closed and turns the section reward
    /// effect back on.
    /// </summary>
    public void CloseChatUI()
    {
        isUIOpen = false;
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowSectionRewardEffect, true);
    }

    /// <summary>
    /// Plays the lock tween backward to lock and forward to unlock. The background objects follow
    /// in UpdateLockChatState when the tween ends.
    /// </summary>
    private void SetLockChat(bool nLock)
    {
        isLockChat = nLock;
        if (isLockChat)
        {
            chatLockTween.PlayReverse();
        }
        else
        {
            chatLockTween.PlayForward();
        }
    }

    private void UpdateLockChatState()
    {
        chatLockBg1.SetActive(isLockChat);
        chatLockBg2.SetActive(!isLockChat);
    }

    /// <summary>
    /// Keeps the end of long input in view. Once the label width reaches the limit, the label
    /// anchors right; below it, left. The limit is 204, or 266 for CTKuaFu, or 342 for the shout
    /// input, which takes precedence. Example: a normal label 210 wide anchors right, and shrinking
    /// to 150 anchors it left.
    /// </summary>
    private void ChangeInputLabelPos()
    {
        int nChangeWidth = 204;
            
        // 各频道是不一样的
        if (CurrentChannel == EChannalType.CTKuaFu)
        {
            nChangeWidth = 266;
        }
        if (InputLabel == ShoutInputLabel)
        {
            nChangeWidth = 342; // 暂时只修改跨服大于258后的框框长度和原位置 原为204  添加261-198=63  342
        }

        if (InputLabel.width >= nChangeWidth)
        {
            if (!m_IsPosRight)
            {
                m_IsPosRight = true;
                ChangePos(m_IsPosRight);
            }
        }
        else
        {
            // 改变位置
            if (m_IsPosRight)
            {
                m_IsPosRight = false;
                ChangePos(m_IsPosRight);
            }
        }
    }

    /// <summary>
    /// Places the label at +offset with a Right pivot or at -offset with a Left pivot. The offset
    /// is 88, 118 for CTKuaFu, or 156 for the shout input.
    /// </summary>
    private void ChangePos(bool right)
    {
        int nLabelPos = 88;
        if (CurrentChannel == EChannalType.CTKuaFu)
        {
            nLabelPos = 118;
        }
        if (InputLabel == ShoutInputLabel)
        {
            nLabelPos = 156; // 跨服显示不同 原为88  添加261-198=63 151
        }

        if (right)
        {
            InputLabel.pivot = UIWidget.Pivot.Right;
            InputLabel.transform.localPosition = new Vector3(nLabelPos, 0, 0);
        }
        else
        {
            InputLabel.pivot = UIWidget.Pivot.Left;
            InputLabel.transform.localPosition = new Vector3(-nLabelPos, 0, 0);
        }
    }

    // 检查消息长度，每两个自定义表情图片当作一个字来算
    private bool ChackMsgLength(string msg, ref string newStr)
    {
        // Finds [: openers, then matches closers from the right. Recognised expression names are
        // removed from a length-only copy of the message and rewritten to their list index in
        // newStr. It returns false when the remaining length plus 2 per expression exceeds 50.
        bool okFlag = true;
        int emotionCount = 0;

        Stack<int> specialStack = new Stack<int>();

        List<FB_ChatExpression> exStr = FB_ChatExpressionProvider.Instance.ListData;
        string strMsgWithUrl = msg;
        string leftMsg = msg;
        string rightMsg = msg;
        int totalLength = 0;
        // Pushes the absolute index of every [: from left to right, so the top of the stack is the
        // last opener.
        while (leftMsg.Contains("[:"))
        {
            int length = leftMsg.IndexOf("[:");
            totalLength += length;
            specialStack.Push(totalLength);
            leftMsg = leftMsg.Substring(length + 2);
            totalLength += 2;
        }

        // Pairs the last ] with the last opener. A closer less than 3 past the opener discards
        // that opener. An unknown name truncates rightMsg at that ] and tries the next closer. A
        // known name is counted, and its opener and closer are consumed.
        while (rightMsg.Contains("]") && specialStack.Count != 0)
        {
            int lastRight = rightMsg.LastIndexOf("]");
            int lastLeft = specialStack.Peek();
            if (lastRight < lastLeft + 3)
            {
                specialStack.Pop();
                continue;
            }

            string exStrPos = rightMsg.Substring(lastLeft + 2, lastRight - lastLeft - 2);
            string needChangeStr = rightMsg.Substring(lastLeft, lastRight - lastLeft + 1);

            bool emFlag = false;
            int emPos = -1;
            for (int i = 0; i < exStr.Count; i++)
            {
                if (exStrPos.Equals(exStr[i].Name))
                {
                    emFlag = true;
                    emPos = i;
                    break;
                }
            }

            if (!emFlag)
            {
                rightMsg = rightMsg.Remove(lastRight);
                continue;
            }

            // Example: for "ab[:smile]c" the opener is at 2 and the closer at 9. The name "smile"
            // is cut from the length copy, leaving "abc", and newStr gets "[:N]" with N being
            // smile's index in the expression list. Links are shifted by the size difference.
            strMsgWithUrl = strMsgWithUrl.Remove(lastLeft, lastRight - lastLeft + 1);
            int index = -1;
            while ((index = newStr.IndexOf(needChangeStr)) >= 0)
            {
                int oldLength = newStr.Length;
                newStr = newStr.Remove(index, needChangeStr.Length);
                StringBuilder strB = MyStrBuilder.Get();
                strB.Append("[:");
                strB.Append(emPos);
                strB.Append(@"]");
                string newChangeStr = strB.ToString();
                MyStrBuilder.Recycle(strB);
                newStr = newStr.Insert(index, newChangeStr);
                ChatTool.ResetUrlDataStartPosition(mUrlDataList, 0, index, newStr.Length - oldLength);
            }

            rightMsg = rightMsg.Remove(lastRight);
            specialStack.Pop();
            emotionCount++;
        }

        // Example: 40 plain characters with 5 expressions gives 40 + 10 = 50 and passes; with 6
        // expressions it gives 52 and fails.
        if (strMsgWithUrl.Length + EMOTIONLENGTH * emotionCount > MSGMAXLENGTH)
        {
            okFlag = false;
        }

        return okFlag;
    }

    //如果删除的显示名是表情
    private void ResetUrlStartPositon(string nStr, string nOldStr)
    {
        // Walks the stripped and original strings together. At each mismatch it deletes that
        // character from the original and decrements every link starting after it, then re-checks
        // the same index. Example: "a[b]c" stripped to "ac" removes "[", "b" and "]" at index 1,
        // so a link at 4 ends at 1.
        for (int i = 0; i < nStr.Length; i++)
        {
            if (!nStr[i].Equals(nOldStr[i]))
            {
                // 删除元素 判断从开始坐标点开始 向后移动
                nOldStr = nOldStr.Remove(i, 1);
                for (int k = 0; k < mUrlDataList.Count; k++)
                {
                    if (i < mUrlDataList[k].StartPos)
                    {
                        mUrlDataList[k].StartPos--;
                    }
                }
                // 开始判断i的位置是一致的 所以记数减1
                i--;
            }
        }
    }

    /// <summary>
    /// Uses a bottom pivot once the content is at least as tall as the clip region, so the newest
    /// end stays in view, and a top pivot for shorter lists. Example: a clip height of 300 with
    /// content 450 uses Bottom.
    /// </summary>
    void ResetPosition()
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

    /// <summary>
    /// Shows either the input container or the no-speaking note, never both.
    /// </summary>
    void SetCanInput(bool isCanSend)
    {
        if (NospeakingNote != null)
            NospeakingNote.SetActive(!isCanSend);
        if (InputContainer != null)
            InputContainer.SetActive(isCanSend);
    }

    /// <summary>
    /// Links a piece of equipment into chat. It switches to World and opens the panel, clearing
    /// isUIOpen first so the show tween plays even when the panel is already open. The link goes at
    /// the end of the input; with three or more links, the third one's text is cut out and the new
    /// link text is appended at the end.
    /// </summary>
    private void OnEquipTipsDisplay(long lGuid, string strName)
    {
        isUIOpen = false;
        OnChannelBtnClick(WorldBtn);
        OnShowChatUIBtnOnClick();
        if (!ChatTool.CanAddUrlData(mUrlDataList, strName, (int)EChatUrlType.ECUT_EquipTips, lGuid.ToString()))
        {
            return;
        }
        UrlData PosUrl = null;
        if (mUrlDataList.Count >= 3)
        {
            PosUrl = mUrlDataList[2];
        }

        if (PosUrl == null)
        {
            PosUrl = ChatTool.CreateUrlData(strName, InputWindow.value.Length, EChatUrlType.ECUT_EquipTips, lGuid.ToString());
            mUrlDataList.Add(PosUrl);
            InputWindow.value += PosUrl.ShowStr;
        }
        else
        {
            string OldStr = InputWindow.value;
            OldStr = OldStr.Remove(PosUrl.StartPos, PosUrl.ShowStr.Length);
            PosUrl = ChatTool.ResetUrlData(PosUrl, strName, OldStr.Length, EChatUrlType.ECUT_EquipTips, lGuid.ToString());
            OldStr = OldStr.Insert(PosUrl.StartPos, PosUrl.ShowStr);

            InputWindow.value = OldStr;
        }
    }

    /// <summary>
    /// Item version of OnEquipTipsDisplay. Fashion weapons use the ECUT_Segment link type and other
    /// items use ECUT_Item.
    /// </summary>
    private void OnItemTipsDisplay(int nItemId, string strName)
    {
        OnChannelBtnClick(WorldBtn);
        OnShowChatUIBtnOnClick();
        EChatUrlType eChatUrlType = EChatUrlType.ECUT_Item;
        EItemClass itemClass = Games.Item.ItemTool.GetItemClass(nItemId);
        if (itemClass == EItemClass.EquipFasionWeapon)
        {
            eChatUrlType = EChatUrlType.ECUT_Segment;
        }
        if (!ChatTool.CanAddUrlData(mUrlDataList, strName, (int)eChatUrlType, nItemId.ToString()))
        {
            return;
        }
        UrlData PosUrl = null;
        if (mUrlDataList.Count >= 3)
        {
            PosUrl = mUrlDataList[2];
        }

        if (PosUrl == null)
        {
            PosUrl = ChatTool.CreateUrlData(strName, InputWindow.value.Length, eChatUrlType, nItemId.ToString());
            mUrlDataList.Add(PosUrl);
            InputWindow.value += PosUrl.ShowStr;
        }
        else
        {
            string OldStr = InputWindow.value;
            OldStr = OldStr.Remove(PosUrl.StartPos, PosUrl.ShowStr.Length);
            PosUrl = ChatTool.ResetUrlData(PosUrl, strName, OldStr.Length, eChatUrlType, nItemId.ToString());
            OldStr = OldStr.Insert(PosUrl.StartPos, PosUrl.ShowStr);

            InputWindow.value = OldStr;
        }
    }

    #region 语音播放

    /// <summary>
    /// Sets the channel for recordings started with an explicit touch. ChangeChannel also
    /// overwrites it.
    /// </summary>
    public void SetAudioChannal(EChannalType channal)
    {
        this.SoundChannal = channal;
    }

    /// <summary>
    /// Button-trigger entry. Passing null makes AudioBtnOnPress record for CurrentChannel using
    /// UICamera.currentTouch.
    /// </summary>
    public void AudioTouchBtnOnPress()
    {
        AudioBtnOnPress(null);
    }

    //按下瞬间开始录音，按下超过最大时长自动停止。
    public void AudioBtnOnPress(UICamera.MouseOrTouch touch)
    {

        if (Utils.IsInOtherWorld(true))
        {
            return;
        }

        // A caller-supplied touch records for SoundChannal, while the button path without a touch
        // uses CurrentChannel.
        EChannalType channal = null != touch ? SoundChannal : CurrentChannel;

        if (null == touch)
        {
            touch = UICamera.currentTouch;
        }

        if (m_SpeechState == SpeechState.WaitRead)
        {
            return;
        }

        if (objMainPlayer == null)
        {
            return;
        }
        // Clears any leftover speech UI and flags before checking send permission.
        SetSpeechStateInvalid();
        if (!ChatManager.CanSendChatMessage(channal))
        {
            return;
        }

        //开始正在播放声音，暂停bgm，暂停2d音效 比如小宝哈欠，死亡重生音效 等
        GameManager.gameManager.SoundManager.BGMPause();
        GameManager.gameManager.SoundManager.SoundEffectPause();

        // The press flag lets AudioBtnRelease ignore releases that did not start a recording.
        m_IsPressSoundBtn = true;
        SetSpeechState(SpeechState.Start);
        ChatManager.BeginSpeech(channal);

        // Starting y for the drag-to-cancel check in OnDrag.
        TouchPositionY = touch.pos.y;

        // The previous limit is kept when the channel has no FB_ChatLimit row.
        FB_ChatLimit table = FB_ChatLimitProvider.Instance.GetDataById((int)channal);
        if (null != table)
        {
            MaxSpeechDuration = table.MaxSpeechDuration;
        }
    }

    //满足条件结束语音播放
    //主动结束，手指离开或者滑出按钮范围。
    //被动结束由播放时间到定时触发，可以忽略。
    public void AudioBtnRelease()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22003);

        //松开说话后，继续播放声音
        soundManager.SoundEffectGosOn();

        // The release sound and sound-effect resume happen even when no recording was started.
        if (!m_IsPressSoundBtn)
        {
            return;
        }

        if (m_SpeechState == SpeechState.Invalid || m_SpeechState == SpeechState.WaitRead)
        {
            return;
        }

        m_IsPressSoundBtn = false;
        if (m_SpeechState == SpeechState.Cancle)
        {
            ChatManager.CancleSpeech();
            SetSpeechStateInvalid();
            MessageTipManager.ShowTips(2221);
            return;
        }

        // A failed EndSpeech resets the state and shows a tip. On success, WaitStartTime starts
        // the SpeechOutTime timeout checked in UpdateSpeechState.
        if (!ChatManager.EndSpeech())
        {
            SetSpeechStateInvalid();
            MessageTipManager.ShowTips(2212);
        }
        else
        {
            ChatManager.WaitStartTime = Time.time;
            SetSpeechState(SpeechState.WaitRead);
        }
    }

    /// <summary>
    /// Runs every frame. Example with MaxSpeechDuration 10: after a press, the state moves from
    /// Start to End once recording passes 1 s. Past 10 s, AudioBtnRelease ends the recording. If
    /// WaitRead then lasts more than 5 s, the speech is cancelled.
    /// </summary>
    private void UpdateSpeechState()
    {
        if (m_SpeechState == SpeechState.Invalid)
        {
            return;
        }

        if (m_SpeechState == SpeechState.Start && ChatManager.GetSpeechTime() > 1)
        {
            SetSpeechState(SpeechState.End);
        }

        if (
            m_SpeechState == SpeechState.End

                && ChatManager.GetSpeechTime() > MaxSpeechDuration
            )
        {
            AudioBtnRelease();
        }

        if (m_SpeechState == SpeechState.WaitRead && Time.time - ChatManager.WaitStartTime > SpeechOutTime)
        {
            SetSpeechStateInvalid();
            ChatManager.CancleSpeech();
        }
    }

    /// <summary>
    /// Plays the next queued sound only when nothing is being downloaded or played and the peeked
    /// guid is nonzero.
    /// </summary>
    public void UpdateAutoPlaySound()
    {
        if (ChatManager.IsDownSoundData)
        {
            return;
        }

        // 正在播放声音时不处理
        if (ChatManager.IsPlayingSound())
        {
            return;
        }

        ulong guid = ChatManager.PeekSoundQueue();
        if (0 >= guid)
        {
            return;
        }

        PlaySound(guid);
    }

    /// <summary>
    /// Fires Event_PlayChatSound only when ChatManager reports that playback started.
    /// </summary>
    public void PlaySound(ulong guid)
    {
        if (ChatManager.playPcmAudioWithData(guid))
        {
            CEventManager.Instance.FireEvent<ulong>(EEventType.Event_PlayChatSound, guid);
        }
    }

    // 拖动退出
    public void OnDragStart()
    {
        // Arms drag cancelling and resets its baseline to where the drag began.
        IsDragSoundBtn = true;
        TouchPositionY = UICamera.currentTouch.pos.y;
    }

    /// <summary>
    /// The baseline follows the finger down, and moving more than TouchDelay above the lowest point
    /// cancels. Example: pressed at 100 and dragged to 90, the baseline becomes 90, and reaching
    /// 131 switches to Cancle. Once cancelled, further drags change nothing until release.
    /// </summary>
    public void OnDrag()
    {
        if (!IsDragSoundBtn)
        {
            return;
        }
        if (m_SpeechState == SpeechState.Invalid || m_SpeechState == SpeechState.WaitRead)
        {
            return;
        }

        if (m_SpeechState != SpeechState.Cancle)
        {
            //y 越往上坐标越大，这个直接过滤掉，不作处理
            if (TouchPositionY > UICamera.currentTouch.pos.y)
            {
                TouchPositionY = UICamera.currentTouch.pos.y;
            }

            //拖动面板超过指定坐标
            if (UICamera.currentTouch.pos.y > TouchPositionY + TouchDelay)
            {
                SetSpeechState(SpeechState.Cancle);
            }
        }
    }

    public void OnDragEnd()
    {
        IsDragSoundBtn = false;
    }

    /// <summary>
    /// Hides the speech UI and clears both the drag and press flags, so a later release or drag
    /// does nothing.
    /// </summary>
    public void SetSpeechStateInvalid()
    {
        SetSpeechState(SpeechState.Invalid);
        IsDragSoundBtn = false;
        m_IsPressSoundBtn = false;
    }

    /// <summary>
    /// Setting the current state again does nothing. Otherwise it shows the speech panel, hides
    /// every state child and then shows the one for the new state. Invalid hides the whole panel.
    /// </summary>
    private void SetSpeechState(SpeechState state)
    {
        if (m_SpeechState == state)
        {
            return;
        }
        m_SpeechState = state;
        if (!SpeechPanel.activeSelf)
        {
            SpeechPanel.SetActive(true);
        }
        if (StartSpeech.activeSelf)
        {
            StartSpeech.SetActive(false);
        }
        if (EndSpeech.activeSelf)
        {
            EndSpeech.SetActive(false);
        }
        if (CancleSpeech.activeSelf)
        {
            CancleSpeech.SetActive(false);
        }
        if (WaitReadSpeech.activeSelf)
        {
            WaitReadSpeech.SetActive(false);
        }
        switch (state)
        {
            case SpeechState.Start:
                {
                    StartSpeech.SetActive(true);
                    break;
                }
            case SpeechState.End:
                {
                    EndSpeech.SetActive(true);
                    break;
                }
            case SpeechState.Cancle:
                {
                    CancleSpeech.SetActive(true);
                    break;
                }
            case SpeechState.WaitRead:
                {
                    WaitReadSpeech.SetActive(true);
                    break;
                }
            case SpeechState.Invalid:
                {
                    SpeechPanel.SetActive(false);
                    break;
                }
        }
    }

    #endregion

    #region 公会回调

    /// <summary>
    /// Updates the no-guild notice only when viewing the guild channel. It then restores the scroll
    /// layout and applies either the notice's shrunken layout or the quiz banner.
    /// </summary>
    private void OnJoinGuild()
    {
        if (CurrentChannel == EChannalType.CTGuild)
            NoGuildPanel.SetActive(GameManager.gameManager.PlayerDataPool.GuildId < 0);
        ResetScrollView();
        if (NoGuildPanel.activeSelf)
        {
            OnNoPanelActive();
        }
        else
        {
            SetGuildDinnerQuestionLabel();
        }
        ResetPosition();
    }

    #endregion

    #region 队伍回调

    /// <summary>
    /// Same pattern for the team channel: the notice follows TeamId &lt; 0, and the layout is
    /// restored and then shrunk if the notice is up.
    /// </summary>
    private void OnTeamChange()
    {
        if (CurrentChannel == EChannalType.CTTeam)
            NoTeamPanel.SetActive(GameManager.gameManager.TeamManager.TeamId < 0);
        ResetScrollView();
        if (NoTeamPanel.activeSelf)
            OnNoPanelActive();
        ResetPosition();
    }

    #endregion

    #region 外鏈

    /// <summary>
    /// Opens the panel on a requested channel after closing pop-up UIs. CTShout only opens the
    /// shout input. A type with no tab leaves go null, and ExeChannelBtnClick then returns at once.
    /// </summary>
    private void OnOpenChatWindow(EChannalType type)
    {
        UIManager.Instance().CloseAllPopUI();
        GameObject go = null;
        switch (type)
        {
            case EChannalType.CTWorld:
                go = WorldBtn;
                break;
            case EChannalType.CTShout:
                ShoutBtnOnClick();
                return;
            case EChannalType.CTGuild:
                go = GuildBtn;
                break;
            case EChannalType.CTCurrent:
                go = CurrentBtn;
                break;
            case EChannalType.CTTeam:
                go = TeamBtn;
                break;
            case EChannalType.CTFLAT:
                go = FormTeamBtn;
                break;
            case EChannalType.CTSys:
                go = SystemBtn;
                break;
            case EChannalType.CTPersonal:
                go = PersonBtn;
                break;
            case EChannalType.CTKuaFu:
                go = KuaFuBtn;
                break;
            case EChannalType.CTSY:
                go = ShenYuBtn;
                break;
            case EChannalType.CTSYCamp:
                go = ShenYuCamp;
                break;
        }

        // Forces ChangeChannel to rebuild even when the requested channel is already shown.
        CurrentChannel = EChannalType.CTNone;
        LastChannel = EChannalType.CTNone;

        OnShowChatUIBtnOnClick();
        OnChannelBtnClick(go);
    }

    public void OpenMissionPanel(int nMissionId)
    {
        if (ChatMissionPanel != null)
        {
            ChatMissionPanel.ShowChatMissionPanel(nMissionId);
        }
    }

    /// <summary>
    /// With bCharge, a screen-pixel height is converted to UI root units. Example: activeHeight 720
    /// on a 1440-pixel screen turns 300 into 150. The panel then tweens its y to that height.
    /// </summary>
    public void SetChatHeight(float height, bool bCharge = true)
    {
        if (bCharge)
        {
            UIRoot root = UIRoot.list[0];
            height = height * (root.activeHeight / (float)Screen.height);
        }

        Vector3 to = transform.localPosition;
        to.y = height;

        TweenUp.to = to;
        TweenUp.from = transform.localPosition;
        TweenUp.ResetToBeginning();
        TweenUp.PlayForward();
    }

    /// <summary>
    /// Tweens the panel's y back to 0 through the same TweenPosition that SetChatHeight uses.
    /// </summary>
    public void ResetChatHeight()
    {
        Vector3 to = transform.localPosition;
        to.y = 0;

        TweenReset.to = to;
        TweenReset.from = transform.localPosition;
        TweenReset.ResetToBeginning();
        TweenReset.PlayForward();
    }

    #endregion

    #region UI显示

    /// <summary>
    /// Baseline clip region and position of the scroll view, captured by OnUIAdapt. The quiz banner
    /// and notice layouts shrink from these, and ResetScrollView restores them; an all-zero
    /// BaseVector makes ResetScrollView skip.
    /// </summary>
    private Vector4 BaseVector = new Vector4(0, 0, 0, 0);
    private Vector3 ScrollViewPos = new Vector3(0, 0, 0);

    /// <summary>
    /// Captures the scroll baseline and places both notices at BaseVector.w / 2 - 2 above the
    /// scroll view's local origin, near the top of a clip region centred there.
    /// </summary>
    public void OnUIAdapt()
    {
        BaseVector = ScrollView.panel.baseClipRegion;
        ScrollViewPos = ScrollView.transform.localPosition;
        Vector3 parentWorld = ScrollView.transform.TransformPoint(new Vector3(0, BaseVector.w / 2 - 2, 0));
        NoTeamPanel.transform.position = parentWorld;
        NoGuildPanel.transform.position = parentWorld;
    }

    /// <summary>
    /// Updates the quiz countdown while the quiz object is shown, the end time is positive and the
    /// puzzle row exists. The label combines the puzzle's PuzzleID with dictionary string 10270
    /// holding the coloured seconds; once the time has run out it shows string 10269.
    /// </summary>
    public void UpdateGuildDinnerQuestion()
    {
        if (GuildDinnerQuestion.activeSelf
            && GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionTime > 0)
        {
            DateTime dtEndTime = new DateTime(GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionTime);
            // DateTime ticks are 100 ns, so multiplying the server time by 10000 treats it as
            // milliseconds. The stored end time is used as ticks directly. Example: an end time 30
            // s ahead gives TotalSeconds 30.
            DateTime dtCurTime = new DateTime((long)(ServerTimeHelper.CurServerTime) * 10000);
            TimeSpan ts = dtEndTime - dtCurTime;
            int qid = GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionId;
            FB_MissionPuzzle fbQueData = FB_MissionPuzzleProvider.Instance.GetDataById(qid);
            if (fbQueData != null)
            {
                if ((int)ts.TotalSeconds > 0)
                {
                    if (m_lastTotalSecond != (int)ts.TotalSeconds)
                    {
                        StringBuilder strB = MyStrBuilder.Get();
                        strB.Append("[00c200]");
                        strB.Append((int)ts.TotalSeconds);
                        strB.Append("[-]");

                        string strTime = strB.ToString();
                        MyStrBuilder.Recycle(strB);
                        if (GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionState == true)
                        {
                            strB = MyStrBuilder.Get();
                            strB.Append("[1c2832]");
                            strB.Append(fbQueData.PuzzleID);
                            strB.Append("\n");
                            strB.Append(StrDictionary.GetClientDictionaryString(10270, strTime));
                            strB.Append("[-]");
                            string strShow = strB.ToString();
                            MyStrBuilder.Recycle(strB);
                            QuestionLabel.text = strShow;
                            return;
                        }
                        else
                        {
                            strB = MyStrBuilder.Get();
                            strB.Append("[1c2832]");
                            strB.Append(fbQueData.PuzzleID);
                            strB.Append("\n");
                            strB.Append(StrDictionary.GetClientDictionaryString(10270, strTime));
                            strB.Append("[-]");
                            string strShow = strB.ToString();
                            MyStrBuilder.Recycle(strB);
                            QuestionLabel.text = strShow;
                        }
                        m_lastTotalSecond = (int)ts.TotalSeconds;
                    }
                }
                else
                {
                    StringBuilder strB = MyStrBuilder.Get();
                    strB.Append("[1c2832]");
                    strB.Append(fbQueData.PuzzleID);
                    strB.Append("\n");
                    strB.Append(StrDictionary.GetClientDictionaryString(10269));
                    strB.Append("[-]");
                    string strShow = strB.ToString();
                    MyStrBuilder.Recycle(strB);
                    QuestionLabel.text = strShow;
                }
            }
        }
    }

    /// <summary>
    /// Restores the baseline clip, hides the quiz objects and re-adds the banner when viewing the
    /// guild channel as a member.
    /// </summary>
    void OnRefreshGuildDinnerQuestion()
    {
        if (BaseVector != new Vector4(0, 0, 0, 0))
        {
            ScrollView.panel.baseClipRegion = BaseVector;
        } 
        if (GuildDinnerQuestion.activeSelf)
            GuildDinnerQuestion.SetActive(false);
        if (GuildDinnerAnswer.activeSelf)
            GuildDinnerAnswer.SetActive(false);

        if (CurrentChannel == EChannalType.CTGuild)
        {
            if (GameManager.gameManager.PlayerDataPool.GuildId > 0)
                SetGuildDinnerQuestionLabel();

            ChangeChannel(EChannalType.CTGuild);
        }
    }

    /// <summary>
    /// Sends an answer packet only for a guild member with an active question and fewer than 3
    /// answerers, and only when msg exactly matches one of the puzzle's right answers.
    /// </summary>
    public void AnswerGuildDinnerQuestion(string msg)
    {
        long guildId = GameManager.gameManager.PlayerDataPool.GuildId;
        int questionId = GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionId;
        string answerPlayerName = GameManager.gameManager.PlayerDataPool.GuildDinnerAnswerPlayerName;
        int answerPlayerNum = GameManager.gameManager.PlayerDataPool.GuildDinnerAnswerPlayerNum;
        if (guildId > 0 && questionId > 0 && answerPlayerNum < 3)
        {
            FB_MissionPuzzle fbQueData = FB_MissionPuzzleProvider.Instance.GetDataById(questionId);
            if (fbQueData != null)
            {
                List<string> answerList = FBTools.GetListStr(fbQueData.GetRightList, fbQueData.RightListLength);
                if (answerList.Contains(msg))
                {
                    CG_AnswerGuildDinnerQuestion netMsg = new CG_AnswerGuildDinnerQuestion();
                    netMsg.QuestionId = questionId;
                    NetworkSystem.Instance.SendMessage(netMsg);
                }
            }
        }
    }

    /// <summary>
    /// Shrinks the clip region by the quiz sprite's height and moves its centre down by half of it,
    /// keeping the bottom edge. Example: (0,0,400,300) with a sprite 60 high becomes
    /// (0,-30,400,240). The answer banner raises the bottom in the same way. Because both steps
    /// build on the current region, callers restore the baseline first.
    /// </summary>
    public void SetGuildDinnerQuestionLabel()
    {
        int questionId = GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionId;
        FB_MissionPuzzle fbQueData = FB_MissionPuzzleProvider.Instance.GetDataById(questionId);
        if(fbQueData != null)
        {
            Vector4 clipRange = ScrollView.panel.baseClipRegion;
            ScrollView.panel.baseClipRegion = new Vector4(clipRange.x, clipRange.y - GuildDinnerQuestion.GetComponent<UISprite>().height / 2,
                                                          clipRange.z, clipRange.w - GuildDinnerQuestion.GetComponent<UISprite>().height);
            if (!GuildDinnerQuestion.activeSelf)
                GuildDinnerQuestion.SetActive(true);
            if (GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionState == true)
            {
                if (GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionTime > 0)
                {
                    DateTime dtEndTime = new DateTime(GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionTime);
                    DateTime dtCurTime = new DateTime((long)(ServerTimeHelper.CurServerTime) * 10000);
                    TimeSpan ts = dtEndTime - dtCurTime;
                    StringBuilder strB = MyStrBuilder.Get();
                    strB.Append("[00c200]");
                    strB.Append((int)ts.TotalSeconds);
                    strB.Append("[-]");
                    string strTime = strB.ToString();
                    MyStrBuilder.Recycle(strB);

                    strB = MyStrBuilder.Get();
                    strB.Append("[1c2832]");
                    strB.Append(fbQueData.PuzzleID);
                    strB.Append("\n");
                    strB.Append(StrDictionary.GetClientDictionaryString(10270, strTime));
                    strB.Append("[-]");
                    string strShow = strB.ToString();
                    MyStrBuilder.Recycle(strB);
                    QuestionLabel.text = strShow;
                }
                else
                {
                    StringBuilder strB = MyStrBuilder.Get();
                    strB.Append("[1c2832]");
                    strB.Append(fbQueData.PuzzleID);
                    strB.Append("\n");
                    strB.Append(StrDictionary.GetClientDictionaryString(10269));
                    strB.Append("[-]");
                    string strShow = strB.ToString();
                    MyStrBuilder.Recycle(strB);
                    QuestionLabel.text = strShow;
                }
            }
            string answerPlayerName = GameManager.gameManager.PlayerDataPool.GuildDinnerAnswerPlayerName;
            if (answerPlayerName != null)
            {
                clipRange = ScrollView.panel.baseClipRegion;
                ScrollView.panel.baseClipRegion = new Vector4(clipRange.x, clipRange.y + GuildDinnerAnswer.GetComponent<UISprite>().height / 2,
                                                              clipRange.z, clipRange.w - GuildDinnerAnswer.GetComponent<UISprite>().height);
                if (!GuildDinnerAnswer.activeSelf)
                    GuildDinnerAnswer.SetActive(true);
                AnswerLabel.text = StrDictionary.GetClientDictionaryString(10263, answerPlayerName);
            }

            // Pulls the content back inside the shrunken clip region.
            ScrollView.RestrictWithinBounds(true);
        }
    }

    #endregion

    #region 红点

    /// <summary>
    /// The guild red point shows cached guild messages while another channel is viewed. The team
    /// red point needs a cached team entry with a Guid above 0 and a non-empty Name. Viewing a
    /// channel clears its own red point.
    /// </summary>
    public void ResetRedPoint()
    {
        if (CurrentChannel == EChannalType.CTGuild)
        {
            if (GuildRedPoint.activeSelf)
                GuildRedPoint.SetActive(false);
        }
        else
        {
            GuildRedPoint.SetActive(ChatManager.GetCacheChatInfoCount(EChannalType.CTGuild) > 0);
        }
            

        if (CurrentChannel == EChannalType.CTTeam)
        {
            if (TeamRedPoint.activeSelf)
            {
                TeamRedPoint.SetActive(false);
            }
        }
        else
        {
            bool IsShowRedPoint = false;
            List<ChatInfo> cacheChatInfoLst = ChatManager.GetChatInfoCacheLst(EChannalType.CTTeam);
            if (null != cacheChatInfoLst)
            {
                for (int i = 0; i < cacheChatInfoLst.Count; ++i)
                {
                    ChatInfo chatInfo = cacheChatInfoLst[i];
                    if (chatInfo.Guid > 0 && !String.IsNullOrEmpty(chatInfo.Name))
                    {
                        // 不是队长 显示 看到好友邀请 null 不要显示
                        IsShowRedPoint = true;
                        break;
                    }
                }
            }

            if (TeamRedPoint.activeSelf != IsShowRedPoint)
            {
                TeamRedPoint.SetActive(IsShowRedPoint);
            }
        }
    }

    #endregion

    #region 回调

    /// <summary>
    /// Forces a rebuild of the current channel, except for CTSys, CTPersonal and CTFLAT, by
    /// clearing CurrentChannel before ChangeChannel.
    /// </summary>
    private void OnCleanChat()
    {
        if (CurrentChannel != EChannalType.CTSys && CurrentChannel != EChannalType.CTPersonal && CurrentChannel != EChannalType.CTFLAT)
        {
            EChannalType channel = CurrentChannel;
            CurrentChannel = EChannalType.CTNone;
            LastChannel = EChannalType.CTNone;
            ChangeChannel(channel);
        }
    }

    #endregion

    #region 界面变化

    /// <summary>
    /// Clears the clip offset and restores the baseline clip region and position, provided
    /// OnUIAdapt has captured a nonzero baseline.
    /// </summary>
    void ResetScrollView()
    {
        if (BaseVector != new Vector4(0, 0, 0, 0))
        {
            ScrollView.panel.clipOffset = Vector2.zero;
            ScrollView.panel.baseClipRegion = BaseVector;
            ScrollView.transform.localPosition = ScrollViewPos;
        }
    }

    /// <summary>
    /// Takes 90 units off the clip height and moves the view down 45, which keeps the bottom edge
    /// and lowers the top by 90 to make room for the notice. Example: a height of 300 becomes 210
    /// with the same bottom.
    /// </summary>
    void OnNoPanelActive()
    {
        Vector4 clipRange = BaseVector - new Vector4(0, 0, 0, 90);
        ScrollView.panel.baseClipRegion = clipRange;

        Vector3 posVector3 = ScrollViewPos - new Vector3(0, 45, 0);
        ScrollView.transform.localPosition = posVector3;
    }

    /// <summary>
    /// Shows KuaFuBtn only when ChatManager allows receiving CTKuaFu messages.
    /// </summary>
    private void ResetShenYuBtn()
    {
        KuaFuBtn.SetActive(ChatManager.CanReceiveChannalMsg((int)EChannalType.CTKuaFu));
    }

    /// <summary>
    /// Shows the two buttons from ChatManager.CanReceiveShenYuMsg, then repositions the grid so
    /// hidden buttons leave no gaps.
    /// </summary>
    private void ResetTheShenYuBtn()
    {
        ShenYuBtn.SetActive(ChatManager.CanReceiveShenYuMsg((int)EChannalType.CTSY)); // 沈渊
        ShenYuCamp.SetActive(ChatManager.CanReceiveShenYuMsg((int)EChannalType.CTSYCamp));  // 沈渊阵营聊
        m_BtnGrid.Reposition();
    }

    /// <summary>
    /// Also re-evaluates the extra channel tabs on each level change.
    /// </summary>
    private void UpdateLevelLabel()
    {
        // 到达或超过90级, 出现发送坐标的按钮
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 90 && !GoToBtn.activeSelf)
        {
            GoToBtn.SetActive(true);
            GoToBtn.transform.localPosition = m_PosBtnVe3;
        }
        ResetShenYuBtn();
        ResetTheShenYuBtn();
    }

    #endregion

    #region 公告
    /// <summary>
    /// Bit value obtained in Awake and passed to the shout item control's ChangeItem.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// True while the shout input is active. Update keeps adjusting its label even with the panel
    /// closed, and HideShoutPanel checks it.
    /// </summary>
    public bool isShout;
    /// <summary>
    /// Opens the shout input and refreshes the required item display.
    /// </summary>
    public void ShoutBtnOnClick()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22003);

        SetShoutInput(true);
        UpdateShoutItemNum();
    }

    /// <summary>
    /// Builds a display-only CItem for the shout item with the owned backpack count, showing a need
    /// of 1. Nothing happens if the CTShout FB_ChatLimit row is missing.
    /// </summary>
    void UpdateShoutItemNum()
    {
        FB_ChatLimit fbChatLimit = FB_ChatLimitProvider.Instance.GetDataById((int)EChannalType.CTShout);
        if (fbChatLimit == null)
            return;
        CItem item = new CItem();
        item.ItemId = fbChatLimit.ItemLimit;
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fbChatLimit.ItemLimit);

        m_ShoutNeedItemCtrl.SetNeedCount(1);
        m_ShoutNeedItemCtrl.ChangeItem(item, m_BitNum);
        m_ShoutNeedItemCtrl.SetBtnOnClickNoneBtn();
    }

    /// <summary>
    /// Closes the shout input and returns to the normal input.
    /// </summary>
    public void ShoutBtnOnClose()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22002);

        SetShoutInput(false);
    }

    /// <summary>
    /// Swaps the active input, label and link list between shout and normal, and resets mInputStr
    /// to that input's current text so link diffing starts fresh. It also flips m_IsPosRight and
    /// mirrors the mode into PlayerDataPool.IsChatRoomShot.
    /// </summary>
    private void SetShoutInput(bool isShout)
    {
        if (isShout)
        {
            if (ShoutInput)
            {
                UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.UIAnimaType.ToBigger, ShoutPanel);
            }
            mUrlDataList = ShoutUrlDataList;
            InputWindow = ShoutInput;
            InputLabel = ShoutInputLabel;
        }
        else
        {
            if (ShoutInput)
            {
                ShoutPanel.SetActive(false);
            }
            mUrlDataList = NormalUrlDataList;
            InputWindow = NormalInput;
            InputLabel = NormalInputLabel;
        }
        mInputStr = InputWindow.value;

        m_IsPosRight = !m_IsPosRight;
        this.isShout = isShout;
        GameManager.gameManager.PlayerDataPool.IsChatRoomShot = isShout;
    }

    /// <summary>
    /// Shout version of OnSendMsgBtnClick. Empty input shows tip 3213, the channel is CTShout
    /// regardless of the viewed tab, there is no quiz-answer check, and the shout input closes
    /// after sending.
    /// </summary>
    public void OnSendShoutMsg()
    {
        SoundManager soundManager = GameManager.gameManager.SoundManager;
        soundManager.PlaySoundEffect(22021);

        if (objMainPlayer == null)
        {
            return;
        }

        if (InputWindow == null || string.IsNullOrEmpty(InputWindow.value))
        {
            MessageTipManager.ShowTips(3213);
            return;
        }

        if (!CanSendShoutMessage())
        {
            return;
        }
        string msgOrg = InputWindow.value;
        string msg = msgOrg;
        bool checkMsgOk = ChackMsgLength(msgOrg, ref msg);
        if (!checkMsgOk)
        {
            MessageTipManager.ShowTips(2220);
            return;
        }

        string strShow = NGUIText.StripSymbols(msg);
        ResetUrlStartPositon(strShow, msg);
        CG_ChatSendMsg send = new CG_ChatSendMsg();
        send.Message = strShow;
        send.MsgType = (int)EChannalType.CTShout;
        send.UrlData.AddRange(mUrlDataList);
        NetworkSystem.Instance.SendMessage(send);

        ChatInfo chatInfo = ChatTool.AllocChat();
        chatInfo.Init(EChannalType.CTShout, NGUIText.StripSymbols(msgOrg), send.UrlData,
            objMainPlayer.ServerID, objMainPlayer.BaseAttr.RoleName,
            GameManager.gameManager.PlayerDataPool.VipLvl, objMainPlayer.MenPai, objMainPlayer.BaseAttr.Level,
            true, false, -1, -1, -1, null, -1, -1, -1, false, -1,
            GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo);
        ChatManager.AddSendHistoryMessage(chatInfo);

        mUrlDataList.Clear();
        InputWindow.value = string.Empty;
        ShoutBtnOnClose();
    }

    /// <summary>
    /// When the result is ECSE_Item and no choice has been stored, it opens the purchase prompt,
    /// closes the expression panel, lowers the chat and returns false. Any result other than
    /// ECSE_Send and ECSE_Item returns false.
    /// </summary>
    public bool CanSendShoutMessage()
    {
        EChatSendResult sendResult = ChatManager.CanSendChatMessageType(EChannalType.CTShout);
        if (sendResult == EChatSendResult.ECSE_Item)
        {
            if (buyShoutItemTipMark == false)
            {
                string msg = StrDictionary.GetClientDictionaryString(2206);
                string strShoutItem = StrDictionary.GetClientDictionaryString(2237);
                MessageBoxLogic.OpenOptionOkCancelBox(msg, null, OnGotoShopPanel,
                    null, strShoutItem, NGUIText.Alignment.Left);
                SoundManager soundManager = GameManager.gameManager.SoundManager;
                soundManager.PlaySoundEffect(22003);

                if (EmotionPanel.gameObject.activeSelf)
                {
                    EmotionPanel.gameObject.SetActive(false);
                }
                ResetChatHeight();
                return false;
            }
        }
        else if (sendResult != EChatSendResult.ECSE_Send)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Stores the option box choice converted with Convert.ToBoolean. A false value opens the shop
    /// for the shout item; a true value stops CanSendShoutMessage from prompting again.
    /// </summary>
    public void OnGotoShopPanel(object opt)
    {
        FB_ChatLimit fbChatLimit = FB_ChatLimitProvider.Instance.GetDataById((int)EChannalType.CTShout);
        if (fbChatLimit == null)
        {
            return;
        }
        FB_CommonItem fbCommodity = FB_CommonItemProvider.Instance.GetDataById(fbChatLimit.ItemLimit);
        if (fbCommodity == null)
        {
            return;
        }
        buyShoutItemTipMark = Convert.ToBoolean(opt);
        if (buyShoutItemTipMark == false)
        {
            ShopHelper.OpenShopBuyItemById(fbChatLimit.ItemLimit);
        }
    }

    #region 界面回调

    /// <summary>
    /// Closes the expression panel and sets the chat's y to 0. The shout panel is shown only when
    /// state is true and the shout input is active.
    /// </summary>
    private void HideShoutPanel(bool state)
    {
        if (EmotionPanel.gameObject.activeSelf)
        {
            EmotionPanel.gameObject.SetActive(false);
        }

        Vector3 pos = transform.localPosition;
        pos.y = 0;
        transform.localPosition = pos;

        ShoutPanel.SetActive(state && isShout);
    }

    #endregion 界面回调

    #endregion 公告

    #region 快捷键监听

    /// <summary>
    /// Escape handler: plays the close animation only while the panel is open.
    /// </summary>
    void OnKeyEventCloseChatUI(string key, object[] os)
    {
        if (!isUIOpen)
        {
            return;
        }

        OnCloseChatUIBtnOnClick();
    }

    /// <summary>
    /// Return handler: sends from the active input only while the panel is open.
    /// </summary>
    void OnSendChatMsg(string keyState, object[] eventParams)
    {
        if (!isUIOpen)
        {
            return;
        }

        OnSendMsgBtnClick();
    }

    #endregion 快捷键监听

    /// <summary>
    /// Set per channel in ExeChannelBtnClick. It decides the input layout and, with
    /// EnvUtils.ShowVoiceBtn, whether the audio button is shown.
    /// </summary>
    private bool isShowAudioBtn = true;
}
