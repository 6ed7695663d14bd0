/*
 * Declares protobuf-net message contracts for player data, encoded by numbered tags, with each of
 * the eighteen classes also carrying its own MessageAttribute number from 2079 to 2096. Every
 * non-list member follows one pattern: a public backing field, a private flag, a property whose
 * setter stores the value and raises the flag, and a read-only XSpecified property that combines
 * the flag with a null check. Repeated members are List fields created empty with the object. Some
 * classes nest others: battlefield player data holds camp data, which holds role entries; the
 * XingYun user data holds mission, guide, bless and extra-guide entries; the ZhuTianBaoLun data
 * holds draw notices.
 */
using System.Collections.Generic;

namespace Shark
{
    /// <summary>
    /// Every member here has IsRequired = true except QQData. Tags run from 1 to 11 and must stay
    /// fixed, because protobuf decoding matches members by tag number, not by name or by
    /// declaration order.
    /// </summary>
    [global::MessageAttribute(2079)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDZhanJiaPlayerData 
    {
        /// <summary>
        /// Starts false on a new instance and is raised only by the charguid setter. No code in the
        /// class lowers it again, so once it is set it stays set for the life of the object.
        /// </summary>
        private bool charguidHasVal;
        /// <summary>
        /// Public and not attributed, so protobuf-net does not touch it directly. Code that writes
        /// here changes what the getter returns but leaves charguidHasVal alone, so
        /// charguidSpecified stays false; assign through the property when the flag matters.
        /// </summary>
        public long _charguid;
        /// <summary>
        /// protobuf-net reads and writes this member through the property, so decoding a payload
        /// that contains tag 1 runs the setter and raises the flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long charguid
        {
            get { return _charguid; }
            // Any assignment raises the flag, including one that repeats the default. For example,
            // charguid = 0 on a fresh object leaves the value at 0 but turns charguidSpecified
            // from false to true.
            set
            {
                _charguid = value;
                charguidHasVal = true;
            }
        }
        /// <summary>
        /// Uses the XSpecified suffix that protobuf-net recognizes for conditional members. Because
        /// charguid is a long, the null comparison is always true, so the result equals the flag
        /// alone.
        /// </summary>
        public bool charguidSpecified
        {
            get { return charguid != null && charguidHasVal; }
        }


        /// <summary>
        /// For this string member the null check in char_nameSpecified does matter. char_name =
        /// null raises the flag, yet char_nameSpecified returns false; a later char_name = "a"
        /// makes it true.
        /// </summary>
        private bool char_nameHasVal;
        public string _char_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string char_name
        {
            get { return _char_name; }
            set
            {
                _char_name = value;
                char_nameHasVal = true;
            }
        }
        public bool char_nameSpecified
        {
            get { return char_name != null && char_nameHasVal; }
        }


        /// <summary>
        /// This follows the same scheme as charguid. Because ChangeJobId is an int,
        /// ChangeJobIdSpecified reduces to whether the setter has run.
        /// </summary>
        private bool ChangeJobIdHasVal;
        public int _ChangeJobId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int ChangeJobId
        {
            get { return _ChangeJobId; }
            set
            {
                _ChangeJobId = value;
                ChangeJobIdHasVal = true;
            }
        }
        public bool ChangeJobIdSpecified
        {
            get { return ChangeJobId != null && ChangeJobIdHasVal; }
        }


        private bool MenPaiHasVal;
        public int _MenPai;      
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int MenPai
        {
            get { return _MenPai; }
            set
            {
                _MenPai = value;
                MenPaiHasVal = true;
            }
        }
        public bool MenPaiSpecified
        {
            get { return MenPai != null && MenPaiHasVal; }
        }



        /// <summary>
        /// VipLvl, like the other int members, has no range check. Any int, negative ones included,
        /// is stored and flagged as given.
        /// </summary>
        private bool VipLvlHasVal;
        public int _VipLvl;     
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int VipLvl
        {
            get { return _VipLvl; }
            set
            {
                _VipLvl = value;
                VipLvlHasVal = true;
            }
        }
        public bool VipLvlSpecified
        {
            get { return VipLvl != null && VipLvlHasVal; }
        }


        /// <summary>
        /// World is a string, so WorldSpecified needs two things: the setter must have run, and the
        /// current value must be non-null, as with char_name.
        /// </summary>
        private bool WorldHasVal;
        public string _World;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public string World
        {
            get { return _World; }
            set
            {
                _World = value;
                WorldHasVal = true;
            }
        }
        public bool WorldSpecified
        {
            get { return World != null && WorldHasVal; }
        }


        private bool PassTimeHasVal;
        public long _PassTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public long PassTime
        {
            get { return _PassTime; }
            set
            {
                _PassTime = value;
                PassTimeHasVal = true;
            }
        }
        public bool PassTimeSpecified
        {
            get { return PassTime != null && PassTimeHasVal; }
        }

        /// <summary>
        /// FightPower is a long with the same flag rule. Its value is stored unchanged and is not
        /// derived from any other member of the class.
        /// </summary>
        private bool FightPowerHasVal;
        public long _FightPower;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public long FightPower
        {
            get { return _FightPower; }
            set
            {
                _FightPower = value;
                FightPowerHasVal = true;
            }
        }
        public bool FightPowerSpecified
        {
            get { return FightPower != null && FightPowerHasVal; }
        }

        private bool TowerLevelHasVal;
        public int _TowerLevel;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public int TowerLevel
        {
            get { return _TowerLevel; }
            set
            {
                _TowerLevel = value;
                TowerLevelHasVal = true;
            }
        }
        public bool TowerLevelSpecified
        {
            get { return TowerLevel != null && TowerLevelHasVal; }
        }

        private bool WingIdHasVal;
        public int _WingId;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true)]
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
            get { return WingId != null && WingIdHasVal; }
        }

        /// <summary>
        /// QQData is the only member of this class marked IsRequired = false. It is a reference
        /// member, so it stays null on a new instance until something is assigned.
        /// </summary>
        private bool QQDataHasVal;
        public SMDQQGameData _QQData;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false)]
        public SMDQQGameData QQData
        {
            get { return _QQData; }
            set
            {
                _QQData = value;
                QQDataHasVal = true;
            }
        }
        /// <summary>
        /// QQData = null raises the flag, yet QQDataSpecified stays false. Only a non-null object
        /// assigned through the property makes it true.
        /// </summary>
        public bool QQDataSpecified { get { return QQData != null && QQDataHasVal; } }
    }

    /// <summary>
    /// Holds one guid list and one camp object for each of two sides. The lists start empty and the
    /// camp properties start null, so both camp Specified properties are false until a non-null
    /// camp object is assigned through its property.
    /// </summary>
    [global::MessageAttribute(2080)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDBattlefieldPlayerData 
    {          
        /// <summary>
        /// Repeated tag 1 of long values. The list is created with the object, so callers can Add
        /// to it without a null check unless someone has replaced it with null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> RedPlayerGuidList = new List<long>();

        /// <summary>
        /// Nothing here stops a guid from appearing in both lists, or twice in one list; values are
        /// kept as added.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
        public List<long> BluePlayerGuidList = new List<long>();

        private bool RedBattlefieldCampDataHasVal;
        public SMDBattlefieldCampData _RedBattlefieldCampData;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public SMDBattlefieldCampData RedBattlefieldCampData
        {
            get { return _RedBattlefieldCampData; }
            set
            {
                _RedBattlefieldCampData = value;
                RedBattlefieldCampDataHasVal = true;
            }
        }
        /// <summary>
        /// As with QQData, assigning null raises the private flag but leaves this Specified
        /// property false.
        /// </summary>
        public bool RedBattlefieldCampDataSpecified { get { return RedBattlefieldCampData != null && RedBattlefieldCampDataHasVal; } }

        private bool BlueBattlefieldCampDataHasVal;
        public SMDBattlefieldCampData _BlueBattlefieldCampData;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public SMDBattlefieldCampData BlueBattlefieldCampData
        {
            get { return _BlueBattlefieldCampData; }
            set
            {
                _BlueBattlefieldCampData = value;
                BlueBattlefieldCampDataHasVal = true;
            }
        }
        public bool BlueBattlefieldCampDataSpecified { get { return BlueBattlefieldCampData != null && BlueBattlefieldCampDataHasVal; } }
    }

    /// <summary>
    /// The list is declared first but uses tag 3, while CampLevel and BuildNum use tags 1 and 2.
    /// Encoding follows tag numbers, so reordering the declarations changes nothing, but
    /// renumbering a tag breaks the decoding of data already encoded. All members here are
    /// optional.
    /// </summary>
    [global::MessageAttribute(2081)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDBattlefieldCampData
    {         
        /// <summary>
        /// Holds one SMDBattlefieldCampRoleData per entry. Protobuf keeps repeated entries in the
        /// order they were added or decoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDBattlefieldCampRoleData")]
        public List<SMDBattlefieldCampRoleData> BattlefieldCampRoleDataList = new List<SMDBattlefieldCampRoleData>();

        private bool CampLevelHasVal;
        public int _CampLevel;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int CampLevel
        {
            get { return _CampLevel; }
            set
            {
                _CampLevel = value;
                CampLevelHasVal = true;
            }
        }
        /// <summary>
        /// CampLevel is an int, so this is CampLevelHasVal alone: an unset CampLevel and one set to
        /// 0 both read as 0, and only this property tells them apart.
        /// </summary>
        public bool CampLevelSpecified { get { return CampLevel != null && CampLevelHasVal; } }

        private bool BuildNumHasVal;
        public int _BuildNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int BuildNum
        {
            get { return _BuildNum; }
            set
            {
                _BuildNum = value;
                BuildNumHasVal = true;
            }
        }
        public bool BuildNumSpecified { get { return BuildNum != null && BuildNumHasVal; } }
    }

    /// <summary>
    /// Three optional int members. A RoleBaseId set to 0 and one never set both read as 0; only
    /// RoleBaseIdSpecified separates them, and the same holds for Status and ObjId.
    /// </summary>
    [global::MessageAttribute(2082)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDBattlefieldCampRoleData
    {
        private bool RoleBaseIdHasVal;
        public int _RoleBaseId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int RoleBaseId
        {
            get { return _RoleBaseId; }
            set
            {
                _RoleBaseId = value;
                RoleBaseIdHasVal = true;
            }
        }
        public bool RoleBaseIdSpecified { get { return RoleBaseId != null && RoleBaseIdHasVal; } }

        private bool StatusHasVal;
        public int _Status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                StatusHasVal = true;
            }
        }
        public bool StatusSpecified { get { return Status != null && StatusHasVal; } }

        private bool ObjIdHasVal;
        public int _ObjId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int ObjId
        {
            get { return _ObjId; }
            set
            {
                _ObjId = value;
                ObjIdHasVal = true;
            }
        }
        public bool ObjIdSpecified { get { return ObjId != null && ObjIdHasVal; } }
    }

    /// <summary>
    /// Four optional int counters and no lists. Values are stored with no range or sign checks, so
    /// negative counts pass through unchanged.
    /// </summary>
    [global::MessageAttribute(2083)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDBattlefieldData 
    {
        private bool CollectNumHasVal;
        public int _CollectNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int CollectNum
        {
            get { return _CollectNum; }
            set
            {
                _CollectNum = value;
                CollectNumHasVal = true;
            }
        }
        /// <summary>
        /// CollectNum and SeniorCollectNum are independent fields; neither is computed from or
        /// checked against the other.
        /// </summary>
        public bool CollectNumSpecified { get { return CollectNum != null && CollectNumHasVal; } }

        private bool SeniorCollectNumHasVal;
        public int _SeniorCollectNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int SeniorCollectNum
        {
            get { return _SeniorCollectNum; }
            set
            {
                _SeniorCollectNum = value;
                SeniorCollectNumHasVal = true;
            }
        }
        public bool SeniorCollectNumSpecified { get { return SeniorCollectNum != null && SeniorCollectNumHasVal; } }

        private bool SubmitTypeHasVal;
        public int _SubmitType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int SubmitType
        {
            get { return _SubmitType; }
            set
            {
                _SubmitType = value;
                SubmitTypeHasVal = true;
            }
        }
        public bool SubmitTypeSpecified { get { return SubmitType != null && SubmitTypeHasVal; } }

        private bool KillBossNumHasVal;
        public int _KillBossNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int KillBossNum
        {
            get { return _KillBossNum; }
            set
            {
                _KillBossNum = value;
                KillBossNumHasVal = true;
            }
        }
        public bool KillBossNumSpecified { get { return KillBossNum != null && KillBossNumHasVal; } }
    }

    /// <summary>
    /// The only member is a list under tag 3, and the class uses no tags 1 or 2.
    /// </summary>
    [global::MessageAttribute(2084)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDSoulPowerData
    {
        /// <summary>
        /// The list does not deduplicate, so two units with the same Id can both be present. Any
        /// lookup by Id has to pick one of them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SoulPowerDataUnit")]
        public List<SoulPowerDataUnit> PowerDataUnit = new List<SoulPowerDataUnit>();
    }

    /// <summary>
    /// All three members use IsRequired = true, which makes protobuf-net write them even when they
    /// hold 0.
    /// </summary>
    [global::MessageAttribute(2085)]
    [global::ProtoBuf.ProtoContract()]
    public class SoulPowerDataUnit
    {
        private bool IdHasVal;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                IdHasVal = true;
            }
        }
        /// <summary>
        /// IdSpecified becomes true as soon as Id is assigned through the property, an assignment
        /// of 0 included.
        /// </summary>
        public bool IdSpecified { get { return Id != null && IdHasVal; } }

        private bool LevelHasVal;
        public int _Level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        public bool LevelSpecified { get { return Level != null && LevelHasVal; } }

        private bool StepHasVal;
        public int _Step;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Step
        {
            get { return _Step; }
            set
            {
                _Step = value;
                StepHasVal = true;
            }
        }
        public bool StepSpecified { get { return Step != null && StepHasVal; } }
    }

    /// <summary>
    /// Tags are declared out of order. The mission list is tag 1, ExtraGuideEventData is tag 2
    /// though it is declared after tag 5, and the other members run from 3 to 9. The guide and
    /// bless event members start null, so their Specified properties are false on a new instance
    /// even though both are marked required.
    /// </summary>
    [global::MessageAttribute(2086)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDXingYunUserData
    {
        /// <summary>
        /// Holds one SMDXingYunMissionData per entry, each with its own id, finish state and
        /// progress. Duplicate ids are not rejected.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDXingYunMissionData")]
        public List<SMDXingYunMissionData> XingYunMissionList = new List<SMDXingYunMissionData>();

        private bool XingYunGuideEventDataHasVal;
        public SMDXingYunGuideEventData _XingYunGuideEventData;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public SMDXingYunGuideEventData XingYunGuideEventData
        {
            get { return _XingYunGuideEventData; }
            set
            {
                _XingYunGuideEventData = value;
                XingYunGuideEventDataHasVal = true;
            }
        }
        /// <summary>
        /// For this object member the null check is real. XingYunGuideEventData = null raises the
        /// flag but keeps XingYunGuideEventDataSpecified false, and the same holds for the bless
        /// event below.
        /// </summary>
        public bool XingYunGuideEventDataSpecified { get { return XingYunGuideEventData != null && XingYunGuideEventDataHasVal; } }

        private bool XingYunBlessEventDataHasVal;
        public SMDXingYunBlessEventData _XingYunBlessEventData;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public SMDXingYunBlessEventData XingYunBlessEventData
        {
            get { return _XingYunBlessEventData; }
            set
            {
                _XingYunBlessEventData = value;
                XingYunBlessEventDataHasVal = true;
            }
        }
        public bool XingYunBlessEventDataSpecified { get { return XingYunBlessEventData != null && XingYunBlessEventDataHasVal; } }

        private bool XingYunCurLuckyValueHasVal;
        public int _XingYunCurLuckyValue;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int XingYunCurLuckyValue
        {
            get { return _XingYunCurLuckyValue; }
            set
            {
                _XingYunCurLuckyValue = value;
                XingYunCurLuckyValueHasVal = true;
            }
        }
        public bool XingYunCurLuckyValueSpecified
        {
            get { return XingYunCurLuckyValue != null && XingYunCurLuckyValueHasVal; }
        }

        /// <summary>
        /// Tag 2 despite its position in the class. Moving this declaration does not change how the
        /// member is encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDExtractXingYunGuideEventData")]
        public List<SMDExtractXingYunGuideEventData> ExtraGuideEventData = new List<SMDExtractXingYunGuideEventData>();

        /// <summary>
        /// XingYunCurLuckyValue, XingYunDailyFortune, XingYunTotalFortune and XingYunExtraCount are
        /// independent ints. The class neither derives nor cross-checks them, so a total smaller
        /// than the daily value is stored as given.
        /// </summary>
        private bool XingYunDailyFortuneHasVal;
        public int _XingYunDailyFortune;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int XingYunDailyFortune
        {
            get { return _XingYunDailyFortune; }
            set
            {
                _XingYunDailyFortune = value;
                XingYunDailyFortuneHasVal = true;
            }
        }
        public bool XingYunDailyFortuneSpecified
        {
            get { return XingYunDailyFortune != null && XingYunDailyFortuneHasVal; }
        }

        private bool XingYunTotalFortuneHasVal;
        public int _XingYunTotalFortune;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int XingYunTotalFortune
        {
            get { return _XingYunTotalFortune; }
            set
            {
                _XingYunTotalFortune = value;
                XingYunTotalFortuneHasVal = true;
            }
        }
        public bool XingYunTotalFortuneSpecified
        {
            get { return XingYunTotalFortune != null && XingYunTotalFortuneHasVal; }
        }

        private bool XingYunExtraCountHasVal;
        public int _XingYunExtraCount;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public int XingYunExtraCount
        {
            get { return _XingYunExtraCount; }
            set
            {
                _XingYunExtraCount = value;
                XingYunExtraCountHasVal = true;
            }
        }
        public bool XingYunExtraCountSpecified
        {
            get { return XingYunExtraCount != null && XingYunExtraCountHasVal; }
        }

        /// <summary>
        /// For a bool, IsGuideEventAcceptSpecified is the flag alone. Assigning false still makes
        /// it true, which is how a deliberate false differs from a member that was never set.
        /// </summary>
        private bool IsGuideEventAcceptHasVal;
        public bool _IsGuideEventAccept;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public bool IsGuideEventAccept
        {
            get { return _IsGuideEventAccept; }
            set
            {
                _IsGuideEventAccept = value;
                IsGuideEventAcceptHasVal = true;
            }
        }
        public bool IsGuideEventAcceptSpecified
        {
            get { return IsGuideEventAccept != null && IsGuideEventAcceptHasVal; }
        }
    }

    /// <summary>
    /// IsFinishState is an int, not a bool, so the class accepts any integer there without mapping
    /// it to named states. All three members are required.
    /// </summary>
    [global::MessageAttribute(2087)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDXingYunMissionData
    {
        private bool XingYunMissionIdHasVal;
        public int _XingYunMissionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int XingYunMissionId
        {
            get { return _XingYunMissionId; }
            set
            {
                _XingYunMissionId = value;
                XingYunMissionIdHasVal = true;
            }
        }
        public bool XingYunMissionIdSpecified { get { return XingYunMissionId != null && XingYunMissionIdHasVal; } }

        private bool IsFinishStateHasVal;
        public int _IsFinishState;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int IsFinishState
        {
            get { return _IsFinishState; }
            set
            {
                _IsFinishState = value;
                IsFinishStateHasVal = true;
            }
        }
        public bool IsFinishStateSpecified { get { return IsFinishState != null && IsFinishStateHasVal; } }

        /// <summary>
        /// CurProgress has no upper bound here. It is not compared with any target value in this
        /// class.
        /// </summary>
        private bool CurProgressHasVal;
        public int _CurProgress;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int CurProgress
        {
            get { return _CurProgress; }
            set
            {
                _CurProgress = value;
                CurProgressHasVal = true;
            }
        }
        public bool CurProgressSpecified { get { return CurProgress != null && CurProgressHasVal; } }
    }

    /// <summary>
    /// Pairs ExtraEventId with ExtraFortuneValue. Instances are held in the ExtraGuideEventData
    /// list of SMDXingYunUserData.
    /// </summary>
    [global::MessageAttribute(2088)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDExtractXingYunGuideEventData
    {
        private bool ExtraEventIdHasVal;
        public int _ExtraEventId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ExtraEventId
        {
            get { return _ExtraEventId; }
            set
            {
                _ExtraEventId = value;
                ExtraEventIdHasVal = true;
            }
        }
        public bool ExtraEventIdSpecified { get { return ExtraEventId != null && ExtraEventIdHasVal; } }

        private bool ExtraFortuneValueHasVal;
        public int _ExtraFortuneValue;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ExtraFortuneValue
        {
            get { return _ExtraFortuneValue; }
            set
            {
                _ExtraFortuneValue = value;
                ExtraFortuneValueHasVal = true;
            }
        }
        public bool ExtraFortuneValueSpecified
        {
            get { return ExtraFortuneValue != null && ExtraFortuneValueHasVal; }
        }
    }

    /// <summary>
    /// Holds an id, a bool state and a long count of ticks. XingYunBuffAddTicks is stored as given,
    /// with no conversion to or from a time type in this class.
    /// </summary>
    [global::MessageAttribute(2089)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDXingYunBlessEventData 
    {
        private bool XingYunBlessEventIdHasVal;
        public int _XingYunBlessEventId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int XingYunBlessEventId
        {
            get { return _XingYunBlessEventId; }
            set
            {
                _XingYunBlessEventId = value;
                XingYunBlessEventIdHasVal = true;
            }
        }
        public bool XingYunBlessEventIdSpecified { get { return XingYunBlessEventId != null && XingYunBlessEventIdHasVal; } }

        private bool XingYunBlessEventStateHasVal;
        public bool _XingYunBlessEventState;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool XingYunBlessEventState
        {
            get { return _XingYunBlessEventState; }
            set
            {
                _XingYunBlessEventState = value;
                XingYunBlessEventStateHasVal = true;
            }
        }
        /// <summary>
        /// XingYunBlessEventState is a bool, so this property is the flag alone, and assigning
        /// false makes it true.
        /// </summary>
        public bool XingYunBlessEventStateSpecified { get { return XingYunBlessEventState != null && XingYunBlessEventStateHasVal; } }

        private bool XingYunBuffAddTicksHasVal;
        public long _XingYunBuffAddTicks;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public long XingYunBuffAddTicks
        {
            get { return _XingYunBuffAddTicks; }
            set
            {
                _XingYunBuffAddTicks = value;
                XingYunBuffAddTicksHasVal = true;
            }
        }
        public bool XingYunBuffAddTicksSpecified { get { return XingYunBuffAddTicks != null && XingYunBuffAddTicksHasVal; } }
    }

    /// <summary>
    /// One instance is held by each SMDXingYunUserData through its required XingYunGuideEventData
    /// member. It carries an id and a bool state.
    /// </summary>
    [global::MessageAttribute(2090)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDXingYunGuideEventData
    {
        private bool XingYunGuideEventIdHasVal;
        public int _XingYunGuideEventId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int XingYunGuideEventId
        {
            get { return _XingYunGuideEventId; }
            set
            {
                _XingYunGuideEventId = value;
                XingYunGuideEventIdHasVal = true;
            }
        }
        public bool XingYunGuideEventIdSpecified { get { return XingYunGuideEventId != null && XingYunGuideEventIdHasVal; } }

        private bool XingYunGuideEventStateHasVal;
        public bool _XingYunGuideEventState;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool XingYunGuideEventState
        {
            get { return _XingYunGuideEventState; }
            set
            {
                _XingYunGuideEventState = value;
                XingYunGuideEventStateHasVal = true;
            }
        }
        public bool XingYunGuideEventStateSpecified { get { return XingYunGuideEventState != null && XingYunGuideEventStateHasVal; } }
    }

    /// <summary>
    /// Four independent optional ints. No member limits another, so an UnlockLevel either lower or
    /// higher than PerceptionLevel is accepted alike.
    /// </summary>
    [global::MessageAttribute(2091)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDXianYuZhiYiData
    {
        private bool TabIdHasVal;
        public int _TabId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int TabId
        {
            get { return _TabId; }
            set
            {
                _TabId = value;
                TabIdHasVal = true;
            }
        }
        public bool TabIdSpecified { get { return TabId != null && TabIdHasVal; } }

        private bool UnlockLevelHasVal;
        public int _UnlockLevel;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int UnlockLevel
        {
            get { return _UnlockLevel; }
            set
            {
                _UnlockLevel = value;
                UnlockLevelHasVal = true;
            }
        }
        public bool UnlockLevelSpecified { get { return UnlockLevel != null && UnlockLevelHasVal; } }

        private bool PerceptionLevelHasVal;
        public int _PerceptionLevel;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int PerceptionLevel
        {
            get { return _PerceptionLevel; }
            set
            {
                _PerceptionLevel = value;
                PerceptionLevelHasVal = true;
            }
        }
        public bool PerceptionLevelSpecified { get { return PerceptionLevel != null && PerceptionLevelHasVal; } }

        private bool AttrAdditionHasVal;
        public int _AttrAddition;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int AttrAddition
        {
            get { return _AttrAddition; }
            set
            {
                _AttrAddition = value;
                AttrAdditionHasVal = true;
            }
        }
        /// <summary>
        /// AttrAddition is stored as given; this class does not compute it from the levels above.
        /// </summary>
        public bool AttrAdditionSpecified { get { return AttrAddition != null && AttrAdditionHasVal; } }
    }

    /// <summary>
    /// Wraps a single list of item entries under tag 1. An empty list encodes no entries, so it
    /// decodes back to an empty, non-null list.
    /// </summary>
    [global::MessageAttribute(2092)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDChangeJobSixUserData
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDChangeJobSixItemData")]
        public List<SMDChangeJobSixItemData> ChangeJobItemList = new List<SMDChangeJobSixItemData>();
    }

    /// <summary>
    /// Pairs ItemId with an IsUnlock bool; both are required. IsUnlockSpecified becomes true once
    /// the setter has run with either value, false included.
    /// </summary>
    [global::MessageAttribute(2093)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDChangeJobSixItemData
    {
        private bool ItemIdHasVal;
        public int _ItemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ItemId
        {
            get { return _ItemId; }
            set
            {
                _ItemId = value;
                ItemIdHasVal = true;
            }
        }
        public bool ItemIdSpecified { get { return ItemId != null && ItemIdHasVal; } }

        private bool IsUnlockHasVal;
        public bool _IsUnlock;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool IsUnlock
        {
            get { return _IsUnlock; }
            set
            {
                _IsUnlock = value;
                IsUnlockHasVal = true;
            }
        }
        public bool IsUnlockSpecified { get { return IsUnlock != null && IsUnlockHasVal; } }
    }

    /// <summary>
    /// Required ints plus a notice list at tag 4, with TotalDrawNum at tag 5 declared after the
    /// list. None of the counters is derived from PersonNoticeList, so the list length and
    /// TotalDrawNum can differ.
    /// </summary>
    [global::MessageAttribute(2094)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDZhuTianBaoLunData
    {
        private bool DrawUseNumHasVal;
        public int _DrawUseNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int DrawUseNum
        {
            get { return _DrawUseNum; }
            set
            {
                _DrawUseNum = value;
                DrawUseNumHasVal = true;
            }
        }
        public bool DrawUseNumSpecified { get { return DrawUseNum != null && DrawUseNumHasVal; } }

        private bool MoneyNumHasVal;
        public int _MoneyNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int MoneyNum
        {
            get { return _MoneyNum; }
            set
            {
                _MoneyNum = value;
                MoneyNumHasVal = true;
            }
        }
        public bool MoneyNumSpecified { get { return MoneyNum != null && MoneyNumHasVal; } }

        private bool nLuckyNumHasVal;
        public int _nLuckyNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int nLuckyNum
        {
            get { return _nLuckyNum; }
            set
            {
                _nLuckyNum = value;
                nLuckyNumHasVal = true;
            }
        }
        public bool nLuckyNumSpecified { get { return nLuckyNum != null && nLuckyNumHasVal; } }

        /// <summary>
        /// Each BaoLunDrawNotice records one user's name, guid, money amount, MulNum and an
        /// optional NoticeTime. The list keeps insertion or decode order and has no size cap here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, TypeName = "Shark.BaoLunDrawNotice")]
        public List<BaoLunDrawNotice> PersonNoticeList = new List<BaoLunDrawNotice>();

        private bool TotalDrawNumHasVal;
        public int _TotalDrawNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int TotalDrawNum
        {
            get { return _TotalDrawNum; }
            set
            {
                _TotalDrawNum = value;
                TotalDrawNumHasVal = true;
            }
        }
        public bool TotalDrawNumSpecified
        {
            get { return TotalDrawNum != null && TotalDrawNumHasVal; }
        }
    }

    /// <summary>
    /// NoticeTime is the only member of this class marked IsRequired = false; the other four are
    /// required.
    /// </summary>
    [global::MessageAttribute(2095)]
    [global::ProtoBuf.ProtoContract()]
    public class BaoLunDrawNotice
    {
        private bool UserNameHasVal;
        public string _UserName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string UserName
        {
            get { return _UserName; }
            set
            {
                _UserName = value;
                UserNameHasVal = true;
            }
        }
        /// <summary>
        /// UserName is a string, so UserNameSpecified is false while it is null, even after an
        /// assignment.
        /// </summary>
        public bool UserNameSpecified { get { return UserName != null && UserNameHasVal; } }

        private bool UserGuidHasVal;
        public long _UserGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long UserGuid
        {
            get { return _UserGuid; }
            set
            {
                _UserGuid = value;
                UserGuidHasVal = true;
            }
        }
        public bool UserGuidSpecified { get { return UserGuid != null && UserGuidHasVal; } }

        private bool MoneyNumHasVal;
        public int _MoneyNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int MoneyNum
        {
            get { return _MoneyNum; }
            set
            {
                _MoneyNum = value;
                MoneyNumHasVal = true;
            }
        }
        public bool MoneyNumSpecified { get { return MoneyNum != null && MoneyNumHasVal; } }

        private bool MulNumHasVal;
        public int _MulNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int MulNum
        {
            get { return _MulNum; }
            set
            {
                _MulNum = value;
                MulNumHasVal = true;
            }
        }
        public bool MulNumSpecified { get { return MulNum != null && MulNumHasVal; } }

        private bool NoticeTimeHasVal;
        public long _NoticeTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public long NoticeTime
        {
            get { return _NoticeTime; }
            set
            {
                _NoticeTime = value;
                NoticeTimeHasVal = true;
            }
        }
        /// <summary>
        /// NoticeTime is a long, so NoticeTimeSpecified is the flag alone, and an assigned 0 counts
        /// as set.
        /// </summary>
        public bool NoticeTimeSpecified { get { return NoticeTime != null && NoticeTimeHasVal; } }
    }

    /// <summary>
    /// Carries an int list under tag 1 and a required LingWuCount under tag 2. LingWuCount is set
    /// independently and is not tied to XuLingList.Count.
    /// </summary>
    [global::MessageAttribute(2096)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDLingGangXuLing
    {
        /// <summary>
        /// Created empty; values keep the order they were added in, and duplicates are kept.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public List<int> XuLingList = new List<int>();


        private bool LingWuCountHasVal;
        public int _LingWuCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int LingWuCount
        {
            get { return _LingWuCount; }
            set
            {
                _LingWuCount = value;
                LingWuCountHasVal = true;
            }
        }
        public bool LingWuCountSpecified { get { return LingWuCount != null && LingWuCountHasVal; } }
    }
}
