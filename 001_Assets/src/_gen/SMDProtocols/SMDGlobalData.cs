/*
 * Holds one snapshot of server-wide game state as a protobuf-net contract. Single values and
 * nested messages sit behind setters that raise a presence flag, and repeated records sit in lists
 * that are created empty with the object. A caller fills the object through the public properties
 * and lists, and the serializer writes each member under its tag number. For a single value, the
 * serializer checks the matching Specified property to decide whether the value is present.
 * Decoding assigns through the same setters, so afterwards the flags show which fields arrived.
 * Several of the nested types (SMDLastActivityData, SMDSceneBossInfo, SMDRankActData) are defined
 * in SMDLastActivityData.cs.
 */
namespace Shark
{
    /// <summary>
    /// The project attribute tags this contract with the number 1921, and the types in
    /// SMDLastActivityData.cs carry 1922 to 1926 in sequence.
    /// </summary>
    [global::MessageAttribute((ushort)1921)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDGlobalData
    {
        /// <summary>
        /// Presence flag for CouplesCount. It starts false and only the setter turns it on, and
        /// nothing in this class turns it back off, so once any value has been assigned, even 0,
        /// the field counts as present for the life of the object.
        /// </summary>
        private bool CouplesCountHasVal = false;
        /// <summary>
        /// Public backing field. Writing it directly stores the number without raising the flag, so
        /// CouplesCountSpecified stays false and the value is treated as absent.
        /// </summary>
        public int _CouplesCount;
        /// <summary>
        /// Tag 1 identifies this member in encoded data. IsRequired is true here, as on tags 7, 9,
        /// 11, 15, 33 and 35, while the other single-value members in this class use false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int CouplesCount
        {
            set
            {
                _CouplesCount = value;
                CouplesCountHasVal = true;
            }
            get
            {
                return _CouplesCount;
            }
        }

        /// <summary>
        /// CouplesCount is an int, so the comparison with null is always true and this property
        /// equals CouplesCountHasVal. A fresh object reports false, and after CouplesCount = 0 it
        /// reports true even though 0 is the default. The same holds for every int and long member
        /// below.
        /// </summary>
        public bool CouplesCountSpecified => CouplesCount != null &&
                                             CouplesCountHasVal;

        /// <summary>
        /// Repeated member. The list is created empty with the object, so callers can Add without a
        /// null check, and an empty list adds nothing to the encoded message. protobuf-net appends
        /// decoded items to the list already present, so decoding into a reused instance adds to
        /// whatever it already held.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDBossAttention")]
        public System.Collections.Generic.List<SMDBossAttention> BossAttentionInfo = new System.Collections.Generic.List
            <SMDBossAttention>();

        /// <summary>
        /// TopList and CommonList share the element type DropItemNotice, as do WorldTopList and
        /// WorldCommontList at tags 22 and 23; only the tag number keeps their contents apart once
        /// encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.DropItemNotice")]
        public System.Collections.Generic.List<DropItemNotice> TopList = new System.Collections.Generic.List<
            DropItemNotice>();

        [global::ProtoBuf.ProtoMember(4, TypeName = "Shark.DropItemNotice")]
        public System.Collections.Generic.List<DropItemNotice> CommonList = new System.Collections.Generic.List
            <DropItemNotice>();

        /// <summary>
        /// EquipList (tag 5) and WorldEquipList (tag 24) both hold ChatShowEquip and are likewise
        /// told apart only by tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, TypeName = "Shark.ChatShowEquip")]
        public System.Collections.Generic.List<ChatShowEquip> EquipList = new System.Collections.Generic.List<
            ChatShowEquip>();

        [global::ProtoBuf.ProtoMember(6, TypeName = "Shark.SMDClearPushData")]
        public System.Collections.Generic.List<SMDClearPushData> ClearPushList = new System.Collections.Generic.List
            <SMDClearPushData>();

        /// <summary>
        /// Flag for the nested KingData message. It follows the same rule as the scalar flags: any
        /// assignment raises it, including an assignment of null.
        /// </summary>
        private bool KingDataHasVal = false;
        public SMDKingData _KingData;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public SMDKingData KingData
        {
            set
            {
                _KingData = value;
                KingDataHasVal = true;
            }
            get
            {
                return _KingData;
            }
        }

        /// <summary>
        /// For reference-typed members the null test does matter. After KingData = null the flag is
        /// raised, yet this property returns false. A message counts as present only when it was
        /// assigned through the setter and is non-null, so writing _KingData directly leaves this
        /// false even with an object in place.
        /// </summary>
        public bool KingDataSpecified => KingData != null &&
                                         KingDataHasVal;

        /// <summary>
        /// Repeated ints with no IsPacked setting, so each number is written with its own tag
        /// rather than as one packed block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> m_LevelGiftsNum =
            new System.Collections.Generic.List<int>();

        private bool YunGouDataHasVal = false;
        public SMDYunGouData _YunGouData;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public SMDYunGouData YunGouData
        {
            set
            {
                _YunGouData = value;
                YunGouDataHasVal = true;
            }
            get
            {
                return _YunGouData;
            }
        }

        public bool YunGouDataSpecified => YunGouData != null &&
                                           YunGouDataHasVal;

        [global::ProtoBuf.ProtoMember(10, TypeName = "Shark.SMDRechargeTask")]
        public System.Collections.Generic.List<SMDRechargeTask> UncompletedRechargeList = new System.Collections.Generic.List
            <SMDRechargeTask>();

        /// <summary>
        /// The m_ prefix appears in the property name and in its backing field _m_RankActData
        /// alike. SMDRankActData holds the per-player ranking list plus four optional activity
        /// numbers.
        /// </summary>
        private bool m_RankActDataHasVal = false;
        public SMDRankActData _m_RankActData;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true)]
        public SMDRankActData m_RankActData
        {
            set
            {
                _m_RankActData = value;
                m_RankActDataHasVal = true;
            }
            get
            {
                return _m_RankActData;
            }
        }

        public bool m_RankActDataSpecified => m_RankActData != null &&
                                              m_RankActDataHasVal;

        [global::ProtoBuf.ProtoMember(12, TypeName = "Shark.SMDTianXingBaoGeRecord")]
        public System.Collections.Generic.List<SMDTianXingBaoGeRecord> m_TianXingBaoGeRecord =
            new System.Collections.Generic.List<SMDTianXingBaoGeRecord>();

        /// <summary>
        /// Each SMDSceneBossInfo entry pairs a SceneId with a BossNum, and this list is filled and
        /// read as is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, TypeName = "Shark.SMDSceneBossInfo")]
        public System.Collections.Generic.List<SMDSceneBossInfo> SceneBoss = new System.Collections.Generic.List
            <SMDSceneBossInfo>();

        [global::ProtoBuf.ProtoMember(14, TypeName = "Shark.SMDUserLadderRecord")]
        public System.Collections.Generic.List<SMDUserLadderRecord> LadderRecored1v1 =
            new System.Collections.Generic.List<SMDUserLadderRecord>();

        private bool WorldCupDataHasVal = false;
        public SMDWorldCupData _WorldCupData;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true)]
        public SMDWorldCupData WorldCupData
        {
            set
            {
                _WorldCupData = value;
                WorldCupDataHasVal = true;
            }
            get
            {
                return _WorldCupData;
            }
        }

        public bool WorldCupDataSpecified => WorldCupData != null &&
                                             WorldCupDataHasVal;

        /// <summary>
        /// ActivePlayerCount is marked IsRequired false, as are the single-value members after it
        /// except tags 33 and 35. Presence still rests on the flag, not on the attribute.
        /// </summary>
        private bool ActivePlayerCountHasVal = false;
        public int _ActivePlayerCount;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false)]
        public int ActivePlayerCount
        {
            set
            {
                _ActivePlayerCount = value;
                ActivePlayerCountHasVal = true;
            }
            get
            {
                return _ActivePlayerCount;
            }
        }

        public bool ActivePlayerCountSpecified => ActivePlayerCount != null &&
                                                  ActivePlayerCountHasVal;

        /// <summary>
        /// OldActivePlayerCount has its own flag, and assigning ActivePlayerCount does not touch
        /// it, so a caller that keeps both in step must set each one.
        /// </summary>
        private bool OldActivePlayerCountHasVal = false;
        public int _OldActivePlayerCount;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false)]
        public int OldActivePlayerCount
        {
            set
            {
                _OldActivePlayerCount = value;
                OldActivePlayerCountHasVal = true;
            }
            get
            {
                return _OldActivePlayerCount;
            }
        }

        public bool OldActivePlayerCountSpecified => OldActivePlayerCount != null &&
                                                     OldActivePlayerCountHasVal;

        [global::ProtoBuf.ProtoMember(18, TypeName = "Shark.SMDTianDaoShengYuanRank")]
        public System.Collections.Generic.List<SMDTianDaoShengYuanRank> m_TianDaoShengYuanRank =
            new System.Collections.Generic.List<SMDTianDaoShengYuanRank>();

        private bool TianXingBaoGeActivityIdHasVal = false;
        public int _TianXingBaoGeActivityId;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false)]
        public int TianXingBaoGeActivityId
        {
            set
            {
                _TianXingBaoGeActivityId = value;
                TianXingBaoGeActivityIdHasVal = true;
            }
            get
            {
                return _TianXingBaoGeActivityId;
            }
        }

        public bool TianXingBaoGeActivityIdSpecified => TianXingBaoGeActivityId != null &&
                                                        TianXingBaoGeActivityIdHasVal;

        /// <summary>
        /// The nested SMDLastActivityData is only a wrapper around a list of SMDLastActivity
        /// entries, each carrying ActivityId, WorldLevel and TimeStamp.
        /// </summary>
        private bool LastActivityDataHasVal = false;
        public SMDLastActivityData _LastActivityData;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false)]
        public SMDLastActivityData LastActivityData
        {
            set
            {
                _LastActivityData = value;
                LastActivityDataHasVal = true;
            }
            get
            {
                return _LastActivityData;
            }
        }

        public bool LastActivityDataSpecified => LastActivityData != null &&
                                                 LastActivityDataHasVal;

        private bool RandomBossCountHasVal = false;
        public int _RandomBossCount;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false)]
        public int RandomBossCount
        {
            set
            {
                _RandomBossCount = value;
                RandomBossCountHasVal = true;
            }
            get
            {
                return _RandomBossCount;
            }
        }

        public bool RandomBossCountSpecified => RandomBossCount != null &&
                                                RandomBossCountHasVal;

        [global::ProtoBuf.ProtoMember(22, TypeName = "Shark.DropItemNotice")]
        public System.Collections.Generic.List<DropItemNotice> WorldTopList = new System.Collections.Generic.List
            <DropItemNotice>();

        [global::ProtoBuf.ProtoMember(23, TypeName = "Shark.DropItemNotice")]
        public System.Collections.Generic.List<DropItemNotice> WorldCommontList = new System.Collections.Generic.List
            <DropItemNotice>();

        [global::ProtoBuf.ProtoMember(24, TypeName = "Shark.ChatShowEquip")]
        public System.Collections.Generic.List<ChatShowEquip> WorldEquipList = new System.Collections.Generic.List
            <ChatShowEquip>();

        [global::ProtoBuf.ProtoMember(25, TypeName = "Shark.SMDMarryInfo")]
        public System.Collections.Generic.List<SMDMarryInfo> m_MarryInfo = new System.Collections.Generic.List
            <SMDMarryInfo>();

        /// <summary>
        /// OtherServerPlayerCount and OldOtherServerPlayerCount pair up like the two active-player
        /// counts above, each with an independent flag.
        /// </summary>
        private bool OtherServerPlayerCountHasVal = false;
        public int _OtherServerPlayerCount;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false)]
        public int OtherServerPlayerCount
        {
            set
            {
                _OtherServerPlayerCount = value;
                OtherServerPlayerCountHasVal = true;
            }
            get
            {
                return _OtherServerPlayerCount;
            }
        }

        public bool OtherServerPlayerCountSpecified => OtherServerPlayerCount != null &&
                                                       OtherServerPlayerCountHasVal;

        private bool OldOtherServerPlayerCountHasVal = false;
        public int _OldOtherServerPlayerCount;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false)]
        public int OldOtherServerPlayerCount
        {
            set
            {
                _OldOtherServerPlayerCount = value;
                OldOtherServerPlayerCountHasVal = true;
            }
            get
            {
                return _OldOtherServerPlayerCount;
            }
        }

        public bool OldOtherServerPlayerCountSpecified => OldOtherServerPlayerCount != null &&
                                                          OldOtherServerPlayerCountHasVal;

        /// <summary>
        /// DropItemCacheGuid is a long, so it can hold values beyond the int range used by the
        /// counts. Like every integer here it is encoded as a plain varint, where a negative value
        /// takes ten bytes.
        /// </summary>
        private bool DropItemCacheGuidHasVal = false;
        public long _DropItemCacheGuid;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false)]
        public long DropItemCacheGuid
        {
            set
            {
                _DropItemCacheGuid = value;
                DropItemCacheGuidHasVal = true;
            }
            get
            {
                return _DropItemCacheGuid;
            }
        }

        public bool DropItemCacheGuidSpecified => DropItemCacheGuid != null &&
                                                  DropItemCacheGuidHasVal;

        private bool LevelSealDataHasVal = false;
        public SMDGlobalLevelSealData _LevelSealData;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false)]
        public SMDGlobalLevelSealData LevelSealData
        {
            set
            {
                _LevelSealData = value;
                LevelSealDataHasVal = true;
            }
            get
            {
                return _LevelSealData;
            }
        }

        public bool LevelSealDataSpecified => LevelSealData != null &&
                                              LevelSealDataHasVal;

        private bool GongChengBossLevelHasVal = false;
        public int _GongChengBossLevel;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false)]
        public int GongChengBossLevel
        {
            set
            {
                _GongChengBossLevel = value;
                GongChengBossLevelHasVal = true;
            }
            get
            {
                return _GongChengBossLevel;
            }
        }

        public bool GongChengBossLevelSpecified => GongChengBossLevel != null &&
                                                   GongChengBossLevelHasVal;

        [global::ProtoBuf.ProtoMember(31, TypeName = "Shark.SMDChiJiRankData")]
        public System.Collections.Generic.List<SMDChiJiRankData> ChiJiRankData = new System.Collections.Generic.List
            <SMDChiJiRankData>();

        [global::ProtoBuf.ProtoMember(32, TypeName = "Shark.MondayLuckDrawNotice")]
        public System.Collections.Generic.List<MondayLuckDrawNotice> GlobalList = new System.Collections.Generic.List
            <MondayLuckDrawNotice>();

        /// <summary>
        /// LevelRewardData at tag 33 is marked IsRequired true, unlike the optional nested members
        /// declared around it.
        /// </summary>
        private bool LevelRewardDataHasVal = false;
        public SMDLevelRewardData _LevelRewardData;
        [global::ProtoBuf.ProtoMember(33, IsRequired = true)]
        public SMDLevelRewardData LevelRewardData
        {
            set
            {
                _LevelRewardData = value;
                LevelRewardDataHasVal = true;
            }
            get
            {
                return _LevelRewardData;
            }
        }

        public bool LevelRewardDataSpecified => LevelRewardData != null &&
                                                LevelRewardDataHasVal;

        /// <summary>
        /// GlobalLuckyPacketSerial is declared before GlobalLuckyPackets yet carries tag 35 against
        /// their 34. protobuf-net writes members in tag order, not declaration order, so moving
        /// declarations is harmless. Changing a number, however, stops data already encoded under
        /// the old number from being read into this member.
        /// </summary>
        private bool GlobalLuckyPacketSerialHasVal = false;
        public int _GlobalLuckyPacketSerial;
        [global::ProtoBuf.ProtoMember(35, IsRequired = true)]
        public int GlobalLuckyPacketSerial
        {
            set
            {
                _GlobalLuckyPacketSerial = value;
                GlobalLuckyPacketSerialHasVal = true;
            }
            get
            {
                return _GlobalLuckyPacketSerial;
            }
        }

        public bool GlobalLuckyPacketSerialSpecified => GlobalLuckyPacketSerial != null &&
                                                        GlobalLuckyPacketSerialHasVal;

        [global::ProtoBuf.ProtoMember(34, TypeName = "Shark.SMDGuildLuckyPacket")]
        public System.Collections.Generic.List<SMDGuildLuckyPacket> GlobalLuckyPackets =
            new System.Collections.Generic.List<SMDGuildLuckyPacket>();

        [global::ProtoBuf.ProtoMember(36, TypeName = "Shark.SMDBossFirstKillInfo")]
        public System.Collections.Generic.List<SMDBossFirstKillInfo> BossFirstKillInfo =
            new System.Collections.Generic.List<SMDBossFirstKillInfo>();

        [global::ProtoBuf.ProtoMember(37, TypeName = "Shark.SMDHistoryDuoBaoData")]
        public System.Collections.Generic.List<SMDHistoryDuoBaoData> HistoryDuoBaoData =
            new System.Collections.Generic.List<SMDHistoryDuoBaoData>();

        /// <summary>
        /// Tags 38 to 40 hold three activity ids, each with its own flag. An id never assigned
        /// reads 0 and reports not specified, while an id explicitly set to 0 also reads 0 but
        /// reports specified. Only the Specified property tells the two cases apart.
        /// </summary>
        private bool CardRankActIdHasVal = false;
        public int _CardRankActId;
        [global::ProtoBuf.ProtoMember(38, IsRequired = false)]
        public int CardRankActId
        {
            set
            {
                _CardRankActId = value;
                CardRankActIdHasVal = true;
            }
            get
            {
                return _CardRankActId;
            }
        }

        public bool CardRankActIdSpecified => CardRankActId != null &&
                                              CardRankActIdHasVal;

        private bool LoveManRankActIdHasVal = false;
        public int _LoveManRankActId;
        [global::ProtoBuf.ProtoMember(39, IsRequired = false)]
        public int LoveManRankActId
        {
            set
            {
                _LoveManRankActId = value;
                LoveManRankActIdHasVal = true;
            }
            get
            {
                return _LoveManRankActId;
            }
        }

        public bool LoveManRankActIdSpecified => LoveManRankActId != null &&
                                                 LoveManRankActIdHasVal;

        private bool LoveGirlRankActIdHasVal = false;
        public int _LoveGirlRankActId;
        [global::ProtoBuf.ProtoMember(40, IsRequired = false)]
        public int LoveGirlRankActId
        {
            set
            {
                _LoveGirlRankActId = value;
                LoveGirlRankActIdHasVal = true;
            }
            get
            {
                return _LoveGirlRankActId;
            }
        }

        public bool LoveGirlRankActIdSpecified => LoveGirlRankActId != null &&
                                                  LoveGirlRankActIdHasVal;

        /// <summary>
        /// ActivityCommonData follows the nested-message rule: it counts as present only if
        /// assigned through the setter with a non-null object.
        /// </summary>
        private bool ActivityCommonDataHasVal = false;
        public SMDActivityCommonData _ActivityCommonData;
        [global::ProtoBuf.ProtoMember(41, IsRequired = false)]
        public SMDActivityCommonData ActivityCommonData
        {
            set
            {
                _ActivityCommonData = value;
                ActivityCommonDataHasVal = true;
            }
            get
            {
                return _ActivityCommonData;
            }
        }

        public bool ActivityCommonDataSpecified => ActivityCommonData != null &&
                                                   ActivityCommonDataHasVal;

        [global::ProtoBuf.ProtoMember(42, TypeName = "Shark.StarWishNotice")]
        public System.Collections.Generic.List<StarWishNotice> GlobalStarWishList =
            new System.Collections.Generic.List<StarWishNotice>();

        /// <summary>
        /// Tags 44 and 45 are declared ahead of BanOrLiftBanList, which carries tag 43 further
        /// down. As with 34 and 35, declaration order has no effect on the encoding.
        /// </summary>
        private bool StarWishActIdHasVal = false;
        public int _StarWishActId;
        [global::ProtoBuf.ProtoMember(44, IsRequired = false)]
        public int StarWishActId
        {
            set
            {
                _StarWishActId = value;
                StarWishActIdHasVal = true;
            }
            get
            {
                return _StarWishActId;
            }
        }

        public bool StarWishActIdSpecified => StarWishActId != null &&
                                              StarWishActIdHasVal;

        private bool BattlefieldPlayerDataHasVal = false;
        public SMDBattlefieldPlayerData _BattlefieldPlayerData;
        [global::ProtoBuf.ProtoMember(45, IsRequired = false)]
        public SMDBattlefieldPlayerData BattlefieldPlayerData
        {
            set
            {
                _BattlefieldPlayerData = value;
                BattlefieldPlayerDataHasVal = true;
            }
            get
            {
                return _BattlefieldPlayerData;
            }
        }

        public bool BattlefieldPlayerDataSpecified => BattlefieldPlayerData != null &&
                                                      BattlefieldPlayerDataHasVal;

        [global::ProtoBuf.ProtoMember(43, TypeName = "Shark.SMDBossBanUser")]
        public System.Collections.Generic.List<SMDBossBanUser> BanOrLiftBanList = new System.Collections.Generic.List
            <SMDBossBanUser>();

        /// <summary>
        /// ClearBattlefieldBattleTime is a long. Zero is both its unset default and a value that
        /// can be assigned, so only ClearBattlefieldBattleTimeSpecified distinguishes the two.
        /// </summary>
        private bool ClearBattlefieldBattleTimeHasVal = false;
        public long _ClearBattlefieldBattleTime;
        [global::ProtoBuf.ProtoMember(46, IsRequired = false)]
        public long ClearBattlefieldBattleTime
        {
            set
            {
                _ClearBattlefieldBattleTime = value;
                ClearBattlefieldBattleTimeHasVal = true;
            }
            get
            {
                return _ClearBattlefieldBattleTime;
            }
        }

        public bool ClearBattlefieldBattleTimeSpecified => ClearBattlefieldBattleTime != null &&
                                                           ClearBattlefieldBattleTimeHasVal;

        [global::ProtoBuf.ProtoMember(47, TypeName = "Shark.BaoLunDrawNotice")]
        public System.Collections.Generic.List<BaoLunDrawNotice> GlobalBaoLunList = new System.Collections.Generic.List
            <BaoLunDrawNotice>();

        /// <summary>
        /// QiYuanBaoGeRecord (tag 48) and NiuDanJiRecord (tag 56) share the element type
        /// SMDRewardDrop and differ only by tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(48, TypeName = "Shark.SMDRewardDrop")]
        public System.Collections.Generic.List<SMDRewardDrop> QiYuanBaoGeRecord = new System.Collections.Generic.List
            <SMDRewardDrop>();

        /// <summary>
        /// QiYuanBaoGeActivityId, JuBaoPenActivityId, NiuDanJiActivityId and
        /// JuBaoFuDaiLotteryActivityId all keep separate flags, so setting one activity id never
        /// marks another as present.
        /// </summary>
        private bool QiYuanBaoGeActivityIdHasVal = false;
        public int _QiYuanBaoGeActivityId;
        [global::ProtoBuf.ProtoMember(49, IsRequired = false)]
        public int QiYuanBaoGeActivityId
        {
            set
            {
                _QiYuanBaoGeActivityId = value;
                QiYuanBaoGeActivityIdHasVal = true;
            }
            get
            {
                return _QiYuanBaoGeActivityId;
            }
        }

        public bool QiYuanBaoGeActivityIdSpecified => QiYuanBaoGeActivityId != null &&
                                                      QiYuanBaoGeActivityIdHasVal;

        private bool JuBaoPenActivityIdHasVal = false;
        public int _JuBaoPenActivityId;
        [global::ProtoBuf.ProtoMember(50, IsRequired = false)]
        public int JuBaoPenActivityId
        {
            set
            {
                _JuBaoPenActivityId = value;
                JuBaoPenActivityIdHasVal = true;
            }
            get
            {
                return _JuBaoPenActivityId;
            }
        }

        public bool JuBaoPenActivityIdSpecified => JuBaoPenActivityId != null &&
                                                   JuBaoPenActivityIdHasVal;

        [global::ProtoBuf.ProtoMember(51, TypeName = "Shark.SMDJuBaoPenPrizeRecord")]
        public System.Collections.Generic.List<SMDJuBaoPenPrizeRecord> JuBaoPenRecords =
            new System.Collections.Generic.List<SMDJuBaoPenPrizeRecord>();

        /// <summary>
        /// PrayRecord holds a single SMDPrayRecordData object rather than a list, so assigning a
        /// new one replaces the previous object instead of adding to it.
        /// </summary>
        private bool PrayRecordHasVal = false;
        public SMDPrayRecordData _PrayRecord;
        [global::ProtoBuf.ProtoMember(53, IsRequired = false)]
        public SMDPrayRecordData PrayRecord
        {
            set
            {
                _PrayRecord = value;
                PrayRecordHasVal = true;
            }
            get
            {
                return _PrayRecord;
            }
        }

        public bool PrayRecordSpecified => PrayRecord != null &&
                                           PrayRecordHasVal;

        [global::ProtoBuf.ProtoMember(54, TypeName = "Shark.SMDZaDanRecordData")]
        public System.Collections.Generic.List<SMDZaDanRecordData> ZaDanRecord = new System.Collections.Generic.List
            <SMDZaDanRecordData>();

        private bool NiuDanJiActivityIdHasVal = false;
        public int _NiuDanJiActivityId;
        [global::ProtoBuf.ProtoMember(55, IsRequired = false)]
        public int NiuDanJiActivityId
        {
            set
            {
                _NiuDanJiActivityId = value;
                NiuDanJiActivityIdHasVal = true;
            }
            get
            {
                return _NiuDanJiActivityId;
            }
        }

        public bool NiuDanJiActivityIdSpecified => NiuDanJiActivityId != null &&
                                                   NiuDanJiActivityIdHasVal;

        [global::ProtoBuf.ProtoMember(56, TypeName = "Shark.SMDRewardDrop")]
        public System.Collections.Generic.List<SMDRewardDrop> NiuDanJiRecord = new System.Collections.Generic.List
            <SMDRewardDrop>();

        [global::ProtoBuf.ProtoMember(57, TypeName = "Shark.SMDRebateActivityData")]
        public System.Collections.Generic.List<SMDRebateActivityData> RebateList = new System.Collections.Generic.List
            <SMDRebateActivityData>();

        private bool JuBaoFuDaiDataHasVal = false;
        public SMDJuBaoFuDaiData _JuBaoFuDaiData;
        [global::ProtoBuf.ProtoMember(58, IsRequired = false)]
        public SMDJuBaoFuDaiData JuBaoFuDaiData
        {
            set
            {
                _JuBaoFuDaiData = value;
                JuBaoFuDaiDataHasVal = true;
            }
            get
            {
                return _JuBaoFuDaiData;
            }
        }

        public bool JuBaoFuDaiDataSpecified => JuBaoFuDaiData != null &&
                                               JuBaoFuDaiDataHasVal;

        private bool JuBaoFuDaiLotteryActivityIdHasVal = false;
        public int _JuBaoFuDaiLotteryActivityId;
        [global::ProtoBuf.ProtoMember(59, IsRequired = false)]
        public int JuBaoFuDaiLotteryActivityId
        {
            set
            {
                _JuBaoFuDaiLotteryActivityId = value;
                JuBaoFuDaiLotteryActivityIdHasVal = true;
            }
            get
            {
                return _JuBaoFuDaiLotteryActivityId;
            }
        }

        public bool JuBaoFuDaiLotteryActivityIdSpecified => JuBaoFuDaiLotteryActivityId != null &&
                                                            JuBaoFuDaiLotteryActivityIdHasVal;

        [global::ProtoBuf.ProtoMember(60, TypeName = "Shark.SMDJuBaoFuDaiLotteryRecord")]
        public System.Collections.Generic.List<SMDJuBaoFuDaiLotteryRecord> JuBaoFuDaiLotteryRecords =
            new System.Collections.Generic.List<SMDJuBaoFuDaiLotteryRecord>();

        private bool ArenaDataHasVal = false;
        public SMDArenaData _ArenaData;
        [global::ProtoBuf.ProtoMember(61, IsRequired = false)]
        public SMDArenaData ArenaData
        {
            set
            {
                _ArenaData = value;
                ArenaDataHasVal = true;
            }
            get
            {
                return _ArenaData;
            }
        }

        public bool ArenaDataSpecified => ArenaData != null &&
                                          ArenaDataHasVal;

        [global::ProtoBuf.ProtoMember(62, TypeName = "Shark.SMDRoleRechargeInfo")]
        public System.Collections.Generic.List<SMDRoleRechargeInfo> RechargeRecords = new System.Collections.Generic.List
            <SMDRoleRechargeInfo>();

        [global::ProtoBuf.ProtoMember(63, TypeName = "Shark.SMDRoleYueKaInfo")]
        public System.Collections.Generic.List<SMDRoleYueKaInfo> YueKaRecords = new System.Collections.Generic.List
            <SMDRoleYueKaInfo>();

        /// <summary>
        /// The setter stores any int exactly as given, negatives included, because no member of
        /// this class checks ranges.
        /// </summary>
        private bool LastYueKaTickDayHasVal = false;
        public int _LastYueKaTickDay;
        [global::ProtoBuf.ProtoMember(64, IsRequired = false)]
        public int LastYueKaTickDay
        {
            set
            {
                _LastYueKaTickDay = value;
                LastYueKaTickDayHasVal = true;
            }
            get
            {
                return _LastYueKaTickDay;
            }
        }

        public bool LastYueKaTickDaySpecified => LastYueKaTickDay != null &&
                                                 LastYueKaTickDayHasVal;

        /// <summary>
        /// DBVersion is assigned and read like the other optional ints, and this class performs no
        /// comparison or check on it.
        /// </summary>
        private bool DBVersionHasVal = false;
        public int _DBVersion;
        [global::ProtoBuf.ProtoMember(65, IsRequired = false)]
        public int DBVersion
        {
            set
            {
                _DBVersion = value;
                DBVersionHasVal = true;
            }
            get
            {
                return _DBVersion;
            }
        }

        public bool DBVersionSpecified => DBVersion != null &&
                                          DBVersionHasVal;

        /// <summary>
        /// This is the last member, at tag 66. A new member needs a tag number not used by any
        /// member above, since tags alone identify fields in data already encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(66, TypeName = "Shark.SMDStarCraftOccupy")]
        public System.Collections.Generic.List<SMDStarCraftOccupy> StarCraftOccupyList =
            new System.Collections.Generic.List<SMDStarCraftOccupy>();
    }
}
