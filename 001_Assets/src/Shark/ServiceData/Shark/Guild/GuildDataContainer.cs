/*
 * Holds guild and mail data copied from SMDGuildData and SMDMailData records. GuildContainer has
 * two roles. Built from a list of guilds, it indexes them by guild id and ranks them by combat
 * value. Built from one guild, or through InitData in two stages, it keeps a current
 * GuildMemberUnit plus a dictionary of that guild's members keyed by CharGuid. The dictionary and
 * the current guild's member list hold the same member objects, so a position written through one
 * is seen through the other. GuildSortCompare orders member lists for display, while MailContainer
 * and MailUnit hold mail copied from SMDMailData.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Common;
using Common.Utils;
using ManagedNet.Buffers;

namespace Shark
{
    /// <summary>
    /// Each constructor fills only part of this class. The list constructor fills m_GuildDict only,
    /// while the single-guild constructor and InitData fill m_CurGuild and m_GuildMemberDict. Most
    /// methods that read m_CurGuild return null, false or -1, or do nothing, when it is unset. The
    /// formation, capital and shared-dividend methods use it directly, so a current guild must be
    /// loaded before they are called.
    /// </summary>
    public class GuildContainer
    {
        /// <summary>
        /// Records each CharGuid already put into m_GuildMemberDict while it is being built, so a
        /// repeated id in the member data is skipped instead of making Dictionary.Add throw. It is
        /// cleared together with the dictionary, and AddGuildMember and DelGuildMember do not
        /// update it.
        /// </summary>
        private List<long> haveAddMember = new List<long>();

        /// <summary>
        /// Maps guild id to its unit. Only the list constructor fills it; GetGuildsList and
        /// GetChiefGuidByPosition read it.
        /// </summary>
        private Dictionary<long, GuildMemberUnit> m_GuildDict = new Dictionary<long, GuildMemberUnit>();
        public Dictionary<long, GuildMemberUnit> GuildDict
        {
            get { return m_GuildDict; }
        }

        /// <summary>
        /// Maps CharGuid to the member record of the current guild. The records are the same
        /// objects held in m_CurGuild.GuildMemberDataList, because both come from the same
        /// SMDGuildData.Members list.
        /// </summary>
        private Dictionary<long, SMDGuildMember> m_GuildMemberDict = new Dictionary<long, SMDGuildMember>();
        public Dictionary<long, SMDGuildMember> GuildMemberDict
        {
            get { return m_GuildMemberDict; }
        }

        private GuildMemberUnit m_CurGuild;
        /// <summary>
        /// A buffer reused by GetGuildsList, so every call returns this same list instance, cleared
        /// and refilled.
        /// </summary>
        private List<GuildMemberUnit> m_GuildsList = new List<GuildMemberUnit>();
        /// <summary>
        /// A sorted copy of the current guild's members for display, rebuilt by
        /// SortGuildMemberByType. A list set through the setter is cleared and refilled by the next
        /// sort.
        /// </summary>
        private List<SMDGuildMember> m_GuildMemberList = new List<SMDGuildMember>();
        public List<SMDGuildMember> GuildMembers
        {
            get
            {
                return m_GuildMemberList;
            }
            set
            {
                m_GuildMemberList = value;
            }
        }

        /// <summary>
        /// Stays null until the single-guild constructor runs or InitData receives stage 1.
        /// </summary>
        public GuildMemberUnit CurGuild
        {
            get { return m_CurGuild; }
        }

        /// <summary>
        /// Builds the many-guild view. After filling the dictionary, it gives each guild a 1-based
        /// RankId by descending CombatValue.
        /// </summary>
        public GuildContainer(List<SMDGuildData> list)
        {
            if (m_GuildDict.Count > 0)
            {
                m_GuildDict.Clear();
            }

            for (int i = 0; i < list.Count; i++)
            {
                // Entries whose Guid is -1 are left out of the dictionary.
                if (list[i].Guid != -1)
                {
                    GuildMemberUnit guildMemberUnit = new GuildMemberUnit(list[i]);
                    // When two entries share a Guid, the first one is kept and later ones are
                    // dropped.
                    if (!m_GuildDict.ContainsKey(list[i].Guid))
                    {
                        m_GuildDict.Add(list[i].Guid, guildMemberUnit);
                    }
                }               
            }

            // Example: combat values 500, 900 and 700 give ranks 3, 1 and 2. OrderByDescending is
            // stable, so tied values keep the order in which the dictionary enumerates them and
            // still get distinct consecutive ranks.
            int rankId = 1;
            foreach (GuildMemberUnit g in m_GuildDict.Values.OrderByDescending(x => x.CombatValue))
            {
                m_GuildDict[g.GuildGuidId].RankId = rankId;
                rankId++;
            }
        }

        /// <summary>
        /// Builds the single-guild view. The unit keeps a reference to curGuildData.Members, and
        /// the member dictionary is filled from the same entries, skipping CharGuid -1 and repeated
        /// ids.
        /// </summary>
        public GuildContainer(SMDGuildData curGuildData)
        {
            m_CurGuild = new GuildMemberUnit(curGuildData);
            if (m_GuildMemberDict.Count > 0)
            {
                m_GuildMemberDict.Clear();
                haveAddMember.Clear();
            }

            for (int i = 0; i < curGuildData.Members.Count; i++)
            {
                if (curGuildData.Members[i].CharGuid != -1 &&
                    !haveAddMember.Contains(curGuildData.Members[i].CharGuid))
                {
                    m_GuildMemberDict.Add(curGuildData.Members[i].CharGuid, curGuildData.Members[i]);
                    haveAddMember.Add(curGuildData.Members[i].CharGuid);
                }                
            }
        }

        public GuildContainer() { }

        /// <summary>
        /// Receives the current guild in two messages. Stage 1 makes a fresh unit holding only the
        /// scalar fields. Stage 2 adds the member, proposer, group and announcement lists and
        /// rebuilds the member dictionary. Stage 2 dereferences m_CurGuild, so stage 1 must arrive
        /// first. Any other Stage value is ignored.
        /// </summary>
        public void InitData(GC_GetAllGuildMembersData_Ret vMsg)
        {
            if(vMsg.Stage==1)
            {
                // A new unit replaces the old one, so lists loaded by an earlier stage 2 are
                // dropped until the next stage 2 arrives.
                m_CurGuild = new GuildMemberUnit();
                m_CurGuild.InitStage1(vMsg.GuildData);                
            }
            else if(vMsg.Stage==2)
            {
                m_CurGuild.InitStage2(vMsg.GuildData);
                
                // The dictionary and haveAddMember are cleared before refilling, so the dictionary
                // reflects only this message's members.
                if (m_GuildMemberDict.Count > 0)
                {
                    m_GuildMemberDict.Clear();
                    haveAddMember.Clear();
                }

                // Uses the same filter as the single-guild constructor: CharGuid -1 and ids
                // already added are skipped.
                for (int i = 0; i < vMsg.GuildData.Members.Count; i++)
                {
                    if (vMsg.GuildData.Members[i].CharGuid != -1 &&
                        !haveAddMember.Contains(vMsg.GuildData.Members[i].CharGuid))
                    {
                        m_GuildMemberDict.Add(vMsg.GuildData.Members[i].CharGuid, vMsg.GuildData.Members[i]);
                        haveAddMember.Add(vMsg.GuildData.Members[i].CharGuid);
                    }                    
                }
            }
        }

        /// <summary>
        /// Copies the dictionary values into the shared buffer. A caller holding the result from an
        /// earlier call sees it cleared and refilled by the next call.
        /// </summary>
        public List<GuildMemberUnit> GetGuildsList()
        {
            m_GuildsList.Clear();
            foreach (GuildMemberUnit guild in m_GuildDict.Values)
            {
                m_GuildsList.Add(guild);
            }
            return m_GuildsList;
        }

        /// <summary>
        /// Returns false and leaves the existing entry in place when the id is already present.
        /// Only m_GuildMemberDict changes, so scans over CurGuild.GuildMemberDataList, such as
        /// GetNameByPlayerId and GetOnlineStateByGuid, do not see the new member.
        /// </summary>
        public bool AddGuildMember(Int64 guildMemberId, SMDGuildMember guildMemberData)
        {
            if (m_GuildMemberDict.ContainsKey(guildMemberId))
            {
                return false;
            }
            else
            {
                m_GuildMemberDict.Add(guildMemberId, guildMemberData);
                return true;
            }
        }

        /// <summary>
        /// Removes only from m_GuildMemberDict and returns whether the id was there. The current
        /// guild's member list and haveAddMember keep the entry.
        /// </summary>
        public bool DelGuildMember(Int64 delGuildMemId)
        {
            if (m_GuildMemberDict.ContainsKey(delGuildMemId))
            {
                m_GuildMemberDict.Remove(delGuildMemId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives upPlayerId the new position as soon as that player is found. True is returned only
        /// when downPlayerId is nonzero and also present. In that case the other player is set to
        /// position 6 and the guild's chief name becomes upPlayerId's name. If downPlayerId is 0 or
        /// absent, the up player's change stays but the result is false.
        /// </summary>
        public bool ChangeGuildMemPosition(int guildPosition, Int64 upPlayerId, Int64 downPlayerId)
        {
            if (m_GuildMemberDict.ContainsKey(upPlayerId))
            {
                m_GuildMemberDict[upPlayerId].GuildPosition = guildPosition;
                if (downPlayerId != 0 && m_GuildMemberDict.ContainsKey(downPlayerId))
                {
                    m_GuildMemberDict[downPlayerId].GuildPosition = 6;
                    m_CurGuild.GuildChiefName = m_GuildMemberDict[upPlayerId].CharName;
                    return true;
                }
            }
            return false;
        }

        public int GetGuildMemberPosition(Int64 PlayerId)
        {
            // Returns -1 when the player is not in the member dictionary.
            SMDGuildMember position;
            if (m_GuildMemberDict.TryGetValue(PlayerId, out position))
            {
                return position.GuildPosition;
            }
            return -1;
        }

        /// <summary>
        /// Writes position and group together. An unknown PlayerId is ignored without any signal.
        /// </summary>
        public void SetGuildMemberPositionAndGroup(Int64 PlayerId, int groupId, int guildPosition)
        {
            if (m_GuildMemberDict.ContainsKey(PlayerId))
            {
                m_GuildMemberDict[PlayerId].GuildPosition = guildPosition;
                m_GuildMemberDict[PlayerId].GroupId = groupId;
            }
        }

        /// <summary>
        /// Stores the caller's list by reference, so later changes to that list show up in
        /// GetGuildProposers.
        /// </summary>
        public void SetGuildProposers(List<SMDGuildProposer> list)
        {
            if (m_CurGuild != null)
            {
                m_CurGuild.GuildProposersList = list;
            }
        }

        /// <summary>
        /// Clears the proposer list in place, so whoever else holds that same list instance sees it
        /// emptied too.
        /// </summary>
        public void SetGuildProposerClear()
        {
            if (m_CurGuild != null)
            {
                m_CurGuild.GuildProposersList.Clear();
            }
        }

        public void SetAutoAccept(bool result)
        {
            if (m_CurGuild != null)
            {
                m_CurGuild.IsAutoAccept = result;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, or null when no current guild is loaded.
        /// </summary>
        public List<SMDGuildProposer> GetGuildProposers()
        {
            if (m_CurGuild != null)
            {
                return m_CurGuild.GuildProposersList;
            }
            return null;
        }

        /// <summary>
        /// This setter and the three after it store the value on the current guild only when one is
        /// loaded; otherwise the call has no effect.
        /// </summary>
        public void SetGuildAnnouncement(List<SMDGuildAnnouncement> list)
        {
            if (m_CurGuild != null)
            {
                m_CurGuild.Announcement = list;
            }
        }

        public void SetGuildDesc(string desc)
        {
            if (m_CurGuild != null)
            {
                m_CurGuild.GuildDesc = desc;
            }
        }

        public void SetGuildName(string mName)
        {
            if (m_CurGuild != null)
            {
                m_CurGuild.GuildName = mName;
            }
        }

        public void SetGuildWX(string WX)
        {
            if (m_CurGuild != null)
            {
                m_CurGuild.Weixin = WX;
            }
        }

        /// <summary>
        /// This setter and the three after it write to m_CurGuild without checking it, so a current
        /// guild must already exist.
        /// </summary>
        public void SetGuildFormationLevel(int level)
        {
            m_CurGuild.FormationLevel = level;
        }

        public void SetGuildFormationExp(int exp)
        {
            m_CurGuild.FormationExp = exp;
        }

        public void SetGuildFormationResearchTime(Int64 time)
        {
            m_CurGuild.FormationResearchTime = time;
        }

        public void SetGuildCapital(int capital)
        {
            m_CurGuild.Capital = capital;
        }

        /// <summary>
        /// Returns the stored list itself, or null when no current guild is loaded.
        /// </summary>
        public List<SMDGuildAnnouncement> GetGuildAnnouncement()
        {
            if (m_CurGuild != null)
            {
                return m_CurGuild.Announcement;
            }
            return null;
        }

        /// <summary>
        /// Collects members whose GuildPosition equals position, in member-list order, into a list
        /// taken from MyListPool. When no current guild is loaded it returns null.
        /// </summary>
        public List<SMDGuildMember> GetNamesByPosition(int position)
        {
            List<SMDGuildMember> nameList = MyListPool<SMDGuildMember>.Get();
            if (m_CurGuild != null)
            {
                for (int i = 0; i < m_CurGuild.GuildMemberDataList.Count; i++)
                {
                    if (m_CurGuild.GuildMemberDataList[i].GuildPosition == position)
                    {
                        nameList.Add(m_CurGuild.GuildMemberDataList[i]);
                    }
                }
                return nameList;
            }
            return null;
        }

        /// <summary>
        /// Linear scan of the current guild's member list. Returns the first matching CharName, or
        /// null when there is no guild or no match.
        /// </summary>
        public string GetNameByPlayerId(long memberId)
        {
            if (m_CurGuild != null)
            {
                for (int i = 0; i < m_CurGuild.GuildMemberDataList.Count; i++)
                {
                    if (m_CurGuild.GuildMemberDataList[i].CharGuid == memberId)
                    {
                        return m_CurGuild.GuildMemberDataList[i].CharName;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads DividendRate from the FB_GuildPermission row whose id is the position, and yields
        /// 0 when no row exists for that id.
        /// </summary>
        private float GetGuildPositionCoefficient(int guildPosition)
        {
            FB_GuildPermission permissionBase = FB_GuildPermissionProvider.Instance.GetDataById(guildPosition);
            float coefficient = 0;
            if (permissionBase != null)
            {
                coefficient = permissionBase.DividendRate;
            }
            return coefficient;
        }

        /// <summary>
        /// Finds the main player's CharDividend in the current guild's member list and returns 0 if
        /// the player is absent.
        /// </summary>
        public int GetGuildSharedRedNum()
        {
            int sharedRedNum = 0;
            Int64 playerId = Singleton<ObjManager>.Instance.MainPlayer.GUID;
            // The loop checks for a null member list on every step and does not break on a match,
            // so if the main player's id appears twice, the later entry's value is returned.
            for (int i = 0; m_CurGuild.GuildMemberDataList != null && i < m_CurGuild.GuildMemberDataList.Count; i++)
            {
                if (m_CurGuild.GuildMemberDataList[i].CharGuid == playerId)
                {
                    sharedRedNum = m_CurGuild.GuildMemberDataList[i].CharDividend;
                }
            }
            return sharedRedNum;
        }

        /// <summary>
        /// Writes num to every entry in the member list whose CharGuid is the main player's GUID.
        /// </summary>
        public void SetGuildSharedRedNum(int num)
        {
            Int64 playerId = Singleton<ObjManager>.Instance.MainPlayer.GUID;
            for (int i = 0; m_CurGuild.GuildMemberDataList != null && i < m_CurGuild.GuildMemberDataList.Count; i++)
            {
                if (m_CurGuild.GuildMemberDataList[i].CharGuid == playerId)
                {
                    m_CurGuild.GuildMemberDataList[i].CharDividend = num;
                }
            }
        }

        /// <summary>
        /// Looks the guild up by id in m_GuildDict and returns its chief's id, or 0 when the id is
        /// unknown or maps to null.
        /// </summary>
        public Int64 GetChiefGuidByPosition(Int64 mGuildId)
        {
            Int64 guid = 0;
            GuildMemberUnit guild;
            if (m_GuildDict.TryGetValue(mGuildId, out guild) && guild != null)
            {
                guid = guild.GuildChiefGuidId;
            }
            return guid;
        }

        /// <summary>
        /// Counts how many members of one group are online by finding each group member in the full
        /// member list.
        /// </summary>
        public int GetGuildGroupOnlineMemberCount(int groupId)
        {
            int onlineCount = 0;
            // groupId is used directly as an index into GuildGroupDataList, so apart from -1 it
            // must lie within that list's range.
            if (m_CurGuild != null && groupId != -1 && m_CurGuild.GuildGroupDataList[groupId] != null)
            {
                for (int j = 0; j < m_CurGuild.GuildGroupDataList[groupId].GroupMembers.Count; j++)
                {
                    Int64  guid = m_CurGuild.GuildGroupDataList[groupId].GroupMembers[j].CharGuid;
                    for (int i = 0; i < m_CurGuild.GuildMemberDataList.Count; i++)
                    {
                        if (m_CurGuild.GuildMemberDataList[i].CharGuid == guid && m_CurGuild.GuildMemberDataList[i].IsOnline)
                        {
                            onlineCount++;
                            // The break means each group member adds at most one to the count,
                            // even if it appears twice in the member list.
                            break;
                        }
                    }
                }
            }
            return onlineCount;
        }

        /// <summary>
        /// Rebuilds GuildMembers as a copy of the current guild's member list and sorts the copy,
        /// leaving GuildMemberDataList in its original order. List.Sort is not stable, so members
        /// that compare equal may come out in any order.
        /// </summary>
        public void SortGuildMemberByType(GuildSortCompare.GuildSortType type)
        {
            if (m_CurGuild != null)
            {
                GuildMembers.Clear();
                for (int i = 0; i < m_CurGuild.GuildMemberDataList.Count; i++)
                {
                    GuildMembers.Add(m_CurGuild.GuildMemberDataList[i]);
                }
                GuildMembers.Sort((SMDGuildMember a, SMDGuildMember b) => { return GuildSortCompare.Compare(type, a, b); });    
            }
        }

        /// <summary>
        /// Sorts the caller's list in place with the same comparison. Null or empty lists are left
        /// untouched.
        /// </summary>
        public void SortGuildMemberByType(GuildSortCompare.GuildSortType type, List<SMDGuildMember> member)
        {
            if (member != null && member.Count > 0)
            {
                member.Sort((SMDGuildMember a, SMDGuildMember b) => { return GuildSortCompare.Compare(type, a, b); });
            }
        }

        /// <summary>
        /// Returns the first matching member's IsOnline value. It returns false when there is no
        /// guild, no member list, or no member with that id.
        /// </summary>
        public bool GetOnlineStateByGuid(long memberId)
        {
            bool state = false;
            if (m_CurGuild != null && m_CurGuild.GuildMemberDataList != null)
            {
                for (int i = 0; i < m_CurGuild.GuildMemberDataList.Count; i++)
                {
                    if (m_CurGuild.GuildMemberDataList[i].CharGuid == memberId)
                    {
                        return m_CurGuild.GuildMemberDataList[i].IsOnline;
                    }
                }
            }
            return state;
        }
    }

    /// <summary>
    /// Comparison rules for SMDGuildMember lists. A result of 1 means the first member sorts after
    /// the second in an ascending List.Sort.
    /// </summary>
    public class GuildSortCompare
    {
        /// <summary>
        /// TotalContribute is fixed at 11, so the members after it take 12 through 16, and 7
        /// through 10 are not used. Invalid, and any value Sort has no case for, compares every
        /// pair as equal.
        /// </summary>
        public enum GuildSortType
        {
            Invalid = -1,
            Name,
            Realm,
            Level,
            MenPai,
            Position,
            CurWeekContribute,
            NowContribute,
            TotalContribute = 11,
            MonthDonation,
            MonthGet,
            HistoryDonation,
            JoinGuildTime,
            LeaveTime,
        }



        /// <summary>
        /// Nulls come before any member. Two nulls are equal, and only two non-null members reach
        /// the field comparison.
        /// </summary>
        public static int Compare(GuildSortType guildSortType, SMDGuildMember guildMember1, SMDGuildMember guildMember2)
        {
            if (guildMember1 == null && guildMember2 == null)
            {
                return 0;
            }
            else if (guildMember1 != null && guildMember2 == null)
            {
                return 1;
            }
            else if (guildMember1 == null && guildMember2 != null)
            {
                return -1;
            }
            else
            {
                return Sort(guildSortType, guildMember1, guildMember2);
            }
        }

        /// <summary>
        /// Compares names one char at a time by UTF-16 code. A name that is a prefix of the other
        /// sorts first. Example: "Ann" against "Anna" reaches i = 2, where the chars match and only
        /// the first name ends, so the result is -1. "Anna" against "Ann" reaches i = 3, past the
        /// second name's end, so the result is 1.
        /// </summary>
        static int SortName(SMDGuildMember guildMember1, SMDGuildMember guildMember2)
        {
            int result = 0;
            // When the first name is empty, the loop body never runs and the result stays 0,
            // whatever the second name is.
            for (int i = 0; i < guildMember1.CharName.Length; i++)
            {
                if (i >= guildMember2.CharName.Length)
                {
                    result = 1;
                    break;
                }
                if (guildMember1.CharName[i] > guildMember2.CharName[i])
                {
                    result = 1;
                    break;
                }
                else if (guildMember1.CharName[i] == guildMember2.CharName[i])
                {
                    // Both names end on the same matching char, so they are equal.
                    if (i == guildMember1.CharName.Length - 1 && i == guildMember2.CharName.Length - 1)
                    {
                        result = 0;
                        break;
                    }
                    else if (i == guildMember1.CharName.Length - 1 && i < guildMember2.CharName.Length - 1)
                    {
                        result = -1;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    result = -1;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Every case below compares one field in ascending order, except where noted. The
        /// LeaveTime case returns early when both members are online.
        /// </summary>
        static int Sort(GuildSortType guildSortType, SMDGuildMember guildMember1, SMDGuildMember guildMember2)
        {
            int result = 0;
            switch (guildSortType)
            {
                case GuildSortType.Name:
                    result = SortName(guildMember1, guildMember2);
                    break;
                case GuildSortType.Realm:
                    // Realm is ranked as big level times ten plus small level. Example: big 3,
                    // small 5 gives 35, and big 4, small 0 gives 40, so the first member gets -1.
                    // A small level of 10 or more would overlap the next big level.
                    if ((guildMember1.RealmBigLevel * 10 + guildMember1.RealmSmallLevel) > (guildMember2.RealmBigLevel * 10 + guildMember2.RealmSmallLevel))
                    {
                        result = 1;
                    }
                    else if ((guildMember1.RealmBigLevel * 10 + guildMember1.RealmSmallLevel) < (guildMember2.RealmBigLevel * 10 + guildMember2.RealmSmallLevel))
                    {
                        result = -1;
                    }
                    break;
                case GuildSortType.Level:
                    if (guildMember1.CharLevel > guildMember2.CharLevel)
                    {
                        result = 1;
                    }
                    else if (guildMember1.CharLevel < guildMember2.CharLevel)
                    {
                        result = -1;
                    }
                    break;
                // This case is reversed: the larger MenPai value gets -1, so an ascending sort
                // puts higher MenPai values first.
                case GuildSortType.MenPai:
                    if (guildMember1.MenPai > guildMember2.MenPai)
                    {
                        result = -1;
                    }
                    else if (guildMember1.MenPai < guildMember2.MenPai)
                    {
                        result = 1;
                    }
                    break;
                // Reversed like MenPai: a larger GuildPosition value sorts earlier.
                case GuildSortType.Position:
                    if (guildMember1.GuildPosition > guildMember2.GuildPosition)
                    {
                        result = -1;
                    }
                    else if (guildMember1.GuildPosition < guildMember2.GuildPosition)
                    {
                        result = 1;
                    }
                    break;
                case GuildSortType.CurWeekContribute:
                    if (guildMember1.ThisWeekContribute > guildMember2.ThisWeekContribute)
                    {
                        result = 1;
                    }
                    else if (guildMember1.ThisWeekContribute < guildMember2.ThisWeekContribute)
                    {
                        result = -1;
                    }
                    break;
                case GuildSortType.TotalContribute:
                    if (guildMember1.TotalContribute > guildMember2.TotalContribute)
                    {
                        result = 1;
                    }
                    else if (guildMember1.TotalContribute < guildMember2.TotalContribute)
                    {
                        result = -1;
                    }
                    break;
                case GuildSortType.NowContribute:
                    if (guildMember1.CurContribute > guildMember2.CurContribute)
                    {
                        result = 1;
                    }
                    else if (guildMember1.CurContribute < guildMember2.CurContribute)
                    {
                        result = -1;
                    }
                    break;
                case GuildSortType.MonthDonation:
                    if (guildMember1.NowDonationNum > guildMember2.NowDonationNum)
                    {
                        result = 1;
                    }
                    else if (guildMember1.NowDonationNum < guildMember2.NowDonationNum)
                    {
                        result = -1;
                    }                    
                    break;
                case GuildSortType.MonthGet:
                    if (guildMember1.NowRequestNum > guildMember2.NowRequestNum)
                    {
                        result = 1;
                    }
                    else if (guildMember1.NowRequestNum < guildMember2.NowRequestNum)
                    {
                        result = -1;
                    }
                    break;
                case GuildSortType.HistoryDonation:
                    if (guildMember1.AllDonationNum > guildMember2.AllDonationNum)
                    {
                        result = 1;
                    }
                    else if (guildMember1.AllDonationNum < guildMember2.AllDonationNum)
                    {
                        result = -1;
                    }
                    break;
                case GuildSortType.JoinGuildTime:
                    if (guildMember1.JoinTime > guildMember2.JoinTime)
                    {
                        result = 1;
                    }
                    else if (guildMember1.JoinTime < guildMember2.JoinTime)
                    {
                        result = -1;
                    }
                    break;
                // Online members sort after offline ones, and two online members are equal. Two
                // offline members are ordered by LastLoginTime ascending, so the least recent
                // login comes first.
                case GuildSortType.LeaveTime:
                    if (guildMember1.IsOnline && !guildMember2.IsOnline)
                    {
                        result = 1;
                    }
                    else if (!guildMember1.IsOnline && guildMember2.IsOnline)
                    {
                        result = -1;
                    }
                    else if (guildMember1.IsOnline && guildMember2.IsOnline)
                    {
                        return 0;
                    }
                    else
                    {
                        if (guildMember1.LastLoginTime > guildMember2.LastLoginTime)
                        {
                            result = 1;
                        }
                        else if (guildMember1.LastLoginTime < guildMember2.LastLoginTime)
                        {
                            result = -1;
                        }
                    }
                    break;
            }
            return result;
        }
    }


    /// <summary>
    /// Snapshot of one guild. It serves both as an entry in the many-guild dictionary and as the
    /// current guild. The lists it holds are the same instances found in the SMDGuildData it was
    /// filled from.
    /// </summary>
    public class GuildMemberUnit
    {
        private Int64 m_GuildGuid;
        public Int64 GuildGuidId
        {
            get { return m_GuildGuid; }
            set { m_GuildGuid = value; }
        }

        /// <summary>
        /// Not filled from guild data; it is assigned only by GuildContainer's list constructor,
        /// from the CombatValue ordering.
        /// </summary>
        public int RankId { get; set; }

        private string m_GuildName;
        public string GuildName
        {
            get { return m_GuildName; }
            set { m_GuildName = value; }
        }

        private string m_GuildDesc;
        public string GuildDesc
        {
            get { return m_GuildDesc; }
            set { m_GuildDesc = value; }
        }

        private string m_GuildCreatorName;
        public string CreatorName
        {
            get { return m_GuildCreatorName; }
            set { m_GuildCreatorName = value; }
        }

        private long m_GuildCreatorGuidId;
        public long CreatorGuidId
        {
            get { return m_GuildCreatorGuidId; }
            set { m_GuildCreatorGuidId = value; }
        }

        private int m_GuildLevel;
        public int GuildLevel
        {
            get { return m_GuildLevel; }
            set { m_GuildLevel = value; }
        }

        private int m_GuildMembersCount;
        public int GuildMemberCount
        {
            get { return m_GuildMembersCount; }
            set { m_GuildMembersCount = value; }
        }

        private int m_GuildMembersMax;
        public int GuildMaxMemberCount
        {
            get { return m_GuildMembersMax; }
            set { m_GuildMembersMax = value; }
        }

        private Int64 m_GuildChiefGuid;
        public Int64 GuildChiefGuidId
        {
            get { return m_GuildChiefGuid; }
            set { m_GuildChiefGuid = value; }
        }

        private string m_GuildChiefName;
        public string GuildChiefName
        {
            get { return m_GuildChiefName; }
            set { m_GuildChiefName = value; }
        }

        /// <summary>
        /// The same list object as the source SMDGuildData.Members. GuildContainer's lookups scan
        /// it, and its member dictionary holds the same records.
        /// </summary>
        private List<SMDGuildMember> m_GuildMembers;
        public List<SMDGuildMember> GuildMemberDataList
        {
            get { return m_GuildMembers; }
            set { m_GuildMembers = value; }
        }

        private int m_GuildContribute;
        public int GuildContribute
        {
            get
            {
                return m_GuildContribute;
            }
            set
            {
                m_GuildContribute = value;
            }
        }

        private int m_CityId;
        public int GuildCityId
        {
            get { return m_CityId; }
            set { m_CityId = value; }
        }

        private List<SMDGuildProposer> m_GuildProposers;
        public List<SMDGuildProposer> GuildProposersList
        {
            get { return m_GuildProposers; }
            set { m_GuildProposers = value; }
        }

        private List<SMDGuildGroup> m_GuildGroups;
        public List<SMDGuildGroup> GuildGroupDataList
        {
            get { return m_GuildGroups; }
            set { m_GuildGroups = value; }
        }

        private bool m_IsAutoAccept;
        public bool IsAutoAccept
        {
            get { return m_IsAutoAccept; }
            set { m_IsAutoAccept = value; }
        }

        private int m_OnlineMemberCount;
        public int OnlineMemberCount
        {
            get
            {
                return m_OnlineMemberCount;
            }
            set
            {
                m_OnlineMemberCount = value;
            }
        }

        private List<SMDGuildAnnouncement> m_Announcement;
        public List<SMDGuildAnnouncement> Announcement
        {
            get { return m_Announcement; }
            set { m_Announcement = value; }
        }

        private string m_Weixin;
        public string Weixin
        {
            get { return m_Weixin; }
            set { m_Weixin = value; }
        }

        private int m_Capital;
        public int Capital
        {
            get { return m_Capital; }
            set { m_Capital = value; }
        }

        private int m_MaxCapital;
        public int MaxCapital
        {
            get { return m_MaxCapital; }
            set { m_MaxCapital = value; }
        }

        private int m_Dividend;
        public int Dividend
        {
            get
            {
                return m_Dividend;
            }
            set
            {
                m_Dividend = value;
            }
        }

        private int m_Prosperity;
        public int Prosperity
        {
            get { return m_Prosperity; }
            set { m_Prosperity = value; }
        }

        private int m_FormationLevel;
        public int FormationLevel
        {
            get { return m_FormationLevel; }
            set { m_FormationLevel = value; }
        }

        private int m_FormationExp;
        public int FormationExp
        {
            get { return m_FormationExp; }
            set { m_FormationExp = value; }
        }

        private Int64 m_FormationResearchTime;
        public Int64 FormationResearchTime
        {
            get { return m_FormationResearchTime; }
            set { m_FormationResearchTime = value; }
        }

        private int m_Dinner;
        public int Dinner
        {
            get { return m_Dinner; }
            set { m_Dinner = value; }
        }

        /// <summary>
        /// The key the GuildContainer list constructor ranks guilds by, highest first.
        /// </summary>
        public long CombatValue { get; set; }

        public GuildMemberUnit(SMDGuildData guildData)
        {
            InitData(guildData);
        }

        /// <summary>
        /// Copies every field of guildData, storing list references rather than copies. These are
        /// exactly the fields that InitStage1 and InitStage2 fill between them.
        /// </summary>
        public void InitData(SMDGuildData guildData)
        {
            m_GuildGuid = guildData.Guid;
            m_GuildName = guildData.Name;
            m_GuildDesc = guildData.Desc;
            m_GuildCreatorName = guildData.CreatorName;
            m_GuildCreatorGuidId = guildData.CreatorId;
            m_GuildLevel = guildData.Level;
            m_GuildMembersCount = guildData.MemberCount;
            m_GuildMembersMax = guildData.MaxMemberCount;
            m_GuildChiefGuid = guildData.ChiefGuid;
            m_GuildChiefName = guildData.ChiefName;
            m_GuildMembers = guildData.Members;
            m_GuildContribute = guildData.Contribute;
            m_CityId = guildData.CityId;
            m_GuildProposers = guildData.Proposers;
            m_GuildGroups = guildData.Groups;
            m_IsAutoAccept = guildData.IsAutoAccept;
            m_OnlineMemberCount = guildData.OnlineMemberCount;
            m_Announcement = guildData.Announcement;
            m_Weixin = guildData.Weixing;
            m_Capital = guildData.Capital;
            m_Dividend = guildData.Dividend;
            m_Prosperity = guildData.Prosperity;
            m_FormationLevel = guildData.FormationLevel;
            m_FormationExp = guildData.FormationExp;
            m_FormationResearchTime = guildData.FormationResearchTime;
            m_Dinner = guildData.Dinner;
            CombatValue = guildData.CombatValue;
        }

        /// <summary>
        /// Leaves all fields at their defaults; GuildContainer.InitData fills this through
        /// InitStage1 and then InitStage2.
        /// </summary>
        public GuildMemberUnit() { }

        /// <summary>
        /// Copies every field InitData copies except the four lists: members, proposers, groups and
        /// announcements. Until InitStage2 runs, those lists stay at their previous values, which
        /// is null on a new unit.
        /// </summary>
        public void InitStage1(SMDGuildData guildData)
        {
            m_GuildGuid = guildData.Guid;
            m_GuildName = guildData.Name;
            m_GuildDesc = guildData.Desc;
            m_GuildCreatorName = guildData.CreatorName;
            m_GuildCreatorGuidId = guildData.CreatorId;
            m_GuildLevel = guildData.Level;
            m_GuildMembersCount = guildData.MemberCount;
            m_GuildMembersMax = guildData.MaxMemberCount;
            m_GuildChiefGuid = guildData.ChiefGuid;
            m_GuildChiefName = guildData.ChiefName;
            m_GuildContribute = guildData.Contribute;
            m_CityId = guildData.CityId;
            m_IsAutoAccept = guildData.IsAutoAccept;
            m_OnlineMemberCount = guildData.OnlineMemberCount; 
            m_Weixin = guildData.Weixing;  
            m_Capital = guildData.Capital;
            m_Dividend = guildData.Dividend;
            m_Prosperity = guildData.Prosperity;
            m_FormationLevel = guildData.FormationLevel;
            m_FormationExp = guildData.FormationExp;
            m_FormationResearchTime = guildData.FormationResearchTime;
            m_Dinner = guildData.Dinner;
            CombatValue = guildData.CombatValue;
        }

        /// <summary>
        /// Fills only the four lists that InitStage1 leaves out, keeping references to guildData's
        /// lists.
        /// </summary>
        public void InitStage2(SMDGuildData guildData)
        {
            m_GuildMembers = guildData.Members;
            m_GuildProposers = guildData.Proposers;
            m_GuildGroups = guildData.Groups;
            m_Announcement = guildData.Announcement;
        }
    }

    /// <summary>
    /// Exposes its mail list and its dictionary of mail lists through getters only. Callers add to
    /// and remove from the returned collections directly.
    /// </summary>
    public class MailContainer
    {
        private MailUnit m_Mail;
        public List<MailUnit> Mails
        {
            get { return m_Mails; }
        }
        private List<MailUnit> m_Mails = new List<MailUnit>();

        public Dictionary<Int64, List<MailUnit>> MailDict
        {
            get { return m_MailDict; }
        }
        private Dictionary<Int64, List<MailUnit>> m_MailDict = new Dictionary<Int64, List<MailUnit>>();
    }

    /// <summary>
    /// Mail fields copied from SMDMailData by MailInit.
    /// </summary>
    public class MailUnit
    {
        private Int64 m_ReceiverGuid;
        public Int64 ReceiverGuid
        {
            get { return m_ReceiverGuid; }
            set { m_ReceiverGuid = value; }
        }

        private Int64 m_SendTime;
        public Int64 SendTime
        {
            get { return m_SendTime; }
            set { m_SendTime = value; }
        }

        private string m_Desc;
        public string Desc
        {
            get { return m_Desc; }
            set { m_Desc = value; }
        }

        private string m_Title;
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        private string m_Content;
        public string Content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        /// <summary>
        /// YuanBao, Money, BindMoney and NpcId are not set by MailInit. They stay 0 unless assigned
        /// through their setters.
        /// </summary>
        private int m_YuanBao;
        public int YuanBao
        {
            get { return m_YuanBao; }
            set { m_YuanBao = value; }
        }

        private int m_Money;
        public int Money
        {
            get { return m_Money; }
            set { m_Money = value; }
        }

        private int m_BindMoney;
        public int BindMoney
        {
            get { return m_BindMoney; }
            set { m_BindMoney = value; }
        }

        private Int64 m_NpcId;
        public Int64 NpcId
        {
            get { return m_NpcId; }
            set { m_NpcId = value; }
        }

        private int m_AttachmentNum;
        public int AttachmentNum
        {
            get { return m_AttachmentNum; }
            set { m_AttachmentNum = value; }
        }

        private List<SMDMailAttachment> m_Attachments;
        public List<SMDMailAttachment> Attachments
        {
            get { return m_Attachments; }
            set { m_Attachments = value; }
        }

        private int m_MailState;
        public int MailState
        {
            get { return m_MailState; }
            set { m_MailState = value; }
        }

        private int m_MailType;
        public int MailType
        {
            get { return m_MailType; }
            set { m_MailType = value; }
        }

        private long m_MailGuid;
        public long MailGuid
        {
            get { return m_MailGuid; }
            set
            {
                m_MailGuid = value;
            }
        }

        public MailUnit(SMDMailData MailData)
        {
            MailInit(MailData);
        }

        /// <summary>
        /// Copies the mail's receiver, time, text fields, attachment count and list, state, type
        /// and id. The attachment list is stored by reference, not copied.
        /// </summary>
        public void MailInit(SMDMailData MailData)
        {
            m_ReceiverGuid = MailData.ReceiverGuid;
            m_SendTime = MailData.SendTime;
            m_Desc = MailData.Desc;
            m_Title = MailData.Title;
            m_Content = MailData.Content;
            m_AttachmentNum = MailData.AttachmentNum;
            m_Attachments = MailData.Attachments;
            m_MailState = MailData.MailState;
            m_MailType = MailData.MailType;
            m_MailGuid = MailData.MailGuid;
        }

        public void SetMailShow()
        {
        }
    }
}
