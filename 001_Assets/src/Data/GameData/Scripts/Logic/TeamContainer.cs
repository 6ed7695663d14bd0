/*
 * Holds the client's copy of a team: a leader guid, a team id (-1 when in none) and three reusable
 * TeamMemberUnit slots. Server-driven calls fill or reorder the slots: OnJoinTeam loads a whole
 * list, OnNewMemberAdd places one member, and leave and leader changes reorder the slots to a
 * given guid order. The five team UI events fire only when the team id changes through OnJoinTeam
 * or a held team is cleared.
 */
using Shark;
using System.Collections.Generic;

internal class TeamContainer
{
    private long m_GuidTeamLeader;
    /// <summary>
    /// The three units are created once in CleanUp and never set back to null. Swaps only move
    /// these references around the array.
    /// </summary>
    private TeamMemberUnit[] m_Members = new TeamMemberUnit[3];
    public int m_nTeamId = -1;

    public int TeamId
    {
        get
        {
            return this.m_nTeamId;
        }
    }

    public long GuidTeamLeader
    {
        get
        {
            return this.m_GuidTeamLeader;
        }
    }

    /// <summary>
    /// Counts guids above 0, unlike GetMemberCount (not -1 and not robot) and
    /// GetMemberCountIncludeRobot (not -1). A slot with guid 0 is counted only by the last two.
    /// </summary>
    public int MemberCount
    {
        get
        {
            int memberCount = 0;
            for (int i = 0; i < this.m_Members.Length; i++)
            {
                if (this.m_Members[i].CharGuid > 0L)
                {
                    memberCount++;
                }
            }
            return memberCount;
        }
    }

    public TeamContainer()
    {
        // Creates the three units; every other method reads slots without a null check. The team
        // id starts at -1, so no events fire here.
        this.CleanUp();
    }

    public void OnJoinTeam(int nTeamId, long nLeaderGuid, List<TeamMemberInfo> lstMember)
    {
        // Rejoining the same team id refreshes the slots silently; only a different id fires the
        // events.
        bool isNewTeam = this.m_nTeamId != nTeamId;
        this.m_nTeamId = nTeamId;
        this.m_GuidTeamLeader = nLeaderGuid;
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            // A list longer than three is cut off. A shorter one clears the slots left over; for
            // example, two members clear slot 2.
            if (i >= lstMember.Count)
            {
                this.m_Members[i].CleanUp();
                continue;
            }
            this.m_Members[i].InitInfo(lstMember[i]);
        }
        if (isNewTeam)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamUI);
            CEventManager.Instance.FireEvent(EEventType.Event_JointTeam);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChatTeam);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamChatBtn);
        }
    }

    public int OnNewMemberAdd(TeamMemberInfo vInfo)
    {
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            // Writes the first slot that already holds this guid or is empty (-1) and returns its
            // index, or -1 when no slot qualifies.
            if ((this.m_Members[i].CharGuid == vInfo.UserGuid) || (this.m_Members[i].CharGuid == -1L))
            {
                this.m_Members[i].InitInfo(vInfo);
                return i;
            }
        }
        return -1;
    }

    public void OnUserLeaveTeam(long lUserGuid, List<long> lstMember)
    {
        TeamMemberUnit memberByGuid = this.GetMemberByGuid(lUserGuid);
        if (memberByGuid != null)
        {
            memberByGuid.CleanUp();
        }
        // Reorders the remaining slots to the server's order, clearing those past its length.
        this.SortMembers(lstMember);
    }

    public void OnLeaderChange(long lLeaderGuid, List<long> lstMember)
    {
        this.m_GuidTeamLeader = lLeaderGuid;
        this.SortMembers(lstMember);
    }

    public void MenberPosChange(long lUserGuid, int nPos)
    {
        // An out-of-range position or an unknown guid changes nothing. Otherwise two slots swap;
        // for example, a guid in slot 2 moved to 0 sends slot 0's member to 2.
        if ((nPos >= 0) && (nPos < this.m_Members.Length))
        {
            for (int i = 0; i < this.m_Members.Length; i++)
            {
                if (this.m_Members[i].CharGuid == lUserGuid)
                {
                    TeamMemberUnit unit = this.m_Members[i];
                    this.m_Members[i] = this.m_Members[nPos];
                    this.m_Members[nPos] = unit;
                    break;
                }
            }
        }
    }

    public void CleanUpTeamShip()
    {
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            this.m_Members[i].InTeamShip = false;
        }
    }

    public void CleanUp()
    {
        // Read before the id is reset, so events fire only when a team was actually held.
        bool wasInTeam = this.m_nTeamId != -1;
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            if (this.m_Members[i] == null)
            {
                this.m_Members[i] = new TeamMemberUnit();
            }
            this.m_Members[i].CleanUp();
        }
        this.m_nTeamId = -1;
        if (wasInTeam)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamUI);
            CEventManager.Instance.FireEvent(EEventType.Event_JointTeam);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChatTeam);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamChatBtn);
        }
    }

    public TeamMemberUnit GetMemberByIndex(int nIndex)
    {
        if ((nIndex < 0) || (nIndex >= this.m_Members.Length))
        {
            // Out-of-range indexes give null rather than throwing.
            return null;
        }
        return this.m_Members[nIndex];
    }

    public TeamMemberUnit GetMemberByGuid(long nGuid)
    {
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            if (this.m_Members[i].CharGuid == nGuid)
            {
                return this.m_Members[i];
            }
        }
        return null;
    }

    public int GetMemberPosition(long nGuid)
    {
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            if (this.m_Members[i].CharGuid == nGuid)
            {
                return i;
            }
        }
        return -1;
    }

    public long GetMemberGuidByName(string strName)
    {
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            if (this.m_Members[i].Name == strName)
            {
                return this.m_Members[i].CharGuid;
            }
        }
        // Returns -1 when no slot has that name.
        return -1L;
    }

    public int GetMemberCount()
    {
        int memberCount = 0;
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            if ((this.m_Members[i].CharGuid != -1L) && (!this.m_Members[i].IsRobot))
            {
                memberCount++;
            }
        }
        return memberCount;
    }

    public bool CheckTeamIsContainRobot(int id)
    {
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            if (this.m_Members[i].UserGuidId == id)
            {
                return true;
            }
        }
        return false;
    }

    public int GetMemberCountIncludeRobot()
    {
        int memberCount = 0;
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            if (this.m_Members[i].CharGuid != -1L)
            {
                memberCount++;
            }
        }
        return memberCount;
    }

    public void CleanAcceptGoToCopyScene()
    {
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            // After this, only the leader's slot is marked as having accepted.
            this.m_Members[i].AcceptGoToCopyScene = this.m_Members[i].CharGuid == this.m_GuidTeamLeader;
        }
    }

    /// <summary>
    /// For each position i, finds lstMember[i] at i or later and swaps it into i, then clears
    /// positions past the list. For example, slots [A,B,C] with list [B,A] become [B,A] with slot 2
    /// cleared. A guid that is not found leaves slot i as it was.
    /// </summary>
    private void SortMembers(List<long> lstMember)
    {
        for (int i = 0; i < this.m_Members.Length; i++)
        {
            if (i >= lstMember.Count)
            {
                this.m_Members[i].CleanUp();
                continue;
            }
            for (int j = i; j < this.m_Members.Length; j++)
            {
                if (lstMember[i] == this.m_Members[j].CharGuid)
                {
                    if (i == j)
                    {
                        break;
                    }
                    TeamMemberUnit unit = this.m_Members[j];
                    this.m_Members[j] = this.m_Members[i];
                    this.m_Members[i] = unit;
                    break;
                }
            }
        }
    }
}
