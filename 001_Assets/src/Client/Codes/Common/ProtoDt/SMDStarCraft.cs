/*
 * Declares protobuf-net contracts for one mode's per-user state. The outer user record holds
 * scalar season and score values, a nested reward record in field 6 and a list of mission entries
 * in field 7. The reward record in turn holds a list of per-star status entries and an int list.
 * Each scalar or nested member records presence with a flag raised by its setter and read through
 * ...Specified.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    [global::MessageAttribute(2125)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDStarCraftUserData
    {
        /// <summary>
        /// SeasonStartDate is a long; like the other members, it becomes specified as soon as any
        /// value, including zero, is assigned.
        /// </summary>
        private bool SeasonStartDateHasVal;
        public long _SeasonStartDate;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long SeasonStartDate
        {
            get { return _SeasonStartDate; }
            set { _SeasonStartDate = value; SeasonStartDateHasVal = true; }
        }
        public bool SeasonStartDateSpecified
        {
            get { return SeasonStartDateHasVal; }
        }

        private bool MenPiaoHasVal;
        public int _MenPiao;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int MenPiao
        {
            get { return _MenPiao; }
            set { _MenPiao = value; MenPiaoHasVal = true; }
        }
        public bool MenPiaoSpecified
        {
            get { return MenPiaoHasVal; }
        }

        private bool MenPiaoRateHasVal;
        public int _MenPiaoRate;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int MenPiaoRate
        {
            get { return _MenPiaoRate; }
            set { _MenPiaoRate = value; MenPiaoRateHasVal = true; }
        }
        public bool MenPiaoRateSpecified
        {
            get { return MenPiaoRateHasVal; }
        }

        private bool UserScoreHasVal;
        public int _UserScore;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int UserScore
        {
            get { return _UserScore; }
            set { _UserScore = value; UserScoreHasVal = true; }
        }
        public bool UserScoreSpecified
        {
            get { return UserScoreHasVal; }
        }

        private bool LeftScoreHasVal;
        public int _LeftScore;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int LeftScore
        {
            get { return _LeftScore; }
            set { _LeftScore = value; LeftScoreHasVal = true; }
        }
        public bool LeftScoreSpecified
        {
            get { return LeftScoreHasVal; }
        }

        private bool RewardInfoHasVal;
        /// <summary>
        /// Holds a reference to a nested message. Assigning an object raises the flag, and because
        /// the object is shared rather than copied, later edits to it show through RewardInfo.
        /// </summary>
        public SMDStarCraftUserReward _RewardInfo;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public SMDStarCraftUserReward RewardInfo
        {
            get { return _RewardInfo; }
            set { _RewardInfo = value; RewardInfoHasVal = true; }
        }
        /// <summary>
        /// Needs both a non-null reward object and an assignment through the setter. Setting
        /// RewardInfo to null after an assignment reads as unspecified.
        /// </summary>
        public bool RewardInfoSpecified
        {
            get { return RewardInfo != null && RewardInfoHasVal; }
        }

        /// <summary>
        /// Starts empty, so a user record without missions exposes an empty list rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, TypeName = "Shark.SMDStarCraftMissionData")]
        public List<SMDStarCraftMissionData> MissionList = new List<SMDStarCraftMissionData>();
    }

    [global::MessageAttribute(2126)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDStarCraftMissionData
    {
        private bool StarCraftMissionIdHasVal;
        public int _StarCraftMissionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int StarCraftMissionId
        {
            get { return _StarCraftMissionId; }
            set { _StarCraftMissionId = value; StarCraftMissionIdHasVal = true; }
        }
        public bool StarCraftMissionIdSpecified
        {
            get { return StarCraftMissionIdHasVal; }
        }

        /// <summary>
        /// Field 2 of each mission is a repeated int list that starts empty and fills as its
        /// elements are decoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> RewardStageIDs = new List<int>();

        private bool CurProgressHasVal;
        public int _CurProgress;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int CurProgress
        {
            get { return _CurProgress; }
            set { _CurProgress = value; CurProgressHasVal = true; }
        }
        public bool CurProgressSpecified
        {
            get { return CurProgressHasVal; }
        }
    }

    /// <summary>
    /// Members are declared out of field-number order (3, then 1 and 2). Only the ProtoMember
    /// numbers decide the wire tags, so reordering the declarations leaves the format unchanged,
    /// but changing a number changes it.
    /// </summary>
    [global::MessageAttribute(2127)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDStarCraftUserReward
    {
        private bool DayGetMenPiaoHasVal;
        public int _DayGetMenPiao;
        /// <summary>
        /// Declared optional, unlike the scalar members of the user record, yet its setter-driven
        /// presence tracking is the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int DayGetMenPiao
        {
            get { return _DayGetMenPiao; }
            set { _DayGetMenPiao = value; DayGetMenPiaoHasVal = true; }
        }
        public bool DayGetMenPiaoSpecified
        {
            get { return DayGetMenPiaoHasVal; }
        }

        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDStarCraftStarStatus")]
        public List<SMDStarCraftStarStatus> StarStatus = new List<SMDStarCraftStarStatus>();

        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> TicketBonusReward = new List<int>();
    }

    [global::MessageAttribute(2128)]
    [global::ProtoBuf.ProtoContract()]
    public partial class SMDStarCraftStarStatus
    {
        /// <summary>
        /// Each star entry carries StarID and StarIDRewardStatus as required fields 1 and 2.
        /// Presence still depends on the setters: a directly written backing field reads as
        /// unspecified.
        /// </summary>
        private bool StarIDHasVal;
        public int _StarID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int StarID
        {
            get { return _StarID; }
            set { _StarID = value; StarIDHasVal = true; }
        }
        public bool StarIDSpecified
        {
            get { return StarIDHasVal; }
        }

        private bool StarIDRewardStatusHasVal;
        public int _StarIDRewardStatus;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int StarIDRewardStatus
        {
            get { return _StarIDRewardStatus; }
            set { _StarIDRewardStatus = value; StarIDRewardStatusHasVal = true; }
        }
        public bool StarIDRewardStatusSpecified
        {
            get { return StarIDRewardStatusHasVal; }
        }

        private bool UserRankHasVal;
        public int _UserRank;
        /// <summary>
        /// UserRank and MaxPingFen are declared optional. Their ...Specified properties report only
        /// whether a value was assigned, so zero set explicitly is distinguishable from never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int UserRank
        {
            get { return _UserRank; }
            set { _UserRank = value; UserRankHasVal = true; }
        }
        public bool UserRankSpecified
        {
            get { return UserRankHasVal; }
        }

        private bool MaxPingFenHasVal;
        public int _MaxPingFen;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int MaxPingFen
        {
            get { return _MaxPingFen; }
            set { _MaxPingFen = value; MaxPingFenHasVal = true; }
        }
        public bool MaxPingFenSpecified
        {
            get { return MaxPingFenHasVal; }
        }
    }
}
