/*
 * Declares data classes marked with ProtoBuf contract attributes and a MessageAttribute that
 * carries a ushort number. Some are nested: SMDArenaData holds rank units and arena records, each
 * SMDArenaRecord holds two record units, and SMDVipHaoliStageData holds task units. Every scalar
 * member follows one pattern: a public backing field, a property whose setter also raises a
 * private HasVal flag, and a read-only Specified property that reports that flag. String and
 * object members count as specified only when the flag is set and the value is non-null. List
 * members start as empty lists and have no flag.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Common;
namespace Shark
{
    /// <summary>
    /// Groups two required ints, BaseID (tag 1) and SuitID (tag 2), with a list of ints under tag
    /// 3. The ProtoMember number is the member's wire tag, so renumbering a member changes how
    /// existing serialized data matches it. Renaming the C# property does not change the wire.
    /// </summary>
    [global::MessageAttribute((ushort)2181)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDWuShuangSuit
    {
        /// <summary>
        /// Only the BaseID setter writes this flag and nothing clears it, so once true it stays
        /// true for the life of the object.
        /// </summary>
        private bool BaseIDHasVal;
        public int _BaseID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int BaseID
        {
            get { return _BaseID; }
            // The flag is raised for any assigned value, including 0, which separates a present
            // zero from a never-set member whose backing value is also 0. Writing _BaseID directly
            // skips this and leaves BaseIDSpecified false.
            set
            {
                _BaseID = value;
                BaseIDHasVal = true;
            }
        }

        /// <summary>
        /// Reports only whether the setter has run and never looks at the value: after BaseID = 0
        /// it returns true.
        /// </summary>
        public bool BaseIDSpecified
        {
            get { bool __sw_val = BaseID == this.BaseID; return BaseIDHasVal; } //for debug
        }
        private bool SuitIDHasVal;
        public int _SuitID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int SuitID
        {
            get { return _SuitID; }
            set
            {
                _SuitID = value;
                SuitIDHasVal = true;
            }
        }

        public bool SuitIDSpecified
        {
            get { bool __sw_val = SuitID == this.SuitID; return SuitIDHasVal; } //for debug
        }
        /// <summary>
        /// Starts as an empty list rather than null, so callers can Add without a null check; a new
        /// instance holds zero items.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public List<int> RecordItems = new List<int>();
    }
    /// <summary>
    /// Has no members, so an instance carries nothing but its type. It is told apart from
    /// SMDBaiWanJiJie2 only by type and MessageAttribute number.
    /// </summary>
    [global::MessageAttribute((ushort)2182)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDBaiWanJiJie
    {
    }
    /// <summary>
    /// Empty, like SMDBaiWanJiJie. Code that selects between the two must go by type, since neither
    /// holds any data.
    /// </summary>
    [global::MessageAttribute((ushort)2183)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDBaiWanJiJie2
    {
    }
    /// <summary>
    /// Holds one task entry as two required ints, Index and Status, and is the element type of
    /// SMDVipHaoliStageData.TaskList. Neither setter checks the range; any int is stored and marks
    /// its member as set.
    /// </summary>
    [global::MessageAttribute((ushort)2184)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDVipHaoliTaskUnit
    {
        private bool IndexHasVal;
        public int _Index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Index
        {
            get { return _Index; }
            set
            {
                _Index = value;
                IndexHasVal = true;
            }
        }

        public bool IndexSpecified
        {
            get { bool __sw_val = this.Index == this.Index; return IndexHasVal; } //for debug
        }
        private bool StatusHasVal;
        public int _Status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                StatusHasVal = true;
            }
        }

        public bool StatusSpecified
        {
            get { bool __sw_val = Status == this.Status; return StatusHasVal; } //for debug
        }
    }
    /// <summary>
    /// Describes one stage with a required int Stage, a required bool Reward and, under tag 3, the
    /// stage's task units. Reward follows the same flag pattern, so Reward = false still makes
    /// RewardSpecified true, which separates an explicit false from one never assigned.
    /// </summary>
    [global::MessageAttribute((ushort)2185)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDVipHaoliStageData
    {
        private bool StageHasVal;
        public int _Stage;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Stage
        {
            get { return _Stage; }
            set
            {
                _Stage = value;
                StageHasVal = true;
            }
        }

        public bool StageSpecified
        {
            get { bool __sw_val = Stage == this.Stage; return StageHasVal; } //for debug
        }
        private bool RewardHasVal;
        public bool _Reward;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool Reward
        {
            get { return _Reward; }
            set
            {
                _Reward = value;
                RewardHasVal = true;
            }
        }

        public bool RewardSpecified
        {
            get { bool __sw_val = Reward == this.Reward; return RewardHasVal; } //for debug
        }
        /// <summary>
        /// Each SMDVipHaoliTaskUnit element keeps its own Index and Status flags, so set-or-not is
        /// tracked per task.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDVipHaoliTaskUnit")]
        public List<SMDVipHaoliTaskUnit> TaskList = new List<SMDVipHaoliTaskUnit>();
    }
    /// <summary>
    /// Describes one arena ranking row, used as the element type of SMDArenaData.RankList. Tags 1
    /// to 8 are required: rank, guid, combat power, name, robot and fighting flags, gender and
    /// Menpai. Tag 10 is a list of AvatarColorInfo. Tags 9 and 11 to 15 are optional ints for wing,
    /// cloth, weapon and hair models and the two realm levels.
    /// </summary>
    [global::MessageAttribute((ushort)2187)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDArenaRankUnit
    {
        private bool RankHasVal;
        public int _Rank;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Rank
        {
            get { return _Rank; }
            set
            {
                _Rank = value;
                RankHasVal = true;
            }
        }

        public bool RankSpecified
        {
            get { bool __sw_val = Rank == this.Rank; return RankHasVal; } //for debug
        }
        private bool GuidHasVal;
        /// <summary>
        /// Guid and CombatPower are 64-bit, so values above int.MaxValue (2,147,483,647) fit here;
        /// copying them into an int would truncate.
        /// </summary>
        public long _Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }

        public bool GuidSpecified
        {
            get { bool __sw_val = Guid == this.Guid; return GuidHasVal; } //for debug
        }
        private bool CombatPowerHasVal;
        public long _CombatPower;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public long CombatPower
        {
            get { return _CombatPower; }
            set
            {
                _CombatPower = value;
                CombatPowerHasVal = true;
            }
        }

        public bool CombatPowerSpecified
        {
            get { bool __sw_val = this.CombatPower == this.CombatPower; return CombatPowerHasVal; } //for debug
        }
        private bool NameHasVal;
        public string _Name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NameHasVal = true;
            }
        }

        /// <summary>
        /// Unlike the numeric members, a string counts as specified only when it is both set and
        /// non-null: Name = null sets NameHasVal to true, yet NameSpecified returns false.
        /// </summary>
        public bool NameSpecified
        {
            get { bool __sw_val = Name == this.Name; return NameHasVal && Name != null; } //for debug
        }
        private bool RobotHasVal;
        public bool _Robot;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public bool Robot
        {
            get { return _Robot; }
            set
            {
                _Robot = value;
                RobotHasVal = true;
            }
        }

        public bool RobotSpecified
        {
            get { bool __sw_val = Robot == this.Robot; return RobotHasVal; } //for debug
        }
        private bool FightingHasVal;
        public bool _Fighting;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public bool Fighting
        {
            get { return _Fighting; }
            set
            {
                _Fighting = value;
                FightingHasVal = true;
            }
        }

        public bool FightingSpecified
        {
            get { bool __sw_val = Fighting == this.Fighting; return FightingHasVal; } //for debug
        }
        private bool GenderHasVal;
        public int _Gender;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int Gender
        {
            get { return _Gender; }
            set
            {
                _Gender = value;
                GenderHasVal = true;
            }
        }

        public bool GenderSpecified
        {
            get { bool __sw_val = Gender == this.Gender; return GenderHasVal; } //for debug
        }
        private bool MenpaiHasVal;
        public int _Menpai;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public int Menpai
        {
            get { return _Menpai; }
            set
            {
                _Menpai = value;
                MenpaiHasVal = true;
            }
        }

        public bool MenpaiSpecified
        {
            get { bool __sw_val = Menpai == this.Menpai; return MenpaiHasVal; } //for debug
        }
        /// <summary>
        /// Declared before WingId but carries tag 10, one past WingId's tag 9. Tags, not
        /// declaration order, identify members on the wire, so reordering the declarations is
        /// harmless but renumbering is not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, TypeName = "Shark.AvatarColorInfo")]
        public List<AvatarColorInfo> AvatarColorInfo = new List<AvatarColorInfo>();
        private bool WingIdHasVal;
        public int _WingId;
        /// <summary>
        /// From here on members use IsRequired = false, so they may be left out. WingIdSpecified
        /// then tells a WingId that was never assigned apart from one assigned 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false)]
        public int WingId
        {
            get { return _WingId; }
            set
            {
                _WingId = value;
                WingIdHasVal = true;
            }
        }

        public bool WingIdSpecified
        {
            get { bool __sw_val = true && WingId == this.WingId; return WingIdHasVal; } //for debug
        }
        private bool ClothModelIDHasVal;
        public int _ClothModelID;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false)]
        public int ClothModelID
        {
            get { return _ClothModelID; }
            set
            {
                _ClothModelID = value;
                ClothModelIDHasVal = true;
            }
        }

        public bool ClothModelIDSpecified
        {
            get { bool __sw_val = true && ClothModelID == this.ClothModelID; return ClothModelIDHasVal; } //for debug
        }
        private bool WeaponModelIDHasVal;
        public int _WeaponModelID;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false)]
        public int WeaponModelID
        {
            get { return _WeaponModelID; }
            set
            {
                _WeaponModelID = value;
                WeaponModelIDHasVal = true;
            }
        }

        public bool WeaponModelIDSpecified
        {
            get { bool __sw_val = true && WeaponModelID == this.WeaponModelID; return WeaponModelIDHasVal; } //for debug
        }
        private bool HairModelIDHasVal;
        public int _HairModelID;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false)]
        public int HairModelID
        {
            get { return _HairModelID; }
            set
            {
                _HairModelID = value;
                HairModelIDHasVal = true;
            }
        }

        public bool HairModelIDSpecified
        {
            get { bool __sw_val = true && HairModelID == this.HairModelID; return HairModelIDHasVal; } //for debug
        }
        /// <summary>
        /// The companion property follows the member name exactly, lowercase start included, so it
        /// is realmBigLevelSpecified; the same holds for realmSmallLevel.
        /// </summary>
        private bool realmBigLevelHasVal;
        public int _realmBigLevel;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false)]
        public int realmBigLevel
        {
            get { return _realmBigLevel; }
            set
            {
                _realmBigLevel = value;
                realmBigLevelHasVal = true;
            }
        }

        public bool realmBigLevelSpecified
        {
            get { bool __sw_val = true && realmBigLevel == this.realmBigLevel; return realmBigLevelHasVal; } //for debug
        }
        private bool realmSmallLevelHasVal;
        public int _realmSmallLevel;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false)]
        public int realmSmallLevel
        {
            get { return _realmSmallLevel; }
            set
            {
                _realmSmallLevel = value;
                realmSmallLevelHasVal = true;
            }
        }

        public bool realmSmallLevelSpecified
        {
            get { bool __sw_val = true && realmSmallLevel == this.realmSmallLevel; return realmSmallLevelHasVal; } //for debug
        }
    }
    /// <summary>
    /// Identifies one side of an arena record by a required guid (tag 1), name (tag 2) and rank
    /// (tag 3). SMDArenaRecord holds two of these, as Challenger and Defender.
    /// </summary>
    [global::MessageAttribute((ushort)2188)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDArenaRecordUnit
    {
        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }

        public bool GuidSpecified
        {
            get { bool __sw_val = Guid == this.Guid; return GuidHasVal; } //for debug
        }
        private bool NameHasVal;
        public string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NameHasVal = true;
            }
        }

        public bool NameSpecified
        {
            get { bool __sw_val = Name == this.Name; return NameHasVal && Name != null; } //for debug
        }
        private bool RankHasVal;
        public int _Rank;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Rank
        {
            get { return _Rank; }
            set
            {
                _Rank = value;
                RankHasVal = true;
            }
        }

        public bool RankSpecified
        {
            get { bool __sw_val = Rank == this.Rank; return RankHasVal; } //for debug
        }
    }
    /// <summary>
    /// Pairs a challenger and a defender, both SMDArenaRecordUnit, with an int Winner. The setters
    /// store the reference they are given, so later edits to that unit object show through this
    /// record.
    /// </summary>
    [global::MessageAttribute((ushort)2189)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDArenaRecord
    {
        private bool ChallengerHasVal;
        public SMDArenaRecordUnit _Challenger;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public SMDArenaRecordUnit Challenger
        {
            get { return _Challenger; }
            set
            {
                _Challenger = value;
                ChallengerHasVal = true;
            }
        }

        /// <summary>
        /// Needs both the flag and a non-null unit: Challenger = null marks the member as assigned
        /// but reports it unspecified. DefenderSpecified applies the same rule.
        /// </summary>
        public bool ChallengerSpecified
        {
            get { bool __sw_val = Challenger == this.Challenger; return ChallengerHasVal && Challenger != null; } //for debug
        }
        private bool DefenderHasVal;
        public SMDArenaRecordUnit _Defender;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public SMDArenaRecordUnit Defender
        {
            get { return _Defender; }
            set
            {
                _Defender = value;
                DefenderHasVal = true;
            }
        }

        public bool DefenderSpecified
        {
            get { bool __sw_val = Defender == this.Defender; return DefenderHasVal && Defender != null; } //for debug
        }
        /// <summary>
        /// Winner is a plain int with no range check, and nothing in this class maps its values to
        /// a side.
        /// </summary>
        private bool WinnerHasVal;
        public int _Winner;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Winner
        {
            get { return _Winner; }
            set
            {
                _Winner = value;
                WinnerHasVal = true;
            }
        }

        public bool WinnerSpecified
        {
            get { bool __sw_val = Winner == this.Winner; return WinnerHasVal; } //for debug
        }
    }
    /// <summary>
    /// Bundles ranking rows (tag 1) and fight records (tag 2) as two independent lists. Nothing
    /// here links a record to a rank entry, and either list may be empty.
    /// </summary>
    [global::MessageAttribute((ushort)2190)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDArenaData
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDArenaRankUnit")]
        public List<SMDArenaRankUnit> RankList = new List<SMDArenaRankUnit>();
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDArenaRecord")]
        public List<SMDArenaRecord> RecordList = new List<SMDArenaRecord>();
    }
    /// <summary>
    /// Holds five required per-user ints, RecordHigh, Challenges, Ticket, Days and Honor, under
    /// tags 1 to 5, plus a list of ints under tag 6. No setter clamps or validates, so negative
    /// values are stored and flagged like any other.
    /// </summary>
    [global::MessageAttribute((ushort)2191)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDArenaUserData
    {
        private bool RecordHighHasVal;
        public int _RecordHigh;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RecordHigh
        {
            get { return _RecordHigh; }
            set
            {
                _RecordHigh = value;
                RecordHighHasVal = true;
            }
        }

        public bool RecordHighSpecified
        {
            get { bool __sw_val = RecordHigh == this.RecordHigh; return RecordHighHasVal; } //for debug
        }
        private bool ChallengesHasVal;
        public int _Challenges;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Challenges
        {
            get { return _Challenges; }
            set
            {
                _Challenges = value;
                ChallengesHasVal = true;
            }
        }

        public bool ChallengesSpecified
        {
            get { bool __sw_val = Challenges == this.Challenges; return ChallengesHasVal; } //for debug
        }
        private bool TicketHasVal;
        public int _Ticket;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Ticket
        {
            get { return _Ticket; }
            set
            {
                _Ticket = value;
                TicketHasVal = true;
            }
        }

        public bool TicketSpecified
        {
            get { bool __sw_val = Ticket == this.Ticket; return TicketHasVal; } //for debug
        }
        private bool DaysHasVal;
        public int _Days;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int Days
        {
            get { return _Days; }
            set
            {
                _Days = value;
                DaysHasVal = true;
            }
        }

        public bool DaysSpecified
        {
            get { bool __sw_val = Days == this.Days; return DaysHasVal; } //for debug
        }
        private bool HonorHasVal;
        public int _Honor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int Honor
        {
            get { return _Honor; }
            set
            {
                _Honor = value;
                HonorHasVal = true;
            }
        }

        public bool HonorSpecified
        {
            get { bool __sw_val = Honor == this.Honor; return HonorHasVal; } //for debug
        }
        /// <summary>
        /// Rewards has no Specified companion, so an empty list is the only sign that nothing was
        /// added.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, TypeName = "Shark.int")]
        public List<int> Rewards = new List<int>();
    }
    /// <summary>
    /// Every member here is optional (IsRequired = false): ints Score and Level, bool Binding and
    /// int Discount. The getters use expression bodies but behave like the block getters elsewhere
    /// and return the backing field unchanged.
    /// </summary>
    [global::MessageAttribute((ushort)2192)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDQQGameData
    {
        private bool ScoreHasVal;
        public int _Score;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Score
        {
            get => _Score;
            set
            {
                _Score = value;
                ScoreHasVal = true;
            }
        }

        public bool ScoreSpecified
        {
            get { bool __sw_val = Score == this.Score; return ScoreHasVal; } //for debug
        }

        private bool LevelHasVal;
        public int _Level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Level
        {
            get => _Level;
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }

        public bool LevelSpecified
        {
            get { bool __sw_val = Level == this.Level; return LevelHasVal; } //for debug
        }

        private bool BindingHasVal;
        public bool _Binding;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public bool Binding
        {
            get => _Binding;
            set
            {
                _Binding = value;
                BindingHasVal = true;
            }
        }

        /// <summary>
        /// Binding = false still sets BindingHasVal, so BindingSpecified separates an explicit
        /// false from a member never assigned.
        /// </summary>
        public bool BindingSpecified
        {
            get { bool __sw_val = Binding == this.Binding; return BindingHasVal; } //for debug
        }

        private bool DiscountHasVal;
        public int _Discount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int Discount
        {
            get => _Discount;
            set
            {
                _Discount = value;
                DiscountHasVal = true;
            }
        }

        /// <summary>
        /// Discount is stored exactly as given; no scale or range is applied in this class.
        /// </summary>
        public bool DiscountSpecified
        {
            get { bool __sw_val = Discount == this.Discount; return DiscountHasVal; } //for debug
        }
    }
    /// <summary>
    /// Wraps a single list of SMDFullUserData under tag 1. It starts empty, so a new instance with
    /// no rows is a valid value.
    /// </summary>
    [global::MessageAttribute((ushort)2193)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDArenaFullUserData
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDFullUserData")]
        public List<SMDFullUserData> RankUserData = new List<SMDFullUserData>();
    }
    /// <summary>
    /// Records one occupation entry as three required strings, RoleName, ServerName and BossName,
    /// and a required long Time. As in the arena classes, each string's Specified property also
    /// needs a non-null value.
    /// </summary>
    [global::MessageAttribute((ushort)2194)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDStarCraftOccupy
    {
        private bool RoleNameHasVal;
        public string _RoleName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string RoleName
        {
            get { return _RoleName; }
            set
            {
                _RoleName = value;
                RoleNameHasVal = true;
            }
        }

        public bool RoleNameSpecified
        {
            get { bool __sw_val = RoleName == this.RoleName; return RoleNameHasVal && RoleName != null; } //for debug
        }
        private bool ServerNameHasVal;
        public string _ServerName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string ServerName
        {
            get { return _ServerName; }
            set
            {
                _ServerName = value;
                ServerNameHasVal = true;
            }
        }

        public bool ServerNameSpecified
        {
            get { bool __sw_val = ServerName == this.ServerName; return ServerNameHasVal && ServerName != null; } //for debug
        }
        private bool BossNameHasVal;
        public string _BossName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public string BossName
        {
            get { return _BossName; }
            set
            {
                _BossName = value;
                BossNameHasVal = true;
            }
        }

        public bool BossNameSpecified
        {
            get { bool __sw_val = BossName == this.BossName; return BossNameHasVal && BossName != null; } //for debug
        }
        /// <summary>
        /// Time is a long with no unit conversion here; it is stored and returned exactly as
        /// assigned.
        /// </summary>
        private bool TimeHasVal;
        public long _Time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public long Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                TimeHasVal = true;
            }
        }

        public bool TimeSpecified
        {
            get { bool __sw_val = Time == this.Time; return TimeHasVal; } //for debug
        }
    }
    /// <summary>
    /// Describes a ranking player. Only Guid (tag 1) is required, while Level, Sex, HeadPeiShiId
    /// and GuildName (tags 2 to 5) are optional. A reader should check each Specified property
    /// before trusting a value that may be an unset 0 or null.
    /// </summary>
    [global::MessageAttribute((ushort)2195)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDRankPlayerData
    {
        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }

        public bool GuidSpecified
        {
            get { bool __sw_val = Guid == this.Guid; return GuidHasVal; } //for debug
        }
        private bool LevelHasVal;
        public int _Level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }

        public bool LevelSpecified
        {
            get { bool __sw_val = true && Level == this.Level; return LevelHasVal; } //for debug
        }
        private bool SexHasVal;
        public int _Sex;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int Sex
        {
            get { return _Sex; }
            set
            {
                _Sex = value;
                SexHasVal = true;
            }
        }

        public bool SexSpecified
        {
            get { bool __sw_val = true && Sex == this.Sex; return SexHasVal; } //for debug
        }
        private bool HeadPeiShiIdHasVal;
        public int _HeadPeiShiId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int HeadPeiShiId
        {
            get { return _HeadPeiShiId; }
            set
            {
                _HeadPeiShiId = value;
                HeadPeiShiIdHasVal = true;
            }
        }

        public bool HeadPeiShiIdSpecified
        {
            get { bool __sw_val = true && HeadPeiShiId == this.HeadPeiShiId; return HeadPeiShiIdHasVal; } //for debug
        }
        private bool GuildNameHasVal;
        public string _GuildName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public string GuildName
        {
            get { return _GuildName; }
            set
            {
                _GuildName = value;
                GuildNameHasVal = true;
            }
        }

        /// <summary>
        /// GuildName follows the string rule: assigning null makes GuildNameHasVal true, but
        /// GuildNameSpecified stays false.
        /// </summary>
        public bool GuildNameSpecified
        {
            get { bool __sw_val = true && GuildName == this.GuildName; return GuildNameHasVal && GuildName != null; } //for debug
        }
    }
}
