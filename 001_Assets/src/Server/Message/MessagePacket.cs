/*
 * Defines message bodies as protobuf-net contracts. Each class is tagged by MessageAttribute with
 * a ushort message number, 1121 through 1144, that matches the comment above its region. Every
 * scalar member follows one pattern: a public backing field, a private HasVal flag, a property
 * whose setter stores the value and raises the flag, and a Specified property that protobuf-net
 * checks before it writes the member. Repeated members are plain lists that are created empty.
 * Several classes, such as CG_GetGongChengBossInfo_Ask, GC_UpdateRuMoInfo, GC_GongChengMonsterDele
 * and CG_CheckKneadFaceMeshData, declare no members, so their message number is their whole
 * content.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    //1121 
    #region Protocol GC_BossGongChengInfo
    [global::MessageAttribute((ushort)1121)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_BossGongChengInfo
    {
        
        /// <summary>
        /// The flag starts false, so a new GC_BossGongChengInfo writes none of its optional
        /// scalars. Only members assigned through their property setters reach the wire. For
        /// example, setting NormalBossCount = 3 and nothing else produces a body that holds tag 1
        /// alone.
        /// </summary>
        private  bool NormalBossCountHasVal = false;
        /// <summary>
        /// This public backing field can be written directly, but doing so leaves
        /// NormalBossCountHasVal false. NormalBossCountSpecified then stays false and protobuf-net
        /// skips the member, so the assigned value is silently not sent. Assign through the
        /// property instead.
        /// </summary>
        public int _NormalBossCount;
        /// <summary>
        /// Tag 1, not the property name, identifies the member on the wire. Renaming the property
        /// keeps compatibility, but changing the number does not. TwosComplement is a plain varint:
        /// 0 to 127 take one byte, and a negative int such as -1 takes ten bytes because it is
        /// sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"NormalBossCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int NormalBossCount
        {
            get { return _NormalBossCount; }
            // The setter raises the flag for any value, including 0. An explicit 0 is therefore
            // still sent rather than dropped as a default. On deserialization, protobuf-net
            // assigns through this setter, so members that arrive come back marked as set.
            set {  _NormalBossCount = value;NormalBossCountHasVal = true; }
        } 
        /// <summary>
        /// protobuf-net treats a public bool member named after the property plus "Specified" as
        /// the switch for writing that member. The getter reads NormalBossCount first, but the
        /// returned value depends only on the flag.
        /// </summary>
        public bool NormalBossCountSpecified { get { var __discard_value = NormalBossCount; return NormalBossCountHasVal; } }
        
        private  bool SmallBossCountHasVal = false;
        public int _SmallBossCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SmallBossCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SmallBossCount
        {
            get { return _SmallBossCount; }
            set {  _SmallBossCount = value;SmallBossCountHasVal = true; }
        } 
        public bool SmallBossCountSpecified { get { var __discard_value = SmallBossCount; return SmallBossCountHasVal; } }
        
        /// <summary>
        /// ImpactCount uses the same flag-and-Specified pattern as the two boss counts above. It is
        /// independent of them: setting one never marks another.
        /// </summary>
        private  bool ImpactCountHasVal = false;
        public int _ImpactCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ImpactCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ImpactCount
        {
            get { return _ImpactCount; }
            set {  _ImpactCount = value;ImpactCountHasVal = true; }
        } 
        public bool ImpactCountSpecified { get { var __discard_value = ImpactCount; return ImpactCountHasVal; } }
        
        /// <summary>
        /// The list is created on construction, so RankList is never null on a new instance. An
        /// empty list writes nothing for tag 4. When reading, protobuf-net adds the received
        /// elements to this list, so reusing an instance that already holds entries keeps the old
        /// entries as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, TypeName = "Shark.SMDRankUnit", Name=@"RankList")]
        public List<SMDRankUnit> RankList = new List<SMDRankUnit>();

        /// <summary>
        /// MyRank is a separate optional scalar. Nothing in this type links it to an index in
        /// RankList or checks it against RankList.Count.
        /// </summary>
        private  bool MyRankHasVal = false;
        public int _MyRank;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"MyRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MyRank
        {
            get { return _MyRank; }
            set {  _MyRank = value;MyRankHasVal = true; }
        } 
        public bool MyRankSpecified { get { var __discard_value = MyRank; return MyRankHasVal; } }
        
        private  bool MyDamageHasVal = false;
        /// <summary>
        /// MyDamage, RedDamage, BlueDamage and CountDownTime are long, so they hold values beyond
        /// the int limit of 2,147,483,647. Each still follows the one-byte-per-7-bits varint rule,
        /// so larger values cost more bytes.
        /// </summary>
        public long _MyDamage;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"MyDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long MyDamage
        {
            get { return _MyDamage; }
            set {  _MyDamage = value;MyDamageHasVal = true; }
        } 
        public bool MyDamageSpecified { get { var __discard_value = MyDamage; return MyDamageHasVal; } }
        
        /// <summary>
        /// BossHp is an int, while the damage members of this class are long. A value above
        /// 2,147,483,647 cannot be stored here without a narrowing cast on the assigning side.
        /// </summary>
        private  bool BossHpHasVal = false;
        public int _BossHp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"BossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossHp
        {
            get { return _BossHp; }
            set {  _BossHp = value;BossHpHasVal = true; }
        } 
        public bool BossHpSpecified { get { var __discard_value = BossHp; return BossHpHasVal; } }
        
        /// <summary>
        /// CountDownTime is carried as a raw long. This type fixes no unit or time base, so sender
        /// and receiver must agree on one elsewhere.
        /// </summary>
        private  bool CountDownTimeHasVal = false;
        public long _CountDownTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"CountDownTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long CountDownTime
        {
            get { return _CountDownTime; }
            set {  _CountDownTime = value;CountDownTimeHasVal = true; }
        } 
        public bool CountDownTimeSpecified { get { var __discard_value = CountDownTime; return CountDownTimeHasVal; } }
        
        /// <summary>
        /// RedDamage and BlueDamage sit at tags 9 and 10. Each is flagged independently, so a
        /// message can carry one side's damage without the other's. Tags 1 to 15 encode their key
        /// in a single byte, and every tag in this file stays below 16.
        /// </summary>
        private  bool RedDamageHasVal = false;
        public long _RedDamage;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"RedDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long RedDamage
        {
            get { return _RedDamage; }
            set {  _RedDamage = value;RedDamageHasVal = true; }
        } 
        public bool RedDamageSpecified { get { var __discard_value = RedDamage; return RedDamageHasVal; } }
        
        private  bool BlueDamageHasVal = false;
        public long _BlueDamage;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"BlueDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long BlueDamage
        {
            get { return _BlueDamage; }
            set {  _BlueDamage = value;BlueDamageHasVal = true; }
        } 
        public bool BlueDamageSpecified { get { var __discard_value = BlueDamage; return BlueDamageHasVal; } }
        
    }
    #endregion
    //1122 
    #region Protocol GC_BossGongChengEnd
    [global::MessageAttribute((ushort)1122)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_BossGongChengEnd
    {
        
        /// <summary>
        /// ItemId and ItemCount are two independent repeated members. The class does not require
        /// them to have equal lengths, so code that reads them pairwise by index should check both
        /// counts.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int", Name=@"ItemId")]
        public List<int> ItemId = new List<int>();

        /// <summary>
        /// An element count of 0 in either list simply means no elements of that tag were present.
        /// The list is never null here because it is initialised at declaration.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int", Name=@"ItemCount")]
        public List<int> ItemCount = new List<int>();

        private  bool MyRankHasVal = false;
        public int _MyRank;
        /// <summary>
        /// Unlike the optional members of GC_BossGongChengInfo, MyRank and Damage are declared with
        /// IsRequired = true. The HasVal flag and Specified property are still declared alongside
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MyRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MyRank
        {
            get { return _MyRank; }
            set {  _MyRank = value;MyRankHasVal = true; }
        } 
        public bool MyRankSpecified { get { var __discard_value = MyRank; return MyRankHasVal; } }
        
        private  bool DamageHasVal = false;
        public long _Damage;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Damage
        {
            get { return _Damage; }
            set {  _Damage = value;DamageHasVal = true; }
        } 
        public bool DamageSpecified { get { var __discard_value = Damage; return DamageHasVal; } }
        
        private  bool IsTimeOutHasVal = false;
        public bool _IsTimeOut;
        /// <summary>
        /// IsTimeOut is optional and encodes as a varint of 0 or 1. If it is not sent, the receiver
        /// reads false. Only IsTimeOutSpecified distinguishes an absent member from an explicit
        /// false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"IsTimeOut", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsTimeOut
        {
            get { return _IsTimeOut; }
            set {  _IsTimeOut = value;IsTimeOutHasVal = true; }
        } 
        public bool IsTimeOutSpecified { get { var __discard_value = IsTimeOut; return IsTimeOutHasVal; } }
        
    }
    #endregion
    //1123 
    #region Protocol CG_GetGongChengBossInfo_Ask
    [global::MessageAttribute((ushort)1123)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_GetGongChengBossInfo_Ask
    {
        
    }
    #endregion
    //1124 
    #region Protocol GC_GetGongChengBossInfo_Ret
    [global::MessageAttribute((ushort)1124)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetGongChengBossInfo_Ret
    {
        
        /// <summary>
        /// All six members of GC_GetGongChengBossInfo_Ret are declared required. Hp is a long while
        /// Level, Attack, Defence, Hit and Miss are int, so copying Hp into an int elsewhere can
        /// lose values above 2,147,483,647.
        /// </summary>
        private  bool LevelHasVal = false;
        public int _Level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set {  _Level = value;LevelHasVal = true; }
        } 
        public bool LevelSpecified { get { var __discard_value = Level; return LevelHasVal; } }
        
        private  bool HpHasVal = false;
        public long _Hp;
        /// <summary>
        /// Hp uses the long form of the same pattern. The setter still raises HpHasVal for a value
        /// of 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Hp
        {
            get { return _Hp; }
            set {  _Hp = value;HpHasVal = true; }
        } 
        public bool HpSpecified { get { var __discard_value = Hp; return HpHasVal; } }
        
        private  bool AttackHasVal = false;
        public int _Attack;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Attack
        {
            get { return _Attack; }
            set {  _Attack = value;AttackHasVal = true; }
        } 
        public bool AttackSpecified { get { var __discard_value = Attack; return AttackHasVal; } }
        
        private  bool DefenceHasVal = false;
        public int _Defence;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Defence
        {
            get { return _Defence; }
            set {  _Defence = value;DefenceHasVal = true; }
        } 
        public bool DefenceSpecified { get { var __discard_value = Defence; return DefenceHasVal; } }
        
        private  bool HitHasVal = false;
        public int _Hit;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Hit
        {
            get { return _Hit; }
            set {  _Hit = value;HitHasVal = true; }
        } 
        public bool HitSpecified { get { var __discard_value = Hit; return HitHasVal; } }
        
        private  bool MissHasVal = false;
        public int _Miss;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Miss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Miss
        {
            get { return _Miss; }
            set {  _Miss = value;MissHasVal = true; }
        } 
        public bool MissSpecified { get { var __discard_value = Miss; return MissHasVal; } }
        
    }
    #endregion
    //1125 
    #region Protocol SS_RefreshGongChengBossLevel
    [global::MessageAttribute((ushort)1125)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_RefreshGongChengBossLevel
    {
        
        /// <summary>
        /// SS_RefreshGongChengBossLevel has a single required Level. Its property shape is the same
        /// as GC_GetGongChengBossInfo_Ret.Level, so a value can be copied between the two without
        /// conversion.
        /// </summary>
        private  bool LevelHasVal = false;
        public int _Level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set {  _Level = value;LevelHasVal = true; }
        } 
        public bool LevelSpecified { get { var __discard_value = Level; return LevelHasVal; } }
        
    }
    #endregion
    //1126 
    #region Protocol GLG_ChiJiEnd
    [global::MessageAttribute((ushort)1126)]
    [global::ProtoBuf.ProtoContract()]
    public class GLG_ChiJiEnd
    {
        
        /// <summary>
        /// GLG_ChiJiEnd keys its data by a long PlayerGuid. Every member except PlayerInternalIp is
        /// required.
        /// </summary>
        private  bool PlayerGuidHasVal = false;
        public long _PlayerGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long PlayerGuid
        {
            get { return _PlayerGuid; }
            set {  _PlayerGuid = value;PlayerGuidHasVal = true; }
        } 
        public bool PlayerGuidSpecified { get { var __discard_value = PlayerGuid; return PlayerGuidHasVal; } }
        
        /// <summary>
        /// PlayerInternalIp is the only optional member of GLG_ChiJiEnd, and it is a reference
        /// type. Its Specified check therefore differs from the scalar members.
        /// </summary>
        private  bool PlayerInternalIpHasVal = false;
        public string _PlayerInternalIp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"PlayerInternalIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerInternalIp
        {
            get { return _PlayerInternalIp; }
            set {  _PlayerInternalIp = value;PlayerInternalIpHasVal = true; }
        } 
        /// <summary>
        /// For strings, Specified requires both the flag and a non-null value. Assigning null
        /// raises the flag but still keeps the member off the wire, so the receiver sees
        /// PlayerInternalIp as null with the flag false.
        /// </summary>
        public bool PlayerInternalIpSpecified { get { return this.PlayerInternalIp != null && PlayerInternalIpHasVal; } }
        
        private  bool KillCountHasVal = false;
        public int _KillCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"KillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int KillCount
        {
            get { return _KillCount; }
            set {  _KillCount = value;KillCountHasVal = true; }
        } 
        public bool KillCountSpecified { get { var __discard_value = KillCount; return KillCountHasVal; } }
        
        private  bool RankHasVal = false;
        public int _Rank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rank
        {
            get { return _Rank; }
            set {  _Rank = value;RankHasVal = true; }
        } 
        public bool RankSpecified { get { var __discard_value = Rank; return RankHasVal; } }
        
        /// <summary>
        /// Time is a long here, but GC_ChiJiStartcountDown.Time is an int. Copying one into the
        /// other needs a range check or a cast.
        /// </summary>
        private  bool TimeHasVal = false;
        public long _Time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Time
        {
            get { return _Time; }
            set {  _Time = value;TimeHasVal = true; }
        } 
        public bool TimeSpecified { get { var __discard_value = Time; return TimeHasVal; } }
        
    }
    #endregion
    //1127 
    #region Protocol GC_ChiJiStartcountDown
    [global::MessageAttribute((ushort)1127)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ChiJiStartcountDown
    {
        
        /// <summary>
        /// The only member of GC_ChiJiStartcountDown is a required int Time.
        /// </summary>
        private  bool TimeHasVal = false;
        public int _Time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Time
        {
            get { return _Time; }
            set {  _Time = value;TimeHasVal = true; }
        } 
        public bool TimeSpecified { get { var __discard_value = Time; return TimeHasVal; } }
        
    }
    #endregion
    //1128 
    #region Protocol GC_InitChiJiPlayerList
    [global::MessageAttribute((ushort)1128)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_InitChiJiPlayerList
    {
        
        /// <summary>
        /// GC_InitChiJiPlayerList has no per-player element type, only seven independent lists. The
        /// class does not keep their lengths equal or aligned, so any pairing by index is up to the
        /// code that fills and reads them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long", Name=@"PlayerGuid")]
        public List<long> PlayerGuid = new List<long>();

        /// <summary>
        /// PlayerName and PlayerWorldName are string lists. Each element is written as a
        /// length-prefixed UTF-8 string under its tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.string", Name=@"PlayerName")]
        public List<string> PlayerName = new List<string>();

        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.long", Name=@"PlayerCombatPower")]
        public List<long> PlayerCombatPower = new List<long>();

        [global::ProtoBuf.ProtoMember(4, TypeName = "Shark.string", Name=@"PlayerWorldName")]
        public List<string> PlayerWorldName = new List<string>();

        [global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int", Name=@"PlayerKillNum")]
        public List<int> PlayerKillNum = new List<int>();

        /// <summary>
        /// The bool lists, PlayerIsDie and PlayerIsRuMo, encode each element as a varint of 0 or 1.
        /// An empty list means no entries, not an entry with the value false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, TypeName = "Shark.bool", Name=@"PlayerIsDie")]
        public List<bool> PlayerIsDie = new List<bool>();

        [global::ProtoBuf.ProtoMember(7, TypeName = "Shark.bool", Name=@"PlayerIsRuMo")]
        public List<bool> PlayerIsRuMo = new List<bool>();
    }
    #endregion
    //1129 
    #region Protocol GC_ChiJiPlayerDie
    [global::MessageAttribute((ushort)1129)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ChiJiPlayerDie
    {
        
        /// <summary>
        /// GC_ChiJiPlayerDie carries four required long identifiers and times. DiePlayerGuild is
        /// declared here with that exact spelling, and the wire name given in the attribute matches
        /// it.
        /// </summary>
        private  bool DiePlayerGuildHasVal = false;
        public long _DiePlayerGuild;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DiePlayerGuild", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long DiePlayerGuild
        {
            get { return _DiePlayerGuild; }
            set {  _DiePlayerGuild = value;DiePlayerGuildHasVal = true; }
        } 
        public bool DiePlayerGuildSpecified { get { var __discard_value = DiePlayerGuild; return DiePlayerGuildHasVal; } }
        
        private  bool KillPlayerGuidHasVal = false;
        public long _KillPlayerGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"KillPlayerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long KillPlayerGuid
        {
            get { return _KillPlayerGuid; }
            set {  _KillPlayerGuid = value;KillPlayerGuidHasVal = true; }
        } 
        public bool KillPlayerGuidSpecified { get { var __discard_value = KillPlayerGuid; return KillPlayerGuidHasVal; } }
        
        private  bool StartTimeHasVal = false;
        public long _StartTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long StartTime
        {
            get { return _StartTime; }
            set {  _StartTime = value;StartTimeHasVal = true; }
        } 
        public bool StartTimeSpecified { get { var __discard_value = StartTime; return StartTimeHasVal; } }
        
        /// <summary>
        /// FirstKillGuid is a separate required long. This type does not require it to equal
        /// KillPlayerGuid or to differ from it.
        /// </summary>
        private  bool FirstKillGuidHasVal = false;
        public long _FirstKillGuid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FirstKillGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long FirstKillGuid
        {
            get { return _FirstKillGuid; }
            set {  _FirstKillGuid = value;FirstKillGuidHasVal = true; }
        } 
        public bool FirstKillGuidSpecified { get { var __discard_value = FirstKillGuid; return FirstKillGuidHasVal; } }
        
    }
    #endregion
    //1130 
    #region Protocol GC_UpdateChiJiSuoQuan
    [global::MessageAttribute((ushort)1130)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateChiJiSuoQuan
    {
        
        /// <summary>
        /// NowQuanId and NextQuanId are two required ints set independently. Nothing here orders
        /// them or checks that they differ.
        /// </summary>
        private  bool NowQuanIdHasVal = false;
        public int _NowQuanId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"NowQuanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int NowQuanId
        {
            get { return _NowQuanId; }
            set {  _NowQuanId = value;NowQuanIdHasVal = true; }
        } 
        public bool NowQuanIdSpecified { get { var __discard_value = NowQuanId; return NowQuanIdHasVal; } }
        
        private  bool NextQuanIdHasVal = false;
        public int _NextQuanId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"NextQuanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int NextQuanId
        {
            get { return _NextQuanId; }
            set {  _NextQuanId = value;NextQuanIdHasVal = true; }
        } 
        public bool NextQuanIdSpecified { get { var __discard_value = NextQuanId; return NextQuanIdHasVal; } }
        
        /// <summary>
        /// ServerTime is a required long. As with the other time members, this type fixes no unit
        /// for it.
        /// </summary>
        private  bool ServerTimeHasVal = false;
        public long _ServerTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ServerTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long ServerTime
        {
            get { return _ServerTime; }
            set {  _ServerTime = value;ServerTimeHasVal = true; }
        } 
        public bool ServerTimeSpecified { get { var __discard_value = ServerTime; return ServerTimeHasVal; } }
        
    }
    #endregion
    //1131 
    #region Protocol GC_UpdateChiJiGameStage
    [global::MessageAttribute((ushort)1131)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateChiJiGameStage
    {
        
        /// <summary>
        /// GC_UpdateChiJiGameStage pairs a required int Stage with a required long Time.
        /// GC_ShowChiJiEndPanel also has an int Stage, so the two can be compared directly.
        /// </summary>
        private  bool StageHasVal = false;
        public int _Stage;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Stage
        {
            get { return _Stage; }
            set {  _Stage = value;StageHasVal = true; }
        } 
        public bool StageSpecified { get { var __discard_value = Stage; return StageHasVal; } }
        
        private  bool TimeHasVal = false;
        public long _Time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Time
        {
            get { return _Time; }
            set {  _Time = value;TimeHasVal = true; }
        } 
        public bool TimeSpecified { get { var __discard_value = Time; return TimeHasVal; } }
        
    }
    #endregion
    //1132 
    #region Protocol GC_UpdateRuMoInfo
    [global::MessageAttribute((ushort)1132)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateRuMoInfo
    {
        
    }
    #endregion
    //1133 
    #region Protocol GC_AddChiJiEffect
    [global::MessageAttribute((ushort)1133)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_AddChiJiEffect
    {
        
        /// <summary>
        /// GC_AddChiJiEffect has a single required bool. Because the setter raises the flag for
        /// false as well, an assigned false is still marked and is not left unset.
        /// </summary>
        private  bool bFlagHasVal = false;
        public bool _bFlag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bFlag
        {
            get { return _bFlag; }
            set {  _bFlag = value;bFlagHasVal = true; }
        } 
        public bool bFlagSpecified { get { var __discard_value = bFlag; return bFlagHasVal; } }
        
    }
    #endregion
    //1134 
    #region Protocol GC_ChiJiFly
    [global::MessageAttribute((ushort)1134)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ChiJiFly
    {
        
        /// <summary>
        /// bFly follows the same required-bool pattern as bFlag above, with one member at tag 1.
        /// </summary>
        private  bool bFlyHasVal = false;
        public bool _bFly;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bFly", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bFly
        {
            get { return _bFly; }
            set {  _bFly = value;bFlyHasVal = true; }
        } 
        public bool bFlySpecified { get { var __discard_value = bFly; return bFlyHasVal; } }
        
    }
    #endregion
    //1135 
    #region Protocol GL_ChiJiGameStart
    [global::MessageAttribute((ushort)1135)]
    [global::ProtoBuf.ProtoContract()]
    public class GL_ChiJiGameStart
    {
        
        /// <summary>
        /// GL_ChiJiGameStart carries only a required int RoomId. Values 0 to 127 take one byte
        /// after the key.
        /// </summary>
        private  bool RoomIdHasVal = false;
        public int _RoomId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RoomId
        {
            get { return _RoomId; }
            set {  _RoomId = value;RoomIdHasVal = true; }
        } 
        public bool RoomIdSpecified { get { var __discard_value = RoomId; return RoomIdHasVal; } }
        
    }
    #endregion
    //1136 
    #region Protocol GC_ShowChiJiEndPanel
    [global::MessageAttribute((ushort)1136)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShowChiJiEndPanel
    {
        
        /// <summary>
        /// All five members of GC_ShowChiJiEndPanel are required. They mix int Stage, KillNum and
        /// Rank with a long StartTime and a bool bFlag.
        /// </summary>
        private  bool StageHasVal = false;
        public int _Stage;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Stage
        {
            get { return _Stage; }
            set {  _Stage = value;StageHasVal = true; }
        } 
        public bool StageSpecified { get { var __discard_value = Stage; return StageHasVal; } }
        
        private  bool StartTimeHasVal = false;
        public long _StartTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"StartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long StartTime
        {
            get { return _StartTime; }
            set {  _StartTime = value;StartTimeHasVal = true; }
        } 
        public bool StartTimeSpecified { get { var __discard_value = StartTime; return StartTimeHasVal; } }
        
        private  bool KillNumHasVal = false;
        public int _KillNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int KillNum
        {
            get { return _KillNum; }
            set {  _KillNum = value;KillNumHasVal = true; }
        } 
        public bool KillNumSpecified { get { var __discard_value = KillNum; return KillNumHasVal; } }
        
        private  bool RankHasVal = false;
        public int _Rank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rank
        {
            get { return _Rank; }
            set {  _Rank = value;RankHasVal = true; }
        } 
        public bool RankSpecified { get { var __discard_value = Rank; return RankHasVal; } }
        
        /// <summary>
        /// This bFlag is a different member from GC_AddChiJiEffect.bFlag. It has the same name but
        /// sits at tag 5 here.
        /// </summary>
        private  bool bFlagHasVal = false;
        public bool _bFlag;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"bFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bFlag
        {
            get { return _bFlag; }
            set {  _bFlag = value;bFlagHasVal = true; }
        } 
        public bool bFlagSpecified { get { var __discard_value = bFlag; return bFlagHasVal; } }
        
    }
    #endregion
    //1137 
    #region Protocol GC_GongChengMonsterDele
    [global::MessageAttribute((ushort)1137)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GongChengMonsterDele
    {
        
    }
    #endregion
    //1138 
    #region Protocol CG_BenYuanSell_Ask
    [global::MessageAttribute((ushort)1138)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_BenYuanSell_Ask
    {
        
        /// <summary>
        /// SellList is the only member of CG_BenYuanSell_Ask. An empty list produces a message with
        /// no body bytes, and this type does not filter out duplicate entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long", Name=@"SellList")]
        public List<long> SellList = new List<long>();
    }
    #endregion
    //1139 
    #region Protocol GC_GetNewEmotion
    [global::MessageAttribute((ushort)1139)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetNewEmotion
    {
        
        /// <summary>
        /// The property is named Class, which C# accepts because the keyword is the lowercase
        /// class. It is a required int at tag 1.
        /// </summary>
        private  bool ClassHasVal = false;
        public int _Class;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Class", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Class
        {
            get { return _Class; }
            set {  _Class = value;ClassHasVal = true; }
        } 
        public bool ClassSpecified { get { var __discard_value = Class; return ClassHasVal; } }
        
    }
    #endregion
    //1140 
    #region Protocol GC_ShowChiJiTips
    [global::MessageAttribute((ushort)1140)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShowChiJiTips
    {
        
        /// <summary>
        /// StrId is required and is a string. As with the other strings, its Specified check also
        /// requires it to be non-null.
        /// </summary>
        private  bool StrIdHasVal = false;
        public string _StrId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"StrId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string StrId
        {
            get { return _StrId; }
            set {  _StrId = value;StrIdHasVal = true; }
        } 
        /// <summary>
        /// If StrId is left null, StrIdSpecified is false even after assignment, despite the member
        /// being declared IsRequired = true.
        /// </summary>
        public bool StrIdSpecified { get { return this.StrId != null && StrIdHasVal; } }
        
        /// <summary>
        /// intParam and StrParam are optional. Either, both or neither may accompany StrId.
        /// </summary>
        private  bool intParamHasVal = false;
        public int _intParam;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"intParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int intParam
        {
            get { return _intParam; }
            set {  _intParam = value;intParamHasVal = true; }
        } 
        /// <summary>
        /// An unsent intParam reads back as 0. Only intParamSpecified tells an absent value apart
        /// from an explicit 0.
        /// </summary>
        public bool intParamSpecified { get { var __discard_value = intParam; return intParamHasVal; } }
        
        private  bool StrParamHasVal = false;
        public string _StrParam;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"StrParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string StrParam
        {
            get { return _StrParam; }
            set {  _StrParam = value;StrParamHasVal = true; }
        } 
        public bool StrParamSpecified { get { return this.StrParam != null && StrParamHasVal; } }
        
    }
    #endregion
    //1141 
    #region Protocol CG_SaveKneadFaceMeshData
    [global::MessageAttribute((ushort)1141)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SaveKneadFaceMeshData
    {
        
        /// <summary>
        /// KneadFaceFinalData is a nested SMDKneadFaceFinalData message. For a member of that type,
        /// DataFormat.Default means it is written as a length-prefixed embedded message.
        /// </summary>
        private  bool KneadFaceFinalDataHasVal = false;
        public SMDKneadFaceFinalData _KneadFaceFinalData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"KneadFaceFinalData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDKneadFaceFinalData KneadFaceFinalData
        {
            get { return _KneadFaceFinalData; }
            set {  _KneadFaceFinalData = value;KneadFaceFinalDataHasVal = true; }
        } 
        /// <summary>
        /// The nested message is sent only if it was assigned through the setter and is non-null.
        /// Assigning null raises the flag but leaves KneadFaceFinalDataSpecified false.
        /// </summary>
        public bool KneadFaceFinalDataSpecified { get { return this.KneadFaceFinalData != null && KneadFaceFinalDataHasVal; } }
        
        /// <summary>
        /// IsChange is optional and independent of the nested data, so a message may carry IsChange
        /// with no KneadFaceFinalData.
        /// </summary>
        private  bool IsChangeHasVal = false;
        public bool _IsChange;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsChange
        {
            get { return _IsChange; }
            set {  _IsChange = value;IsChangeHasVal = true; }
        } 
        public bool IsChangeSpecified { get { var __discard_value = IsChange; return IsChangeHasVal; } }
        
    }
    #endregion
    //1142 
    #region Protocol CG_CheckKneadFaceMeshData
    [global::MessageAttribute((ushort)1142)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_CheckKneadFaceMeshData
    {
        
    }
    #endregion
    //1143 
    #region Protocol GC_CheckKneadFaceMeshData
    [global::MessageAttribute((ushort)1143)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_CheckKneadFaceMeshData
    {
        
        /// <summary>
        /// GC_CheckKneadFaceMeshData carries the same nested type as CG_SaveKneadFaceMeshData, with
        /// the same null-aware Specified check. The request that shares its name, number 1142, has
        /// no members.
        /// </summary>
        private  bool KneadFaceFinalDataHasVal = false;
        public SMDKneadFaceFinalData _KneadFaceFinalData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"KneadFaceFinalData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDKneadFaceFinalData KneadFaceFinalData
        {
            get { return _KneadFaceFinalData; }
            set {  _KneadFaceFinalData = value;KneadFaceFinalDataHasVal = true; }
        } 
        public bool KneadFaceFinalDataSpecified { get { return this.KneadFaceFinalData != null && KneadFaceFinalDataHasVal; } }
        
    }
    #endregion
    //1144 
    #region Protocol CG_RankViewPlayerInfo
    [global::MessageAttribute((ushort)1144)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RankViewPlayerInfo
    {
        
        /// <summary>
        /// Both members of CG_RankViewPlayerInfo are optional, and their names begin in lowercase.
        /// A new instance that is sent unchanged writes an empty body.
        /// </summary>
        private  bool guidHasVal = false;
        public long _guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long guid
        {
            get { return _guid; }
            set {  _guid = value;guidHasVal = true; }
        } 
        public bool guidSpecified { get { var __discard_value = guid; return guidHasVal; } }
        
        /// <summary>
        /// An unsent rankId reads back as 0 on the receiving side. Only rankIdSpecified separates
        /// an absent value from an explicit 0.
        /// </summary>
        private  bool rankIdHasVal = false;
        public int _rankId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rankId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankId
        {
            get { return _rankId; }
            set {  _rankId = value;rankIdHasVal = true; }
        } 
        public bool rankIdSpecified { get { var __discard_value = rankId; return rankIdHasVal; } }
        
    }
    #endregion
}
