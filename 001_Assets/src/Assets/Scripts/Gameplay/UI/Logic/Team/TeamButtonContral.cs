/*
 * Runs the pop-up action menu for one team member, opened by Show with a screen position and the
 * member's guid. OnShow picks which action buttons are visible from friendship, leadership, the
 * player's level or VIP level, and whether the target is a robot, then sizes the background to fit
 * the grid. Each click handler acts on the stored guid, looking the member up again in
 * TeamManager, and most hide the menu before checking anything. The change-position button
 * forwards to a MyTeamUILogic taken from the attribute list, so that component has to exist when
 * InitAttr binds the buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Games.LogicObj;
using Shark;

public class TeamButtonContral : ComponentBase
{
    /// <summary>
    /// A guid of -1 means no target; OnShow hides the menu in that case.
    /// </summary>
    private long m_PlayerGuid = -1;
    private float OffsetX = 120;

    private GameObject SendMessageBtn;
    private GameObject MakeFriendBtn;
    private GameObject DeleteFriendBtn;
    private GameObject BecomeLeaderBtn;
    private GameObject ChangePosBtn;
    private GameObject MemberLeaveBtn;
    private GameObject LookPlayerBtn;
    private UISprite Background;
    private UIGrid List;
    private MyTeamUILogic MyTeamLogic;

    private TeamManager TeamManager { get { return GameManager.gameManager.TeamManager; } }
    private Games.LogicObj.Obj_MainPlayer vMainPlayer { get { return Singleton<ObjManager>.Instance.MainPlayer; } }

    public long PlayerGuid
    {
        get {
            return m_PlayerGuid;
        }
    }
    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    private void InitAttr()
    {
        // Button delegates are bound by fixed AttributeList index, so the button list order must
        // match the objects in m_lstGameObj.
        AttributeList attList = GetAttrList();
        SendMessageBtn = attList.m_lstGameObj[0];
        MakeFriendBtn = attList.m_lstGameObj[1];
        DeleteFriendBtn = attList.m_lstGameObj[2];
        BecomeLeaderBtn = attList.m_lstGameObj[3];
        ChangePosBtn = attList.m_lstGameObj[4];
        LookPlayerBtn = attList.m_lstGameObj[5];
        MemberLeaveBtn = attList.m_lstGameObj[6];
        List = attList.m_lstGameObj[7].GetComponent<UIGrid>();
        // This must resolve before button 4 is bound below, because the delegate is built from
        // this instance's method.
        MyTeamLogic = ComponentFactory.Inst.GetComponent<MyTeamUILogic>(attList.m_lstGameObj[8]);
        Background = attList.m_lstSprite[0];

        attList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSendMessageBtnClick));
        attList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnAddFriendBtnClick));
        attList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnDeleteFriendBtnClick));
        attList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnBecomeLeaderBtnClick));
        attList.m_lstUIButton[4].onClick.Add(new EventDelegate(MyTeamLogic.OnChangePosBtnClick));
        attList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnLookOtherBtnClick));
        attList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnKickMemberBtnClick));

    }

    /// <summary>
    /// The guid is stored before OnShow runs, because OnShow and every later click handler read it.
    /// </summary>
    public void Show(Vector3 nPosition,long lUserGuid)
    {
        m_PlayerGuid = lUserGuid;
        OnShow(nPosition);
    }

    #region 按钮点击事件
    /// <summary>
    /// 发消息按钮响应方法
    /// </summary>
    public void OnSendMessageBtnClick()
    {
        // Unlike the other handlers, this one hides the menu only after a message is actually
        // opened; an unknown, offline or other-world target leaves it open.
        TeamMemberUnit Unit = TeamManager.GetMemberByGuid(m_PlayerGuid);
        if (Unit == null)
            return;
        if (!Unit.Online)
        {
            MessageTipManager.ShowTips(2716);
            return;
        }
        else
        {
            if (Utils.IsInOtherWorld(true, 0))
                return;
            GameManager.gameManager.FriendManager.SendMessage(m_PlayerGuid);
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// 加好友按钮响应方法
    /// </summary>
    public void OnAddFriendBtnClick()
    {
        gameObject.SetActive(false);
        if (TeamManager == null)
            return;
        TeamMemberUnit Unit = TeamManager.GetMemberByGuid(m_PlayerGuid);
        if (Unit == null)
            return;
        if (Utils.IsInOtherWorld(true, 0))
            return;

        // Passes true for adding; OnDeleteFriendBtnClick makes the same call with false, and only
        // for an online member.
        GameManager.gameManager.FriendManager.PreAddOrDelFriend(Unit.Name, Unit.MenPai, Unit.Level, Unit.CharGuid, true, Unit.Sex);
    }

    /// <summary>
    /// 删除好友按钮响应方法
    /// </summary>
    public void OnDeleteFriendBtnClick()
    {
        gameObject.SetActive(false);
        if (TeamManager == null)
            return;
        TeamMemberUnit Unit = TeamManager.GetMemberByGuid(m_PlayerGuid);
        if (Unit == null)
            return;
        if (Utils.IsInOtherWorld(true, 0))
            return;
        if (Unit.Online)
        {
            GameManager.gameManager.FriendManager.PreAddOrDelFriend(Unit.Name, Unit.MenPai, Unit.Level, Unit.CharGuid,false, Unit.Sex);
        }
        else
        {
            MessageTipManager.ShowTips(2716);
        }
    }

    /// <summary>
    /// 查看其他玩家信息按钮响应方法
    /// </summary>
    public void OnLookOtherBtnClick()
    {
        gameObject.SetActive(false);
        if (TeamManager == null)
            return;
        TeamMemberUnit Unit = TeamManager.GetMemberByGuid(m_PlayerGuid);
        if (Unit == null)
            return;
        // An offline member only gets tip 2716; the info request goes out only for an online
        // member.
        if (Unit.Online)
        {
            CG_CheckOtherPlayerInfo pro = new CG_CheckOtherPlayerInfo();
            pro.Guid = Unit.CharGuid;
            pro.GuildRequest = true;
            NetworkSystem.Instance.SendMessage(pro);
        }
        else 
            MessageTipManager.ShowTips(2716);
    }

    /// <summary>
    /// 设置队长按钮响应方法
    /// </summary>
    public void OnBecomeLeaderBtnClick()
    {
        // Checks run in this order: the player is in a team, the target is online (tip 2716 if
        // not), the player leads, and the player is not in a team ship (tip 1045). A leader
        // transfer is requested only when all of them pass.
        gameObject.SetActive(false);
        if (TeamManager == null)
            return;
        if (vMainPlayer == null)
            return;
        if (!vMainPlayer.IsInTeam())
            return;
        TeamMemberUnit Unit = TeamManager.GetMemberByGuid(m_PlayerGuid);
        if (Unit == null)
            return;
        if (!Unit.Online)
        {
            MessageTipManager.ShowTips(2716);
            return;
        }
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        else
        {
            if(vMainPlayer.IsInTeamShip())
            {
                MessageTipManager.ShowTips(1045);
                return;
            }
            TeamManager.RequestAppointLeader(m_PlayerGuid);
        }
    }

    /// <summary>
    /// 请离队伍按钮响应方法
    /// </summary>
    public void OnKickMemberBtnClick()
    {
        gameObject.SetActive(false);
        if (TeamManager == null)
            return;
        // No leader check here; OnShow shows this button only to the team leader.
        TeamManager.RequestQuitTeam(m_PlayerGuid);
    }
    #endregion
    private void OnShow(Vector3 nPos)
    {
        gameObject.transform.localPosition = nPos;
        if (m_PlayerGuid == -1)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        TeamMemberUnit Unit = TeamManager.GetMemberByGuid(m_PlayerGuid);

        // The send-message button shows at player level 110 or above, or at the VIP level set by
        // EVL_SendEmail.
        SendMessageBtn.SetActive(GameManager.gameManager.PlayerDataPool.AttrData.Level>=110 || GameManager.gameManager.PlayerDataPool.VipLvl >= (int)EVIPLvlLimit.EVL_SendEmail  ? true : false);

        bool isFriend = GameManager.gameManager.FriendManager.IsFriend(m_PlayerGuid);
        MakeFriendBtn.SetActive(!isFriend);
        DeleteFriendBtn.SetActive(isFriend);

        bool isLeader = vMainPlayer.IsTeamLeader();
        BecomeLeaderBtn.SetActive(isLeader);
        // The change-position button is always hidden here, even though it is bound to
        // MyTeamLogic.
        ChangePosBtn.SetActive(false);
        MemberLeaveBtn.SetActive(isLeader);
        LookPlayerBtn.SetActive(true);
        
        // The grid is repositioned after visibility changes so hidden buttons leave no gaps before
        // the background is sized.
        List.Reposition();

        // The height is the number of grid children times the cell height plus 8; for example, 4
        // children at cellHeight 50 gives 208.
        Background.height = List.GetChildList().Count * (int)List.cellHeight + 8;

        Background.gameObject.SetActive(true);

        //如果是机器人
        if (Unit != null && Unit.IsRobot)
        {
            SendMessageBtn.SetActive(false);
            MakeFriendBtn.SetActive(false);
            DeleteFriendBtn.SetActive(false);
            BecomeLeaderBtn.SetActive(false);
            ChangePosBtn.SetActive(false);
            LookPlayerBtn.SetActive(false);

            MemberLeaveBtn.SetActive(Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader());

            List.Reposition();
            if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
            {
                Background.gameObject.SetActive(true);
                Background.height = List.GetChildList().Count * (int)List.cellHeight + 8;
            }
            else
            {
                Background.gameObject.SetActive(false);
                Background.height = 0;
            }

        }
    }
}
