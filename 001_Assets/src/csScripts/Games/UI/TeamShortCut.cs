/*
 * Drives a compact team widget that switches between a create-team view, a solo auto-match view
 * and a member list, depending on whether the main player is in a team and what the TeamManager
 * reports. UpdatePanel is the single refresh entry point: enabling the component, OnShow, and the
 * team-update and name-change events all call it, and member-info events refresh a single row.
 * Clicking a member row opens a floating action list whose buttons act on the member stored in
 * ShowIndex. Update closes that list when a click or touch lands outside it. Leader-only requests
 * such as boarding the team ship use per-action timestamps as cooldowns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using Common;
using UnityEngine;
using UnityEngine.UI;
using Games.LogicObj;
using System.Linq;
using Games.GlobeDefine;


/// <summary>
/// Lays out the team UI from scene objects and the attribute list, then keeps it in step with
/// TeamManager state through events and button handlers.
/// </summary>
public class TeamShortCut:ComponentBase
{


    private GameObject HaveTeamPanel;
    private GameObject CreateTeamPanel;
    private GameObject AutoMatchPanel;
    private UIGrid Grid;
    private UILabel TargetLabel;
    private UILabel AddExpRate;
    private GameObject AddExpRoot;
    private GameObject ButtonList;
    private GameObject SendMsgBtn;
    private GameObject ShowPlayerBtn;
    private GameObject AddFriendBtn;
    private GameObject DeleteFriendBtn;
    private GameObject BecomeLeaderBtn;
    private GameObject ReqBecomeLeaderBtn;
    private GameObject QuitTeamBtn;
    private GameObject KickPlayerBtn;
    private UISprite ButtonListBg;
    private GameObject AutoMatch;
    private GameObject MemberAutoMatch;
    private UILabel TeamTarget;
    private UILabel MemberCount;

    private GameObject DianFengLevelPrefab;

    /// <summary>
    /// Holds the three member row transforms taken from listGo[0..2]; rows are indexed by team
    /// slot, so slot n always draws into TeamMember[n].
    /// </summary>
    private List<Transform> TeamMember   = new List<Transform> ();
    /// <summary>
    /// Holds the three per-slot entries of the experience-bonus strip from listGo[6..8], also
    /// indexed by team slot.
    /// </summary>
    private List<Transform> AddExpTeamMemberList   = new List<Transform> ();
    /// <summary>
    /// Sprite names indexed by MenPai / 10 - 1, so MenPai 10 maps to entry 0 and MenPai 40 to entry
    /// 3.
    /// </summary>
    private string[] MenPaiSprite = { "Roleicon_01_2", "Roleicon_02_2", "Roleicon_03_2", "Roleicon_04_2" };

    private float ButtonHeight = 42f;       //两个按钮的间隔长度
    private float OffsetY = 24f;            //第一个按钮相对于序号的偏移值
    /// <summary>
    /// X position of the action list, shared by every row.
    /// </summary>
    private float lstX = 186f;
    private float lstY = 120f;               //第一个按钮的位置
    private float lstOffsetY = 66f;          //多个按钮之间的距离
    /// <summary>
    /// Slot whose action list is open, or -1 when the list is hidden; every action handler reads
    /// the target member from this slot.
    /// </summary>
    private int ShowIndex = -1;
    /// <summary>
    /// The "Select" child of the last clicked row; a click on it counts as inside the list, so it
    /// does not close the list.
    /// </summary>
    private GameObject MemberBtn;

    /// <summary>
    /// Time.time of the last sent request for each action, checked against ButtonDuration as a
    /// cooldown; 0 lets the first click through once the game has run longer than ButtonDuration.
    /// </summary>
    float BecomeLeaderStartTime = 0f;
    float BoardTeamShipClickTime = 0f;
    float GetOffTeamShipClickTime = 0f;
    /// <summary>
    /// Overwritten with 6 in InitAttr, so the cooldown is 6 seconds and the background padding
    /// below is 6 pixels.
    /// </summary>
    float ButtonDuration = 8f;

    /// <summary>
    /// HP bar tint for online members; offline members get the black tint below.
    /// </summary>
    private Color32 m_OnLineColor = new Color32(255, 235, 4, 255);
    private Color32 m_NotOnLineColor = new Color32(0, 0, 0, 255);

    /// <summary>
    /// These getters resolve the global instances on every access instead of caching them, so they
    /// always return whatever the managers currently hold.
    /// </summary>
    private TeamManager TeamManager { get { return GameManager.gameManager.TeamManager; } }
    private TeamShipData TeamShipData { get { return GameManager.gameManager.PlayerDataPool.TeamShipData; } }
    private Obj_MainPlayer vMainPlayer { get { return ObjManager.Instance.MainPlayer; } }
    
    public override void Awake()
    {
        // InitAttr has to run first, because OnEnable calls UpdatePanel, which uses the panels and
        // lists filled there.
        InitAttr();
        ShowIndex = -1;
        // Calls OnEnable directly so the events are registered and the panel is drawn as soon as
        // the component wakes.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Looks up panels and list buttons by fixed child paths, then fills the remaining references
    /// from the attribute list by position. Any path or index that does not match the prefab throws
    /// here.
    /// </summary>
    private void InitAttr()
    {
        HaveTeamPanel   = transform.Find("HaveTeamPanel").gameObject;
        CreateTeamPanel = transform.Find("CreateTeamPanel").gameObject;
        AutoMatchPanel  = transform.Find("AutoMatchPanel").gameObject;
       
        ButtonList = transform.Find("HaveTeamPanel/ButtonPanel/ButtonList").gameObject;
        SendMsgBtn = transform.Find("HaveTeamPanel/ButtonPanel/ButtonList/SendMsgBtn").gameObject;
        ShowPlayerBtn = transform.Find( "HaveTeamPanel/ButtonPanel/ButtonList/ShowPlayerBtn").gameObject;
        AddFriendBtn = transform.Find("HaveTeamPanel/ButtonPanel/ButtonList/AddFriendBtn").gameObject;
        DeleteFriendBtn = transform.Find("HaveTeamPanel/ButtonPanel/ButtonList/DeleteFriendBtn").gameObject;
        BecomeLeaderBtn = transform.Find( "HaveTeamPanel/ButtonPanel/ButtonList/BecomeLeaderBtn").gameObject;
        ReqBecomeLeaderBtn = transform.Find("HaveTeamPanel/ButtonPanel/ButtonList/RequestBecomeLeaderBtn").gameObject;
        QuitTeamBtn = transform.Find( "HaveTeamPanel/ButtonPanel/ButtonList/QuitTeamBtn").gameObject;
        KickPlayerBtn = transform.Find( "HaveTeamPanel/ButtonPanel/ButtonList/KickPlayerBtn").gameObject;

        AutoMatch         = transform.Find( "HaveTeamPanel/TeamMatchPanel").gameObject;
        MemberAutoMatch   = transform.Find( "HaveTeamPanel/MemberMatchPanel").gameObject;

        ButtonDuration = 6f;

        BecomeLeaderStartTime = 0f;
        BoardTeamShipClickTime = 0f;
        GetOffTeamShipClickTime = 0f;

        // Layout of listGo by index: 0-2 member rows, 3 the grid, 4 the exp label, 5 the level
        // prefab, 6-8 exp strip entries, 9 the exp root.
        AttributeList attr = GetAttrList();
        List<GameObject> listGo = attr.m_lstGameObj;
        List<UILabel> listLabel = attr.m_lstLabel;

        for (int index = 0; index < 3; ++index)
        {
            TeamMember.Add(listGo[index].transform);
        }
        Grid           = listGo[3].GetComponent<UIGrid>();

        TargetLabel    = listLabel[0];
        AddExpRate     = listGo[4].GetComponent<UILabel>();
        ButtonListBg   = attr.m_lstSprite[0];

        TeamTarget     = listLabel[1];
        MemberCount    = listLabel[2];

        DianFengLevelPrefab = listGo[5];

        for (int i = 6; i <= 8; ++i)
        {
            AddExpTeamMemberList.Add(listGo[i].transform);
        }

        AddExpRoot = listGo[9];

        List<UIButton> listBtn = attr.m_lstUIButton;
        BtnAddClick(listBtn[0], OnCreateTeamBtnClick);
        BtnAddClick(listBtn[1], OnAddTeamBtnClick);
        BtnAddClick(listBtn[2], OnCancleAutoMatchBtnClick);

        // Buttons 3-5 pass their matching row (listGo[i-3]) to OnTeamMemberBtnClick, which reads
        // the slot number from that row's name.
        for (int i = 3; i <= 5; ++i)
        {
            listBtn[i].onClick.Add(new EventDelegate(OnTeamMemberBtnClick, listGo[i-3]));
        }

        BtnAddClick(listBtn[6],  OnSendMessageBtnClick);
        BtnAddClick(listBtn[7],  OnLookPlayerBtnClick);
        BtnAddClick(listBtn[8],  OnAddFriendBtnClick); 
        BtnAddClick(listBtn[9],  OnBecomeLeaderBtnClick);
        BtnAddClick(listBtn[10], OnKickPlayerBtnClick);
        BtnAddClick(listBtn[11], OnQuitTeamBtnClick);
        BtnAddClick(listBtn[12], OnDeleteFriendBtnClick);
        BtnAddClick(listBtn[13], OnReqBecomeLeaderBtnClick);
        BtnAddClick(listBtn[14], OnLeaveAutoMatchBtnClick);
        // Buttons 11 and 15 both trigger the quit-team action.
        BtnAddClick(listBtn[15], OnQuitTeamBtnClick);
    }

    private void BtnAddClick(UIButton btn, EventDelegate.Callback callback)
    {
        btn.onClick.Add(new EventDelegate(callback));
    }
    /// <summary>
    /// Subscribes to the three events and then redraws at once, so the panel is current whenever it
    /// becomes active.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTeamShortCut,   UpdatePanel);
        CEventManager.Instance.RegisterEvent<long,bool>(EEventType.Event_UpdateTeamMemberInfo, UpdateMemberInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnChangeName,         UpdatePanel);

        UpdatePanel();
    }

    //触发点击组队按钮
    public void OnShow()
    {
        // OnShow can arrive before initialisation; the early return keeps UpdatePanel from
        // touching unset panel references.
        if (!IsInited)
        {
            return;
        }
        UpdatePanel();
    }

    /// <summary>
    /// Unregisters exactly the handlers that OnEnable registered, with the same generic signature
    /// for the member-info event.
    /// </summary>
    public override void  OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTeamShortCut,         UpdatePanel);
        CEventManager.Instance.UnRegisterEvent<long, bool>(EEventType.Event_UpdateTeamMemberInfo,       UpdateMemberInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnChangeName,               UpdatePanel);
    }

    public override void OnDestroy()
    {
        // Destroy reuses the OnDisable cleanup so no event keeps a reference to a destroyed
        // component.
        OnDisable();
    }

    //检测界面是否需要关闭
    public override void Update()
    {
        // Runs every frame on the frame timer created in Awake; CheckToClose returns at once while
        // no list is shown.
        CheckToClose();
    }

    //创建队伍
    public void OnCreateTeamBtnClick()
    {
        // Caches an argument of 1 for the team-build UI before opening it, then asks the server to
        // build a team using the player's solo auto-match target.
        UIManager.AddCacheUIInfoToUI(ENPCINTERACTION.ENPCINTERACTION_TEAMBUILD, 1);
        UIManager.ShowUI((int)ENPCINTERACTION.ENPCINTERACTION_TEAMBUILD);
        GameManager.Instance.TeamManager.RequestBuildTeam(GameManager.Instance.TeamManager.UserAutoMatchTargetId);
    }

    // 手动加入队伍
    public void OnAddTeamBtnClick()
    {
        UIManager.ShowUI((int)ENPCINTERACTION.ENPCINTERACTION_TEAMBUILD, null);
    }

    //邀请玩家
    public void OnInvateBtnClick()
    {
        // Passes ShowPlatformUI as the open callback, unlike the join button, which opens the same
        // UI with no callback.
        UILoadTask.OnOpenUIDelegate pFunc = TeamRootUILogic.ShowPlatformUI;
        UIManager.ShowUI((int)ENPCINTERACTION.ENPCINTERACTION_TEAMBUILD, pFunc);
    }

    //取消自动匹配队伍
    public void OnCancleAutoMatchBtnClick()
    {
        // Cancels the solo match on the player object, then redraws so the create-team panel
        // replaces the auto-match panel.
        vMainPlayer.OnUserCancleAutoMatch();
        UpdatePanel();
    }

    //登上队伍飞行坐骑
    public void OnBoardTeamShipBtnClick()
    {
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }

        // Only the first row of the ship table decides whether the feature is unlocked; its
        // UnlockParam fills the tip text.
        FB_TeamShip tempData = FB_TeamShipProvider.Instance.ListData.First();
        if (false == GameManager.gameManager.PlayerDataPool.TeamShipData.ActiveById(tempData.ID))
        {
            MessageTipManager.ShowTips(1072,new object[] { tempData.UnlockParam});
            return;
        }


        if (TeamShipData.SelectedId <= 0)
        {
            MessageTipManager.ShowTips(1060, null);
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.DimensionId != 0)
        {
            MessageTipManager.ShowTips(1066, null);
            return;
        }

        if (vMainPlayer.IsCombatLimit)
        {
            MessageTipManager.ShowTips(1055, null);
            return;
        }

        if (vMainPlayer.BloodAwakenId >= 0)
        {
            MessageTipManager.ShowTips(3423, null);
            return;
        }

        // Remaining cooldown is rounded and clamped to at least 1 second. Clicking 4.6 s after the
        // last request gives 6 - 4.6 = 1.4, shown as 1; 5.8 s gives 0.2, rounded to 0 and shown as
        // 1.
        float fTimeDis = Time.time - BoardTeamShipClickTime;
        if (fTimeDis < ButtonDuration)
        {
            MessageTipManager.ShowTips(10312, new object[] { Mathf.Max(1, System.Convert.ToInt32(ButtonDuration - fTimeDis)) });
            return;
        }

        CG_RequestTeamShip_Ask req = new CG_RequestTeamShip_Ask();
        req.IsBoard = true;
        NetworkSystem.Instance.SendMessage(req);

        BoardTeamShipClickTime = Time.time;
    }

    //下队伍飞行坐骑
    public void OnGetOffTeamShipBtnClick()
    {
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }

        // A negative TeamShipId means no team ship, so there is nothing to get off.
        if (TeamManager.TeamShipId < 0)
        {
            return;
        }

        float fTimeDis = Time.time - GetOffTeamShipClickTime;
        if (fTimeDis < ButtonDuration)
        {
            MessageTipManager.ShowTips(10312, new object[] { Mathf.Max(1, System.Convert.ToInt32(ButtonDuration - fTimeDis)) });
            return;
        }

        CG_RequestTeamShip_Ask req = new CG_RequestTeamShip_Ask();
        req.IsBoard = false;
        NetworkSystem.Instance.SendMessage(req);
        GetOffTeamShipClickTime = Time.time;
    }

    //发起组队跟随
    public void OnFollowBtnClick()
    {
        if (!vMainPlayer.CanFollowLeader())
        {
            return;
        }
        this.TeamManager.RequestTeamFollow();
    }

    //退出组队跟随
    public void OnOutFollowBtnClick()
    {
        // Only non-leaders can stop following, since the leader is the one being followed.
        if (vMainPlayer.IsTeamLeader())
        {
            return;
        }
        // On the team ship, leaving means asking the server to get off; the follow state is left
        // unchanged in this branch.
        if (vMainPlayer.IsInTeamShip())
        {
            CG_RequestGetOffTeamShip vReqGetOff = new CG_RequestGetOffTeamShip();
            NetworkSystem.Instance.SendMessage(vReqGetOff);
            return;
        }

        vMainPlayer.LeaveTeamFollow(true);

        //飞行姿态，取消跟随时不能停止移动
        if (vMainPlayer.IsFlyMoving)
        {
            vMainPlayer.ResetToFlyIdle();
        }
        else
        {
            vMainPlayer.RequestStopMove();
        }
    }

    //玩家详细信息按钮
    public void OnTeamItemBtnClick()
    {
       
    }

    //队伍成员按钮
    public void OnTeamMemberBtnClick(GameObject go)
    {
        int nSelf = -1;
        if (!int.TryParse(go.name, out nSelf))
        {
            return;
        }

        if (ShowIndex == nSelf)
        {
            return;
        }

        Transform selectTrans = go.transform.Find("Select");
        if (selectTrans != null)
        {
            MemberBtn = selectTrans.gameObject;
        }

        ShowButtonList(nSelf);
    }

    //发送私聊
    public void OnSendMessageBtnClick()
    {
        // GetMemberByIndex is called with the current ShowIndex; when it returns null (for example
        // while no list is open) the action is dropped.
        TeamMemberUnit vMember = TeamManager.GetMemberByIndex(ShowIndex);
        if (vMember == null)
        {
            return;
        }

        // When in another world, sending a message and adding or removing friends do nothing, and
        // no tip is shown.
        if (Utils.IsInOtherWorld())
        {
            return;
        }
        if (!vMember.Online)
        {
            MessageTipManager.ShowTips(2716, null);
            return;
        }

        GameManager.gameManager.FriendManager.SendMessage(vMember.CharGuid);
        HideButtonList();
    }

    //查看玩家
    public void OnLookPlayerBtnClick()
    {
        if (TeamManager == null)
        {
            return;
        }

        TeamMemberUnit vMember = TeamManager.GetMemberByIndex(ShowIndex);
        if (vMember == null)
        {
            return;
        }

        if (!vMember.Online)
        {
            MessageTipManager.ShowTips(2716, null);
            return;
        }

        // Asks the server for the member's info; MemberRequest marks it as coming from the team
        // panel.
        CG_ChatUserInfo_Ask Req = new CG_ChatUserInfo_Ask();
        Req.Guid = vMember.CharGuid;
        Req.MemberRequest = true;
        NetworkSystem.Instance.SendMessage(Req);

        HideButtonList();
    }

    //添加好友
    public void OnAddFriendBtnClick()
    {
        if (TeamManager == null)
        {
            return;
        }

        TeamMemberUnit vMember = TeamManager.GetMemberByIndex(ShowIndex);
        if (vMember == null)
        {
            return;
        }

        if (Utils.IsInOtherWorld())
        {
            return;
        }

        // The same call serves add and delete; the boolean argument chooses add here and delete in
        // OnDeleteFriendBtnClick.
        GameManager.gameManager.FriendManager.PreAddOrDelFriend(vMember.Name
                                                               ,vMember.MenPai
                                                               ,vMember.Level
                                                               ,vMember.CharGuid
                                                               ,true
                                                               ,vMember.Sex);
        HideButtonList();
    }

    //删除好友
    public void OnDeleteFriendBtnClick()
    {
        if (TeamManager == null)
        {
            return;
        }

        TeamMemberUnit vMember = TeamManager.GetMemberByIndex(ShowIndex);
        if (vMember == null)
        {
            return;
        }

        if (Utils.IsInOtherWorld())
        {
            return;
        }

        GameManager.gameManager.FriendManager.PreAddOrDelFriend(vMember.Name, vMember.MenPai, vMember.Level, vMember.CharGuid, false,vMember.Sex);
        HideButtonList();
    }

    //成为队长
    public void OnBecomeLeaderBtnClick()
    {
        if (TeamManager == null)
        {
            return;
        }
        TeamMemberUnit vMember = TeamManager.GetMemberByIndex(ShowIndex);
        if (vMember == null)
        {
            return;
        }
        if (this.vMainPlayer == null)
        {
            return;
        }
        if(!vMainPlayer.IsInTeam())
        {
            return;   
        }
        if (!vMember.Online)
        {
            MessageTipManager.ShowTips(2716,null);
            return;
        }
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        if (vMainPlayer.IsInTeamShip())
        {
            MessageTipManager.ShowTips(1045, null);
            return;
        }

        this.TeamManager.RequestAppointLeader(vMember.CharGuid);

        HideButtonList();
    }

    //请求成为队长
    public void OnReqBecomeLeaderBtnClick()
    {
        if (vMainPlayer == null)
        {
            return;
        }

        if (!vMainPlayer.IsInTeam())
        {
            return;
        }

        if (vMainPlayer.IsTeamLeader())
        {
            return;
        }

        // Uses its own timestamp, so this cooldown is separate from the ship cooldowns. The
        // timestamp is set only after the request is sent and its tip is shown.
        float fTimeDis = Time.time - BecomeLeaderStartTime;
        if (fTimeDis < ButtonDuration)
        {
            MessageTipManager.ShowTips(10312, new object[] { Mathf.Max(1, System.Convert.ToInt32(ButtonDuration - fTimeDis)) });
            return;
        }

        // A positive team ship id blocks the request and shows a tip instead.
        if (TeamManager.TeamShipId > 0)
        {
            MessageTipManager.ShowTips(1078, null);
            return;
        }

        TeamManager.RequestBecomeLeader();
        MessageTipManager.ShowTips(1077, null);
        BecomeLeaderStartTime = Time.time;
        HideButtonList();
    }

    //退出队伍
    public void OnQuitTeamBtnClick()
    {
        if (TeamManager == null)
        {
            return;
        }
        // Quitting sends the main player's own GUID; kicking sends the selected member's GUID to
        // the same request.
        TeamManager.RequestQuitTeam(vMainPlayer.GUID);
        HideButtonList();
    }

    //踢出队伍
    public void OnKickPlayerBtnClick()
    {
        if (TeamManager == null)
        {
            return;
        }
        TeamMemberUnit vMember = TeamManager.GetMemberByIndex(ShowIndex);
        if (vMember == null)
        {
            return;
        }
        TeamManager.RequestQuitTeam(vMember.CharGuid);
        HideButtonList();
    }

    public void OnLeaveAutoMatchBtnClick()
    {
        // Sends the current target and level limits again with the AutoMatch flag inverted, so the
        // same button both stops and restarts team matching.
        TeamManager.RequestChangeTeamTarget(TeamManager.AutoMatchTargetId, TeamManager.MinLimit, TeamManager.MaxLimit, !TeamManager.AutoMatch);
    }

    //更新界面
    void UpdatePanel()
    {
        if(vMainPlayer == null)
        {
            return;
        }
        if (!vMainPlayer.IsInTeam())
        {
            UpdateBuildPanel();
        }
        else
        {
            UpdateHaveTeamPanel();
        }
    }

    void UpdateBuildPanel()
    {
        HaveTeamPanel.SetActive(false);

        // A positive solo auto-match target means the player is searching alone, which replaces
        // the create-team panel with the match panel.
        bool bAutoMatch = TeamManager.UserAutoMatchTargetId > 0;
        CreateTeamPanel.SetActive(!bAutoMatch);
        AutoMatchPanel.SetActive(bAutoMatch);

        if (bAutoMatch)
        {
            UpdateAutoMatch();
        }
    }

    //更新已经建立的队伍
    void UpdateHaveTeamPanel()
    {
        // Each team refresh also closes the action list and resets ShowIndex, because row contents
        // may have moved under it.
        CreateTeamPanel.SetActive(false);
        AutoMatchPanel.SetActive(false);

        HaveTeamPanel.SetActive(true);
        HideButtonList();

        // A leader whose team is auto-matching sees the match summary instead of the member grid;
        // everyone else sees the grid.
        if (TeamManager.AutoMatch && vMainPlayer.IsTeamLeader())
        {
            UpdateTeamAutoMatch();
        }
        else
        {
            UpdateTeamMemberInfo();
        }
    }

    //更新队伍成员信息
    void UpdateTeamMemberInfo()
    {
		AutoMatch.SetActive(false);
        Grid.gameObject.SetActive(true);
        UpdateTeamMamber();
    }

	//更新匹配队伍
	void UpdateTeamAutoMatch()
	{
		AutoMatch.SetActive(true);
		MemberAutoMatch.SetActive(false);
        Grid.gameObject.SetActive(false);

        // The target name is left unchanged when the platform table has no row for the id; the
        // member count counts robots.
        FB_TeamPlatform Data = FB_TeamPlatformProvider.Instance.GetDataById(TeamManager.AutoMatchTargetId);
		if(Data != null)
		{
			UIManager.SetLabel(TeamTarget,Data.Name);
		}
        UIManager.SetLabel(MemberCount, string.Format("{0}/{1}", TeamManager.MemberCountIncludeRobot, GameDefine_Team.MEMBER_MAX_NUM));

		// Slots with a negative CharGuid count as empty; offline members are also drawn in the
		// NoMember state in the exp strip.
		for(int i = 0 ; i < AddExpTeamMemberList.Count; i++)
		{
			TeamMemberUnit vMember = TeamManager.GetMemberByIndex(i);
			if(vMember.CharGuid < 0)
			{
				UpdateAddExpMemberInfo(AddExpTeamMemberList[i],GameDefine_Globe.MemberState.NoMember);
			}else
			{
				GameDefine_Globe.MemberState eState = (GameDefine_Globe.MemberState)(TeamManager.IsTeamMemberInSameScene(i) ? GameDefine_Globe.MemberState.SameScene : GameDefine_Globe.MemberState.OtherScene);
				if (!vMember.Online)
				{
					eState = GameDefine_Globe.MemberState.NoMember;
				}
				UpdateAddExpMemberInfo(AddExpTeamMemberList[i], eState);
			}
		}
		UpdateAddExpLabel();
	}

	public void UpdateAutoMatch()
	{
        FB_TeamPlatform Data = FB_TeamPlatformProvider.Instance.GetDataById(TeamManager.UserAutoMatchTargetId);
		if(Data != null)
		{
			UIManager.SetLabel(TargetLabel,Data.Name);
		}
	}

	/// <summary>
	/// Indexes TeamMember and AddExpTeamMemberList directly, so MEMBER_MAX_NUM must not exceed the
	/// three rows collected in InitAttr.
	/// </summary>
	public void UpdateTeamMamber()
	{
		for(int i = 0 ; i < GameDefine_Team.MEMBER_MAX_NUM ; i++)
		{
			SetTeamMemberItem(i);
		}

		// Repositions after every row's active state is set, so hidden empty slots close up in the
		// grid.
		Grid.Reposition();

        UpdateAddExpLabel();

		MemberAutoMatch.SetActive(false);
		// The member-side match notice appears only when the team has a free slot, is
		// auto-matching, and the main player is not leader.
		if(TeamManager.MemberCountIncludeRobot <= (GameDefine_Team.MEMBER_MAX_NUM-1))
		{
			if(TeamManager.AutoMatch && !vMainPlayer.IsTeamLeader())
			{
				MemberAutoMatch.SetActive(true);
			}
		}
	}

    //设置指定序号的成员显示
    public void SetTeamMemberItem(int nIndex)
    {
        Transform itemTrans = TeamMember[nIndex];
        if (itemTrans == null)
        {
            return;
        }

        TeamMemberUnit vMember = TeamManager.GetMemberByIndex(nIndex);
        if (vMember == null)
        {
            return;
        }

        if (vMember.CharGuid < 0)
        {
            itemTrans.gameObject.SetActive(false);
            if (nIndex < AddExpTeamMemberList.Count)
            {
                UpdateAddExpMemberInfo(AddExpTeamMemberList[nIndex], GameDefine_Globe.MemberState.NoMember);
            }
            return;
        }

        itemTrans.gameObject.SetActive(true);



        Transform findTrans = null;
        UILabel lable = null;
        UISprite sprite = null;

        bool bOnLine = vMember.Online;

        findTrans = itemTrans.Find("Captain");
        if (findTrans != null)
        {
            findTrans.gameObject.SetActive(vMember.CharGuid == TeamManager.GuidTeamLeader);
        }

        //门派
        findTrans = itemTrans.Find("MenPai");
        if (findTrans != null)
        {
            sprite = findTrans.GetComponent<UISprite>();
            // A MenPai of 20 selects index 1, "Roleicon_02_2"; only MenPai values from 10 to 49
            // give an index inside the four-entry array.
            UIManager.SetSprite(sprite, MenPaiSprite[vMember.MenPai / 10 - 1]);
        }

        //头像
        findTrans = itemTrans.Find("HeadIcon");
        if (findTrans != null)
        {
            sprite = findTrans.GetComponent<UISprite>();
            if (bOnLine)
            {
                GameManager.Instance.SetHeadIcon(sprite, vMember.MenPai, vMember.Sex);
            }
            else
            {
                GameManager.Instance.SetHeadIconHui(sprite, vMember.MenPai, vMember.Sex);
            }
        }

        //玩家名字
        findTrans = itemTrans.Find("Name");
        if (findTrans != null)
        {
            lable = findTrans.GetComponent<UILabel>();
            UIManager.SetLabel(lable, vMember.Name);

        }

        //玩家等级
        findTrans = itemTrans.Find("Level");
        if (findTrans != null)
        {
            GameObject dianfengObj = null;
    
            // The level widget is created from the prefab the first time and reused as the Level
            // node's first child on later refreshes, so repeated updates do not add copies.
            if (findTrans.childCount <= 0)
            {
               dianfengObj = UnityEngine.Object.Instantiate(DianFengLevelPrefab, findTrans) as GameObject;
            }
            else
            {
                dianfengObj = findTrans.GetChild(0).gameObject;
            }

            DianFengLevelLogic dianfeng = CheckAndAddComp<DianFengLevelLogic>(dianfengObj);
            if (dianfeng != null)
            {
                dianfeng.SetLevel(vMember.Level, true, 18, "[36E664FF]");
            }
        }

        //境界
        findTrans = itemTrans.Find("Realm");
        if (findTrans != null)
        {
            lable = findTrans.GetComponent<UILabel>();
            FB_AdvancedBase data = FB_AdvancedBaseProvider.Instance.GetDataById(vMember.Realm);
            if (data != null)
            {
                UIManager.SetLabel(lable, data.Name);
            }
        }

        //Die
        findTrans = itemTrans.Find("Die");
        if (findTrans != null)
        {
            // The death mark is shown only for members who are offline with zero or negative HP.
            findTrans.gameObject.SetActive(!bOnLine && vMember.CurHp <= 0);
        }

        findTrans = itemTrans.Find("OffLine");
        if (findTrans != null)
        {
            findTrans.gameObject.SetActive(!bOnLine);
        }

        // This local shadows the vMainPlayer property, and the next line reads the property
        // through this. If the main player is not in the member list, the scene labels, exp entry
        // and HP bar are left unchanged.
        TeamMemberUnit vMainPlayer = TeamManager.GetMemberByGuid(this.vMainPlayer.GUID);
        if (vMainPlayer == null)
        {
            return;
        }

        //场景相关
        bool bSceneSame = TeamManager.IsTeamMemberInSameScene(nIndex);

        //同场景
        findTrans = itemTrans.Find("SameScene");
        if (findTrans != null)
        {
            findTrans.gameObject.SetActive(bSceneSame && vMember.Online);
            if (bSceneSame && vMember.Online)
            {
                if (vMember.IsRobot)
                {
                    // Robots are labelled with the main player's scene rather than their own scene
                    // fields.
                    UITool.SetSceneLabel(findTrans.GetComponent<UILabel>(), vMainPlayer.SceneClassId, vMainPlayer.SceneInstId);
                }
                else
                {
                    UITool.SetSceneLabel(findTrans.GetComponent<UILabel>(), vMember.SceneClassId, vMember.SceneInstId);
                }
            }
        }

        //不同景
        findTrans = itemTrans.Find("OtherScene");
        if (findTrans != null)
        {
            findTrans.gameObject.SetActive(!bSceneSame && vMember.Online);
            if (!bSceneSame && vMember.Online)
            {
                UITool.SetSceneLabel(findTrans.GetComponent<UILabel>(), vMember.SceneClassId, vMember.SceneInstId);
            }
        }

        findTrans = itemTrans.Find("DaWanKaIcon");
        if (findTrans != null)
        {
            GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(findTrans.GetComponent<UISprite>(), vMember.QQDaWanKaInfo);
        }

        // Online members are SameScene or OtherScene according to the scene check; offline members
        // always become NoMember.
        GameDefine_Globe.MemberState eState = (GameDefine_Globe.MemberState)(bSceneSame ? GameDefine_Globe.MemberState.SameScene : GameDefine_Globe.MemberState.OtherScene);
        if (!vMember.Online)
        {
            eState = GameDefine_Globe.MemberState.NoMember;
        }
        UpdateAddExpMemberInfo(AddExpTeamMemberList[nIndex], eState);

        //更新血条
        UpdateMemberHp(nIndex, bOnLine);
    }

    /// <summary>
    /// Shows exactly one of the SameScene, OtherScene and NoMember children of an exp entry to
    /// match the state.
    /// </summary>
    void UpdateAddExpMemberInfo(Transform t, GameDefine_Globe.MemberState eState)
    {
        Transform findTrans = t.Find("SameScene");
        if (findTrans != null)
        {
            findTrans.gameObject.SetActive((eState == GameDefine_Globe.MemberState.SameScene));
        }

        findTrans = t.Find("OtherScene");
        if (findTrans != null)
        {
            findTrans.gameObject.SetActive((eState == GameDefine_Globe.MemberState.OtherScene));
        }

        findTrans = t.Find("NoMember");
        if (findTrans != null)
        {
            findTrans.gameObject.SetActive((eState == GameDefine_Globe.MemberState.NoMember));
        }
    }

	void UpdateAddExpLabel()
	{
        // Copy scene 702 hides the exp bonus root; any other scene shows it.
        if (GameManager.gameManager.PlayerDataPool.CopySceneId == 702)
		{
			if (AddExpRoot.activeSelf)
			{
				AddExpRoot.SetActive(false);
			}
			return;
		}
        int nSameSceneCnt = TeamManager.GetTeamMemberSameSceneCount();
        // Each member in the same scene adds 15 percent, so 3 such members display "EXP+45%".
        int nAddParam = nSameSceneCnt * 15;
		if (!AddExpRoot.activeSelf)
		{
			AddExpRoot.SetActive(true);
		}
        // Uses a pooled builder and returns it after ToString, so the string must be built before
        // Recycle.
        StringBuilder cBuilder = MyStrBuilder.Get();
        cBuilder.Append("EXP+");
        cBuilder.Append(nAddParam);
        cBuilder.Append("%");
        String cString = cBuilder.ToString();
        MyStrBuilder.Recycle(cBuilder);
		UIManager.SetLabel(AddExpRate, cString);
	}

	//更新成员的血量
	void UpdateMemberHp(int nIndex, bool isOnLine)
	{
		Transform itemTrans = TeamMember[nIndex];
		if(itemTrans == null)
		{
			return;
		}

		TeamMemberUnit vMember = TeamManager.GetMemberByIndex(nIndex);
        if(vMember == null)
        {
            return;
        }

		UISprite pSprite = null;
		Transform findTrans = itemTrans.Find("Hp");
		if(findTrans != null)
		{
			UIProgressBar pBar = findTrans.GetComponent<UIProgressBar>();
			if(pBar != null)
			{
				long pSelfHp = vMember.CurHp; 
				long pSelfMaxHp = vMember.MaxHp; 
                // A MaxHp of zero or less draws a full bar and keeps the division from running.
                // With CurHp 500 and MaxHp 2000 the bar is 0.25 and the label "25%".
                float percent = vMember.MaxHp <= 0 ? 1 : (float)pSelfHp / (float)pSelfMaxHp;
                pBar.Set(percent,true);

				pSprite = findTrans.GetComponent<UISprite>();
				if(pSprite != null)
				{
					if(vMember.CharGuid == vMainPlayer.GUID)
					{
						pSprite.color = Color.yellow;
					}
					else
					{
						pSprite.color = Color.white;
					}
					// This assignment sets the final tint by online state.
					pSprite.color = isOnLine ? m_OnLineColor : m_NotOnLineColor;
				}

				// Assumes every Hp node has a Percent child carrying a UILabel.
				UILabel pLabel = findTrans.Find("Percent").GetComponent<UILabel>();
                // Any nonzero HP shows at least 1%. CurHp 1 of 1000 gives 0.1, which rounds to 0
                // and is raised to 1; exactly 0 HP stays "0%".
                percent *= 100;
                if (percent > 0)
                {
                    percent = Mathf.Max(1, System.Convert.ToInt32(percent));
                }
                UIManager.SetLabel(pLabel, (percent.ToString()+"%"));
			}
		}

		// After the HP update the death mark is always hidden, whatever SetTeamMemberItem set just
		// before.
		findTrans = itemTrans.Find("Die");
		if(findTrans != null)
		{
			findTrans.gameObject.SetActive(false);
		}
	}

    //更新成员信息
    void UpdateMemberInfo(long lUserGuid, bool nNeedToChangeModel)
    {
        if (TeamManager.AutoMatch && vMainPlayer.IsTeamLeader())
        {
			UpdateTeamAutoMatch();
			return;
        }
            
        // Stops at the first matching slot; an unknown GUID redraws no row, but the grid, exp
        // label and match notice are still refreshed.
        for (int i = 0; i < GameDefine_Team.MEMBER_MAX_NUM; ++i )
        {
			TeamMemberUnit vMember = TeamManager.GetMemberByIndex(i);
            if (vMember != null && vMember.CharGuid == lUserGuid)
            {
                SetTeamMemberItem(i);
                break;
            }
        }
		Grid.Reposition();
        UpdateAddExpLabel();

		MemberAutoMatch.SetActive(false);
		if(TeamManager.MemberCountIncludeRobot <= (GameDefine_Team.MEMBER_MAX_NUM - 1))
		{
			if(TeamManager.AutoMatch && !vMainPlayer.IsTeamLeader())
			{
				MemberAutoMatch.SetActive(true);
			}
		}
    }

    //显示操作按钮
    public void ShowButtonList(int nIndex)
    {
        // The background is shown before the null check, so a missing member leaves the background
        // visible while ShowIndex keeps its old value.
        ButtonListBg.gameObject.SetActive(true);
   
        TeamMemberUnit vMember = TeamManager.GetMemberByIndex(nIndex);
        if (vMember == null)
        {
            return;
        }

        ShowIndex = nIndex;
        // Rows after the main player's own position are shifted up one step. With the main player
        // at 0 and slot 2 clicked, nIndex becomes 1 and the list sits at y = 120 - 66 = 54.
        int nMainIdx = TeamManager.GetMemberPosition(vMainPlayer.GUID);
        if (nMainIdx >= 0 && nIndex > nMainIdx)
        {
            nIndex--;
        }
        SetHeighLight(ShowIndex, true);
        ButtonList.SetActive(true);
        ButtonList.transform.localPosition = new Vector3(lstX, lstY - nIndex * lstOffsetY, 0);
        ButtonListBg.transform.localPosition = ButtonList.transform.localPosition;

        
        //添加顺序【聊天(1), 查看(2), 是否好友(3), 升级队长(4), 踢人(5), 退出队伍(6)】
        int nValidButtonPoint = 0;

       
        bool bLeader = vMainPlayer.IsTeamLeader();
        bool bMainPlayer = vMember.CharGuid == vMainPlayer.GUID;
        bool bFriend = GameManager.gameManager.FriendManager.IsFriend(vMember.CharGuid);
        //< 110级以下且VIP小于6的玩家没有发送私信的权限，隐藏私信按钮
        bool is_friend_chat = GameManager.gameManager.PlayerDataPool.AttrData.Level >= 110 || GameManager.gameManager.PlayerDataPool.VipLvl >= 6 ? true : false;
        if (vMember.IsRobot)    // 如果点击到是机器人,则整个操作列表内容只有踢出战队
        {
            SendMsgBtn.SetActive(false);
            ShowPlayerBtn.SetActive(false);
            AddFriendBtn.SetActive(false);
            DeleteFriendBtn.SetActive(false);
            BecomeLeaderBtn.SetActive(false);
            ReqBecomeLeaderBtn.SetActive(false);
            QuitTeamBtn.SetActive(false);
            KickPlayerBtn.SetActive(true);
            // For a robot only the kick button is shown, at GetButtonPosition(2) moved up 10,
            // which is y = -24 - 84 + 10 = -98. The background is 6 + 42 = 48 high and moved down
            // 75.
            KickPlayerBtn.transform.localPosition = GetButtonPosition(nValidButtonPoint + 2) + new Vector3(0, 10, 0);

            ButtonListBg.height = (int)(ButtonDuration + (nValidButtonPoint + 1) * ButtonHeight);

            ButtonListBg.transform.localPosition += new Vector3(0, -75f, 0);
            return;
        }

        if (bMainPlayer)    // 如果点击的自己
        {
            SendMsgBtn.SetActive(false);
            ShowPlayerBtn.SetActive(false);
            AddFriendBtn.SetActive(false);
            DeleteFriendBtn.SetActive(false);
        }
        else                // 不是自己
        {
            SendMsgBtn.SetActive(is_friend_chat);
            if (is_friend_chat)
            {
                SendMsgBtn.transform.localPosition = GetButtonPosition(nValidButtonPoint);
                nValidButtonPoint++;
            }
          
            ShowPlayerBtn.SetActive(true);
            ShowPlayerBtn.transform.localPosition = GetButtonPosition(nValidButtonPoint);
            nValidButtonPoint++;

            // Add and remove friend share one position because exactly one of them is shown,
            // depending on bFriend.
            AddFriendBtn.transform.localPosition = GetButtonPosition(nValidButtonPoint);
            DeleteFriendBtn.transform.localPosition = GetButtonPosition(nValidButtonPoint);

            AddFriendBtn.SetActive(!bFriend);
            DeleteFriendBtn.SetActive(bFriend);
            nValidButtonPoint++;
        }

        BecomeLeaderBtn.SetActive(false);
        ReqBecomeLeaderBtn.SetActive(false);

        if (bLeader)                                    // 如果自己是队长
        {
            if (!bMainPlayer)                           // 如果点击到了非自己
            {
                BecomeLeaderBtn.SetActive(true);
                BecomeLeaderBtn.transform.localPosition = GetButtonPosition(nValidButtonPoint);
                nValidButtonPoint++;
            }
        }

        // Kicking is offered only to a leader looking at another member's row.
        if (!bLeader || bMainPlayer)                    // 自己不是队长 或者 点击的自己 不显示踢出队伍
        {
            KickPlayerBtn.SetActive(false);
        }
        else                                            // 由队长自己点击非自己帮助,则显示
        {
            KickPlayerBtn.SetActive(true);
            KickPlayerBtn.transform.localPosition = GetButtonPosition(nValidButtonPoint);
            nValidButtonPoint++;
        }

        // Quit is always the last button. A leader clicking another member gets message, view,
        // friend, appoint, kick and quit (six buttons), so the background is 6 + 6 * 42 = 258
        // high.
        QuitTeamBtn.SetActive(true);
        QuitTeamBtn.transform.localPosition = GetButtonPosition(nValidButtonPoint);
        nValidButtonPoint++;


        //调整ButtonListBg大小
        float fBgHeight = ButtonDuration + nValidButtonPoint * ButtonHeight;
        ButtonListBg.height = (int)fBgHeight;
    }

    /// <summary>
    /// Stacks buttons downward from the list origin: index 0 at y = -24, index 1 at -66, index 2 at
    /// -108.
    /// </summary>
    Vector3 GetButtonPosition(int nIndex)
    {
        return new Vector3(0, -OffsetY - (ButtonHeight) * nIndex, 0);
    }

    //给玩家头像添加和取消高亮
    void SetHeighLight(int nIndex, bool nActive)
    {
        // Ignores -1 and out-of-range slots, so HideButtonList can call this safely when no list
        // is open.
        if (nIndex < 0 || nIndex >= TeamMember.Count)
        {
            return;
        }

        Transform selectTrans = TeamMember[nIndex].Find("Select");
        if (selectTrans != null)
        {
            Transform findTrans = selectTrans.Find("HeighLight");
            if (findTrans != null)
            {
                findTrans.gameObject.SetActive(nActive);
            }
        }
    }

    //隐藏按钮
    public void HideButtonList()
    {
        // Clearing ShowIndex last lets SetHeighLight turn off the previous row's highlight first.
        ButtonListBg.gameObject.SetActive(false);
        ButtonList.SetActive(false);

        SetHeighLight(ShowIndex, false);
        ShowIndex = -1;
    }

    //检测是否碰撞到
    bool IsCollided(GameObject go)
    {
        if (go == SendMsgBtn)
        {
            return true;
        }

        if (go == ShowPlayerBtn)
        {
            return true;
        }

        if (go == AddFriendBtn)
        {
            return true;
        }

        if (go == DeleteFriendBtn)
        {
            return true;
        }

        if (go == BecomeLeaderBtn)
        {
            return true;
        }
        if (go == ReqBecomeLeaderBtn)
        {
            return true;
        }
        if (go == QuitTeamBtn)
        {
            return true;
        }

        if (go == KickPlayerBtn)
        {
            return true;
        }

        if (go == MemberBtn)
        {
            return true;
        }

        return false;
    }

    //检测界面是否需要关闭
    void CheckToClose()
    {
        if (ShowIndex < 0)
        {
            return;
        }

        if (EnvUtils.IsUnity_Editor()
        || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0) == true)
            {
                bool bNeedClose = true;
                Vector3 vMousePos = Input.mousePosition;
                // RaycastAll gathers every collider under the pointer, so a button behind another
                // UI collider still keeps the list open.
                RaycastHit[] hitsInfo = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(vMousePos));
                for (int i = 0; i < hitsInfo.Length; ++i)
                {
                    if (IsCollided(hitsInfo[i].collider.gameObject) == true)
                    {
                        bNeedClose = false;
                        break;
                    }
                }
                if (bNeedClose)
                {
                    HideButtonList();
                    return;
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bNeedClose = true;
                // One touch on the list or the selected row is enough to keep it open, even if
                // other fingers touch elsewhere.
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    Touch oneTouch = Input.GetTouch(i);
                    RaycastHit[] hitsInfo = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(oneTouch.position));
                    for (int j = 0; j < hitsInfo.Length; ++j)
                    {
                        if (IsCollided(hitsInfo[j].collider.gameObject) == true)
                        {
                            bNeedClose = false;
                            break;
                        }
                    }
                    if (bNeedClose == false)
                    {
                        break;
                    }
                }
                if (bNeedClose)
                {
                    HideButtonList();
                    return;
                }
            }
        }
    }
}
