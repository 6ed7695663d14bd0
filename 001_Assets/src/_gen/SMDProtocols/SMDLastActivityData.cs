/*
 * Defines five nested protobuf-net contracts that SMDGlobalData embeds directly or through
 * SMDRankActData: the last-activity wrapper and its entries, per-scene boss counts, and the
 * ranking activity with its per-player records. Each single value sits behind a setter that raises
 * a private presence flag, and each list starts empty, the same pattern SMDGlobalData uses. The
 * types only store data, and their only logic is the flag test in the Specified properties.
 */
namespace Shark
{
    /// <summary>
    /// Wrapper with a single list. SMDGlobalData.LastActivityData refers to one of these, so a
    /// caller must both assign the wrapper and fill its list for any entry to be encoded.
    /// </summary>
    [global::MessageAttribute((ushort)1922)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDLastActivityData
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDLastActivity")]
        public System.Collections.Generic.List<SMDLastActivity> LastActivityList = new System.Collections.Generic.List
            <SMDLastActivity>();
    }

    [global::MessageAttribute((ushort)1923)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDLastActivity
    {
        /// <summary>
        /// Starts false and becomes true on any assignment through ActivityId, including 0; a
        /// direct write to _ActivityId leaves it false.
        /// </summary>
        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ActivityId
        {
            set
            {
                _ActivityId = value;
                ActivityIdHasVal = true;
            }
            get
            {
                return _ActivityId;
            }
        }

        public bool ActivityIdSpecified => ActivityId != null &&
                                           ActivityIdHasVal;

        /// <summary>
        /// Each member keeps its own flag. For example, new SMDLastActivity { ActivityId = 5 }
        /// reports ActivityIdSpecified true but WorldLevelSpecified and TimeStampSpecified false
        /// until those are set too.
        /// </summary>
        private bool WorldLevelHasVal = false;
        public int _WorldLevel;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int WorldLevel
        {
            set
            {
                _WorldLevel = value;
                WorldLevelHasVal = true;
            }
            get
            {
                return _WorldLevel;
            }
        }

        public bool WorldLevelSpecified => WorldLevel != null &&
                                           WorldLevelHasVal;

        /// <summary>
        /// All three members of SMDLastActivity are marked IsRequired, and TimeStamp is the only
        /// long among them.
        /// </summary>
        private bool TimeStampHasVal = false;
        public long _TimeStamp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public long TimeStamp
        {
            set
            {
                _TimeStamp = value;
                TimeStampHasVal = true;
            }
            get
            {
                return _TimeStamp;
            }
        }

        public bool TimeStampSpecified => TimeStamp != null &&
                                          TimeStampHasVal;
    }

    /// <summary>
    /// Each entry is one SceneId with its BossNum. Two entries for the same scene stay as two list
    /// items, because nothing here merges or looks them up.
    /// </summary>
    [global::MessageAttribute((ushort)1924)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDSceneBossInfo
    {
        private bool SceneIdHasVal = false;
        public int _SceneId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int SceneId
        {
            set
            {
                _SceneId = value;
                SceneIdHasVal = true;
            }
            get
            {
                return _SceneId;
            }
        }

        public bool SceneIdSpecified => SceneId != null &&
                                        SceneIdHasVal;

        private bool BossNumHasVal = false;
        public int _BossNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int BossNum
        {
            set
            {
                _BossNum = value;
                BossNumHasVal = true;
            }
            get
            {
                return _BossNum;
            }
        }

        public bool BossNumSpecified => BossNum != null &&
                                        BossNumHasVal;
    }

    /// <summary>
    /// ActivityData is the only repeated member. The four ints after it are optional (IsRequired
    /// false), each with its own flag.
    /// </summary>
    [global::MessageAttribute((ushort)1925)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDRankActData
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDRankActPlayerData")]
        public System.Collections.Generic.List<SMDRankActPlayerData> ActivityData = new System.Collections.Generic.List
            <SMDRankActPlayerData>();

        /// <summary>
        /// CurActivityIdRank and CurActivityIdBoss each have a matching world-level member. All
        /// four are set independently, so setting an id raises only that id's flag, not its world
        /// level's.
        /// </summary>
        private bool CurActivityIdRankHasVal = false;
        public int _CurActivityIdRank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int CurActivityIdRank
        {
            set
            {
                _CurActivityIdRank = value;
                CurActivityIdRankHasVal = true;
            }
            get
            {
                return _CurActivityIdRank;
            }
        }

        public bool CurActivityIdRankSpecified => CurActivityIdRank != null &&
                                                  CurActivityIdRankHasVal;

        private bool CurActivityRankWorldLvlHasVal = false;
        public int _CurActivityRankWorldLvl;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int CurActivityRankWorldLvl
        {
            set
            {
                _CurActivityRankWorldLvl = value;
                CurActivityRankWorldLvlHasVal = true;
            }
            get
            {
                return _CurActivityRankWorldLvl;
            }
        }

        public bool CurActivityRankWorldLvlSpecified => CurActivityRankWorldLvl != null &&
                                                        CurActivityRankWorldLvlHasVal;

        private bool CurActivityIdBossWorldLvlHasVal = false;
        public int _CurActivityIdBossWorldLvl;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int CurActivityIdBossWorldLvl
        {
            set
            {
                _CurActivityIdBossWorldLvl = value;
                CurActivityIdBossWorldLvlHasVal = true;
            }
            get
            {
                return _CurActivityIdBossWorldLvl;
            }
        }

        public bool CurActivityIdBossWorldLvlSpecified => CurActivityIdBossWorldLvl != null &&
                                                          CurActivityIdBossWorldLvlHasVal;

        private bool CurActivityIdBossHasVal = false;
        public int _CurActivityIdBoss;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int CurActivityIdBoss
        {
            set
            {
                _CurActivityIdBoss = value;
                CurActivityIdBossHasVal = true;
            }
            get
            {
                return _CurActivityIdBoss;
            }
        }

        public bool CurActivityIdBossSpecified => CurActivityIdBoss != null &&
                                                  CurActivityIdBossHasVal;
    }

    [global::MessageAttribute((ushort)1926)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDRankActPlayerData
    {
        /// <summary>
        /// UserGuid is a long, unlike the int members of this type, and is encoded as a varint like
        /// them.
        /// </summary>
        private bool UserGuidHasVal = false;
        public long _UserGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long UserGuid
        {
            set
            {
                _UserGuid = value;
                UserGuidHasVal = true;
            }
            get
            {
                return _UserGuid;
            }
        }

        public bool UserGuidSpecified => UserGuid != null &&
                                         UserGuidHasVal;

        private bool UserNameHasVal = false;
        public string _UserName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string UserName
        {
            set
            {
                _UserName = value;
                UserNameHasVal = true;
            }
            get
            {
                return _UserName;
            }
        }

        /// <summary>
        /// UserName is the one string member here. Assigning null raises UserNameHasVal, yet this
        /// property still returns false because of the null test.
        /// </summary>
        public bool UserNameSpecified => UserName != null &&
                                         UserNameHasVal;

        private bool CostvalueHasVal = false;
        public int _Costvalue;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Costvalue
        {
            set
            {
                _Costvalue = value;
                CostvalueHasVal = true;
            }
            get
            {
                return _Costvalue;
            }
        }

        public bool CostvalueSpecified => Costvalue != null &&
                                          CostvalueHasVal;

        /// <summary>
        /// MenPai is stored as a raw int with no range check, like Costvalue above it.
        /// </summary>
        private bool MenPaiHasVal = false;
        public int _MenPai;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int MenPai
        {
            set
            {
                _MenPai = value;
                MenPaiHasVal = true;
            }
            get
            {
                return _MenPai;
            }
        }

        public bool MenPaiSpecified => MenPai != null &&
                                       MenPaiHasVal;
    }
}
