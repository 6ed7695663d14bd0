/*
 * Keeps the local player's team state and sends team requests to the server. Membership lives in a
 * TeamContainer that the incoming handlers (OnJoinTeam, OnNewMemberAdd, OnUserLeaveTeam,
 * ChangeLeader, OnTeamDismiss) update. Join applicants first land in a buffer list, and
 * UpdateApplicantList merges, expires and sorts them into the displayed list. Request methods
 * build a CG_ message and pass it to NetworkSystem; the object-parameter variants act as
 * message-box callbacks for invite, become-leader and team-ship prompts. A quit request can record
 * a copy scene or world boss to enter once the leave arrives, and a coroutine offers robot members
 * to an auto-matching leader whose team stays short.
 */
using Games.LogicObj;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamManager
{
	/// <summary>
	/// Field initializers run before this body, so m_TeamContainer and both applicant lists already
	/// exist when CleanUp resets them. The robot preference is read once here and is not reloaded
	/// by CleanUp.
	/// </summary>
	public TeamManager()
	{
		this.IsNeedRobotTeamMember = PlayerPreferenceData.IsNeedRobotTeamember;
		this.CleanUp();
	}

	public bool IsNeedRobotTeamMember
	{
		get
		{
			return this.m_IsNeedRobotTeamMember;
		}
		set
		{
			this.m_IsNeedRobotTeamMember = value;
		}
	}

	/// <summary>
	/// Three is the team size this class uses throughout, in GetTeamMemberSameSceneCount and in the
	/// robot checks.
	/// </summary>
	public bool IsTeamFull()
	{
		return this.m_TeamContainer.MemberCount >= 3;
	}

	public bool CheckTeamAlreadyHaveRobot(int id)
	{
		return this.m_TeamContainer.CheckTeamIsContainRobot(id);
	}

	/// <summary>
	/// The container is updated before the main player is notified, so OnJoinOrQuitTeam and
	/// UpdatePlayerTeamInfo see the new team. If no main player exists yet, only the container
	/// changes.
	/// </summary>
	public void OnJoinTeam(int nTeamId, long nLeaderGuid, List<TeamMemberInfo> lstMember)
	{
		this.m_TeamContainer.OnJoinTeam(nTeamId, nLeaderGuid, lstMember);
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			mainPlayer.OnJoinOrQuitTeam();
			mainPlayer.UpdatePlayerTeamInfo(true);
		}
	}

	public int TeamId
	{
		get
		{
			return this.m_TeamContainer.m_nTeamId;
		}
	}

	public long GuidTeamLeader
	{
		get
		{
			return this.m_TeamContainer.GuidTeamLeader;
		}
	}

	public List<TeamMemberInfo> LstApplicant
	{
		get
		{
			return this.m_lstApplicant;
		}
	}

	public List<TeamMemberInfo> LstNewApplicant
	{
		get
		{
			return this.m_lstNewApplicant;
		}
	}

	public int AutoMatchTargetId
	{
		get
		{
			return this.m_nAutoMatchTargetId;
		}
		set
		{
			this.m_nAutoMatchTargetId = value;
		}
	}

	public int MinLimit
	{
		get
		{
			return this.m_nMinLimit;
		}
		set
		{
			this.m_nMinLimit = value;
		}
	}

	public int MaxLimit
	{
		get
		{
			return this.m_nMaxLimit;
		}
		set
		{
			this.m_nMaxLimit = value;
		}
	}

	public bool AutoMatch
	{
		get
		{
			return this.m_bAutoMatch;
		}
		set
		{
			this.m_bAutoMatch = value;
		}
	}

	public int UserAutoMatchTargetId
	{
		get
		{
			return this.m_nUserAutoMatchTargetId;
		}
		set
		{
			this.m_nUserAutoMatchTargetId = value;
		}
	}

	public int TeamShipId
	{
		get
		{
			return this.m_nTeamShipId;
		}
		set
		{
			this.m_nTeamShipId = value;
		}
	}

	public bool InTeamShip
	{
		get
		{
			return this.m_bInTeamShip;
		}
		set
		{
			this.m_bInTeamShip = value;
		}
	}

	public int AddExpRate
	{
		get
		{
			return this.m_nAddExpRate;
		}
		set
		{
			this.m_nAddExpRate = value;
		}
	}

	public bool AutoRefuseGotoCopyScene
	{
		get
		{
			return this.m_bAutoRefuseGotoCopyScene;
		}
		set
		{
			this.m_bAutoRefuseGotoCopyScene = value;
		}
	}

	/// <summary>
	/// The player is removed from both applicant lists first, so an accepted applicant stops
	/// showing as pending; the return value comes from the container unchanged.
	/// </summary>
	public int OnNewMemberAdd(TeamMemberInfo vInfo)
	{
		this.RemoveApplicantList(vInfo.UserGuid);
		return this.m_TeamContainer.OnNewMemberAdd(vInfo);
	}

	/// <summary>
	/// If the leaver is the main player, the whole team is cleared through OnTeamDismiss, which
	/// also consumes any pending copy-scene request. Otherwise the other member is removed. A
	/// request stored by RequestQuitTeam or RequestQuitTeamGoToPersonBoss is then sent and reset to
	/// -1, so it fires at most once.
	/// </summary>
	public void OnUserLeaveTeam(long lUserGuid, List<long> lstMember)
	{
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null && lUserGuid == mainPlayer.GUID)
		{
			this.OnTeamDismiss();
			return;
		}
		this.m_TeamContainer.OnUserLeaveTeam(lUserGuid, lstMember);
		// Only positive ids count; -1 and 0 mean nothing is pending.
		if (this.m_nRequestCopySceneIdOnLeaveTeam > 0)
		{
			// The value 0x19D is the marker written by RequestQuitTeamGoToPersonBoss, and it sends
			// the world boss request with m_nWorldBossId instead of a copy-scene request.
			if (this.m_nRequestCopySceneIdOnLeaveTeam == 0x19D)
			{
				GameManager.gameManager.PlayerDataPool.WorldBossData.RequestGotoWorldBoss(this.m_nWorldBossId, null);
			}
			else
			{
				this.RequestEnterCopyScene(this.m_nRequestCopySceneIdOnLeaveTeam);
			}
			this.m_nRequestCopySceneIdOnLeaveTeam = -1;
			this.m_nWorldBossId = -1;
		}
	}

	/// <summary>
	/// CleanUp runs first, so the player and UI handlers triggered below see an empty team. The
	/// pending copy-scene request survives CleanUp and is sent after those handlers run.
	/// </summary>
	public void OnTeamDismiss()
	{
		this.CleanUp();
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		CEventManager.Instance.FireEvent(EEventType.Event_HideAllMiniMapTeamerPoints, (Action)null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateChatTeam, (Action)null);
		mainPlayer.OnJoinOrQuitTeam();
		mainPlayer.LeaveTeamFollow(true);
		if (this.m_nRequestCopySceneIdOnLeaveTeam > 0)
		{
			if (this.m_nRequestCopySceneIdOnLeaveTeam == 0x19D)
			{
				GameManager.gameManager.PlayerDataPool.WorldBossData.RequestGotoWorldBoss(this.m_nWorldBossId, null);
			}
			else
			{
				this.RequestEnterCopyScene(this.m_nRequestCopySceneIdOnLeaveTeam);
			}
			this.m_nRequestCopySceneIdOnLeaveTeam = -1;
			this.m_nWorldBossId = -1;
		}
	}

	/// <summary>
	/// Iterates backwards so that RemoveAt does not shift entries not yet visited. Applicants
	/// already known in either list are replaced in place and dropped from the argument. The
	/// caller's list is modified, and whatever is left goes to the new-applicant buffer. Duplicates
	/// inside the argument itself are all added.
	/// </summary>
	public void AddApplicant(List<TeamMemberInfo> lstApplicant)
	{
		for (int i = lstApplicant.Count - 1; i >= 0; i--)
		{
			if (this.RenewApplicant(lstApplicant[i]))
			{
				lstApplicant.RemoveAt(i);
			}
		}
		this.m_lstNewApplicant.AddRange(lstApplicant);
	}

	/// <summary>
	/// Both applicant lists are emptied on a leader change, and the main player leaves follow mode.
	/// </summary>
	public void ChangeLeader(long lNewLeaderGuid, List<long> lstMembers)
	{
		this.m_TeamContainer.OnLeaderChange(lNewLeaderGuid, lstMembers);
		this.CleanUpApplicant();
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			mainPlayer.LeaveTeamFollow(true);
		}
	}

	public void MemberPosChange(long lUserGuid, int nPos)
	{
		this.m_TeamContainer.MenberPosChange(lUserGuid, nPos);
	}

	/// <summary>
	/// An entry is dropped when the current server time exceeds its RequestTime by more than
	/// 300000. For example, a RequestTime of 1000 is removed at 301001 (difference 300001) but kept
	/// at 301000. Iterating backwards keeps indices valid while removing.
	/// </summary>
	public void CheckApplicantTimeOut()
	{
		for (int i = this.m_lstApplicant.Count - 1; i >= 0; i--)
		{
			if (ServerTimeHelper.CurServerTime - this.m_lstApplicant[i].RequestTime > 300000L)
			{
				this.m_lstApplicant.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Out-of-range indices report false rather than throwing. The threshold is the same as in
	/// CheckApplicantTimeOut.
	/// </summary>
	public bool IsApplicantTimeOut(int nIndex)
	{
		if (nIndex < 0 || nIndex >= this.m_lstApplicant.Count)
		{
			return false;
		}
		if (ServerTimeHelper.CurServerTime - this.m_lstApplicant[nIndex].RequestTime > 300000L)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Searches the buffer before the displayed list and replaces only the first match. It returns
	/// true when an existing entry was refreshed, so the caller does not add the applicant twice.
	/// </summary>
	private bool RenewApplicant(TeamMemberInfo vApplicant)
	{
		for (int i = 0; i < this.m_lstNewApplicant.Count; i++)
		{
			if (this.m_lstNewApplicant[i].UserGuid == vApplicant.UserGuid)
			{
				this.m_lstNewApplicant[i] = vApplicant;
				return true;
			}
		}
		for (int j = 0; j < this.m_lstApplicant.Count; j++)
		{
			if (this.m_lstApplicant[j].UserGuid == vApplicant.UserGuid)
			{
				this.m_lstApplicant[j] = vApplicant;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Merging comes before the timeout check so buffered entries are expired too, and sorting
	/// comes last so the order covers every remaining entry.
	/// </summary>
	public void UpdateApplicantList()
	{
		this.m_lstApplicant.AddRange(this.m_lstNewApplicant);
		this.m_lstNewApplicant.Clear();
		this.CheckApplicantTimeOut();
		this.SortApplicantList();
	}

	/// <summary>
	/// Exchange sort into descending order of CombatPower plus FriendPoint. For scores 5, 9, 7: i=0
	/// swaps in 9 to give 9,5,7, then i=1 swaps 7 and 5 to give 9,7,5. Equal scores are never
	/// swapped.
	/// </summary>
	public void SortApplicantList()
	{
		for (int i = 0; i < this.m_lstApplicant.Count; i++)
		{
			for (int j = i + 1; j < this.m_lstApplicant.Count; j++)
			{
				if (this.BiggerThan(this.m_lstApplicant[j], this.m_lstApplicant[i]))
				{
					TeamMemberInfo value = this.m_lstApplicant[j];
					this.m_lstApplicant[j] = this.m_lstApplicant[i];
					this.m_lstApplicant[i] = value;
				}
			}
		}
	}

	public void RemoveApplicantList(int nIndex)
	{
		if (nIndex < 0 || nIndex >= this.m_lstApplicant.Count)
		{
			return;
		}
		this.m_lstApplicant.RemoveAt(nIndex);
	}

	/// <summary>
	/// Removes at most the first matching entry from each list, displayed list first and then the
	/// buffer.
	/// </summary>
	public void RemoveApplicantList(long lUserGuid)
	{
		for (int i = 0; i < this.m_lstApplicant.Count; i++)
		{
			if (this.m_lstApplicant[i].UserGuid == lUserGuid)
			{
				this.m_lstApplicant.RemoveAt(i);
				break;
			}
		}
		for (int j = 0; j < this.m_lstNewApplicant.Count; j++)
		{
			if (this.m_lstNewApplicant[j].UserGuid == lUserGuid)
			{
				this.m_lstNewApplicant.RemoveAt(j);
				break;
			}
		}
	}

	public long GetApplicantUserGuid(int nIndex)
	{
		if (nIndex < 0 || nIndex >= this.m_lstApplicant.Count)
		{
			return -1L;
		}
		return this.m_lstApplicant[nIndex].UserGuid;
	}

	/// <summary>
	/// Returns -1 when the message did not carry a model id.
	/// </summary>
	public int GetApplicantModelId(TeamMemberInfo vInfo)
	{
		int result = -1;
		if (vInfo.ModelIdSpecified)
		{
			result = vInfo.ModelId;
		}
		return result;
	}

	public void CleanUpTeamShip()
	{
		this.m_nTeamShipId = -1;
		this.m_bInTeamShip = false;
		this.m_TeamContainer.CleanUpTeamShip();
	}

	/// <summary>
	/// Resets the container, both applicant lists, the match target and limits, and the team-ship
	/// state. The pending copy-scene request, world boss id, platform id, m_Type flags,
	/// m_nAddExpRate, AutoRefuseGotoCopyScene and the robot preference are left untouched.
	/// </summary>
	public void CleanUp()
	{
		this.m_TeamContainer.CleanUp();
		this.CleanUpApplicant();
		this.m_nAutoMatchTargetId = -1;
		this.m_nMinLimit = 0;
		this.m_nMaxLimit = 0;
		this.m_bAutoMatch = false;
		this.m_nUserAutoMatchTargetId = -1;
		this.m_nTeamShipId = -1;
		this.m_bInTeamShip = false;
	}

	public void CleanUpApplicant()
	{
		this.m_lstApplicant.Clear();
		this.m_lstNewApplicant.Clear();
	}

	/// <summary>
	/// For each guid, removes the first match from the displayed list. Only when nothing was
	/// removed there does it look in the buffer, so a guid present in both lists loses only its
	/// displayed entry.
	/// </summary>
	public void CleanUpNotMatchApplicant(List<long> guidList)
	{
		for (int i = 0; i < guidList.Count; i++)
		{
			bool isRemoved = false;
			for (int j = 0; j < this.m_lstApplicant.Count; j++)
			{
				if (this.m_lstApplicant[j].UserGuid == guidList[i])
				{
					this.m_lstApplicant.RemoveAt(j);
					isRemoved = true;
					break;
				}
			}
			if (!isRemoved)
			{
				for (int k = 0; k < this.m_lstNewApplicant.Count; k++)
				{
					if (this.m_lstNewApplicant[k].UserGuid == guidList[i])
					{
						this.m_lstNewApplicant.RemoveAt(k);
						break;
					}
				}
			}
		}
	}

	public void CleanUpTeamMemberAcceptGoToCopyScene()
	{
		this.m_TeamContainer.CleanAcceptGoToCopyScene();
	}

	/// <summary>
	/// Unknown guids are ignored.
	/// </summary>
	public void SetMemberAcceptGoToCopyScene(long lUserGuid, bool bAccept)
	{
		TeamMemberUnit memberByGuid = this.GetMemberByGuid(lUserGuid);
		if (memberByGuid != null)
		{
			memberByGuid.AcceptGoToCopyScene = bAccept;
		}
	}

	/// <summary>
	/// A slot with CharGuid -1 is treated as empty even when the container returns an object for
	/// it.
	/// </summary>
	public bool HaveMember(int nIndex)
	{
		TeamMemberUnit memberByIndex = this.GetMemberByIndex(nIndex);
		return memberByIndex != null && memberByIndex.CharGuid != -1L;
	}

	public TeamMemberUnit GetMemberByIndex(int nIndex)
	{
		return this.m_TeamContainer.GetMemberByIndex(nIndex);
	}

	public TeamMemberUnit GetMemberByGuid(long nGuid)
	{
		return this.m_TeamContainer.GetMemberByGuid(nGuid);
	}

	public int GetMemberPosition(long nGuid)
	{
		return this.m_TeamContainer.GetMemberPosition(nGuid);
	}

	public long GetMemberGuidByName(string strName)
	{
		return this.m_TeamContainer.GetMemberGuidByName(strName);
	}

	/// <summary>
	/// Strict comparison on the sum, so equal totals count as not bigger.
	/// </summary>
	public bool BiggerThan(TeamMemberInfo lInfo, TeamMemberInfo rInfo)
	{
		return lInfo.CombatPower + lInfo.FriendPoint > rInfo.CombatPower + rInfo.FriendPoint;
	}

	/// <summary>
	/// Returns -1 for a null unit or an empty slot (CharGuid -1), otherwise the unit's ModelId.
	/// </summary>
	public static int GetModelId(TeamMemberUnit vUnit)
	{
		int result = -1;
		if (vUnit == null)
		{
			return result;
		}
		if (vUnit.CharGuid == -1L)
		{
			return result;
		}
		result = vUnit.ModelId;
		return result;
	}

	/// <summary>
	/// A negative target leaves TargetId unset in the message.
	/// </summary>
	public void RequestBuildTeam(int nTargetId = -1)
	{
		CG_BuildTeam_Ask cg_BuildTeam_Ask = new CG_BuildTeam_Ask();
		if (nTargetId >= 0)
		{
			cg_BuildTeam_Ask.TargetId = nTargetId;
		}
		NetworkSystem.Instance.SendMessage(cg_BuildTeam_Ask);
	}

	public void RequestJoinTeam(long lUserGuid)
	{
		CG_RequestJoinTeam_Ask cg_RequestJoinTeam_Ask = new CG_RequestJoinTeam_Ask();
		cg_RequestJoinTeam_Ask.UserGuid = lUserGuid;
		NetworkSystem.Instance.SendMessage(cg_RequestJoinTeam_Ask);
	}

	/// <summary>
	/// Meant as a callback with a boxed long; unboxing with (long) throws InvalidCastException if
	/// any other boxed type, such as an int, is passed.
	/// </summary>
	public void RequestJoinTeamByGuid(object lGuid)
	{
		long userGuid = (long)lGuid;
		CG_RequestJoinTeam_Ask cg_RequestJoinTeam_Ask = new CG_RequestJoinTeam_Ask();
		cg_RequestJoinTeam_Ask.UserGuid = userGuid;
		NetworkSystem.Instance.SendMessage(cg_RequestJoinTeam_Ask);
	}

	public void RequestJoinTeam(int nTeamId)
	{
		CG_RequestJoinTeam_Ask cg_RequestJoinTeam_Ask = new CG_RequestJoinTeam_Ask();
		cg_RequestJoinTeam_Ask.TeamId = nTeamId;
		NetworkSystem.Instance.SendMessage(cg_RequestJoinTeam_Ask);
	}

	/// <summary>
	/// The argument must be a boxed int for the unboxing cast to succeed.
	/// </summary>
	public void RequestJoinTeamByTeamId(object nId)
	{
		int teamId = (int)nId;
		CG_RequestJoinTeam_Ask cg_RequestJoinTeam_Ask = new CG_RequestJoinTeam_Ask();
		cg_RequestJoinTeam_Ask.TeamId = teamId;
		NetworkSystem.Instance.SendMessage(cg_RequestJoinTeam_Ask);
	}

	public void ReturnRequestJoin(long lUserGuid, bool bIsRefuse = false)
	{
		CG_RequestJoinTeam_Ret cg_RequestJoinTeam_Ret = new CG_RequestJoinTeam_Ret();
		cg_RequestJoinTeam_Ret.UserGuid = lUserGuid;
		if (bIsRefuse)
		{
			cg_RequestJoinTeam_Ret.IsRefuse = true;
		}
		NetworkSystem.Instance.SendMessage(cg_RequestJoinTeam_Ret);
	}

	public void RequestQuitTeam(long lUserGuid)
	{
		CG_QuitTeam_Ask cg_QuitTeam_Ask = new CG_QuitTeam_Ask();
		cg_QuitTeam_Ask.UserGuid = lUserGuid;
		NetworkSystem.Instance.SendMessage(cg_QuitTeam_Ask);
	}

	/// <summary>
	/// The boxed int is stored as the copy scene to request once the leave is reported through
	/// OnUserLeaveTeam or OnTeamDismiss. It is stored even when no main player exists and no quit
	/// message is sent.
	/// </summary>
	public void RequestQuitTeam(object param)
	{
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			CG_QuitTeam_Ask cg_QuitTeam_Ask = new CG_QuitTeam_Ask();
			cg_QuitTeam_Ask.UserGuid = mainPlayer.GUID;
			NetworkSystem.Instance.SendMessage(cg_QuitTeam_Ask);
		}
		this.m_nRequestCopySceneIdOnLeaveTeam = (int)param;
	}

	/// <summary>
	/// Stores the 0x19D marker together with the boss id, so the leave handlers call
	/// RequestGotoWorldBoss instead of RequestEnterCopyScene.
	/// </summary>
	public void RequestQuitTeamGoToPersonBoss(object param)
	{
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			CG_QuitTeam_Ask cg_QuitTeam_Ask = new CG_QuitTeam_Ask();
			cg_QuitTeam_Ask.UserGuid = mainPlayer.GUID;
			NetworkSystem.Instance.SendMessage(cg_QuitTeam_Ask);
		}
		this.m_nRequestCopySceneIdOnLeaveTeam = 0x19D;
		this.m_nWorldBossId = (int)param;
	}

	public void RequestDismissTeam()
	{
		CG_DismissTeam_Ask message = new CG_DismissTeam_Ask();
		NetworkSystem.Instance.SendMessage(message);
	}

	public void RequestInvitePlayer(long lUserGuid, string strName, int nTargetId = -1)
	{
		CG_InviteJoinTeam_Ask cg_InviteJoinTeam_Ask = new CG_InviteJoinTeam_Ask();
		cg_InviteJoinTeam_Ask.InviteeGuid = lUserGuid;
		cg_InviteJoinTeam_Ask.InviteeName = strName;
		cg_InviteJoinTeam_Ask.InviteeTargetid = nTargetId;
		NetworkSystem.Instance.SendMessage(cg_InviteJoinTeam_Ask);
	}

	/// <summary>
	/// Flag index 1 matches TeamMessageType.Invite, the index that ShowInviteBoard raises and
	/// CheckTeamMessageType reads.
	/// </summary>
	public void ReturnInvite(int nTeamId, bool bAgree, long lSendedGuid)
	{
		CG_InviteJoinTeam_Ret cg_InviteJoinTeam_Ret = new CG_InviteJoinTeam_Ret();
		cg_InviteJoinTeam_Ret.TeamId = nTeamId;
		cg_InviteJoinTeam_Ret.SenderGuid = lSendedGuid;
		cg_InviteJoinTeam_Ret.InviteResult = bAgree;
		NetworkSystem.Instance.SendMessage(cg_InviteJoinTeam_Ret);
		BitOperator.SetBitFlag(this.m_Type, 1, false);
	}

	/// <summary>
	/// A message with SenderGuid is a member's proposal to invite UserGuid (see ShowInviteBoard),
	/// so accepting sends an invite for that user. Without SenderGuid it is a direct invitation,
	/// answered with agreement and a sender of -1.
	/// </summary>
	public void ReturnAcceptInvite(object param)
	{
		GC_TeamInvite gc_TeamInvite = param as GC_TeamInvite;
		if (gc_TeamInvite == null)
		{
			return;
		}
		if (gc_TeamInvite.SenderGuidSpecified)
		{
			this.RequestInvitePlayer(gc_TeamInvite.UserGuid, gc_TeamInvite.UserName, -1);
			BitOperator.SetBitFlag(this.m_Type, 1, false);
		}
		else
		{
			this.ReturnInvite(gc_TeamInvite.TeamId, true, -1L);
		}
	}

	/// <summary>
	/// The guid reported back is the proposing member when SenderGuid is present, otherwise the
	/// inviting user.
	/// </summary>
	public void ReturnRefuseInvite(object param)
	{
		GC_TeamInvite gc_TeamInvite = param as GC_TeamInvite;
		if (gc_TeamInvite == null)
		{
			return;
		}
		long lSendedGuid = -1L;
		if (gc_TeamInvite.SenderGuidSpecified)
		{
			lSendedGuid = gc_TeamInvite.SenderGuid;
		}
		else
		{
			lSendedGuid = gc_TeamInvite.UserGuid;
		}
		this.ReturnInvite(gc_TeamInvite.TeamId, false, lSendedGuid);
	}

	/// <summary>
	/// Requires the main player to be a team member. An empty slot gives false, and robots count as
	/// present anywhere. Real members must be online and share both the scene class and the scene
	/// instance.
	/// </summary>
	public bool IsTeamMemberInSameScene(int nIndex)
	{
		TeamMemberUnit memberByGuid = this.GetMemberByGuid(Singleton<ObjManager>.Instance.MainPlayer.GUID);
		if (memberByGuid != null)
		{
			TeamMemberUnit memberByIndex = this.GetMemberByIndex(nIndex);
			if (memberByIndex != null)
			{
				if (memberByIndex.CharGuid < 0L)
				{
					return false;
				}
				if (memberByIndex.IsRobot)
				{
					return true;
				}
				if (memberByIndex.SceneClassId == memberByGuid.SceneClassId && memberByIndex.SceneInstId == memberByGuid.SceneInstId && memberByIndex.Online)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Unlike the index and unit overloads, there is no robot shortcut here, so a robot is judged
	/// by its scene fields and online state.
	/// </summary>
	public bool IsTeamMemberInSameScene(long lGuid)
	{
		TeamMemberUnit memberByGuid = this.GetMemberByGuid(Singleton<ObjManager>.Instance.MainPlayer.GUID);
		if (memberByGuid != null)
		{
			TeamMemberUnit memberByGuid2 = this.GetMemberByGuid(lGuid);
			if (memberByGuid2 != null)
			{
				if (memberByGuid2.CharGuid < 0L)
				{
					return false;
				}
				if (memberByGuid2.SceneClassId == memberByGuid.SceneClassId && memberByGuid2.SceneInstId == memberByGuid.SceneInstId && memberByGuid2.Online)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsTeamMemberInSameScene(TeamMemberUnit vMember)
	{
		TeamMemberUnit memberByGuid = this.GetMemberByGuid(Singleton<ObjManager>.Instance.MainPlayer.GUID);
		if (memberByGuid != null && vMember != null)
		{
			if (vMember.CharGuid < 0L)
			{
				return false;
			}
			if (vMember.IsRobot)
			{
				return true;
			}
			if (vMember.SceneClassId == memberByGuid.SceneClassId && vMember.SceneInstId == memberByGuid.SceneInstId && vMember.Online)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Counts slots 0 to 2, excluding empty slots, robots and the main player. A full team of three
	/// humans all in the leader's scene yields 2.
	/// </summary>
	public int GetTeamMemberSameSceneCount()
	{
		int sameSceneCount = 0;
		for (int i = 0; i < 3; i++)
		{
			TeamMemberUnit memberByIndex = this.GetMemberByIndex(i);
			if (memberByIndex != null && memberByIndex.CharGuid >= 0L && !memberByIndex.IsRobot && memberByIndex.CharGuid != Singleton<ObjManager>.Instance.MainPlayer.GUID && this.IsTeamMemberInSameScene(i))
			{
				sameSceneCount++;
			}
		}
		return sameSceneCount;
	}

	/// <summary>
	/// With SenderGuid, the text names the proposing member (empty if not found) and the proposed
	/// user. Without it, UserName must hold a numeric copy-scene limit id; Convert.ToInt32 throws
	/// on non-numeric text, and an unknown id leaves the text null.
	/// </summary>
	public void ShowInviteBoard(GC_TeamInvite vMsg)
	{
		string inviteText = null;
		if (vMsg.SenderGuidSpecified)
		{
			string senderName = "";
			TeamMemberUnit memberByGuid = this.GetMemberByGuid(vMsg.SenderGuid);
			if (memberByGuid != null)
			{
				senderName = memberByGuid.Name;
			}
			inviteText = StrDictionary.GetClientDictionaryString(1010, new object[]
			{
				senderName,
				vMsg.UserName
			});
		}
		else
		{
			FB_CopySceneLimit dataById = FB_CopySceneLimitProvider.Instance.GetDataById(Convert.ToInt32(vMsg.UserName));
			if (dataById != null)
			{
				inviteText = StrDictionary.GetClientDictionaryString(41011, new object[]
				{
					dataById.Name
				});
			}
		}
		// vMsg is passed as both the OK and Cancel parameter, so ReturnAcceptInvite and
		// ReturnRefuseInvite receive it back as their object argument.
		MessageBoxLogic.OpenOKCancelBox(inviteText, null, new MessageBoxLogic.OnOKClickParam(this.ReturnAcceptInvite), new MessageBoxLogic.OnCancelClickParam(this.ReturnRefuseInvite), vMsg, vMsg, NGUIText.Alignment.Center, 30, -1, StrDictionary.GetClientDictionaryString(1672012, new object[0]), StrDictionary.GetClientDictionaryString(1672013, new object[0]), null, null, null, -1);
		BitOperator.SetBitFlag(this.m_Type, 1, true);
	}

	public void RequestAppointLeader(long lNewLeaderGuid)
	{
		CG_AppointLeader_Ask cg_AppointLeader_Ask = new CG_AppointLeader_Ask();
		cg_AppointLeader_Ask.NewLeaderGuid = lNewLeaderGuid;
		NetworkSystem.Instance.SendMessage(cg_AppointLeader_Ask);
	}

	public void RequestChangeMemberPos(long lUserGuid, int nPos)
	{
		CG_ChangeMemberPosition_Ask cg_ChangeMemberPosition_Ask = new CG_ChangeMemberPosition_Ask();
		cg_ChangeMemberPosition_Ask.UserGuid = lUserGuid;
		cg_ChangeMemberPosition_Ask.Position = nPos;
		NetworkSystem.Instance.SendMessage(cg_ChangeMemberPosition_Ask);
	}

	/// <summary>
	/// The chat line is posted locally before the request is sent and does not depend on the server
	/// reply.
	/// </summary>
	public void RequestBecomeLeader()
	{
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			ChatTool.AddTeamInfoChat(1079, new object[]
			{
				mainPlayer.BaseAttr.RoleName,
				mainPlayer.GUID
			});
		}
		CG_RequestBecomeLeader_Ask message = new CG_RequestBecomeLeader_Ask();
		NetworkSystem.Instance.SendMessage(message);
	}

	/// <summary>
	/// A field is set only when it differs from the cached value, so the message carries changes
	/// only. If nothing differs, an ask with no fields is still sent. The cached values are not
	/// updated here.
	/// </summary>
	public void RequestChangeTeamTarget(int nTargetId, int nMinLimit, int nMaxLimit, bool bAutoMatch)
	{
		CG_ChangeTeamTarget_Ask cg_ChangeTeamTarget_Ask = new CG_ChangeTeamTarget_Ask();
		if (nTargetId != this.m_nAutoMatchTargetId)
		{
			cg_ChangeTeamTarget_Ask.TargetId = nTargetId;
		}
		if (nMinLimit != this.m_nMinLimit)
		{
			cg_ChangeTeamTarget_Ask.MinLimit = nMinLimit;
		}
		if (nMaxLimit != this.m_nMaxLimit)
		{
			cg_ChangeTeamTarget_Ask.MaxLimit = nMaxLimit;
		}
		if (bAutoMatch != this.m_bAutoMatch)
		{
			cg_ChangeTeamTarget_Ask.AutoMatch = bAutoMatch;
		}
		NetworkSystem.Instance.SendMessage(cg_ChangeTeamTarget_Ask);
	}

	public void RequestUserAutoMatch(int nTargetId)
	{
		CG_UserAutoMatch cg_UserAutoMatch = new CG_UserAutoMatch();
		cg_UserAutoMatch.TargetId = nTargetId;
		NetworkSystem.Instance.SendMessage(cg_UserAutoMatch);
	}

	/// <summary>
	/// When the requester is already the leader, only a tip is shown and no reply or flag change
	/// happens.
	/// </summary>
	public void ReturnBecomeLeader(long lUserGuid, bool bResult)
	{
		if (lUserGuid == this.GuidTeamLeader)
		{
			MessageTipManager.ShowTips(1084, new object[0]);
			return;
		}
		CG_RequestBecomeLeader_Ret cg_RequestBecomeLeader_Ret = new CG_RequestBecomeLeader_Ret();
		cg_RequestBecomeLeader_Ret.UserGuid = lUserGuid;
		cg_RequestBecomeLeader_Ret.Result = bResult;
		NetworkSystem.Instance.SendMessage(cg_RequestBecomeLeader_Ret);
		BitOperator.SetBitFlag(this.m_Type, 2, false);
	}

	public void RequestSameSceneUserList()
	{
		CG_RequestSameSceneUserInfo message = new CG_RequestSameSceneUserInfo();
		NetworkSystem.Instance.SendMessage(message);
	}

	/// <summary>
	/// Answering also clears AutoRefuseGotoCopyScene, so it applies until the next reply at most.
	/// </summary>
	public void ReturnGoToCopyScene(bool bAgree)
	{
		CG_ReturnGoToCopyScene cg_ReturnGoToCopyScene = new CG_ReturnGoToCopyScene();
		cg_ReturnGoToCopyScene.Result = bAgree;
		NetworkSystem.Instance.SendMessage(cg_ReturnGoToCopyScene);
		this.AutoRefuseGotoCopyScene = false;
	}

	public void ReturnAcceptBecomeLeader(object param)
	{
		GC_UserBecomeLeader gc_UserBecomeLeader = param as GC_UserBecomeLeader;
		if (gc_UserBecomeLeader == null)
		{
			return;
		}
		this.ReturnBecomeLeader(gc_UserBecomeLeader.UserGuid, true);
	}

	public void ReturnRefuseBecomeLeader(object param)
	{
		GC_UserBecomeLeader gc_UserBecomeLeader = param as GC_UserBecomeLeader;
		if (gc_UserBecomeLeader == null)
		{
			return;
		}
		this.ReturnBecomeLeader(gc_UserBecomeLeader.UserGuid, false);
	}

	/// <summary>
	/// An unknown requester gives an empty name in the prompt. Flag index 2 matches
	/// TeamMessageType.BecomeLeader.
	/// </summary>
	public void ShowBecomeLeaderBoard(GC_UserBecomeLeader vMsg)
	{
		string stringData = string.Empty;
		TeamMemberUnit memberByGuid = this.GetMemberByGuid(vMsg.UserGuid);
		if (memberByGuid != null)
		{
			stringData = memberByGuid.Name;
		}
		MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1024, new object[]
		{
			stringData
		}), null, new MessageBoxLogic.OnOKClickParam(this.ReturnAcceptBecomeLeader), new MessageBoxLogic.OnCancelClickParam(this.ReturnRefuseBecomeLeader), vMsg, vMsg, NGUIText.Alignment.Center, 30, -1, StrDictionary.GetClientDictionaryString(1672012, new object[0]), StrDictionary.GetClientDictionaryString(1672013, new object[0]), null, null, null, -1);
		BitOperator.SetBitFlag(this.m_Type, 2, true);
	}

	public void RequestTeamInfoList(int nTargetId)
	{
		CG_RequestTeamPlatformData_Ask cg_RequestTeamPlatformData_Ask = new CG_RequestTeamPlatformData_Ask();
		cg_RequestTeamPlatformData_Ask.TargetId = nTargetId;
		NetworkSystem.Instance.SendMessage(cg_RequestTeamPlatformData_Ask);
	}

	public void RequestPlatformCountInfo(int nTargetId)
	{
		CG_RequestTeamCountInfo_Ask cg_RequestTeamCountInfo_Ask = new CG_RequestTeamCountInfo_Ask();
		cg_RequestTeamCountInfo_Ask.TargetId = nTargetId;
		NetworkSystem.Instance.SendMessage(cg_RequestTeamCountInfo_Ask);
	}

	public void RequestEnterCopyScene(int nCopySceneId)
	{
		CG_RequestGoToCopyScene cg_RequestGoToCopyScene = new CG_RequestGoToCopyScene();
		cg_RequestGoToCopyScene.CopySceneId = nCopySceneId;
		NetworkSystem.Instance.SendMessage(cg_RequestGoToCopyScene);
	}

	public void RequestUrgeTeamLeader()
	{
		CG_UrgeTeamLeader message = new CG_UrgeTeamLeader();
		NetworkSystem.Instance.SendMessage(message);
	}

	/// <summary>
	/// Expects a boxed int copy-scene id and sends the request already accepted.
	/// </summary>
	public void RequestSingleEnterCopyScene(object obj)
	{
		CG_RequestGoToCopyScene cg_RequestGoToCopyScene = new CG_RequestGoToCopyScene();
		cg_RequestGoToCopyScene.CopySceneId = (int)obj;
		cg_RequestGoToCopyScene.Accept = true;
		NetworkSystem.Instance.SendMessage(cg_RequestGoToCopyScene);
	}

	/// <summary>
	/// A negative team-ship id shows tip 1062 and sends nothing. The parameter must be the original
	/// GC_AskBoardTeamShip, which is checked only by type.
	/// </summary>
	public void RequestJoinTeamShip(object param)
	{
		if (this.m_nTeamShipId < 0)
		{
			MessageTipManager.ShowTips(1062, new object[0]);
			return;
		}
		if (!(param is GC_AskBoardTeamShip))
		{
			return;
		}
		CG_BoardTeamShip_Ask cg_BoardTeamShip_Ask = new CG_BoardTeamShip_Ask();
		cg_BoardTeamShip_Ask.Result = true;
		NetworkSystem.Instance.SendMessage(cg_BoardTeamShip_Ask);
	}

	public void RequestRefuseJoinTeamShip(object param)
	{
		if (!(param is GC_AskBoardTeamShip))
		{
			return;
		}
		CG_BoardTeamShip_Ask cg_BoardTeamShip_Ask = new CG_BoardTeamShip_Ask();
		cg_BoardTeamShip_Ask.Result = false;
		NetworkSystem.Instance.SendMessage(cg_BoardTeamShip_Ask);
		BitOperator.SetBitFlag(this.m_Type, 3, false);
	}

	/// <summary>
	/// Auto-acceptance comes from the local preference or from the message's own flag. Either path
	/// skips the prompt and the team-ship flag (index 3).
	/// </summary>
	public void ShowJoinTeamShip(GC_AskBoardTeamShip vMsg)
	{
		if (PlayerPreferenceData.AutoAcceptTeamShip)
		{
			this.RequestJoinTeamShip(vMsg);
			return;
		}
		if (vMsg.IsAutoAcceptSpecified && vMsg.IsAutoAccept)
		{
			this.RequestJoinTeamShip(vMsg);
			return;
		}
		BitOperator.SetBitFlag(this.m_Type, 3, true);
		MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1039, new object[0]), null, new MessageBoxLogic.OnOKClickParam(this.RequestJoinTeamShip), new MessageBoxLogic.OnCancelClickParam(this.RequestRefuseJoinTeamShip), vMsg, vMsg, NGUIText.Alignment.Center, 30, -1, StrDictionary.GetClientDictionaryString(1672012, new object[0]), StrDictionary.GetClientDictionaryString(1672013, new object[0]), null, null, null, -1);
	}

	/// <summary>
	/// Does nothing unless the flag for vType is raised. Otherwise it lowers the flag and closes
	/// RoleInfoForm.
	/// </summary>
	public void CheckTeamMessageType(TeamManager.TeamMessageType vType)
	{
		if (!BitOperator.GetBitFlag(this.m_Type, (int)vType))
		{
			return;
		}
		BitOperator.SetBitFlag(this.m_Type, (int)vType, false);
		UIManager.CloseUI(UIInfo.RoleInfoForm, true, false, null, new object[0]);
	}

	public void RequestTeamFollow()
	{
		CG_TeamFollow_Ask message = new CG_TeamFollow_Ask();
		NetworkSystem.Instance.SendMessage(message);
	}

	/// <summary>
	/// Walks indices 0 through 3. Index 0 is not an enum member, and Count (4) is excluded.
	/// </summary>
	public void CheckTeamMessageTypeAll()
	{
		for (int i = 0; i < 4; i++)
		{
			this.CheckTeamMessageType((TeamManager.TeamMessageType)i);
		}
	}

	public int MemberCount
	{
		get
		{
			return this.m_TeamContainer.GetMemberCount();
		}
	}

	public int MemberCountIncludeRobot
	{
		get
		{
			return this.m_TeamContainer.GetMemberCountIncludeRobot();
		}
	}

	/// <summary>
	/// Any pending robot check is stopped first, so at most one timer is tracked in robotCoroutine.
	/// Nothing starts for an unknown target, a WaitingTime of -1, a team already at three including
	/// robots, or a main player who is not the leader. waitTime -1 means use the table's
	/// WaitingTime.
	/// </summary>
	public void CheckNeedRobatMember(int waitTime = -1)
	{
		if (this.robotCoroutine != null)
		{
			StartCoroutineManager.inst.StopCor(this.robotCoroutine);
		}
		FB_TeamPlatform dataById = FB_TeamPlatformProvider.Instance.GetDataById(this.AutoMatchTargetId);
		if (dataById == null)
		{
			return;
		}
		if (dataById.WaitingTime == -1)
		{
			return;
		}
		if (this.MemberCountIncludeRobot == 3)
		{
			return;
		}
		if (!Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
		{
			return;
		}
		this.robotCoroutine = StartCoroutineManager.inst.ProcessFun(this.CheckTeamIsFull(this.AutoMatchTargetId, waitTime));
	}

	/// <summary>
	/// Waits the table's WaitingTime in seconds, or waitTime when it is not -1. For example, a
	/// WaitingTime of 10 gives a 10-second wait, while waitTime 3 gives 3 seconds. Every condition
	/// is rechecked after the wait because the team, leadership or auto-match state may have
	/// changed.
	/// </summary>
	private IEnumerator CheckTeamIsFull(int targetId, int waitTime = -1)
	{
		FB_TeamPlatform data = FB_TeamPlatformProvider.Instance.GetDataById(targetId);
		if (waitTime == -1)
		{
			yield return new WaitForSeconds((float)data.WaitingTime);
		}
		else
		{
			yield return new WaitForSeconds((float)waitTime);
		}
		if (data.WaitingTime == -1)
		{
			yield break;
		}
		if (this.MemberCount == 3)
		{
			yield break;
		}
		if (!Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
		{
			yield break;
		}
		if (!this.AutoMatch)
		{
			yield break;
		}
		if (!this.IsNeedRobotTeamMember)
		{
			yield break;
		}
		if (this.MemberCountIncludeRobot == 3)
		{
			yield break;
		}
		if (Singleton<ObjManager>.Instance.MainPlayer == null)
		{
			yield break;
		}
		// Scenes whose class type is 2 never show the robot offer.
		if (FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene).Type == 2)
		{
			yield break;
		}
		if (UIManager.GetUIByUIInfo(UIInfo.OpenAddRobMember) != null)
		{
			yield break;
		}
		if (UIManager.GetUIByUIInfo(UIInfo.FunctionForm) != null)
		{
			yield break;
		}
		// The event carries the current AutoMatchTargetId at the time the UI callback runs, not
		// necessarily the targetId this coroutine was started with.
		UIManager.ShowUI(UIInfo.OpenAddRobMember, delegate(bool bSync, object[] vParam)
		{
			CEventManager.Instance.FireEvent<int>(EEventType.Event_SetRobotMemberData, this.AutoMatchTargetId, null);
		}, new object[0]);
		yield break;
	}

	/// <summary>
	/// Level and job checks apply only to a known target that is not a ClassID 0 entry with
	/// children. A negative MaxLevelLimit means no upper bound; for example, MinLevelLimit 30 with
	/// MaxLevelLimit -1 accepts level 50. A ChangeJobLimit of -1 disables the job check. The
	/// open-time check always runs, and an unknown id passes it.
	/// </summary>
	public static bool CanAddTargetList(int nTargetId)
	{
		PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
		FB_TeamPlatform dataById = FB_TeamPlatformProvider.Instance.GetDataById(nTargetId);
		if (dataById != null && ((dataById.ClassID == 0 && !dataById.ContainChild) || dataById.ClassID != 0))
		{
			int level = playerDataPool.MainPlayerBaseAttr.Level;
			if (level < dataById.MinLevelLimit || (dataById.MaxLevelLimit >= 0 && level > dataById.MaxLevelLimit))
			{
				return false;
			}
			int changeJobLevel = playerDataPool.MainPlayerBaseAttr.ChangeJobLevel;
			if (dataById.ChangeJobLimit != -1 && changeJobLevel < dataById.ChangeJobLimit)
			{
				return false;
			}
		}
		return TeamManager.IsCanOpen(dataById);
	}

	/// <summary>
	/// A null entry or a negative OpenType counts as always open. Otherwise the time windows are
	/// tried in order, skipping negative starts and stopping when no end time remains. It returns
	/// on the first open window. If no window is checked, the result stays true.
	/// </summary>
	public static bool IsCanOpen(FB_TeamPlatform vData)
	{
		if (vData == null)
		{
			return true;
		}
		if (vData.OpenType < 0)
		{
			return true;
		}
		bool result = true;
		// Target id 4 is governed by activity 47 instead of the time lists.
		if (vData.ID == 4)
		{
			result = ActivityUtils.IsActivityTime(47);
		}
		else
		{
			ETriggerType openType = (ETriggerType)vData.OpenType;
			for (int i = 0; i < vData.OpenTimeListLength; i++)
			{
				if (vData.GetOpenTimeList(i) < 0)
				{
					continue;
				}
				if (i >= vData.EndTimeListLength)
				{
					break;
				}
				result = TimeCheckHelp.IsInOpenTime((int)openType, vData.GetOpenTimeList(i), vData.GetEndTimeList(i));
				if (result)
				{
					break;
				}
			}
		}
		return result;
	}

	public void SetTeamPlatformId(int id)
	{
		this.m_TeamPlatformId = id;
	}

	public int GetTeamPlatformId()
	{
		return this.m_TeamPlatformId;
	}

	public void ClearTeamPlatfromId()
	{
		this.m_TeamPlatformId = -1;
	}

	private int m_nMinLimit;

	private int m_nMaxLimit;

	private bool m_bAutoMatch;

	private TeamContainer m_TeamContainer = new TeamContainer();

	private List<TeamMemberInfo> m_lstApplicant = new List<TeamMemberInfo>();

	private List<TeamMemberInfo> m_lstNewApplicant = new List<TeamMemberInfo>();

	private int m_nAutoMatchTargetId = -1;

	private int m_nUserAutoMatchTargetId = -1;

	/// <summary>
	/// -1 means no team ship. RequestJoinTeamShip refuses to board while it is negative.
	/// </summary>
	public int m_nTeamShipId = -1;

	private int m_nAddExpRate;

	/// <summary>
	/// Copy scene to request after leaving the team. Values of 0 or less mean none, and 0x19D
	/// selects the world boss path.
	/// </summary>
	private int m_nRequestCopySceneIdOnLeaveTeam = -1;

	/// <summary>
	/// Holds the prompt flags by TeamMessageType index, which ShowInviteBoard,
	/// ShowBecomeLeaderBoard and ShowJoinTeamShip raise and the reply paths lower.
	/// </summary>
	private int m_Type;

	private bool m_bAutoRefuseGotoCopyScene;

	private bool m_IsNeedRobotTeamMember;

	/// <summary>
	/// Handle of the pending CheckTeamIsFull run, kept so that CheckNeedRobatMember can stop it.
	/// </summary>
	private Coroutine robotCoroutine;

	private bool m_bInTeamShip;

	private int m_nWorldBossId = -1;

	private int m_TeamPlatformId = -1;

	/// <summary>
	/// Values start at 1 and are used directly as flag indices in m_Type. Count is one past the
	/// last prompt type.
	/// </summary>
	public enum TeamMessageType
	{
		Invite = 1,
		BecomeLeader,
		TeamShip,
		Count
	}
}
