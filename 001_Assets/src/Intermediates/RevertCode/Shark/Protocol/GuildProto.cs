/*
 * Defines the protobuf-net message contracts that carry guild state. SMDGuildData is the top-level
 * record and holds lists of SMDGuildMember and SMDGuildGroup, and each SMDGuildGroup holds its own
 * SMDGuildMember list, so one member shape is used both guild-wide and per group. Every scalar
 * member follows one pattern: a public backing field, a private HasVal flag, a property whose
 * setter stores the value and raises the flag, and a read-only Specified property that
 * protobuf-net checks before writing the member. A member therefore reaches the wire only after
 * its property setter has run, either in code or while a message is being decoded. Repeated
 * members are lists created at construction with no flags, and the classes keep no link between
 * the counts they carry and the lists they hold.
 */
using ProtoBuf;
using Shark;
using System.Collections.Generic;

namespace Shark
{
    /// <summary>
    /// Record for one guild member, with tags 1 to 28 and no gaps. Every member is a scalar or the
    /// nested QQData message, each using the flag pattern, and none of them is a list.
    /// </summary>
    [Message(1842)]
    [ProtoContract()]
    public class SMDGuildMember
    {
        /// <summary>
        /// Starts false on a new instance and is raised only by the CharGuid setter. Nothing in the
        /// class clears it, so once CharGuid has been assigned, the member stays specified even if
        /// it is later set back to 0.
        /// </summary>
        private bool CharGuidHasVal;
        /// <summary>
        /// Public and writable, but assigning it directly bypasses the setter and leaves the flag
        /// unset. For example, `m._CharGuid = 5` on a fresh member leaves CharGuidSpecified false,
        /// so the value is not written, while `m.CharGuid = 5` marks it for writing.
        /// </summary>
        public long _CharGuid;
        /// <summary>
        /// The tag number, not the member name, identifies this value on the wire. Renumbering it
        /// breaks compatibility with any peer that still reads tag 1 as CharGuid, and two members
        /// in one class must never share a tag.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public long CharGuid
        {
            get { return _CharGuid; }
            set { _CharGuid = value; CharGuidHasVal = true; }
        }
        /// <summary>
        /// Follows the `XxxSpecified` convention that protobuf-net recognises: when this returns
        /// false, the member is skipped on write. Because the test is on the flag and not on the
        /// value, assigning CharGuid = 0 still returns true, so an explicit zero is written instead
        /// of being treated as absent.
        /// </summary>
        public bool CharGuidSpecified
        {
            get { return CharGuidHasVal; }
        }
        private bool CharNameHasVal;
        /// <summary>
        /// A string member, so its Specified property below also tests for null, unlike the
        /// value-type members around it.
        /// </summary>
        public string _CharName;
        [ProtoMember(2, IsRequired = true)]
        public string CharName
        {
            get { return _CharName; }
            set { _CharName = value; CharNameHasVal = true; }
        }
        /// <summary>
        /// For reference members the flag alone is not enough. Assigning null through the setter
        /// raises CharNameHasVal, but this still returns false because of the null test, so a null
        /// name is never written.
        /// </summary>
        public bool CharNameSpecified
        {
            get { return CharName != null && CharNameHasVal; }
        }
        private bool CharLevelHasVal;
        public int _CharLevel;
        [ProtoMember(3, IsRequired = true)]
        public int CharLevel
        {
            get { return _CharLevel; }
            set { _CharLevel = value; CharLevelHasVal = true; }
        }
        public bool CharLevelSpecified
        {
            get { return CharLevelHasVal; }
        }
        private bool MenPaiHasVal;
        public int _MenPai;
        [ProtoMember(4, IsRequired = true)]
        public int MenPai
        {
            get { return _MenPai; }
            set { _MenPai = value; MenPaiHasVal = true; }
        }
        public bool MenPaiSpecified
        {
            get { return MenPaiHasVal; }
        }
        private bool GuildPositionHasVal;
        public int _GuildPosition;
        [ProtoMember(5, IsRequired = true)]
        public int GuildPosition
        {
            get { return _GuildPosition; }
            set { _GuildPosition = value; GuildPositionHasVal = true; }
        }
        public bool GuildPositionSpecified
        {
            get { return GuildPositionHasVal; }
        }
        private bool JoinTimeHasVal;
        public long _JoinTime;
        [ProtoMember(6, IsRequired = true)]
        public long JoinTime
        {
            get { return _JoinTime; }
            set { _JoinTime = value; JoinTimeHasVal = true; }
        }
        public bool JoinTimeSpecified
        {
            get { return JoinTimeHasVal; }
        }
        private bool LastLoginTimeHasVal;
        public long _LastLoginTime;
        [ProtoMember(7, IsRequired = true)]
        public long LastLoginTime
        {
            get { return _LastLoginTime; }
            set { _LastLoginTime = value; LastLoginTimeHasVal = true; }
        }
        public bool LastLoginTimeSpecified
        {
            get { return LastLoginTimeHasVal; }
        }
        private bool RealmBigLevelHasVal;
        public int _RealmBigLevel;
        [ProtoMember(8, IsRequired = true)]
        public int RealmBigLevel
        {
            get { return _RealmBigLevel; }
            set { _RealmBigLevel = value; RealmBigLevelHasVal = true; }
        }
        public bool RealmBigLevelSpecified
        {
            get { return RealmBigLevelHasVal; }
        }
        private bool RealmSmallLevelHasVal;
        public int _RealmSmallLevel;
        [ProtoMember(9, IsRequired = true)]
        public int RealmSmallLevel
        {
            get { return _RealmSmallLevel; }
            set { _RealmSmallLevel = value; RealmSmallLevelHasVal = true; }
        }
        public bool RealmSmallLevelSpecified
        {
            get { return RealmSmallLevelHasVal; }
        }
        private bool CurContributeHasVal;
        public int _CurContribute;
        [ProtoMember(10, IsRequired = true)]
        public int CurContribute
        {
            get { return _CurContribute; }
            set { _CurContribute = value; CurContributeHasVal = true; }
        }
        public bool CurContributeSpecified
        {
            get { return CurContributeHasVal; }
        }
        private bool LastWeekContributeHasVal;
        public int _LastWeekContribute;
        [ProtoMember(11, IsRequired = true)]
        public int LastWeekContribute
        {
            get { return _LastWeekContribute; }
            set { _LastWeekContribute = value; LastWeekContributeHasVal = true; }
        }
        public bool LastWeekContributeSpecified
        {
            get { return LastWeekContributeHasVal; }
        }
        private bool ThisWeekContributeHasVal;
        public int _ThisWeekContribute;
        [ProtoMember(12, IsRequired = true)]
        public int ThisWeekContribute
        {
            get { return _ThisWeekContribute; }
            set { _ThisWeekContribute = value; ThisWeekContributeHasVal = true; }
        }
        public bool ThisWeekContributeSpecified
        {
            get { return ThisWeekContributeHasVal; }
        }
        private bool TotalContributeHasVal;
        public int _TotalContribute;
        [ProtoMember(13, IsRequired = true)]
        public int TotalContribute
        {
            get { return _TotalContribute; }
            set { _TotalContribute = value; TotalContributeHasVal = true; }
        }
        public bool TotalContributeSpecified
        {
            get { return TotalContributeHasVal; }
        }
        private bool GroupIdHasVal;
        public int _GroupId;
        [ProtoMember(14, IsRequired = true)]
        public int GroupId
        {
            get { return _GroupId; }
            set { _GroupId = value; GroupIdHasVal = true; }
        }
        public bool GroupIdSpecified
        {
            get { return GroupIdHasVal; }
        }
        private bool IsOnlineHasVal;
        /// <summary>
        /// The flag separates "set to false" from "never set". Assigning IsOnline = false makes
        /// IsOnlineSpecified true and the false is written, while a fresh member with IsOnline
        /// untouched writes nothing for tag 15.
        /// </summary>
        public bool _IsOnline;
        [ProtoMember(15, IsRequired = true)]
        public bool IsOnline
        {
            get { return _IsOnline; }
            set { _IsOnline = value; IsOnlineHasVal = true; }
        }
        public bool IsOnlineSpecified
        {
            get { return IsOnlineHasVal; }
        }
        private bool AllDonationNumHasVal;
        public int _AllDonationNum;
        [ProtoMember(16, IsRequired = true)]
        public int AllDonationNum
        {
            get { return _AllDonationNum; }
            set { _AllDonationNum = value; AllDonationNumHasVal = true; }
        }
        public bool AllDonationNumSpecified
        {
            get { return AllDonationNumHasVal; }
        }
        private bool NowDonationNumHasVal;
        public int _NowDonationNum;
        [ProtoMember(17, IsRequired = true)]
        public int NowDonationNum
        {
            get { return _NowDonationNum; }
            set { _NowDonationNum = value; NowDonationNumHasVal = true; }
        }
        public bool NowDonationNumSpecified
        {
            get { return NowDonationNumHasVal; }
        }
        private bool NowRequestNumHasVal;
        public int _NowRequestNum;
        [ProtoMember(18, IsRequired = true)]
        public int NowRequestNum
        {
            get { return _NowRequestNum; }
            set { _NowRequestNum = value; NowRequestNumHasVal = true; }
        }
        public bool NowRequestNumSpecified
        {
            get { return NowRequestNumHasVal; }
        }
        private bool CharDividendHasVal;
        public int _CharDividend;
        [ProtoMember(19, IsRequired = true)]
        public int CharDividend
        {
            get { return _CharDividend; }
            set { _CharDividend = value; CharDividendHasVal = true; }
        }
        public bool CharDividendSpecified
        {
            get { return CharDividendHasVal; }
        }
        /// <summary>
        /// Only tag 20 ties this value to the wire format. Renaming the C# member alone leaves
        /// previously serialized data readable, so the name must be used as spelled wherever code
        /// refers to it.
        /// </summary>
        private bool RequestTemporartIncantationStateHasVal;
        public int _RequestTemporartIncantationState;
        [ProtoMember(20, IsRequired = true)]
        public int RequestTemporartIncantationState
        {
            get { return _RequestTemporartIncantationState; }
            set { _RequestTemporartIncantationState = value; RequestTemporartIncantationStateHasVal = true; }
        }
        public bool RequestTemporartIncantationStateSpecified
        {
            get { return RequestTemporartIncantationStateHasVal; }
        }
        private bool DonationIntegralHasVal;
        public long _DonationIntegral;
        [ProtoMember(21, IsRequired = true)]
        public long DonationIntegral
        {
            get { return _DonationIntegral; }
            set { _DonationIntegral = value; DonationIntegralHasVal = true; }
        }
        public bool DonationIntegralSpecified
        {
            get { return DonationIntegralHasVal; }
        }
        private bool ChangeJobLevelHasVal;
        public int _ChangeJobLevel;
        [ProtoMember(22, IsRequired = true)]
        public int ChangeJobLevel
        {
            get { return _ChangeJobLevel; }
            set { _ChangeJobLevel = value; ChangeJobLevelHasVal = true; }
        }
        public bool ChangeJobLevelSpecified
        {
            get { return ChangeJobLevelHasVal; }
        }
        private bool LastGetContributionTimeHasVal;
        public long _LastGetContributionTime;
        [ProtoMember(23, IsRequired = true)]
        public long LastGetContributionTime
        {
            get { return _LastGetContributionTime; }
            set { _LastGetContributionTime = value; LastGetContributionTimeHasVal = true; }
        }
        public bool LastGetContributionTimeSpecified
        {
            get { return LastGetContributionTimeHasVal; }
        }
        private bool CombatValueHasVal;
        public long _CombatValue;
        [ProtoMember(24, IsRequired = true)]
        public long CombatValue
        {
            get { return _CombatValue; }
            set { _CombatValue = value; CombatValueHasVal = true; }
        }
        public bool CombatValueSpecified
        {
            get { return CombatValueHasVal; }
        }
        private bool VipLevelHasVal;
        public int _VipLevel;
        /// <summary>
        /// Marked IsRequired = false, as are HeadPeiShiId and QQData, while every other member of
        /// this class is marked true. The HasVal flag and Specified logic behave the same for both
        /// settings.
        /// </summary>
        [ProtoMember(25, IsRequired = false)]
        public int VipLevel
        {
            get { return _VipLevel; }
            set { _VipLevel = value; VipLevelHasVal = true; }
        }
        public bool VipLevelSpecified
        {
            get { return VipLevelHasVal; }
        }
        private bool HeadPeiShiIdHasVal;
        public int _HeadPeiShiId;
        [ProtoMember(26, IsRequired = false)]
        public int HeadPeiShiId
        {
            get { return _HeadPeiShiId; }
            set { _HeadPeiShiId = value; HeadPeiShiIdHasVal = true; }
        }
        public bool HeadPeiShiIdSpecified
        {
            get { return HeadPeiShiIdHasVal; }
        }
        private bool SexHasVal;
        public int _Sex;
        [ProtoMember(27, IsRequired = true)]
        public int Sex
        {
            get { return _Sex; }
            set { _Sex = value; SexHasVal = true; }
        }
        public bool SexSpecified
        {
            get { return SexHasVal; }
        }
        private bool QQDataHasVal;
        /// <summary>
        /// A nested message held by reference. Like the string members, it is written only when
        /// both the setter has run and the value is non-null.
        /// </summary>
        public SMDQQGameData _QQData;
        [ProtoMember(28, IsRequired = false)]
        public SMDQQGameData QQData
        {
            get { return _QQData; }
            set { _QQData = value; QQDataHasVal = true; }
        }
        /// <summary>
        /// Requires a non-null QQData and a prior setter call. Assigning null through the setter
        /// therefore still yields false and no sub-message is emitted for tag 28.
        /// </summary>
        public bool QQDataSpecified
        {
            get { return QQData != null && QQDataHasVal; }
        }
    }

    /// <summary>
    /// A group inside a guild: its identifier, its manager, a member count and two repeated lists.
    /// Tags run from 1 to 6, with the lists taking 5 and 6.
    /// </summary>
    [Message(1843)]
    [ProtoContract()]
    public class SMDGuildGroup
    {
        private bool GroupGuidHasVal;
        /// <summary>
        /// GroupGuid is an int, while SMDGuildMember.GroupId is also an int. Nothing in these
        /// classes checks that a member's GroupId matches the group it is listed under.
        /// </summary>
        public int _GroupGuid;
        [ProtoMember(1, IsRequired = true)]
        public int GroupGuid
        {
            get { return _GroupGuid; }
            set { _GroupGuid = value; GroupGuidHasVal = true; }
        }
        public bool GroupGuidSpecified
        {
            get { return GroupGuidHasVal; }
        }
        private bool ManagerIdHasVal;
        public long _ManagerId;
        [ProtoMember(2, IsRequired = true)]
        public long ManagerId
        {
            get { return _ManagerId; }
            set { _ManagerId = value; ManagerIdHasVal = true; }
        }
        public bool ManagerIdSpecified
        {
            get { return ManagerIdHasVal; }
        }
        private bool ManagerNameHasVal;
        /// <summary>
        /// Reference member. A null ManagerName is never written even after the setter runs,
        /// because ManagerNameSpecified also checks for null.
        /// </summary>
        public string _ManagerName;
        [ProtoMember(3, IsRequired = true)]
        public string ManagerName
        {
            get { return _ManagerName; }
            set { _ManagerName = value; ManagerNameHasVal = true; }
        }
        public bool ManagerNameSpecified
        {
            get { return ManagerName != null && ManagerNameHasVal; }
        }
        /// <summary>
        /// A scalar set on its own and not derived from GroupMembers. A group with three entries in
        /// GroupMembers and no MemberCount assignment serializes no count at all, and reads back as
        /// 0.
        /// </summary>
        private bool MemberCountHasVal;
        public int _MemberCount;
        [ProtoMember(4, IsRequired = true)]
        public int MemberCount
        {
            get { return _MemberCount; }
            set { _MemberCount = value; MemberCountHasVal = true; }
        }
        public bool MemberCountSpecified
        {
            get { return MemberCountHasVal; }
        }
        /// <summary>
        /// Repeated members are created empty with the object and have no HasVal flag or Specified
        /// property, so an empty list just contributes no entries. During decoding, protobuf-net
        /// adds incoming items to this existing list instance.
        /// </summary>
        [ProtoMember(5, TypeName = "Shark.SMDGuildMember")]
        public List<SMDGuildMember> GroupMembers = new List<SMDGuildMember>();
        /// <summary>
        /// The same SMDGuildProposer type also backs SMDGuildData.Proposers, so proposer entries
        /// have one shape at both guild and group level.
        /// </summary>
        [ProtoMember(6, TypeName = "Shark.SMDGuildProposer")]
        public List<SMDGuildProposer> GroupProposers = new List<SMDGuildProposer>();
    }

    /// <summary>
    /// Top-level guild record that combines identity, leadership, economy, formation, boss and
    /// battle-display scalars with repeated members, proposers, groups, announcements, donation
    /// values, incantation entries and lucky packets. Tags cover 1 to 41 with no gaps. The lists
    /// take 12, 15, 16, 19, 30, 31 and 39, and the scalar tags skip exactly those numbers even
    /// though the lists are declared at the end.
    /// </summary>
    [Message(1844)]
    [ProtoContract()]
    public class SMDGuildData
    {
        private bool GuidHasVal;
        /// <summary>
        /// The guild key is a long named Guid, not a System.Guid value, and SMDGuildMember.CharGuid
        /// follows the same long-key style.
        /// </summary>
        public long _Guid;
        [ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; GuidHasVal = true; }
        }
        public bool GuidSpecified
        {
            get { return GuidHasVal; }
        }
        private bool NameHasVal;
        public string _Name;
        [ProtoMember(2, IsRequired = true)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; NameHasVal = true; }
        }
        public bool NameSpecified
        {
            get { return Name != null && NameHasVal; }
        }
        private bool DescHasVal;
        /// <summary>
        /// Desc, like Name, CreatorName, ChiefName and Weixing, is a string whose Specified
        /// property adds a null check, so a null assigned through the setter is still not written.
        /// </summary>
        public string _Desc;
        [ProtoMember(3, IsRequired = true)]
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; DescHasVal = true; }
        }
        public bool DescSpecified
        {
            get { return Desc != null && DescHasVal; }
        }
        private bool CreatorIdHasVal;
        /// <summary>
        /// CreatorId and ChiefGuid are separate members with separate flags. Nothing here links
        /// them, so a guild may send one without the other.
        /// </summary>
        public long _CreatorId;
        [ProtoMember(4, IsRequired = true)]
        public long CreatorId
        {
            get { return _CreatorId; }
            set { _CreatorId = value; CreatorIdHasVal = true; }
        }
        public bool CreatorIdSpecified
        {
            get { return CreatorIdHasVal; }
        }
        private bool CreatorNameHasVal;
        public string _CreatorName;
        [ProtoMember(5, IsRequired = true)]
        public string CreatorName
        {
            get { return _CreatorName; }
            set { _CreatorName = value; CreatorNameHasVal = true; }
        }
        public bool CreatorNameSpecified
        {
            get { return CreatorName != null && CreatorNameHasVal; }
        }
        private bool CreateTimeHasVal;
        public long _CreateTime;
        [ProtoMember(6, IsRequired = true)]
        public long CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; CreateTimeHasVal = true; }
        }
        public bool CreateTimeSpecified
        {
            get { return CreateTimeHasVal; }
        }
        private bool LevelHasVal;
        public int _Level;
        [ProtoMember(7, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; LevelHasVal = true; }
        }
        public bool LevelSpecified
        {
            get { return LevelHasVal; }
        }
        private bool MemberCountHasVal;
        /// <summary>
        /// MemberCount, MaxMemberCount and OnlineMemberCount are independent scalars and none is
        /// computed from Members. For example, a guild whose Members list holds two entries and
        /// whose MemberCount was never assigned writes no count for tag 8.
        /// </summary>
        public int _MemberCount;
        [ProtoMember(8, IsRequired = true)]
        public int MemberCount
        {
            get { return _MemberCount; }
            set { _MemberCount = value; MemberCountHasVal = true; }
        }
        public bool MemberCountSpecified
        {
            get { return MemberCountHasVal; }
        }
        private bool MaxMemberCountHasVal;
        public int _MaxMemberCount;
        [ProtoMember(9, IsRequired = true)]
        public int MaxMemberCount
        {
            get { return _MaxMemberCount; }
            set { _MaxMemberCount = value; MaxMemberCountHasVal = true; }
        }
        public bool MaxMemberCountSpecified
        {
            get { return MaxMemberCountHasVal; }
        }
        private bool ChiefGuidHasVal;
        public long _ChiefGuid;
        [ProtoMember(10, IsRequired = true)]
        public long ChiefGuid
        {
            get { return _ChiefGuid; }
            set { _ChiefGuid = value; ChiefGuidHasVal = true; }
        }
        public bool ChiefGuidSpecified
        {
            get { return ChiefGuidHasVal; }
        }
        private bool ChiefNameHasVal;
        public string _ChiefName;
        [ProtoMember(11, IsRequired = true)]
        public string ChiefName
        {
            get { return _ChiefName; }
            set { _ChiefName = value; ChiefNameHasVal = true; }
        }
        public bool ChiefNameSpecified
        {
            get { return ChiefName != null && ChiefNameHasVal; }
        }
        private bool ContributeHasVal;
        public int _Contribute;
        /// <summary>
        /// Tag 13 follows 11 because tag 12 belongs to the Members list declared at the end.
        /// Declaration order has no effect on which tag a value is read or written under.
        /// </summary>
        [ProtoMember(13, IsRequired = true)]
        public int Contribute
        {
            get { return _Contribute; }
            set { _Contribute = value; ContributeHasVal = true; }
        }
        public bool ContributeSpecified
        {
            get { return ContributeHasVal; }
        }
        private bool CityIdHasVal;
        public int _CityId;
        [ProtoMember(14, IsRequired = true)]
        public int CityId
        {
            get { return _CityId; }
            set { _CityId = value; CityIdHasVal = true; }
        }
        public bool CityIdSpecified
        {
            get { return CityIdHasVal; }
        }
        private bool IsAutoAcceptHasVal;
        public bool _IsAutoAccept;
        /// <summary>
        /// Jumps from 14 to 17 because tags 15 and 16 are the Proposers and Groups lists.
        /// </summary>
        [ProtoMember(17, IsRequired = true)]
        public bool IsAutoAccept
        {
            get { return _IsAutoAccept; }
            set { _IsAutoAccept = value; IsAutoAcceptHasVal = true; }
        }
        public bool IsAutoAcceptSpecified
        {
            get { return IsAutoAcceptHasVal; }
        }
        private bool OnlineMemberCountHasVal;
        public int _OnlineMemberCount;
        [ProtoMember(18, IsRequired = true)]
        public int OnlineMemberCount
        {
            get { return _OnlineMemberCount; }
            set { _OnlineMemberCount = value; OnlineMemberCountHasVal = true; }
        }
        public bool OnlineMemberCountSpecified
        {
            get { return OnlineMemberCountHasVal; }
        }
        private bool WeixingHasVal;
        public string _Weixing;
        /// <summary>
        /// Tag 19 between OnlineMemberCount and this member is taken by the Announcement list.
        /// </summary>
        [ProtoMember(20, IsRequired = true)]
        public string Weixing
        {
            get { return _Weixing; }
            set { _Weixing = value; WeixingHasVal = true; }
        }
        public bool WeixingSpecified
        {
            get { return Weixing != null && WeixingHasVal; }
        }
        private bool SceneInstIdHasVal;
        public int _SceneInstId;
        [ProtoMember(21, IsRequired = true)]
        public int SceneInstId
        {
            get { return _SceneInstId; }
            set { _SceneInstId = value; SceneInstIdHasVal = true; }
        }
        public bool SceneInstIdSpecified
        {
            get { return SceneInstIdHasVal; }
        }
        private bool CapitalHasVal;
        public int _Capital;
        [ProtoMember(22, IsRequired = true)]
        public int Capital
        {
            get { return _Capital; }
            set { _Capital = value; CapitalHasVal = true; }
        }
        public bool CapitalSpecified
        {
            get { return CapitalHasVal; }
        }
        private bool DividendHasVal;
        /// <summary>
        /// Dividend and MaxDividend are plain ints set independently, and nothing in this class
        /// limits Dividend to MaxDividend.
        /// </summary>
        public int _Dividend;
        [ProtoMember(23, IsRequired = true)]
        public int Dividend
        {
            get { return _Dividend; }
            set { _Dividend = value; DividendHasVal = true; }
        }
        public bool DividendSpecified
        {
            get { return DividendHasVal; }
        }
        private bool MaxDividendHasVal;
        public int _MaxDividend;
        [ProtoMember(24, IsRequired = true)]
        public int MaxDividend
        {
            get { return _MaxDividend; }
            set { _MaxDividend = value; MaxDividendHasVal = true; }
        }
        public bool MaxDividendSpecified
        {
            get { return MaxDividendHasVal; }
        }
        private bool ProsperityHasVal;
        public int _Prosperity;
        [ProtoMember(25, IsRequired = true)]
        public int Prosperity
        {
            get { return _Prosperity; }
            set { _Prosperity = value; ProsperityHasVal = true; }
        }
        public bool ProsperitySpecified
        {
            get { return ProsperityHasVal; }
        }
        private bool FormationLevelHasVal;
        public int _FormationLevel;
        [ProtoMember(26, IsRequired = true)]
        public int FormationLevel
        {
            get { return _FormationLevel; }
            set { _FormationLevel = value; FormationLevelHasVal = true; }
        }
        public bool FormationLevelSpecified
        {
            get { return FormationLevelHasVal; }
        }
        private bool FormationExpHasVal;
        public int _FormationExp;
        [ProtoMember(27, IsRequired = true)]
        public int FormationExp
        {
            get { return _FormationExp; }
            set { _FormationExp = value; FormationExpHasVal = true; }
        }
        public bool FormationExpSpecified
        {
            get { return FormationExpHasVal; }
        }
        private bool FormationResearchTimeHasVal;
        public long _FormationResearchTime;
        [ProtoMember(28, IsRequired = true)]
        public long FormationResearchTime
        {
            get { return _FormationResearchTime; }
            set { _FormationResearchTime = value; FormationResearchTimeHasVal = true; }
        }
        public bool FormationResearchTimeSpecified
        {
            get { return FormationResearchTimeHasVal; }
        }
        private bool DinnerHasVal;
        public int _Dinner;
        [ProtoMember(29, IsRequired = true)]
        public int Dinner
        {
            get { return _Dinner; }
            set { _Dinner = value; DinnerHasVal = true; }
        }
        public bool DinnerSpecified
        {
            get { return DinnerHasVal; }
        }
        private bool GuildWarehouseHasVal;
        /// <summary>
        /// Tags 30 and 31 before this member belong to the SMDGuildDonate and
        /// TemporaryIncantationList lists. Although marked IsRequired, this nested message is
        /// skipped whenever it is null, because GuildWarehouseSpecified also checks for null.
        /// </summary>
        public SMDGuildWarehouse _GuildWarehouse;
        [ProtoMember(32, IsRequired = true)]
        public SMDGuildWarehouse GuildWarehouse
        {
            get { return _GuildWarehouse; }
            set { _GuildWarehouse = value; GuildWarehouseHasVal = true; }
        }
        public bool GuildWarehouseSpecified
        {
            get { return GuildWarehouse != null && GuildWarehouseHasVal; }
        }
        private bool GuildWarehouseSizeHasVal;
        /// <summary>
        /// A separate scalar from the GuildWarehouse object. Setting one does not set or change the
        /// other, and each has its own flag.
        /// </summary>
        public int _GuildWarehouseSize;
        [ProtoMember(33, IsRequired = true)]
        public int GuildWarehouseSize
        {
            get { return _GuildWarehouseSize; }
            set { _GuildWarehouseSize = value; GuildWarehouseSizeHasVal = true; }
        }
        public bool GuildWarehouseSizeSpecified
        {
            get { return GuildWarehouseSizeHasVal; }
        }
        private bool GuildBossItemHasVal;
        public int _GuildBossItem;
        [ProtoMember(34, IsRequired = true)]
        public int GuildBossItem
        {
            get { return _GuildBossItem; }
            set { _GuildBossItem = value; GuildBossItemHasVal = true; }
        }
        public bool GuildBossItemSpecified
        {
            get { return GuildBossItemHasVal; }
        }
        private bool GuildBossCountHasVal;
        public int _GuildBossCount;
        [ProtoMember(35, IsRequired = true)]
        public int GuildBossCount
        {
            get { return _GuildBossCount; }
            set { _GuildBossCount = value; GuildBossCountHasVal = true; }
        }
        public bool GuildBossCountSpecified
        {
            get { return GuildBossCountHasVal; }
        }
        private bool GuildBossIdHasVal;
        public int _GuildBossId;
        [ProtoMember(36, IsRequired = true)]
        public int GuildBossId
        {
            get { return _GuildBossId; }
            set { _GuildBossId = value; GuildBossIdHasVal = true; }
        }
        public bool GuildBossIdSpecified
        {
            get { return GuildBossIdHasVal; }
        }
        private bool GuildBossStateHasVal;
        public int _GuildBossState;
        [ProtoMember(37, IsRequired = true)]
        public int GuildBossState
        {
            get { return _GuildBossState; }
            set { _GuildBossState = value; GuildBossStateHasVal = true; }
        }
        public bool GuildBossStateSpecified
        {
            get { return GuildBossStateHasVal; }
        }
        private bool CombatValueHasVal;
        /// <summary>
        /// The guild's own value, kept separately from each member's CombatValue. Nothing here adds
        /// the members' values together or checks them against this one.
        /// </summary>
        public long _CombatValue;
        [ProtoMember(38, IsRequired = true)]
        public long CombatValue
        {
            get { return _CombatValue; }
            set { _CombatValue = value; CombatValueHasVal = true; }
        }
        public bool CombatValueSpecified
        {
            get { return CombatValueHasVal; }
        }
        private bool GuildBattleShowCharGuidHasVal;
        /// <summary>
        /// Tag 39 before this member is the GuildLuckyPackets list. This member and
        /// GuildBattleShowAvatarData carry separate flags, so either can be written without the
        /// other.
        /// </summary>
        public long _GuildBattleShowCharGuid;
        [ProtoMember(40, IsRequired = true)]
        public long GuildBattleShowCharGuid
        {
            get { return _GuildBattleShowCharGuid; }
            set { _GuildBattleShowCharGuid = value; GuildBattleShowCharGuidHasVal = true; }
        }
        public bool GuildBattleShowCharGuidSpecified
        {
            get { return GuildBattleShowCharGuidHasVal; }
        }
        private bool GuildBattleShowAvatarDataHasVal;
        public SMDKingAvatarData _GuildBattleShowAvatarData;
        [ProtoMember(41, IsRequired = true)]
        public SMDKingAvatarData GuildBattleShowAvatarData
        {
            get { return _GuildBattleShowAvatarData; }
            set { _GuildBattleShowAvatarData = value; GuildBattleShowAvatarDataHasVal = true; }
        }
        public bool GuildBattleShowAvatarDataSpecified
        {
            // Requires both a setter call and a non-null reference. Clearing the avatar by
            // assigning null therefore drops tag 41 from the output.
            get { return GuildBattleShowAvatarData != null && GuildBattleShowAvatarDataHasVal; }
        }
        /// <summary>
        /// Uses the same SMDGuildMember type as each group's GroupMembers. No code here relates the
        /// two lists, so the same member record may appear in both, or in only one.
        /// </summary>
        [ProtoMember(12, TypeName = "Shark.SMDGuildMember")]
        public List<SMDGuildMember> Members = new List<SMDGuildMember>();
        [ProtoMember(15, TypeName = "Shark.SMDGuildProposer")]
        public List<SMDGuildProposer> Proposers = new List<SMDGuildProposer>();
        [ProtoMember(16, TypeName = "Shark.SMDGuildGroup")]
        public List<SMDGuildGroup> Groups = new List<SMDGuildGroup>();
        [ProtoMember(19, TypeName = "Shark.SMDGuildAnnouncement")]
        public List<SMDGuildAnnouncement> Announcement = new List<SMDGuildAnnouncement>();
        /// <summary>
        /// Holds plain integers rather than nested messages. Like the other lists, it starts empty
        /// and has no Specified property, so an empty list writes nothing for tag 30.
        /// </summary>
        [ProtoMember(30, TypeName = "Shark.int")]
        public List<int> SMDGuildDonate = new List<int>();
        [ProtoMember(31, TypeName = "Shark.SMDOpenTemporaryIncantationUI")]
        public List<SMDOpenTemporaryIncantationUI> TemporaryIncantationList = new List<SMDOpenTemporaryIncantationUI>();
        /// <summary>
        /// Tag 39 sits between CombatValue at 38 and GuildBattleShowCharGuid at 40 and completes
        /// the 1 to 41 range.
        /// </summary>
        [ProtoMember(39, TypeName = "Shark.SMDGuildLuckyPacket")]
        public List<SMDGuildLuckyPacket> GuildLuckyPackets = new List<SMDGuildLuckyPacket>();
    }

}
