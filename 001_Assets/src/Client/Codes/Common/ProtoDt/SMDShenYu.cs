/*
 * Declares protobuf-net contracts for one mode's per-user statistics and its rankings.
 * SMDShenYuUserData is a flat record of int values plus one int list. SMDShenYuRankData is the
 * root of the ranking data: it holds a list of per-user ranking groups and a list of per-server
 * ranking groups. Each group pairs a RankType int with a list of units of the matching unit class.
 * Every scalar member records presence with a has-value flag that its setter raises and exposes as
 * ...Specified; string members also require a non-null value.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    [global::MessageAttribute(2115)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDShenYuUserData
    {
        /// <summary>
        /// Raised by the Point setter, including when protobuf-net assigns a decoded value, and
        /// never cleared afterwards.
        /// </summary>
        private bool PointHasVal;
        /// <summary>
        /// Public backing field: assigning it directly bypasses the setter, so PointSpecified stays
        /// false even though the value changed.
        /// </summary>
        public int _Point;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Point
        {
            get { return _Point; }
            set { _Point = value; PointHasVal = true; }
        }
        /// <summary>
        /// Reports that a value was assigned, not that it is non-zero. On a fresh instance Point =
        /// 0 turns this from false to true.
        /// </summary>
        public bool PointSpecified
        {
            get { return PointHasVal; }
        }

        private bool TimeHasVal;
        public int _Time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Time
        {
            get { return _Time; }
            set { _Time = value; TimeHasVal = true; }
        }
        public bool TimeSpecified
        {
            get { return TimeHasVal; }
        }

        private bool FlagPointHasVal;
        public int _FlagPoint;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int FlagPoint
        {
            get { return _FlagPoint; }
            set { _FlagPoint = value; FlagPointHasVal = true; }
        }
        public bool FlagPointSpecified
        {
            get { return FlagPointHasVal; }
        }

        /// <summary>
        /// The remaining int counters repeat this pattern with independent flags, so a partially
        /// filled record reports only the members actually set.
        /// </summary>
        private bool KillPointHasVal;
        public int _KillPoint;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int KillPoint
        {
            get { return _KillPoint; }
            set { _KillPoint = value; KillPointHasVal = true; }
        }
        public bool KillPointSpecified
        {
            get { return KillPointHasVal; }
        }

        private bool DieCountHasVal;
        public int _DieCount;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int DieCount
        {
            get { return _DieCount; }
            set { _DieCount = value; DieCountHasVal = true; }
        }
        public bool DieCountSpecified
        {
            get { return DieCountHasVal; }
        }

        private bool FirstGetPointTimeHasVal;
        public int _FirstGetPointTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int FirstGetPointTime
        {
            get { return _FirstGetPointTime; }
            set { _FirstGetPointTime = value; FirstGetPointTimeHasVal = true; }
        }
        public bool FirstGetPointTimeSpecified
        {
            get { return FirstGetPointTimeHasVal; }
        }

        private bool DayGetPointHasVal;
        public int _DayGetPoint;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int DayGetPoint
        {
            get { return _DayGetPoint; }
            set { _DayGetPoint = value; DayGetPointHasVal = true; }
        }
        public bool DayGetPointSpecified
        {
            get { return DayGetPointHasVal; }
        }

        private bool CaptureFlagCountHasVal;
        public int _CaptureFlagCount;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public int CaptureFlagCount
        {
            get { return _CaptureFlagCount; }
            set { _CaptureFlagCount = value; CaptureFlagCountHasVal = true; }
        }
        public bool CaptureFlagCountSpecified
        {
            get { return CaptureFlagCountHasVal; }
        }

        private bool KillCountHasVal;
        public int _KillCount;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public int KillCount
        {
            get { return _KillCount; }
            set { _KillCount = value; KillCountHasVal = true; }
        }
        public bool KillCountSpecified
        {
            get { return KillCountHasVal; }
        }

        private bool LastWeekPointHasVal;
        public int _LastWeekPoint;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true)]
        public int LastWeekPoint
        {
            get { return _LastWeekPoint; }
            set { _LastWeekPoint = value; LastWeekPointHasVal = true; }
        }
        public bool LastWeekPointSpecified
        {
            get { return LastWeekPointHasVal; }
        }

        private bool LastWeekRefreshTimeHasVal;
        public int _LastWeekRefreshTime;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true)]
        public int LastWeekRefreshTime
        {
            get { return _LastWeekRefreshTime; }
            set { _LastWeekRefreshTime = value; LastWeekRefreshTimeHasVal = true; }
        }
        public bool LastWeekRefreshTimeSpecified
        {
            get { return LastWeekRefreshTimeHasVal; }
        }

        /// <summary>
        /// Field 12 is a repeated int field between scalar fields. It starts empty, so readers see
        /// an empty list rather than null when the field was not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, TypeName = "Shark.int")]
        public List<int> FengHaoReward = new List<int>();

        private bool ShenYuMoneyHasVal;
        public int _ShenYuMoney;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true)]
        public int ShenYuMoney
        {
            get { return _ShenYuMoney; }
            set { _ShenYuMoney = value; ShenYuMoneyHasVal = true; }
        }
        public bool ShenYuMoneySpecified
        {
            get { return ShenYuMoneyHasVal; }
        }

        private bool LastResultHasVal;
        public int _LastResult;
        /// <summary>
        /// Fields 14 and 15 are the only scalar members of this class declared with IsRequired =
        /// false. Their setters and flags track presence exactly as the required members do.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false)]
        public int LastResult
        {
            get { return _LastResult; }
            set { _LastResult = value; LastResultHasVal = true; }
        }
        public bool LastResultSpecified
        {
            get { return LastResultHasVal; }
        }

        private bool LastCampIDHasVal;
        public int _LastCampID;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false)]
        public int LastCampID
        {
            get { return _LastCampID; }
            set { _LastCampID = value; LastCampIDHasVal = true; }
        }
        public bool LastCampIDSpecified
        {
            get { return LastCampIDHasVal; }
        }
    }
    
    /// <summary>
    /// Root of the ranking data. Both lists start empty, so a message carrying only user groups
    /// still yields an empty, non-null ServerRankData.
    /// </summary>
    [global::MessageAttribute(2116)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDShenYuRankData
    {
        /// <summary>
        /// Elements keep the order in which they were decoded; these classes never sort groups or
        /// units, so any ranking order comes from whoever filled the lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDShenYuUserRankData")]
        public List<SMDShenYuUserRankData> UserRankData = new List<SMDShenYuUserRankData>();

        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDShenYuServerRankData")]
        public List<SMDShenYuServerRankData> ServerRankData = new List<SMDShenYuServerRankData>();
    }

    /// <summary>
    /// Holds nothing but a list of SMDFullUserData elements in field 1, which starts empty.
    /// </summary>
    [global::MessageAttribute(2117)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDShenYuRankFullUserData
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDFullUserData")]
        public List<SMDFullUserData> RankUserData = new List<SMDFullUserData>();
    }
    
    /// <summary>
    /// One user ranking group: RankType labels the group and RankUnit holds its entries.
    /// UserRankData can carry several groups with different RankType values.
    /// </summary>
    [global::MessageAttribute(2118)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDShenYuUserRankData
    {
        private bool RankTypeHasVal;
        public int _RankType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RankType
        {
            get { return _RankType; }
            set { _RankType = value; RankTypeHasVal = true; }
        }
        public bool RankTypeSpecified
        {
            get { return RankTypeHasVal; }
        }

        /// <summary>
        /// Units belong to the group that contains them; a unit holds no RankType of its own, so
        /// moving a unit to another group changes which ranking it is counted in.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDShenYuUserRankUnit")]
        public List<SMDShenYuUserRankUnit> RankUnit = new List<SMDShenYuUserRankUnit>();
    }

    /// <summary>
    /// UserGuid and RankValue are long rather than int, so values beyond the int range survive the
    /// round trip.
    /// </summary>
    [global::MessageAttribute(2119)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDShenYuUserRankUnit
    {
        private bool UserGuidHasVal;
        public long _UserGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long UserGuid
        {
            get { return _UserGuid; }
            set { _UserGuid = value; UserGuidHasVal = true; }
        }
        public bool UserGuidSpecified
        {
            get { return UserGuidHasVal; }
        }

        private bool RankValueHasVal;
        public long _RankValue;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long RankValue
        {
            get { return _RankValue; }
            set { _RankValue = value; RankValueHasVal = true; }
        }
        public bool RankValueSpecified
        {
            get { return RankValueHasVal; }
        }

        private bool UserNameHasVal;
        public string _UserName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; UserNameHasVal = true; }
        }
        /// <summary>
        /// Presence needs a non-null value assigned through the setter. UserName = null after an
        /// earlier assignment reads as unspecified although UserNameHasVal stays true.
        /// </summary>
        public bool UserNameSpecified
        {
            get { return UserName != null && UserNameHasVal; }
        }

        private bool ServerNameHasVal;
        public string _ServerName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public string ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; ServerNameHasVal = true; }
        }
        /// <summary>
        /// Same string rule as UserNameSpecified, checked separately, so a unit can have a user
        /// name without a server name.
        /// </summary>
        public bool ServerNameSpecified
        {
            get { return ServerName != null && ServerNameHasVal; }
        }

        private bool MenPaiHasVal;
        public int _MenPai;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int MenPai
        {
            get { return _MenPai; }
            set { _MenPai = value; MenPaiHasVal = true; }
        }
        public bool MenPaiSpecified
        {
            get { return MenPaiHasVal; }
        }

        /// <summary>
        /// MenPai and VipLevel are plain ints whose presence follows the setter flag, so zero is
        /// reported as present once it is assigned.
        /// </summary>
        private bool VipLevelHasVal;
        public int _VipLevel;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int VipLevel
        {
            get { return _VipLevel; }
            set { _VipLevel = value; VipLevelHasVal = true; }
        }
        public bool VipLevelSpecified
        {
            get { return VipLevelHasVal; }
        }
    }

    /// <summary>
    /// Mirrors SMDShenYuUserRankData for server entries: a RankType label in field 1 and a list of
    /// server units in field 2.
    /// </summary>
    [global::MessageAttribute(2120)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDShenYuServerRankData
    {
        private bool RankTypeHasVal;
        public int _RankType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RankType
        {
            get { return _RankType; }
            set { _RankType = value; RankTypeHasVal = true; }
        }
        public bool RankTypeSpecified
        {
            get { return RankTypeHasVal; }
        }

        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDShenYuServerRankUnit")]
        public List<SMDShenYuServerRankUnit> RankUnit = new List<SMDShenYuServerRankUnit>();
    }

    /// <summary>
    /// One server entry: a server name string plus two ints. It has no user identifier, so entries
    /// are told apart only by ServerName and Camp.
    /// </summary>
    [global::MessageAttribute(2121)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDShenYuServerRankUnit
    {
        private bool ServerNameHasVal;
        public string _ServerName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; ServerNameHasVal = true; }
        }
        public bool ServerNameSpecified
        {
            // False until a non-null name is assigned through the setter, and false again if null
            // is assigned later.
            get { return ServerName != null && ServerNameHasVal; }
        }

        private bool CampHasVal;
        public int _Camp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Camp
        {
            get { return _Camp; }
            set { _Camp = value; CampHasVal = true; }
        }
        public bool CampSpecified
        {
            get { return CampHasVal; }
        }

        /// <summary>
        /// TotalPoint is an int, unlike the long RankValue of user units, so server totals must fit
        /// in 32 bits.
        /// </summary>
        private bool TotalPointHasVal;
        public int _TotalPoint;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int TotalPoint
        {
            get { return _TotalPoint; }
            set { _TotalPoint = value; TotalPointHasVal = true; }
        }
        public bool TotalPointSpecified
        {
            get { return TotalPointHasVal; }
        }
    }

    /// <summary>
    /// Has no members, so a serialized instance carries no fields, and decoding one produces just a
    /// fresh instance.
    /// </summary>
    [global::MessageAttribute(2122)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDShenYuWeeklyRank
    {
    }
}
