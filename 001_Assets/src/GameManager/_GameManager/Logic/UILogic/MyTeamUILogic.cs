/*
 * Runs the team screen. With no team it shows the build-team view. Inside a team it fills three
 * member slots with name, level, combat power, scene and a rendered model, and offers leader
 * controls for the target, auto-match, entering the instance, shouting and swapping slots. Team
 * state is read from TeamManager; the panel redraws on events registered in OnEnable and sends
 * changes back as TeamManager requests or network messages. A popup lists team targets grouped by
 * class and edits a level range held in CurMinLevel/CurMaxLevel until ChangeTarget submits it.
 * Awake binds widgets, builds the model helper and target list, then calls OnEnable and Start;
 * Update counts down the urge and shout cooldowns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Games.FakeObject;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// UI component for the team panel. Every widget reference is filled once by InitAttr from the
/// AttributeList on the same GameObject, so the methods below assume Awake has already run.
/// </summary>
public class MyTeamUILogic : ComponentBase
{
    #region 成员

    #region ui组件

    private GameObject BuildTeamPanel;
    private GameObject[] MemberListBg;

    private GameObject HaveTeamPanel;
    private UIButton DismissTeamBtn;
    private Transform[] TeamMember;
    private GameObject NoMen;
    private GameObject BigBg;
    private UILabel CreateDesc;
    private UITexture ShowTexture;
    private TeamButtonContral ButtonContral;

    private Transform TargetTrans;
    private GameObject AutoMatchBtn;
    private GameObject QuitAutoMatchBtn;
    private UIButton EnterCopySceneBtn;
    private UIButton UrgeTeamLeaderBtn;
    private UILabel UrgeTeamLeaderLabel;
    private UIButton QuickShoutBtn;
    private UILabel QuickShoutLabel;

    private Transform[] AddExpTeamMemberList;
    private UILabel AddExpRate;

    private TeamInvitePanelUILogic InvitePanel;

    private GameObject AutoMatchPanel;

    private GameObject TargetPrefab;
    private UITable TargetList;
    private UIScrollView TargetScrollView;

    private UILabel MaxLevelLabel;
    private UILabel MinLevelLabel;

    private UILabel TimeDesc;
    private UILabel ExpRate;
    private UILabel MonsterHpRate;

    private UIToggle AutoMatchToggle;

    private GameObject TargetBtn;
    private GameObject LeaderMark;

    private GameObject DianFengLevelPrefab;
    private GameObject ListObj;

    private GameObject CombatPrefab;
    private GameObject KeyWordPrefab;
    private GameObject MinKeyWordRoot;
    private GameObject MaxKeyWordRoot;

    /// <summary>
    /// Container for the "need robot member" switch. ResetNeedRobotBtn shows it only to the leader,
    /// and only when the current target's WaitingTime is not -1.
    /// </summary>
    private GameObject m_NeedRobotRoot;
    private TeamTargetKeyBoardUI MinKeyBoard;
    private TeamTargetKeyBoardUI MaxKeyBoard;

    private GameObject itemRoot01;
    private GameObject m_NeedTag;

    #endregion

    private List<TeamMemberInfo> robatInfos = new List<TeamMemberInfo>();
    /// <summary>
    /// Set by OnChangePosBtnClick while the player is choosing a slot to swap into; OnMaskClick
    /// ignores clicks unless it is true, and ClearAllMask resets it.
    /// </summary>
    private bool ChangeingPos = false;
    /// <summary>
    /// Slot index of the member last picked in OnTeamMemberBtnClick. It is -1 until a member is
    /// picked, and slot 0 is refused as a swap source.
    /// </summary>
    private int CurIndex = -1;

    /// <summary>
    /// Top-level rows of the target list, keyed by target id, or by -1 for the "no target" row.
    /// Sub-targets are not keys; they live as children inside their class row.
    /// </summary>
    Dictionary<int, TeamPlatformItemUILogic> TargetItemDic = new Dictionary<int, TeamPlatformItemUILogic>();
    /// <summary>
    /// Target chosen in the popup but not yet submitted. ResetTargetPanel sets it to -1 when
    /// TeamManager refuses the id.
    /// </summary>
    private int CurTarget = -1;

    /// <summary>
    /// Working level range edited by the +/- buttons and keyboards. SetLimitLabel writes both
    /// values and refreshes their labels.
    /// </summary>
    private int CurMinLevel = 1;
    private int CurMaxLevel = 600;

    private float BecomeLeaderDuration = 5;
    /// <summary>
    /// Time.time at which the urge button unlocks again, or -1 when no cooldown is running.
    /// </summary>
    private float UrgeClickTime = -1;
    /// <summary>
    /// Length of the shout cooldown in seconds, read in Awake from the current-zone chat limit. It
    /// stays -1 when no limit row exists.
    /// </summary>
    private float ShoutDuration = -1;
    /// <summary>
    /// Time.time at which the quick shout unlocks again, or -1 when idle.
    /// </summary>
    private float ShoutTime = -1;

    /// <summary>
    /// Owns the member models that render into ShowTexture. It is built in Awake before OnEnable,
    /// because OnEnable calls SetFakeObj, which uses it.
    /// </summary>
    private TeamFakeObject TeamFakeObj;
    private const int OffsetY = 62;
    private const int ChildOffsetY = 58;
    private const int ScrollViewHeight = 440;

    private TeamPlatformItemUILogic ButtonGo;
    /// <summary>
    /// Set by AutoGotoTarget so that Start does not close the target popup that was just opened.
    /// OnDisable clears it.
    /// </summary>
    public bool IsOpenAutoMatch = false;

    private float BecomeLeaderStartTime = 0f;

    private Games.LogicObj.Obj_MainPlayer vMainPlayer
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }

    private TeamManager TeamManager
    {
        get { return GameManager.gameManager.TeamManager; }
    }

    private ZhenFaData ZhenFaData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ZhenFaData;
        }
    }

    /// <summary>
    /// Serialized widget table; also works as the "already initialised" flag for InitAttr.
    /// </summary>
    private AttributeList list;

    /// <summary>
    /// Binds every widget from fixed slots of the AttributeList, wires the button handlers and asks
    /// the server for friend and guild-member data. The indices must match the prefab's list order;
    /// a shifted entry silently binds the wrong object.
    /// </summary>
    private void InitAttr()
    {
        // Guard so a second call neither rebinds widgets nor adds a second set of click handlers.
        if (list != null)
            return;
        list = gameObject.GetComponent<AttributeList>();

        BuildTeamPanel = list.m_lstGameObj[0];
        // Six background objects; SetListBg iterates over this array.
        MemberListBg = new GameObject[] { list.m_lstGameObj[1], list.m_lstGameObj[2], list.m_lstGameObj[3], list.m_lstGameObj[4], list.m_lstGameObj[31], list.m_lstGameObj[32] };

        HaveTeamPanel = list.m_lstGameObj[5];
        // Exactly three member slots. Loops elsewhere use TeamMember.Length or a literal 3, and
        // GetMemberByIndex is called with the same indices.
        TeamMember = new Transform[3];
        TeamMember[0] = list.m_lstGameObj[6].transform;
        TeamMember[1] = list.m_lstGameObj[7].transform;
        TeamMember[2] = list.m_lstGameObj[8].transform;
        NoMen = list.m_lstGameObj[9];
        BigBg = list.m_lstGameObj[33];
        // CheckAndAddComp gets the component from the object, adding one if needed, so the popup
        // controller exists even if the prefab lacks it.
        ButtonContral = CheckAndAddComp<TeamButtonContral>(list.m_lstGameObj[10]);

        TargetTrans = list.m_lstGameObj[11].transform;
        AutoMatchBtn = list.m_lstGameObj[12];
        QuitAutoMatchBtn = list.m_lstGameObj[13];

        AddExpTeamMemberList = new Transform[3];
        AddExpTeamMemberList[0] = list.m_lstGameObj[14].transform;
        AddExpTeamMemberList[1] = list.m_lstGameObj[15].transform;
        AddExpTeamMemberList[2] = list.m_lstGameObj[16].transform;

        InvitePanel = CheckAndAddComp<TeamInvitePanelUILogic>(list.m_lstGameObj[17]);
        AutoMatchPanel = list.m_lstGameObj[18];
        TargetPrefab = list.m_lstGameObj[19];
        TargetList = list.m_lstGameObj[20].GetComponent<UITable>();
        TargetScrollView = list.m_lstGameObj[21].GetComponent<UIScrollView>();

        AutoMatchToggle = list.m_lstGameObj[22].GetComponent<UIToggle>();

        TargetBtn = list.m_lstGameObj[23];
        LeaderMark = list.m_lstGameObj[24];

        DianFengLevelPrefab = list.m_lstGameObj[25];
        ListObj = list.m_lstGameObj[26];

        CombatPrefab = list.m_lstGameObj[27];
        KeyWordPrefab = list.m_lstGameObj[28];
        MinKeyWordRoot = list.m_lstGameObj[29];
        MaxKeyWordRoot = list.m_lstGameObj[30];

        m_NeedTag = list.m_lstGameObj[34];
        m_NeedRobotRoot = list.m_lstGameObj[35];

        CreateDesc = list.m_lstLabel[0];
        UrgeTeamLeaderLabel = list.m_lstLabel[1];
        QuickShoutLabel = list.m_lstLabel[2];
        AddExpRate = list.m_lstLabel[3];
        MaxLevelLabel = list.m_lstLabel[4];
        MinLevelLabel = list.m_lstLabel[5];
        TimeDesc = list.m_lstLabel[6];
        ExpRate = list.m_lstLabel[7];
        MonsterHpRate = list.m_lstLabel[8];

        ShowTexture = list.m_lstTexture[0];

        // Must run after TeamMember and list are bound, because it searches slot children and the
        // list's buttons.
        InitBtnClick();

        // Friend sync and guild member data are requested once, when the panel is first
        // initialised, not on every enable.
        CG_SyncFriends syncFriendsMsg = new CG_SyncFriends();
        NetworkSystem.Instance.SendMessage(syncFriendsMsg);


        //获取行会成员数据
        GameManager.gameManager.GuildManager.OpenMark = true;
        // The guild manager's OpenMark is raised just before this request is sent with the
        // player's guild id.
        CG_GetAllGuildMembersData netMsg = new CG_GetAllGuildMembersData();
        netMsg.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        NetworkSystem.Instance.SendMessage(netMsg);

        // The tick mark reflects the saved preference from the first frame; SetIsNeedRobotBtn
        // keeps the two in step afterwards.
        m_NeedTag.SetActive(PlayerPreferenceData.IsNeedRobotTeamember);
    }


    /// <summary>
    /// Attaches handlers to the Quit, Kick and AddMember children of each slot and to buttons 0–18
    /// of the list. Kick uses UIEventListener rather than EventDelegate so the handler receives the
    /// clicked GameObject and can read the slot index from its parent's name.
    /// </summary>
    private void InitBtnClick()
    {
        for (int i = 0; i < TeamMember.Length; ++i)
        {
            Transform BtnTrans = TeamMember[i];
            Transform temp = BtnTrans.Find("Quit");
            if (temp != null)
            {
                temp.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnQuitTeamBtnClick));
            }

            temp = BtnTrans.Find("Kick");
            if (temp != null)
            {
                UIEventListener.Get(temp.gameObject).onClick = OnKickMemberBtnClick;
            }

            temp = BtnTrans.Find("AddMember");
            if (temp != null)
            {
                temp.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnInviteBtnClick));
            }
        }
        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSetTargetBtnClick));
        // Buttons 1 and 2 share one handler: it sends the current target with AutoMatch inverted,
        // so the same call starts or stops matching.
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnAutoMatchBtnClick));
        list.m_lstUIButton[2].onClick.Add(new EventDelegate(OnAutoMatchBtnClick));
        // These buttons are kept in fields because later code enables, disables and recolours
        // them.
        EnterCopySceneBtn = list.m_lstUIButton[3];
        EnterCopySceneBtn.onClick.Add(new EventDelegate(OnEnterCopySceneBtnClick));
        UrgeTeamLeaderBtn = list.m_lstUIButton[4];
        UrgeTeamLeaderBtn.onClick.Add(new EventDelegate(OnUrgeTeamLeaderBtnClick));

        DismissTeamBtn = list.m_lstUIButton[5];
        DismissTeamBtn.onClick.Add(new EventDelegate(OnDismissBtnClick));

        QuickShoutBtn = list.m_lstUIButton[6];
        QuickShoutBtn.onClick.Add(new EventDelegate(OnOnceShoutBtnClick));
        list.m_lstUIButton[7].onClick.Add(new EventDelegate(OnBuildTeamBtnClick));
        list.m_lstUIButton[8].onClick.Add(new EventDelegate(OnQuickJoinTeamBtnClick));
        list.m_lstUIButton[9].onClick.Add(new EventDelegate(OnCloseButtonListBtnClick));
        list.m_lstUIButton[10].onClick.Add(new EventDelegate(OnTargetCloseBtnClick));
        list.m_lstUIButton[11].onClick.Add(new EventDelegate(OnMaxKeyBoardBtnClick));
        list.m_lstUIButton[12].onClick.Add(new EventDelegate(OnMinKeyBoardBtnClick));
        list.m_lstUIButton[13].onClick.Add(new EventDelegate(OnTargetOKBtnClick));
        list.m_lstUIButton[14].onClick.Add(new EventDelegate(OnMaxMinusBtnClick));
        list.m_lstUIButton[15].onClick.Add(new EventDelegate(OnMaxPlusBtnClick));
        list.m_lstUIButton[17].onClick.Add(new EventDelegate(OnMinPlusBtnClick));
        list.m_lstUIButton[16].onClick.Add(new EventDelegate(OnMinMinusBtnClick));
        list.m_lstUIButton[18].onClick.Add(new EventDelegate(SetIsNeedRobotBtn));
    }
    #endregion
    #region ui事件


    #region 组队事件

    //建立队伍
    public void OnBuildTeamBtnClick()
    {
        // If the player already has a team, only a sound plays and no request is sent.
        if (vMainPlayer == null)
        {
            return;
        }
        if (vMainPlayer.IsInTeam())
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1F);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001, 1F);
        // Asks TeamManager to build a new team with -1 as the argument.
        TeamManager.RequestBuildTeam(-1);
    }

    //快速加入队伍
    public void OnQuickJoinTeamBtnClick()
    {
        // Joining is not done here; the event asks another screen to open the team platform list.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1F);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowTeamPlayformUI);
    }

    #endregion


    #region 阵型

    /// <summary>
    /// Leader-only. It clears any swap masks first, so an unfinished slot swap does not survive
    /// leaving for the formation screen.
    /// </summary>
    public void OnZhenFaBtnClick()
    {
        if (vMainPlayer == null)
        {
            return;
        }
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        ClearAllMask();
        UIManager.AddCacheUIInfoToUI(49, 4);
        UIManager.ShowUI(49);
    }

    #endregion


    #region 自动匹配

    /// <summary>
    /// Sends the team's current target and level range with the auto-match flag flipped.
    /// CanAutoMatch rejects non-leaders and teams that have no target yet.
    /// </summary>
    public void OnAutoMatchBtnClick()
    {
        ClearAllMask();
        if (!CanAutoMatch())
        {
            return;
        }
        // The UI does not flip AutoMatch itself; the button state changes when the server's update
        // arrives through Event_UpdateTeamInfo.
        TeamManager.RequestChangeTeamTarget(TeamManager.AutoMatchTargetId, TeamManager.MinLimit, TeamManager.MaxLimit, !TeamManager.AutoMatch);
    }

    #endregion


    #region 目标

    /// <summary>
    /// Leader-only. It pops the target panel and loads it with the team's current target and
    /// limits.
    /// </summary>
    public void OnSetTargetBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1F);
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        // The panel is shown before InitAutoMatchPanel fills it, so Reposition and ResetPosition
        // work on active widgets.
        UIAnimationUtil.AddPopUIAnimation(1, AutoMatchPanel);
        InitAutoMatchPanel();
    }

    //前往匹配
    public void AutoGotoTarget(int TargetId)
    {
        // Target requests from outside the panel are ignored for team members who are not the
        // leader.
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        // Stops Start from closing the panel when this runs during opening.
        IsOpenAutoMatch = true;
        UIAnimationUtil.AddPopUIAnimation(1, AutoMatchPanel);
        TargetList.Reposition();
        TargetScrollView.ResetPosition();
        // needResetPosition=true also clicks the matching row so its sub-list opens, then the
        // level range is recomputed for the id.
        ResetTargetPanel(TargetId, true);
        InitLimitList(TargetId);
    }

    //进入副本场景
    public void OnEnterCopySceneBtnClick()
    {
        // Every check must pass: a target row exists, it has a copy scene (id >= 0), that scene is
        // not on cooldown, and the player leads the team. Otherwise the click does nothing.
        FB_TeamPlatform vData = FB_TeamPlatformProvider.Instance.GetDataById(TeamManager.AutoMatchTargetId);
        if (vData == null)
        {
            return;
        }
        if (vData.CopySceneID < 0)
        {
            return;
        }
        if (GameManager.gameManager.IsCopySceneCD(vData.CopySceneID))
        {
            return;
        }
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        this.TeamManager.RequestEnterCopyScene(vData.CopySceneID);
    }

    //催队长
    public void OnUrgeTeamLeaderBtnClick()
    {
        // Clicks during the 10-second cooldown are dropped.
        if (UrgeClickTime > Time.time)
        {
            return;
        }
        FB_TeamPlatform vData = FB_TeamPlatformProvider.Instance.GetDataById(TeamManager.AutoMatchTargetId);
        if (vData == null)
        {
            return;
        }
        if (vData.CopySceneID < 0)
        {
            return;
        }
        // Only team members who are not the leader can urge, and only when the target has a copy
        // scene.
        if (vMainPlayer.IsTeamLeader())
        {
            return;
        }
        TeamManager.RequestUrgeTeamLeader();
        MessageTipManager.ShowTips(1043);
        // Starts the cooldown and greys the button. UpdateUrgeClickTime re-enables it once
        // Time.time passes this value.
        UrgeClickTime = Time.time + 10f;
        UrgeTeamLeaderBtn.isEnabled = false;
        Transform label = UrgeTeamLeaderBtn.transform.Find("Label");
        if (label != null)
        {
            label.GetComponent<UILabel>().color = Utils.GetColorByString("4f4f4f");
        }
    }

    #endregion

    //离开队伍
    public void OnQuitTeamBtnClick()
    {
        // Masks are cleared before any check, so a half-done swap is cancelled even when the
        // player cannot quit.
        ClearAllMask();
        if (vMainPlayer == null)
        {
            return;
        }
        if (!vMainPlayer.IsInTeam())
        {
            return;
        }
        // Quitting and kicking use the same request; the player's own GUID means leave.
        TeamManager.RequestQuitTeam(vMainPlayer.GUID);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001, 1f);
    }

    //队长踢队友
    public void OnKickMemberBtnClick(GameObject go)
    {
        // The clicked object is a child of a slot whose name is its index, for example a parent
        // named "2" gives slot 2. A non-numeric parent name ignores the click.
        int nIndex = -1;
        //因为事件触发者(真正的触发者在onClick时赋值)是粒子
        if (!int.TryParse(go.transform.parent.name, out nIndex))
        {
            return;
        }
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        TeamMemberUnit vInfo = TeamManager.GetMemberByIndex(nIndex);
        if (vInfo == null)
        {
            return;
        }
        // A kick is a quit request carrying the other member's GUID.
        TeamManager.RequestQuitTeam(vInfo.CharGuid);
    }

    //队长解散队伍
    public void OnDismissBtnClick()
    {
        // Requires a team and leadership; team members who are not the leader already see the
        // button disabled by UpdateHaveTeamPanel.
        ClearAllMask();
        if (vMainPlayer == null)
        {
            return;
        }
        if (!vMainPlayer.IsInTeam())
        {
            return;
        }
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        TeamManager.RequestDismissTeam();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001, 1f);
    }

    #region 喊话

    //一键喊话
    public void OnOnceShoutBtnClick()
    {
        // Leadership is checked before ClearAllMask, so a non-leader's click leaves masks
        // untouched.
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        ClearAllMask();
        // Still cooling down from the previous shout.
        if (ShoutTime > Time.time)
        {
            return;
        }
        if (!CanShoutFormTeam())
        {
            return;
        }
        // The shout goes to the current-zone channel, and the chat manager's own send check is
        // respected as well as this panel's cooldown.
        EChannalType ChannalType = EChannalType.eChannalType_CurZone;
        if (!GameManager.gameManager.ChatManager.CanSendChatMessage(ChannalType))
        {
            return;
        }
        FB_TeamPlatform platFormInfo = FB_TeamPlatformProvider.Instance.GetDataById(TeamManager.AutoMatchTargetId);
        if (platFormInfo == null)
        {
            return;
        }
        // Level bounds come from TeamManager, so the shout advertises the submitted range, not the
        // unsubmitted values in the popup.
        string levelText = "";
        string maxLevelText = "";

        levelText = Utils.GetLvlString(TeamManager.MinLimit);
        maxLevelText = Utils.GetLvlString(TeamManager.MaxLimit);

        string shoutText = string.Empty;
        // Target id 5 picks between two text templates by the player's Sex value; all other
        // targets share one template. Each receives target name, member count and both levels.
        if (TeamManager.AutoMatchTargetId == 5)
        {
            if (vMainPlayer.Sex == 1)
            {
                shoutText = StrDictionary.GetClientDictionaryString(1093, platFormInfo.Name, TeamManager.MemberCount, levelText, maxLevelText);
            }
            else
            {
                shoutText = StrDictionary.GetClientDictionaryString(1092, platFormInfo.Name, TeamManager.MemberCount, levelText, maxLevelText);
            }
        }
        else
        {
            shoutText = StrDictionary.GetClientDictionaryString(1032, platFormInfo.Name, TeamManager.MemberCount, levelText, maxLevelText);
        }
        // The link start is shoutText.Length, the offset where ShowStr is appended below. Its
        // payload carries target id, team id and both limits as strings, in that order.
        UrlData urlInfo = ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1672065), shoutText.Length, EChatUrlType.eChatUrlTypeTeamAuto, new string[]
        {
            TeamManager.AutoMatchTargetId.ToString(),
            TeamManager.TeamId.ToString(), 
            TeamManager.MinLimit.ToString(),
            TeamManager.MaxLimit.ToString()
        });
        // The visible link text is appended to the message, and the link data travels alongside
        // it.
        CG_QuickShoutFormTeam netMsg = new CG_QuickShoutFormTeam();
        netMsg.Message = shoutText + urlInfo.ShowStr;
        netMsg.UrlData.Add(urlInfo);
        NetworkSystem.Instance.SendMessage(netMsg);
        MessageTipManager.ShowTips(1083);
        // If Awake found no chat limit row, ShoutDuration is -1 and ShoutTime is already in the
        // past, so no cooldown appears.
        ShoutTime = Time.time + ShoutDuration;
        QuickShoutBtn.isEnabled = false;
        UIManager.SetLabelColor(QuickShoutLabel, "[4f4f4fff]");
    }
    #endregion

    /// <summary>
    /// Opens the invite popup and drops any pending swap first.
    /// </summary>
    public void OnInviteBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1F);
        ClearAllMask();
        InvitePanel.Init();
    }

    //队员信息(很多地方共用的事件)
    public void OnTeamMemberBtnClick(GameObject go)
    {
        if (TeamManager == null)
        {
            return;
        }

        // Slot buttons are reached either through a child, whose parent carries the index name, or
        // directly on the slot root, so the parent's name is tried first and then the object's own
        // name.
        int nIndex = -1;
        //因为事件触发者(真正的触发者在onClick时赋值)是按钮
        if (!int.TryParse(go.transform.parent.name, out nIndex))
        {
            if (!int.TryParse(go.name, out nIndex))
            {
                return;
            }
        }
        TeamMemberUnit vInfo = TeamManager.GetMemberByIndex(nIndex);
        if (vInfo == null)
        {
            return;
        }
        // An empty slot (GUID -1) or the player's own slot opens no action menu.
        if (vInfo.CharGuid == -1)
        {
            return;
        }
        if (vInfo.CharGuid == vMainPlayer.GUID)
        {
            return;
        }
        // Remembered for the swap flow: OnChangePosBtnClick and OnMaskClick both act on this
        // index.
        CurIndex = nIndex;
        // The slot's world position is converted into HaveTeamPanel's local space so the menu pops
        // up beside the slot.
        Vector3 vPos = HaveTeamPanel.transform.InverseTransformPoint(TeamMember[CurIndex].position);
        ButtonContral.Show(vPos, vInfo.CharGuid);
    }

    //转换位置
    public void OnChangePosBtnClick()
    {
        if (TeamManager == null)
        {
            return;
        }
        // Covers both "nothing picked" (-1) and slot 0, which cannot be moved. Either way the swap
        // is cancelled.
        if (CurIndex <= 0)
        {
            ClearAllMask();
            return;
        }
        ButtonContral.gameObject.SetActive(false);
        // Enters swap mode: the action menu hides and every other occupied slot from index 1
        // upwards shows a clickable mask.
        ChangeingPos = true;
        SetMaskTrueExIndex(CurIndex);
    }

    /// <summary>
    /// Finishes a swap. The clicked mask's parent name is the target slot, and the member picked in
    /// CurIndex is asked to move there.
    /// </summary>
    public void OnMaskClick(GameObject go)
    {
        if (TeamManager == null)
        {
            return;
        }
        // Mask clicks outside swap mode are ignored.
        if (!ChangeingPos)
        {
            return;
        }
        TeamMemberUnit vInfo = TeamManager.GetMemberByIndex(CurIndex);
        if (vInfo == null)
        {
            return;
        }
        int nIndex = -1;
        //因为事件触发者(真正的触发者在onClick时赋值)是按钮
        if (!int.TryParse(go.transform.parent.name, out nIndex))
        {
            return;
        }

        // Clicking the source slot's own position does nothing and keeps swap mode on.
        if (nIndex == CurIndex)
        {
            return;
        }
        // Masks and swap mode clear right after the request; the new order appears when the team
        // update event redraws the slots.
        TeamManager.RequestChangeMemberPos(vInfo.CharGuid, nIndex);
        ClearAllMask();
    }

    #region 目标

    //进入副本界面
    public void OnTargetItemBtnClick(GameObject go)
    {
        // Top-level row click. The id comes from the parent's or the object's own name, and ids
        // not in TargetItemDic are ignored.
        int nTargetId;
        if (!int.TryParse(go.transform.parent.name, out nTargetId) && !int.TryParse(go.name, out nTargetId))
        {
            return;
        }

        TeamPlatformItemUILogic UiLogic;
        if (!TargetItemDic.TryGetValue(nTargetId, out UiLogic))
        {
            return;
        }
        // Lays out all rows from the top, 72 units apart, closes any row whose child list is open,
        // and opens the clicked row unless it was already open, so a second click collapses it.
        int height = 0;

        int itemHeight = 72; //把格子高度改成72！！！
        int posY = 0;

        UIPanel ScrollPanel = TargetScrollView.GetComponent<UIPanel>();
        float childOffset = 0;
        foreach (KeyValuePair<int, TeamPlatformItemUILogic> kvp in TargetItemDic)
        {
            // Rows after an opened child list shift down by childOffset. For example, four
            // children with cellHeight 58 push every following row down 232 units.
            kvp.Value.transform.localPosition = new Vector3(0, -height * itemHeight - childOffset, 0);
            height += 1;
            if (kvp.Value.IsShowingChild)
            {
                kvp.Value.SetChildList(false);
            }
            else if (kvp.Value.Active && kvp.Key == nTargetId)
            {
                float tempPosy = ScrollPanel.transform.localPosition.y;//pan
                float tempBgHeight = ScrollPanel.GetViewSize().y;//bg
                // posY is the bottom edge of the clicked row: row index 9 gives height 10 and posY
                // 720.
                posY = height * itemHeight;

                kvp.Value.SetChildList(true);
                Transform ChildList = kvp.Value.transform.Find("ChildList");
                if (ChildList != null)
                {
                    // The open list's height is the cell height times the child count, and the
                    // list is placed just below its row.
                    childOffset = ChildList.GetComponent<UIGrid>().cellHeight * ChildList.childCount;
                    ChildList.localPosition = new Vector3(0, -itemHeight, 0);
                }

                // The row is below the visible area, so scroll until its bottom edge meets the
                // bottom of the view. With posY 720 and a 440 view, the panel moves to 280 when it
                // is above that.
                if (tempPosy < posY - tempBgHeight)
                {
                    float tempPos = posY - tempBgHeight;
                    TargetScrollView.transform.localPosition = new Vector3(0, tempPos, 0);
                    TargetScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -tempPos);
                }
                else if (tempPosy > posY - itemHeight)
                {
                    // The row is above the visible area, so scroll until its top edge, posY minus
                    // one row, is at the top. The clip offset is set to the opposite sign so the
                    // panel keeps clipping the same region.
                    int tempPos = posY - itemHeight;
                    TargetScrollView.transform.localPosition = new Vector3(0, tempPos, 0);
                    TargetScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -tempPos);
                }
            }
        }

        // Lets the table recompute its layout after rows changed size.
        TargetList.Reposition();
    }

    //进入副本npc和队伍匹配
    public void OnTargetChildItemBtnClick(GameObject go)
    {
        int nTargetCopyId;
        if (!int.TryParse(go.transform.parent.name, out nTargetCopyId) && !int.TryParse(go.name, out nTargetCopyId))
        {
            return;
        }

        // Sub-target click: every row closes its child state, then ResetTargetPanel re-opens the
        // class that owns the picked sub-target and loads its limits and description.
        Dictionary<int, TeamPlatformItemUILogic>.Enumerator kvp = TargetItemDic.GetEnumerator();
        while (kvp.MoveNext())
        {
            kvp.Current.Value.SetChildFalse();
        }
        kvp.Dispose();
        // needResetPosition is left false, so the row's child button is not clicked again from
        // inside ResetTargetPanel.
        ResetTargetPanel(nTargetCopyId);
        TargetList.Reposition();
    }

    public void OnTargetOKBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1F);
        FB_TeamPlatform data = FB_TeamPlatformProvider.Instance.GetDataById(CurTarget);
        if (data != null)
        {
            // Warns when the minimum level is far below the player's level. At level 120 with a
            // minimum of 80 and LowLevelTips 30, the gap of 40 exceeds 30, so a confirm box
            // appears and ChangeTarget runs only on OK. A negative LowLevelTips disables the
            // check.
            if (data.LowLevelTips >= 0 && vMainPlayer.BaseAttr.Level - CurMinLevel > data.LowLevelTips)
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1116), null, ChangeTarget);
                return;
            }
        }
        ChangeTarget();
    }

    private void ChangeTarget()
    {
        // Auto-match is requested only for a real target (id above 0) with the toggle on; choosing
        // "no target" (-1) never starts matching.
        TeamManager.RequestChangeTeamTarget(CurTarget, CurMinLevel, CurMaxLevel, CurTarget > 0 && AutoMatchToggle.value);
        CloseAutoMatchPanel();
    }

    #endregion

    //关闭自动匹配界面
    public void OnTargetCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1F);
        // Cancel: the panel is reset to the team's submitted target so unsaved picks are discarded
        // before it closes.
        ResetTargetPanel(TeamManager.AutoMatchTargetId);
        CloseAutoMatchPanel();
    }

    /// <summary>
    /// Plays the shared close animation and deactivates the panel in its callback.
    /// </summary>
    private void CloseAutoMatchPanel()
    {
        UIAnimationUtil.CommonCloseUI(AutoMatchPanel, OnAutoMatchPanelClose);
    }

    private void OnAutoMatchPanelClose()
    {
        AutoMatchPanel.SetActive(false);
    }

    //关闭阵型
    public void OnCloseButtonListBtnClick()
    {
        ButtonContral.gameObject.SetActive(false);
    }

    /// <summary>
    /// Raises the maximum by one, capped at the target's MaxLevelLimit when it is positive, or
    /// otherwise at the highest level in the level table.
    /// </summary>
    public void OnMaxPlusBtnClick()
    {
        int nMax = GetPlayerMaxLevel();
        FB_TeamPlatform data = FB_TeamPlatformProvider.Instance.GetDataById(CurTarget);
        if (data != null)
        {
            if (data.MaxLevelLimit > 0)
            {
                nMax = data.MaxLevelLimit;
            }
        }
        // The field is bumped before clamping, but SetLimitLabel writes the clamped value back.
        // With a cap of 150 and CurMaxLevel 150, the field briefly reads 151 and is restored to
        // 150.
        int nLevel = Math.Min(nMax, ++CurMaxLevel);
        SetLimitLabel(-1, nLevel);
    }

    public void OnMaxMinusBtnClick()
    {
        int nMin = CurMinLevel + 1;
        // The maximum stays at least one above the minimum, so the range never collapses or
        // inverts through this button.
        int nLevel = Math.Max(nMin, --CurMaxLevel);
        SetLimitLabel(-1, nLevel);
    }

    public void OnMinPlusBtnClick()
    {
        int nLevel = ++CurMinLevel;
        // The minimum stays at least one below the maximum.
        nLevel = Math.Min(nLevel, CurMaxLevel - 1);
        SetLimitLabel(nLevel);
    }

    public void OnMinMinusBtnClick()
    {
        int nMin = 1;
        FB_TeamPlatform data = FB_TeamPlatformProvider.Instance.GetDataById(CurTarget);
        if (data != null)
        {
            if (data.MinLevelLimit > 0)
            {
                nMin = data.MinLevelLimit;
            }
        }
        // Floor is the target's MinLevelLimit when positive, otherwise 1. At CurMinLevel 1 the
        // decrement gives 0, and Max restores 1, which SetLimitLabel accepts.
        int nLevel = Math.Max(nMin, --CurMinLevel);
        SetLimitLabel(nLevel);
    }

    /// <summary>
    /// Toggles the robot-teammate preference, keeping the saved preference, the tick mark and
    /// TeamManager's flag the same. Turning it on also asks TeamManager to check at once whether
    /// robots are needed.
    /// </summary>
    public void SetIsNeedRobotBtn()
    {
        if (PlayerPreferenceData.IsNeedRobotTeamember)
        {
            PlayerPreferenceData.IsNeedRobotTeamember = false;
            m_NeedTag.SetActive(false);
            TeamManager.IsNeedRobotTeamMember = false;
        }
        else
        {
            PlayerPreferenceData.IsNeedRobotTeamember = true;
            m_NeedTag.SetActive(true);
            TeamManager.IsNeedRobotTeamMember = true;

            GameManager.gameManager.TeamManager.CheckNeedRobatMember();
        }
    }

    /// <summary>
    /// Opens the numeric keyboard for the minimum, using the same bounds as the +/- buttons: the
    /// target's floor (or 1) up to CurMaxLevel - 1, starting from the current minimum.
    /// </summary>
    public void OnMinKeyBoardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1F);
        int nMin = 1;
        FB_TeamPlatform data = FB_TeamPlatformProvider.Instance.GetDataById(CurTarget);
        if (data != null)
        {
            if (data.MinLevelLimit > 0)
            {
                nMin = data.MinLevelLimit;
            }
        }
        MinKeyBoard.SetMaxMinNum(nMin, CurMaxLevel - 1, CurMinLevel);
        MinKeyBoard.gameObject.SetActive(true);
    }

    /// <summary>
    /// Maximum keyboard: bounds are CurMinLevel + 1 up to the target's cap (or the level table's
    /// last level), starting from the current maximum.
    /// </summary>
    public void OnMaxKeyBoardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1F);
        int nMax = GetPlayerMaxLevel();
        FB_TeamPlatform data = FB_TeamPlatformProvider.Instance.GetDataById(CurTarget);
        if (data != null)
        {
            if (data.MaxLevelLimit > 0)
            {
                nMax = data.MaxLevelLimit;
            }
        }
        MaxKeyBoard.SetMaxMinNum(CurMinLevel + 1, nMax, CurMaxLevel);
        MaxKeyBoard.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each slot root's UIButton handlers are cleared and the click is routed through
    /// UIEventListener, which passes the clicked object to OnTeamMemberBtnClick. Assigning with =
    /// rather than += means repeated OnEnable calls do not stack handlers.
    /// </summary>
    private void InitButton()
    {
        for (int i = 0; i < TeamMember.Length; i++)
        {
            UIButton NormalBtn = TeamMember[i].GetComponent<UIButton>();
            if (NormalBtn != null)
            {
                //因为是同一个按钮啊~
                NormalBtn.onClick.Clear();
                UIEventListener.Get(TeamMember[i].gameObject).onClick = OnTeamMemberBtnClick;
            }
        }
    }

    #endregion

    #region 逻辑事件

    //创建或加入队伍初始化界面
    private void ResetPanel()
    {
        // Chooses between the two top-level views from team membership. It is the handler for join
        // and full team updates, so the whole slot area is redrawn on those events.
        if (vMainPlayer == null)
        {
            return;
        }
        if (TeamManager == null)
        {
            return;
        }
        //加入或退出队伍要设置面板
        if (vMainPlayer.IsInTeam())
        {
            // In a team: slots, target, buttons and models are refreshed.
            UpdateHaveTeamPanel();
        }
        else
        {
            UpdateBuildTeamPanel();
        }
    }

    private void ResetNeedRobotBtn()
    {
        // Hidden by default, so a target without a robot waiting time, or a team member who is not
        // the leader, never sees the switch.
        m_NeedRobotRoot.SetActive(false);
        if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
        {
            FB_TeamPlatform platFormInfo = FB_TeamPlatformProvider.Instance.GetDataById(TeamManager.AutoMatchTargetId);
            if (platFormInfo != null && platFormInfo.WaitingTime != -1)
            {
                m_NeedRobotRoot.SetActive(true);
            }
        }
    }

    //避免反复的查找，类成员用到的变量都在初始化就获取了引用并会进行断空处理

    //建立队伍界面
    private void UpdateBuildTeamPanel()
    {
        // No-team view: every slot and the model texture are hidden and the creation hint is
        // shown.
        BuildTeamPanel.SetActive(true);
        SetListBg(false);
        HaveTeamPanel.SetActive(false);

        //人数、目标、倒计时、技能共享
        for (int i = 0; i < TeamMember.Length; i++)
        {
            if(TeamMember[i]!=null)
                TeamMember[i].gameObject.SetActive(false);
        }

        NoMen.SetActive(true);
        BigBg.SetActive(false);

        CreateDesc.gameObject.SetActive(true);
        UIManager.SetLabel(CreateDesc, StrDictionary.GetClientDictionaryString(2000000));
        // Hides the scene's model rig as well as the texture, so no team models keep rendering.
        SetFakeObj(false);
    }


    //创建队伍界面
    private void UpdateHaveTeamPanel()
    {
        // Team view: the build panel is swapped for the slot panel and any open invite popup is
        // closed.
        BuildTeamPanel.SetActive(false);
        SetListBg(true);
        HaveTeamPanel.SetActive(true);
        NoMen.SetActive(false);
        BigBg.SetActive(true);
        ListObj.SetActive(true);

        InvitePanel.OnCloseBtnClick();

        // Only the leader can disband. The label gets a dark tag when enabled and a grey tag when
        // disabled.
        DismissTeamBtn.isEnabled = 
            vMainPlayer.IsTeamLeader();
        Transform label = DismissTeamBtn.transform.Find("Label");
        if (label != null)
        {
            string color = vMainPlayer.IsTeamLeader() ? "[2D303Cff]" : "[4f4f4fff]";
            UIManager.SetLabelColor(label.GetComponent<UILabel>(), color);
        }

        for (int i = 0; i < TeamMember.Length; i++)
        {
            if (TeamMember[i] != null) 
                TeamMember[i].gameObject.SetActive(true);
        }

        // Target first, because it sets the AutoMatch markers that SetTeamMemberItem later
        // overrides per slot.
        UpdateTargetInfo();
        UpdateZhenFaButton();
        UpdateTeamMamber();
        // The shout button is live only for the leader with no cooldown running; the label text
        // switches between the ready and counting versions, with GetLastTime adding seconds left.
        QuickShoutBtn.isEnabled = vMainPlayer.IsTeamLeader() && ShoutTime < Time.time;
        if (ShoutTime < Time.time)
        {
            UIManager.SetLabel(QuickShoutLabel, StrDictionary.GetClientDictionaryString(1672064) + GetLastTime(ShoutTime));
        }
        else
        {
            UIManager.SetLabel(QuickShoutLabel, StrDictionary.GetClientDictionaryString(1672093) + GetLastTime(ShoutTime));
        }
        string tempColor = QuickShoutBtn.isEnabled ? "[2D303Cff]" : "[4f4f4fff]";
        UIManager.SetLabelColor(QuickShoutLabel, tempColor);
    }


    #region 队员信息

    /// <summary>
    /// Fills all three slots from TeamManager. If GetMemberByIndex returns null for any slot, the
    /// method stops there, skipping the model toggle, the menu check and the EXP label.
    /// </summary>
    private void UpdateTeamMamber()
    {
        TeamMemberUnit vInfo = null;
        bool nHaveMember = false;
        LeaderMark.SetActive(true);
        // Slots are filled in order 0–2, and nHaveMember becomes true once any slot holds a real
        // GUID.
        for (int i = 0; i < 3; i++)
        {
            vInfo = TeamManager.GetMemberByIndex(i);
            if (vInfo == null)
            {
                return;
            }
            if (vInfo.CharGuid != -1)
            {
                nHaveMember = true;
            }
            SetTeamMemberItem(i, vInfo);
        }
        //一旦要更换模型，不管其在前面还是后面，都要 SetFakeObj(true);
        //原因是一旦删除队员会导致自动触发DisableObject，但却没有触发上Enableobject(),
        //导致用不了，所以要手动设置
        SetFakeObj(nHaveMember);

        //删除了对应的bug，对应的阵法也应该关闭
        if (ButtonContral.gameObject.activeSelf && TeamManager.GetMemberByGuid(ButtonContral.PlayerGuid) == null)
        {
            // The open action menu belongs to someone who has left, so it is reset with no target
            // GUID.
            ButtonContral.Show(Vector3.zero, -1);
        }
        UpdateAddExpLabel();
    }

    private void SetListBg(bool bActive)
    {
        foreach (GameObject go in MemberListBg)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Handles a single member's update event. It redraws only the slot whose GUID matches, and
    /// redraws the model only when the event asks for it.
    /// </summary>
    private void UpdateMemberInfo(long lUserGuid, bool nNeedToChangeModel)
    {
        for (int i = 0; i < 3; i++)
        {
            TeamMemberUnit vInfo = TeamManager.GetMemberByIndex(i);
            // A missing slot ends the search without refreshing the EXP label.
            if (vInfo == null)
            {
                return;
            }
            if (vInfo.CharGuid == lUserGuid)
            {
                SetTeamMemberItem(i, vInfo, nNeedToChangeModel);
                break;
            }
        }
        // Runs whether or not a matching slot was found, since scene or online changes alter the
        // same-scene bonus.
        UpdateAddExpLabel();
    }

    //队员空的时候，所有控件的启用禁用
    private void SetTransChildrenActive(Transform t, bool bActive)
    {
        // Occupied vs empty slot: children named "Add" take the opposite state of all other
        // children, and the slot button is clickable only when occupied.
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform Btn = t.GetChild(i);
            if (Btn.name.Equals("Add"))
            {
                //“添加”也属于空内容
                Btn.gameObject.SetActive(!bActive);
            }
            else 
            {
                Btn.gameObject.SetActive(bActive);
            }
        }
        UIButton TheBtn = t.GetComponent<UIButton>();
        if (TheBtn != null)
        {
            TheBtn.isEnabled = bActive;
        }
    }

    //更新阵型
    private void UpdateZhenFaButton()
    {
    }
    #endregion
    #region 目标

    /// <summary>
    /// Redraws the target summary and every leader-dependent button from TeamManager's submitted
    /// target, limits and AutoMatch flag. It is also the handler for team info update events.
    /// </summary>
    private void UpdateTargetInfo()
    {
        // Only the leader sees the button that opens the target popup.
        TargetBtn.SetActive(vMainPlayer.IsTeamLeader());
        ResetNeedRobotBtn();
        FB_TeamPlatform vTarget = FB_TeamPlatformProvider.Instance.GetDataById(TeamManager.AutoMatchTargetId);
        Transform desc = TargetTrans.Find("Desc");
        if (desc != null)
        {
            UIManager.SetLabel(desc.GetComponent<UILabel>(), vTarget == null ? StrDictionary.GetClientDictionaryString(1672066) : vTarget.Name);
        }

        // Builds "(min…—max…)" from the submitted limits; a pooled StringBuilder is borrowed and
        // returned after use.
        StringBuilder builder = MyStrBuilder.Get();
        builder.Append("(");
        builder.Append(Utils.GetLvlString(TeamManager.MinLimit));
        builder.Append(Utils.Ji);
        builder.Append("—");
        builder.Append(Utils.GetLvlString(TeamManager.MaxLimit));
        builder.Append(Utils.Ji);
        builder.Append(")");
        string strLvl = builder.ToString();
        MyStrBuilder.Recycle(builder);

        string levelInfo = strLvl;
        desc = TargetTrans.Find("Level");
        if (desc != null)
        {
            UIManager.SetLabel(desc.GetComponent<UILabel>(), levelInfo);
        }
        // Exactly one of start/stop matching is visible, chosen by AutoMatch; both are greyed and
        // disabled for team members who are not the leader.
        AutoMatchBtn.SetActive(!TeamManager.AutoMatch);
        SetButtonActive(AutoMatchBtn, vMainPlayer.IsTeamLeader());
        QuitAutoMatchBtn.SetActive(TeamManager.AutoMatch);
        SetButtonActive(QuitAutoMatchBtn, vMainPlayer.IsTeamLeader());

        // While matching, TeamManager is asked on every refresh whether robot members should be
        // added.
        if (TeamManager.AutoMatch)
        {
            TeamManager.CheckNeedRobatMember();
        }

        // Enter is leader-only and enabled only when the target has a copy scene. Urge is shown to
        // everyone except the leader and needs a copy scene and no running cooldown.
        EnterCopySceneBtn.gameObject.SetActive(vMainPlayer.IsTeamLeader());
        if (vMainPlayer.IsTeamLeader())
        {
            EnterCopySceneBtn.isEnabled = vTarget != null && vTarget.CopySceneID >= 0;
            Transform labelTran = EnterCopySceneBtn.transform.Find("Label");
            if (labelTran != null)
            {
                string color = EnterCopySceneBtn.isEnabled ? "2D303C" : "4f4f4f";
                UIManager.SetLabel(labelTran.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2000004));
                labelTran.GetComponent<UILabel>().color = Utils.GetColorByString(color);
            }
        }
        UrgeTeamLeaderBtn.gameObject.SetActive(!vMainPlayer.IsTeamLeader());
        if (!vMainPlayer.IsTeamLeader())
        {
            UrgeTeamLeaderBtn.isEnabled = vTarget != null && vTarget.CopySceneID >= 0 && UrgeClickTime < Time.time;
            Transform labelTran = UrgeTeamLeaderBtn.transform.Find("Label");
            if (labelTran != null)
            {
                string color = UrgeTeamLeaderBtn.isEnabled ? "2D303C" : "4f4f4f";
                labelTran.GetComponent<UILabel>().color = Utils.GetColorByString(color);
            }
        }
        // The countdown suffix is empty once the cooldown has passed, so the plain label remains.
        UIManager.SetLabel(UrgeTeamLeaderLabel, StrDictionary.GetClientDictionaryString(1672063) + GetLastTime(UrgeClickTime));

        //有队友但是还没有匹配上的，显示匹配的标记
        Transform MatchSp = null;
        // Empty slots (GUID below 0) show the matching marker while AutoMatch is on.
        for (int i = 0; i < TeamMember.Length; i++)
        {
            MatchSp = TeamMember[i].Find("AutoMatch");
            if (MatchSp != null)
            {
                MatchSp.gameObject.SetActive(TeamManager.AutoMatch && TeamManager.GetMemberByIndex(i).CharGuid < 0);
            }
        }
        UpdateAddExpLabel();
    }
    #endregion

    /// <summary>
    /// Handler for a new member joining at nIndex. It cancels swap mode and redraws the panel, then
    /// sets that slot again explicitly.
    /// </summary>
    private void AddNewTeamMember(int nIndex)
    {
        ClearAllMask();
        ResetPanel();
        SetTeamMemberItem(nIndex, TeamManager.GetMemberByIndex(nIndex));
        UpdateAddExpLabel();
    }
    #endregion

    //设置队员信息
    public void SetTeamMemberItem(int nIndex, TeamMemberUnit vInfo, bool nNeedToChangeModel = true)
    {
        // Draws one slot from a member record. A GUID below 0 means the slot is empty: it is
        // blanked, its model and bonus entry are cleared, and the invite button (plus the matching
        // marker while matching) appears instead.
        Transform TeamBtn = TeamMember[nIndex];
        if (TeamBtn == null)
        {
            return;
        }
        if (vInfo.CharGuid < 0)
        {
            SetTransChildrenActive(TeamBtn, false);
            //删除缓存的数据
            DeleteMemberModel(nIndex);

            // Guards the bonus list, which is sized separately from the slots; the occupied path
            // below indexes it without this check.
            if (nIndex < AddExpTeamMemberList.Length)
            {
                UpdateAddExpMemberInfo(AddExpTeamMemberList[nIndex], GameDefine_Globe.MemberState.NoMember);
            }

            Transform temp = TeamBtn.Find("AddMember");
            if (temp != null)
            {
                temp.gameObject.SetActive(true);
            }

            temp = TeamBtn.Find("AutoMatch");
            if (temp != null)
            {
                temp.gameObject.SetActive(TeamManager.AutoMatch);
            }
            return;
        }

        // Occupied slot: all children are turned back on, then each known child is set or hidden
        // by name.
        SetTransChildrenActive(TeamBtn, true);

        Transform desc = null;
        desc = TeamBtn.Find("Name");
        if (desc != null)
        {
            UIManager.SetLabel(desc.GetComponent<UILabel>(), vInfo.Name);
        }

        desc = TeamBtn.Find("Level");
        if (desc != null)
        {
            GameObject item = null;
            // The level widget is created from its prefab only the first time; later redraws reuse
            // child 0 so widgets do not pile up.
            if (desc.childCount <= 0)
            {
                item = GameObject.Instantiate(DianFengLevelPrefab, desc);
            }
            else
            {
                item = desc.GetChild(0).gameObject;
            }
            DianFengLevelLogic logic = CheckAndAddComp<DianFengLevelLogic>(item);
            if (logic != null)
            {
                logic.SetLevel(vInfo.Level);
            }
        }

        // Combat power uses the same create-once, reuse-child-0 scheme.
        desc = TeamBtn.Find("CombatRoot");
        if (desc != null)
        {
            desc.gameObject.SetActive(true);
            GameObject item = null;
            if (desc.childCount <= 0)
            {
                item = NGUITools.AddChild(desc.gameObject, CombatPrefab);
            }
            else
            {
                item = desc.GetChild(0).gameObject;
            }
            CombatShow CombatShow = CheckAndAddComp<CombatShow>(item);
            CombatShow.SetCombat(vInfo.Combat);
        }

        // VIP text reads "V" plus the level and is hidden at level 0.
        desc = TeamBtn.Find("VIP");
        if (desc != null)
        {
            UIManager.SetLabel(desc.GetComponent<UILabel>(), "V" + vInfo.Viplvl);
            desc.gameObject.SetActive(vInfo.Viplvl > 0);
        }

        desc = TeamBtn.Find("Realm");
        if (desc != null)
        {
            UIManager.SetSprite(desc.GetComponent<UISprite>(), UITool.GetJingJieSprite(vInfo.Realm));
        }
        desc.gameObject.SetActive(false);

        desc = TeamBtn.Find("RobatMark");
        if (desc!=null)
        {
            desc.gameObject.SetActive(vInfo.IsRobot);
        }

        desc = TeamBtn.Find("MenPai");
        if (desc != null)
        {
            UIManager.SetSprite(desc.GetComponent<UISprite>(), Utils.GetTeamMemPaiSprite(vInfo.MenPai));
        }
        desc.gameObject.SetActive(false);

        desc = TeamBtn.Find("AgreeBtn");
        if (desc != null)
        {
            desc.gameObject.SetActive(false);
        }

        desc = TeamBtn.Find("RefuseBtn");
        if (desc != null)
        {
            desc.gameObject.SetActive(false);
        }

        desc = TeamBtn.Find("Mask");
        if (desc != null)
        {
            desc.gameObject.SetActive(false);
        }

        desc = TeamBtn.Find("OutLine");
        if (desc != null)
        {
            desc.gameObject.SetActive(!vInfo.Online);
        }

        // Robots in the same scene show the player's own scene ids from the player's member record
        // rather than their own.
        bool sameScene = TeamManager.IsTeamMemberInSameScene(vInfo);
        desc = TeamBtn.Find("SameScene");
        if (desc != null)
        {
            desc.gameObject.SetActive(sameScene && vInfo.Online);
            if (sameScene && vInfo.Online)
            {
                if (vInfo.IsRobot)
                {
                    TeamMemberUnit tempMainPlayerVinfo = TeamManager.GetMemberByGuid(vMainPlayer.GUID);
                    UITool.SetSceneLabel(desc.GetComponent<UILabel>(), tempMainPlayerVinfo.SceneClassId, tempMainPlayerVinfo.SceneInstId);
                }
                else
                    UITool.SetSceneLabel(desc.GetComponent<UILabel>(), vInfo.SceneClassId, vInfo.SceneInstId);
            }
        }

        desc = TeamBtn.Find("OtherScene");
        if (desc != null)
        {
            desc.gameObject.SetActive(!sameScene && vInfo.Online);
            if (!sameScene && vInfo.Online)
            {
                UITool.SetSceneLabel(desc.GetComponent<UILabel>(), vInfo.SceneClassId, vInfo.SceneInstId);
            }
        }

        // Quit appears only on the player's own slot, and Kick only on other slots and only for
        // the leader.
        desc = TeamBtn.Find("Quit");
        if (desc != null)
        {
            desc.gameObject.SetActive(vInfo.CharGuid == vMainPlayer.GUID);
        }

        desc = TeamBtn.Find("Kick");
        if (desc != null)
        {
            desc.gameObject.SetActive(vInfo.CharGuid != vMainPlayer.GUID && vMainPlayer.IsTeamLeader());
        }

        desc = TeamBtn.Find("AddMember");
        if (desc != null)
        {
            desc.gameObject.SetActive(false);
        }

        desc = TeamBtn.Find("AutoMatch");
        if (desc != null)
        {
            desc.gameObject.SetActive(false);
        }

        // The model is rebuilt from a fresh lookup of the slot, not from vInfo; UpdateMemberInfo
        // can skip this when its event says the model is unchanged.
        if (nNeedToChangeModel)
        {
            ShowMemberModel(nIndex, TeamManager.GetMemberByIndex(nIndex));
        }

        desc = TeamBtn.Find("DaWanKaIcon");
        if (desc != null)
        {
            GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(desc.GetComponent<UISprite>(), vInfo.QQDaWanKaInfo);
        }

        // Bonus state: offline members count as NoMember, and online ones as same or other scene.
        GameDefine_Globe.MemberState mState = sameScene ? GameDefine_Globe.MemberState.SameScene : GameDefine_Globe.MemberState.OtherScene;
        if (!vInfo.Online)
        {
            mState = GameDefine_Globe.MemberState.NoMember;
        }
        UpdateAddExpMemberInfo(AddExpTeamMemberList[nIndex], mState);
    }

    //清空遮罩
    private void ClearAllMask()
    {
        // Starts at slot 1 to match SetMaskTrueExIndex, which never masks slot 0. It always leaves
        // swap mode.
        Transform Sp = null;
        for (int i = 1; i < TeamMember.Length; i++)
        {
            Sp = TeamMember[i].Find("Mask");
            if (Sp != null)
            {
                Sp.gameObject.SetActive(false);
            }
        }
        ChangeingPos = false;
    }

    //按exclude后的下标设置遮罩
    private void SetMaskTrueExIndex(int nIndex)
    {
        // Only slots 1 to Length-1 can be a swap source; other indices leave the masks untouched.
        if (nIndex < 1 || nIndex >= TeamMember.Length)
        {
            return;
        }

        Transform Sp = null;
        for (int i = 1; i < TeamMember.Length; i++)
        {
            Sp = TeamMember[i].Find("Mask");
            if (Sp != null)
            {
                TeamMemberUnit vInfo = TeamManager.GetMemberByIndex(i);
                // Empty slots get no mask, so a member cannot be moved into an empty place this
                // way.
                if (vInfo == null || vInfo.CharGuid < 0)
                {
                    //这里写被替换项而不是替换后的项
                    Sp.gameObject.SetActive(false);
                    continue;
                }
                // Every occupied slot from 1 up gets a mask except the source slot itself. For
                // example, with source 1 and members in 1 and 2, only slot 2 is masked.
                Sp.gameObject.SetActive(true);
                //这里isActive()不起作用
                if (i == nIndex)
                {
                    //重置nIndex不用 -1 了
                    Sp.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Shows exactly one of the SameScene, OtherScene or NoMember markers under a bonus row.
    /// </summary>
    private void UpdateAddExpMemberInfo(Transform t, GameDefine_Globe.MemberState eState)
    {
        Transform desc = t.Find("SameScene");
        if (desc != null)
        {
            desc.gameObject.SetActive(eState == GameDefine_Globe.MemberState.SameScene);
        }

        desc = t.Find("OtherScene");
        if (desc != null)
        {
            desc.gameObject.SetActive(eState == GameDefine_Globe.MemberState.OtherScene);
        }

        desc = t.Find("NoMember");
        if (desc != null)
        {
            desc.gameObject.SetActive(eState == GameDefine_Globe.MemberState.NoMember);
        }
    }

    //更新同场景加经验
    private void UpdateAddExpLabel()
    {
        // 15% per member that TeamManager counts as in the same scene: two members give "EXP
        // +30%".
        int percent = TeamManager.GetTeamMemberSameSceneCount() * 15;
        StringBuilder builder = MyStrBuilder.Get();
        builder.Append("EXP +");
        builder.Append(percent);
        builder.Append("%");
        string expRateText = builder.ToString();
        MyStrBuilder.Recycle(builder);

        UIManager.SetLabel(AddExpRate, expRateText);
    }

    /// <summary>
    /// 显示角色界面模型
    /// </summary>
    /// <param name="nPos">position</param>
    private void ShowMemberModel(int nPos, TeamMemberUnit vUnit)
    {
        // A missing record leaves the slot's existing model as it was.
        if (vUnit == null)
        {
            return;
        }

        TeamFakeObj.InitTeamMemberModel(nPos, vUnit);
    }

    //删除阵型里的人物模型
    private void DeleteMemberModel(int nPos)
    {
        // Drops the model held for that slot position.
        TeamFakeObj.DeleteTeamMemberModel(nPos);
    }

    //这个还是要操作，为了一开始激活，以后关掉团队界面后不会再响应活跃状态
    private void SetFakeObj(bool nActive)
    {
        // Scene model rig, the texture showing the camera output, and all member models are
        // switched on or off together.
        if (nActive)
        {
            GameManager.gameManager.ActiveScene.ShowTeamFakeObj();
            ShowTexture.gameObject.SetActive(true);
            TeamFakeObj.SetAllModel(true);
        }
        else
        {
            GameManager.gameManager.ActiveScene.HideTeamFakeObj();
            ShowTexture.gameObject.SetActive(false);
            TeamFakeObj.SetAllModel(false);
        }
    }

    //关闭团队界面后删除人物模型
    private void DeleteFakeObj()
    {
        // Hides the rig first, then frees every member model; used when the panel is destroyed.
        SetFakeObj(false);
        TeamFakeObj.DeleteAllModel();
    }

    #region 匹配面板

    //初始化自动匹配面板
    private void InitAutoMatchPanel()
    {
        // Layout is reset before ResetTargetPanel so its scroll math starts from the top of the
        // list.
        TargetList.Reposition();
        TargetScrollView.ResetPosition();
        // needResetPosition=true clicks the row or child of the submitted target so the popup
        // opens with it selected.
        ResetTargetPanel(TeamManager.AutoMatchTargetId, true);
        SetLimitLabel(TeamManager.MinLimit, TeamManager.MaxLimit);
    }

    //初始化组队目标列表
    private void InitTargetList()
    {
        // Existing rows under itemRoot01 are hidden, and the dictionary is emptied, before the
        // list is rebuilt.
        NGUITools.HideChildren(TargetList, itemRoot01);
        TargetItemDic.Clear();
        // The "no target" row (-1) is created first, so it is the first entry and sits at the top.
        CreateTargetItem(-1);
        // In the other world only the "no target" row is listed.
        if (!Utils.IsInOtherWorld())
        {
            List<FB_TeamPlatform> DataList = FB_TeamPlatformProvider.Instance.ListData;
            for (int i = 0; i < DataList.Count; i++)
            {
                // Targets whose MinLevelLimit is above the player's current level are left out.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= FB_TeamPlatformProvider.Instance.GetDataById(DataList[i].ID).MinLevelLimit)
                {
                    CreateTargetItem(DataList[i].ID);
                }
            }
        }
        // Init is called on every row only after all rows and their children exist, so each row
        // initialises with its full child list.
        Dictionary<int, TeamPlatformItemUILogic>.Enumerator kvp = TargetItemDic.GetEnumerator();
        while (kvp.MoveNext())
        {
            kvp.Current.Value.Init();
        }
        kvp.Dispose();
        TargetList.Reposition();
    }

    /// <summary>
    /// Selects a target in the popup: opens the row of its class, scrolls it into view, and loads
    /// the level range and description. With needResetPosition it also clicks the row or child
    /// button so the sub-panel opens.
    /// </summary>
    private void ResetTargetPanel(int nTargetId, bool needResetPosition = false)
    {
        CurTarget = nTargetId;
        // Ids TeamManager does not allow become -1, the "no target" row.
        if (!TeamManager.CanAddTargetList(nTargetId))
        {
            CurTarget = -1;
        }
        TeamPlatformItemUILogic UiLogic = null;

        // A sub-target with a ClassID is found through its class row. An id with no class (or no
        // data) is itself the row, and isSmallTarget marks that case.
        int nType = CurTarget;
        bool isSmallTarget = false;
        FB_TeamPlatform vData = FB_TeamPlatformProvider.Instance.GetDataById(CurTarget);
        if (vData != null && vData.ClassID != 0)
        {
            nType = vData.ClassID;
        }
        else
        {
            isSmallTarget = true;
        }

        int height = 0;
        int itemHeight = 72; //把格子高度改成72！！！
        int posY = 0;

        UIPanel ScrollPanel = TargetScrollView.GetComponent<UIPanel>();
        float childOffset = 0;
        // Same layout pass as OnTargetItemBtnClick: rows 72 units apart, pushed down by the height
        // of an opened child list.
        foreach (KeyValuePair<int, TeamPlatformItemUILogic> kvp in TargetItemDic)
        {
            kvp.Value.transform.localPosition = new Vector3(0, -height * itemHeight - childOffset, 0);
            height += 1;
            // Every active row is collapsed first; only the row whose key equals nType opens
            // again.
            if (kvp.Value.Active)
            {
                kvp.Value.SetChildList(false);
                if (kvp.Key == nType)
                {
                    UiLogic = kvp.Value;
                    float tempPosy = ScrollPanel.transform.localPosition.y;//pan
                    float tempBgHeight = ScrollPanel.GetViewSize().y;//bg
                    // posY starts at the bottom edge of the class row.
                    posY = height * itemHeight;

                    UiLogic.SetChildList(true);
                    Transform ChildList = UiLogic.transform;
                    // The target is a row of its own. Its main button is clicked only when the
                    // panel is being positioned from outside.
                    if (isSmallTarget)
                    {
                        //上次点击的是大的目标，这次点击传进去的是小目标要选择中对应的大目标
                        if (needResetPosition)
                        {
                            UiLogic.OnMainBtnClick();
                        }
                    }
                    else if (ChildList != null)
                    {
                        ChildList = ChildList.Find("ChildList");
                        // Child list height is cell height times child count, and the list sits
                        // one row below its parent.
                        childOffset = ChildList.GetComponent<UIGrid>().cellHeight * ChildList.childCount;
                        ChildList.localPosition = new Vector3(0, -itemHeight, 0);
                        if (ChildList != null)
                        {
                            for (int i = 0; i < ChildList.childCount; i++)
                            {
                                Transform tempBtn = ChildList.GetChild(i);
                                // Child buttons are named by target id. The scroll target moves
                                // down to the matching child: the third child (i=2) with
                                // cellHeight 58 adds 174.
                                if (tempBtn.name.Equals(CurTarget.ToString()))
                                {
                                    posY += (i + 1) * (int)ChildList.GetComponent<UIGrid>().cellHeight;
                                    // Without needResetPosition only the scroll target moves and
                                    // the child button is not clicked.
                                    if (!needResetPosition)
                                    {
                                        break;
                                    }
                                    //打开对应的组队小界面
                                    UiLogic.OnChildBtnClick(tempBtn.gameObject);
                                    break;
                                }
                            }
                        }
                    }

                    // Same clamp as in OnTargetItemBtnClick: scroll down until the target's bottom
                    // edge is visible, or up until its top edge is.
                    if (tempPosy < posY - tempBgHeight)
                    {
                        float tempPos = posY - tempBgHeight;
                        TargetScrollView.transform.localPosition = new Vector3(0, tempPos, 0);
                        TargetScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -tempPos);
                    }
                    else if (tempPosy > posY - itemHeight)
                    {
                        int tempPos = posY - itemHeight;
                        TargetScrollView.transform.localPosition = new Vector3(0, tempPos, 0);
                        TargetScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -tempPos);
                    }
                }
            }
        }
        // No visible row matched, so limits, description and toggle keep their previous values.
        if (UiLogic == null)
        {
            return;
        }
        // The level range is reset from the target's defaults each time a target is selected,
        // discarding manual edits.
        InitLimitList(CurTarget);
        InitDescribePanel(CurTarget);
        // The auto-match toggle appears only for targets that have table data, not for "no
        // target".
        AutoMatchToggle.gameObject.SetActive(vData != null);
        TargetList.Reposition();
        TargetScrollView.ResetPosition();
    }

    //初始化目标物体
    private void CreateTargetItem(int nTargetId)
    {
        // Ids TeamManager refuses get no row.
        if (!TeamManager.CanAddTargetList(nTargetId))
        {
            return;
        }
        GameObject item = null;

        FB_TeamPlatform vData = FB_TeamPlatformProvider.Instance.GetDataById(nTargetId);
        
        // Ids with no data or ClassID 0 become top-level rows keyed and named by their id. The
        // name is the id, which the click handlers parse back.
        if (vData == null || vData.ClassID == 0)
        {
            //以id为组
            item = NGUITools.GetChild(TargetList, itemRoot01, TargetPrefab);
            if (item == null)
            {
                return;
            }
            TeamPlatformItemUILogic logic = CheckAndAddComp<TeamPlatformItemUILogic>(item);
            if (logic == null)
            {
                return;
            }
            // A repeated id reuses the first entry, although Init still runs on the new item.
            if (!TargetItemDic.ContainsKey(nTargetId))
            {
                TargetItemDic.Add(nTargetId, logic);
            }
            //组件的group id 
            item.name = nTargetId.ToString();
            //把组件的组别id传进去
            logic.Init(nTargetId, OnTargetItemBtnClick, OnTargetChildItemBtnClick, StrDictionary.GetClientDictionaryString(1672066));
        }
        else
        {
            //找出小组（targetid / type）的大组（type）加进去
            if (TargetItemDic.ContainsKey(vData.ClassID))
            {
                // Sub-targets attach to their class row only if that row already exists. The
                // class's entry must come earlier in ListData, or the sub-target is silently
                // dropped.
                TargetItemDic[vData.ClassID].AddChild(nTargetId);
            }
        }
    }

    //加载目标列表
    private void InitLimitList(int nTargetId)
    {
        FB_TeamPlatform vData = FB_TeamPlatformProvider.Instance.GetDataById(nTargetId);
        int nMin = 0;
        int nMax = 0;
        // No data: the range covers every level, from 1 up to the level table's last level.
        if (vData == null)
        {
            nMin = 1;
            nMax = GetPlayerMaxLevel();
            CurMinLevel = nMin;
            CurMaxLevel = nMax;
        }
        else
        {
            nMin = vData.MinLevelLimit;
            nMax = vData.MaxLevelLimit;
            // A negative MaxLevelLimit means no cap, so the cap falls back to the level table's
            // last level.
            if (nMax < 0)
            {
                nMax = GetPlayerMaxLevel();
            }
            int nLevel = vMainPlayer.BaseAttr.Level;
            // Positive defaults center the range on the player's level, and the result is clamped
            // to the target's limits. At level 100 with DefaultMin 10, DefaultMax 60 and limits
            // 50–150: the range becomes 90–160, then 90–150.
            CurMinLevel = vData.DefaultMin > 0 ? nLevel - vData.DefaultMin : nMin;
            CurMaxLevel = vData.DefaultMax > 0 ? nLevel + vData.DefaultMax : nMax;
            if (CurMinLevel < nMin)
            {
                CurMinLevel = nMin;
            }
            if (CurMaxLevel > nMax)
            {
                CurMaxLevel = nMax;
            }
        }
        SetLimitLabel(CurMinLevel, CurMaxLevel);
    }

    //设置描述面板
    private void SetLimitLabel(int nMin = -1, int nMax = -1)
    {
        // Values at or below 0 mean "leave unchanged", so callers pass -1 to update only one end.
        // This is the only place the range labels and fields are written together.
        if (nMin > 0)
        {
            UIManager.SetLabel(MinLevelLabel, StrDictionary.GetClientDictionaryString(1672035, Utils.GetLvlString(nMin, true)));
            CurMinLevel = nMin;
        }
        if (nMax > 0)
        {
            UIManager.SetLabel(MaxLevelLabel, StrDictionary.GetClientDictionaryString(1672035, Utils.GetLvlString(nMax, true)));
            CurMaxLevel = nMax;
        }
    }

    //设置描述面板
    private void InitDescribePanel(int nTargetId)
    {
        FB_TeamPlatform vData = FB_TeamPlatformProvider.Instance.GetDataById(nTargetId);
        // Time text comes from the target's string id, or a default string when there is no
        // target.
        UIManager.SetLabel(TimeDesc, vData != null ? StrDictionary.GetClientDictionaryString(vData.TimeLimitID) : StrDictionary.GetClientDictionaryString(1672067));
        // Target 1 shows MemberCount × 100% under one caption; other targets show (MemberCount −
        // 1) × 15%, so three members give 30%.
        if (nTargetId == 1)
        {
            ExpRate.transform.parent.gameObject.GetComponent<UILabel>().text =StrDictionary.GetClientDictionaryString(2000107);
            UIManager.SetLabel(ExpRate, (TeamManager.MemberCount * 100) + "%");
        }
        else
        {
            ExpRate.transform.parent.gameObject.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2000091);
            UIManager.SetLabel(ExpRate, ((TeamManager.MemberCount - 1) * 15) + "%");
        }
        MonsterHpRate.transform.parent.gameObject.SetActive(vData != null && vData.IsShowAddHp);
        if (vData != null && vData.IsShowAddHp)
        {
            // Monster HP scale: 100% for one member; 160% for two, or 180% on target 1; 220% for
            // three or more, or 260% on target 1.
            int nRate = 100;
            if (TeamManager.MemberCount > 2)
            {
                nRate = vData.ID == 1 ? 260 : 220;
            }
            else if (TeamManager.MemberCount > 1)
            {
                nRate = vData.ID == 1 ? 180 : 160;
            }
            UIManager.SetLabel(MonsterHpRate, nRate + "%");
        }
    }

    public static int GetPlayerMaxLevel()
    {
        // The cap is the Level of the last row in the level-exp table; Last() throws if that table
        // is empty.
        return FB_LevelExpProvider.Instance.ListData.Last().Level;
    }

    #endregion

    private void OnCloseMinKeyBoard( int nLevel)
    {
        // Keyboard callback. A negative value means no valid entry, so the label is rewritten from
        // the unchanged current minimum.
        if (nLevel < 0)
        {
            SetLimitLabel(CurMinLevel);
            return; 
        }
        SetLimitLabel(nLevel);
    }

    private void OnCloseMaxKeyBoard(int nLevel)
    {
        // Same for the maximum; a negative value keeps CurMaxLevel.
        if (nLevel < 0)
        {
            SetLimitLabel(-1, CurMaxLevel);
            return;
        }
        SetLimitLabel(-1, nLevel);
    }

    /// <summary>
    /// Leader only, and the team must already have a target (id &gt;= 0); without one a tip is
    /// shown.
    /// </summary>
    private bool CanAutoMatch()
    {
        if (!vMainPlayer.IsTeamLeader())
        {
            return false;
        }
        if (TeamManager.AutoMatchTargetId < 0)
        {
            MessageTipManager.ShowTips(1033);
            return false;
        }
        return true;
    }

    private bool CanShoutFormTeam()
    {
        if (!vMainPlayer.IsTeamLeader())
        {
            return false;
        }
        if (TeamManager.AutoMatchTargetId < 0)
        {
            MessageTipManager.ShowTips(1033);
            return false;
        }
        // Adds a member check to the auto-match rules: with three or more members, the most the
        // slots hold, shouting is refused with a tip.
        if (TeamManager.MemberCount >= 3)
        {
            MessageTipManager.ShowTips(1035);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Greys and disables, or darkens and enables, a button and its "Label" child together.
    /// </summary>
    private void SetButtonActive(GameObject go, bool bActive)
    {
        UIButton btn = go.GetComponent<UIButton>();
        Transform labelTran = go.transform.Find("Label");
        if (labelTran != null)
        {
            UILabel tempLabel = labelTran.GetComponent<UILabel>();
            string color = bActive ? "2D303C" : "4f4f4f";
            tempLabel.color = Utils.GetColorByString(color);
        }
        if (btn != null)
        {
            btn.isEnabled = bActive;
        }
    }

    private string GetLastTime(float fTime)
    {
        if (fTime < Time.time)
        {
            return "";
        }
        StringBuilder builder = MyStrBuilder.Get();
        builder.Append("(");
        // Whole seconds left, rounded up by adding 1 before truncating: 4.3 s left shows "(5)".
        // Expired times give an empty string.
        builder.Append(((int)(fTime - Time.time + 1)));
        builder.Append(")");
        string tempStr = builder.ToString();
        MyStrBuilder.Recycle(builder);
        return tempStr;
    }

    private void UpdateUrgeClickTime()
    {
        // -1 means no urge cooldown, so the label is left alone.
        if (UrgeClickTime < 0)
        {
            return;
        }
        UIManager.SetLabel(UrgeTeamLeaderLabel, StrDictionary.GetClientDictionaryString(1672063) + GetLastTime(UrgeClickTime));
        // At expiry the marker is reset to -1 and the button is re-enabled with the dark label
        // colour.
        if (UrgeClickTime < Time.time)
        {
            UrgeClickTime = -1;
            UrgeTeamLeaderBtn.isEnabled = true;
            Transform label = UrgeTeamLeaderBtn.transform.Find("Label");
            if (label != null)
            {
                label.GetComponent<UILabel>().color = Utils.GetColorByString("2D303C");
            }
        }
    }

    private void UpdateShoutTime()
    {
        if (ShoutTime < 0)
        {
            return;
        }
        // At expiry the button is re-enabled only for the leader; until then the counting label
        // and grey tag are rewritten every frame.
        if (ShoutTime < Time.time)
        {
            ShoutTime = -1;
            QuickShoutBtn.isEnabled = vMainPlayer.IsTeamLeader();
            UIManager.SetLabel(QuickShoutLabel, StrDictionary.GetClientDictionaryString(1672064) + GetLastTime(ShoutTime));
            UIManager.SetLabelColor(QuickShoutLabel, "[2D303Cff]");
        }
        else
        {
            UIManager.SetLabel(QuickShoutLabel, StrDictionary.GetClientDictionaryString(1672093) + GetLastTime(ShoutTime));
            UIManager.SetLabelColor(QuickShoutLabel, "[4f4f4fff]");
        }
    }

    #region 外部调用
    /// <summary>
    /// Initialisation order matters: widgets, then the list root, then the model helper (used by
    /// OnEnable), then the target list (which needs itemRoot01), then the keyboards. OnEnable and
    /// Start are called directly at the end.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        // Rows of the target list are parented and hidden under this empty node by
        // NGUITools.GetChild and HideChildren.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        // Models are placed under the active scene's team transform, and the texture shows the
        // output of that root's camera.
        TeamFakeObj = new TeamFakeObject();
        TeamFakeObj.InitTeamFakeObject(GameManager.gameManager.ActiveScene.TeamFakeObjTrans);
        ShowTexture.mainTexture = GameManager.gameManager.ActiveScene.TeamFakeObjRoot.GetComponent<Camera>().targetTexture;

        InitTargetList();
        FB_ChatLimit tempLimit = FB_ChatLimitProvider.Instance.GetDataById((int)EChannalType.eChannalType_CurZone);
        if (tempLimit != null)
        {
            // Chat limits are stored in milliseconds: 30000 gives 30 − 1 + 0.99 = 29.99 seconds of
            // shout cooldown.
            ShoutDuration = tempLimit.TimeLimit / 1000 - 1f + 0.99f;
        }

        // A zone-chat cooldown already running in the chat manager carries over into ShoutTime, so
        // the button opens greyed.
        if (GameManager.gameManager.ChatManager.ChatLimitTime != null)
        {
            float nTemp = GameManager.gameManager.ChatManager.ChatLimitTime.GetLeftTime(Time.time, EChannalType.eChannalType_CurZone);
            if (nTemp > 0)
            {
                ShoutTime = Time.time + nTemp;
            }
        }

        // Two instances of the same keyboard prefab, one per range end. Each writes into its own
        // level label and reports back through its close callback.
        GameObject keyBoardObj = NGUITools.AddChild(MinKeyWordRoot, KeyWordPrefab);
        MinKeyBoard = CheckAndAddComp<TeamTargetKeyBoardUI>(keyBoardObj);
        MinKeyBoard.Init(MinLevelLabel, TeamTargetKeyBoardUI.NumType.LevelNum);
        keyBoardObj.SetActive(false);
        keyBoardObj = NGUITools.AddChild(MaxKeyWordRoot, KeyWordPrefab);
        keyBoardObj.SetActive(false);
        MaxKeyBoard = CheckAndAddComp<TeamTargetKeyBoardUI>(keyBoardObj);
        MaxKeyBoard.Init(MaxLevelLabel, TeamTargetKeyBoardUI.NumType.LevelNum);
        MinKeyBoard.SetDel(OnCloseMinKeyBoard);
        MaxKeyBoard.SetDel(OnCloseMaxKeyBoard);
        OnEnable();
        Start();
        // A frame-based update timer is requested from the base class; Update below refreshes the
        // cooldown labels.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Registers the panel's eight team event handlers, shows the models and redraws everything.
    /// OnDisable unregisters the same eight, so enabling and disabling must stay paired.
    /// </summary>
    public override void OnEnable()
    {
        ListObj.SetActive(true);

        CEventManager.Instance.RegisterEvent(EEventType.Event_JointTeam, ResetPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTeamAllMembersInfo, ResetPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_AddNewMember, AddNewTeamMember);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeZhenFa, UpdateZhenFaButton);
        CEventManager.Instance.RegisterEvent<long, bool>(EEventType.Event_UpdateTeamMemberInfo, UpdateMemberInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTeamInfo, UpdateTargetInfo);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_AutoGotoTarget, AutoGotoTarget);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnceShoutTeamTarget, OnOnceShoutBtnClick);
        // SetFakeObj(true) runs before ResetPanel, which turns the models back off when there is
        // no team or no member.
        SetFakeObj(true);
        ResetPanel();
        // Called on every enable, which is why InitButton assigns handlers rather than adding
        // them.
        InitButton();
        ResetNeedRobotBtn();
    }

    /// <summary>
    /// Removes each handler OnEnable registered and hides the models; clearing IsOpenAutoMatch
    /// means the next Start closes the popup again.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JointTeam, ResetPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTeamAllMembersInfo, ResetPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_AddNewMember, AddNewTeamMember);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeZhenFa, UpdateZhenFaButton);
        CEventManager.Instance.UnRegisterEvent<long, bool>(EEventType.Event_UpdateTeamMemberInfo, UpdateMemberInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTeamInfo, UpdateTargetInfo);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_AutoGotoTarget, AutoGotoTarget);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnceShoutTeamTarget, OnOnceShoutBtnClick);
        SetFakeObj(false);
        IsOpenAutoMatch = false;
    }

    /// <summary>
    /// Called from Awake after OnEnable. Unless AutoGotoTarget already opened the popup, it is
    /// closed.
    /// </summary>
    private void Start()
    {
        if (!IsOpenAutoMatch)
        {
            CloseAutoMatchPanel();
        }
    }

    /// <summary>
    /// Runs the disable cleanup as well, so event handlers are removed before the models are freed.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        DeleteFakeObj();
    }

    /// <summary>
    /// Runs both cooldown refreshes.
    /// </summary>
    public override void Update()
    {
        UpdateUrgeClickTime();
        UpdateShoutTime();
    }

    /// <summary>
    /// Static entry point with the target id in param[0], which must be an int. Only an enabled
    /// panel receives the event, through AutoGotoTarget.
    /// </summary>
    public static void ShowTargetPanel(bool bSuccess, params object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_AutoGotoTarget, (int)param[0]);
    }

    #endregion
}
