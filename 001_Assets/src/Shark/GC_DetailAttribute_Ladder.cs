/*
 * Holds a large set of numeric, text and nested values as a protobuf-net contract, with optional
 * members tagged up to 129 and two repeated lists. Each scalar or nested member is a triple: a
 * public backing field, a private flag, and a property whose setter stores the value and raises
 * the flag. A read-only ...Specified property reports that flag, and for strings and nested
 * messages it also requires a non-null value, so an explicitly set zero or false can be told apart
 * from a member never assigned. Deserialization fills members through the setters, so members
 * found in the incoming data come back flagged.
 */
using System;
using System.Collections.Generic;

namespace Shark
{
    /// <summary>
    /// ProtoContract makes protobuf-net map only the members that carry ProtoMember. A value added
    /// to this class without that attribute and a tag of its own is never written and never read.
    /// </summary>
    [global::MessageAttribute((ushort)97)]
    [global::ProtoBuf.ProtoContract]
    public class GC_DetailAttribute_Ladder
    {
        /// <summary>
        /// Each ...HasVal flag starts false, and only the matching property setter turns it true.
        /// No member here clears a flag, so once a value is assigned the member stays present for
        /// the life of the instance. The only way back to an absent member is a fresh object.
        /// </summary>
        private bool HpMaxHasVal;
        /// <summary>
        /// The backing fields are public, so code can write them directly and skip the setter.
        /// Writing _HpMax = 500 on a new instance leaves HpMaxHasVal false, so HpMaxSpecified
        /// returns false and the 500 is never sent. Use the HpMax property whenever the value must
        /// travel.
        /// </summary>
        public long _HpMax;
        private bool PAttackHasVal;
        public int _PAttack;
        private bool MAttackHasVal;
        public int _MAttack;
        private bool PMDefenceHasVal;
        public int _PMDefence;
        private bool CriticalHasVal;
        public int _Critical;
        private bool HitHasVal;
        public int _Hit;
        private bool MissHasVal;
        public int _Miss;
        private bool AttackSpeedHasVal;
        /// <summary>
        /// _AttackSpeed is a float rather than an integer. protobuf-net writes float members as a
        /// fixed four-byte value, so a small number does not shrink on the wire the way the int
        /// members do.
        /// </summary>
        public float _AttackSpeed;
        private bool MoveSpeedHasVal;
        public float _MoveSpeed;
        private bool ElemAttackHasVal;
        public int _ElemAttack;
        private bool ElemDefenceHasVal;
        public int _ElemDefence;
        private bool DamageIncPercentHasVal;
        public int _DamageIncPercent;
        private bool PMDamageDecPercentHasVal;
        public int _PMDamageDecPercent;
        private bool CritDamIncHasVal;
        public int _CritDamInc;
        private bool CritDamDecHasVal;
        public int _CritDamDec;
        private bool HuiXinHitRateHasVal;
        public int _HuiXinHitRate;
        private bool HXDamageIncPercentHasVal;
        public int _HXDamageIncPercent;
        private bool MenPaiHasVal;
        public int _MenPai;
        /// <summary>
        /// Reference-type backing fields such as _UserName start as null, while the value-type ones
        /// start at 0 or false. The presence test for the string members therefore has to look at
        /// null as well as at the flag.
        /// </summary>
        private bool UserNameHasVal;
        public string _UserName;
        private bool LevelHasVal;
        public int _Level;
        private bool ObjIdHasVal;
        public int _ObjId;
        private bool GuidHasVal;
        public long _Guid;
        private bool TeamIdHasVal;
        public int _TeamId;
        private bool TeamMemberCountHasVal;
        public int _TeamMemberCount;
        /// <summary>
        /// ProtoMember(1) fixes the wire tag. Renaming the property is harmless, but changing the
        /// number breaks compatibility with any peer still using the old tag. IsRequired = false
        /// means data lacking tag 1 deserializes without error and leaves HpMax at 0 with its flag
        /// down.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long HpMax
        {
            // The getter returns the stored value whether or not it was ever assigned. HpMax
            // therefore reads 0 both for a sent zero and for an absent member, and HpMaxSpecified
            // is the only way to tell the two apart.
            get { return _HpMax; }
            // Any assignment raises the flag, including HpMax = 0, so a zero is written explicitly
            // instead of being left out as a default.
            set { _HpMax = value; HpMaxHasVal = true; }
        }
        /// <summary>
        /// protobuf-net looks for a property named after the member plus Specified and writes the
        /// member only when that property returns true. Renaming HpMax without also renaming
        /// HpMaxSpecified would break that pairing and change what is written.
        /// </summary>
        public bool HpMaxSpecified
        {
            // The result depends only on the flag, not on the number stored. The flag stays up
            // through later assignments, so HpMax = 300 followed by HpMax = 0 still reports true
            // and writes the 0.
            get { var x = HpMax; return HpMaxHasVal; }
        }
        /// <summary>
        /// The field key is tag times 8 plus the wire type, written as a varint. Tags 1 through 15
        /// therefore give a one-byte key; PAttack at tag 2 as a varint has key 16.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int PAttack
        {
            // With protobuf-net's default int encoding a negative value takes ten bytes. PAttack =
            // -1 costs the one-byte key plus ten value bytes, while PAttack = 1 costs two bytes in
            // total.
            get { return _PAttack; }
            set { _PAttack = value; PAttackHasVal = true; }
        }
        /// <summary>
        /// The Specified properties have only a getter, so protobuf-net cannot use them to record
        /// presence while reading. Presence on an incoming object comes from the property setter
        /// that is called for each tag found.
        /// </summary>
        public bool PAttackSpecified
        {
            get { var x = PAttack; return PAttackHasVal; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int MAttack
        {
            // MAttack = 300 is written as key 24 followed by the two varint bytes 0xAC 0x02, three
            // bytes in all. Values from 0 to 127 take only one value byte.
            get { return _MAttack; }
            set { _MAttack = value; MAttackHasVal = true; }
        }
        public bool MAttackSpecified
        {
            get { var x = MAttack; return MAttackHasVal; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int PMDefence
        {
            get { return _PMDefence; }
            set { _PMDefence = value; PMDefenceHasVal = true; }
        }
        public bool PMDefenceSpecified
        {
            get { var x = PMDefence; return PMDefenceHasVal; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int Critical
        {
            get { return _Critical; }
            set { _Critical = value; CriticalHasVal = true; }
        }
        public bool CriticalSpecified
        {
            get { var x = Critical; return CriticalHasVal; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
        public int Hit
        {
            get { return _Hit; }
            set { _Hit = value; HitHasVal = true; }
        }
        public bool HitSpecified
        {
            get { var x = Hit; return HitHasVal; }
        }
        /// <summary>
        /// Miss at tag 7 has varint key 56. A flagged Miss of 0 still costs two bytes: the key plus
        /// a single zero byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        public int Miss
        {
            get { return _Miss; }
            set { _Miss = value; MissHasVal = true; }
        }
        public bool MissSpecified
        {
            get { var x = Miss; return MissHasVal; }
        }
        /// <summary>
        /// AttackSpeed uses wire type 5 for its 32-bit float, giving key 8 * 8 + 5 = 69. With its
        /// four value bytes the member takes five bytes whenever it is present, whatever the
        /// number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false)]
        public float AttackSpeed
        {
            get { return _AttackSpeed; }
            set { _AttackSpeed = value; AttackSpeedHasVal = true; }
        }
        public bool AttackSpeedSpecified
        {
            get { var x = AttackSpeed; return AttackSpeedHasVal; }
        }
        /// <summary>
        /// MoveSpeed shares the fixed-width float encoding of AttackSpeed. Tag 9 gives key 77, so a
        /// present MoveSpeed of 1.5f costs one key byte plus four value bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false)]
        public float MoveSpeed
        {
            get { return _MoveSpeed; }
            set { _MoveSpeed = value; MoveSpeedHasVal = true; }
        }
        public bool MoveSpeedSpecified
        {
            get { var x = MoveSpeed; return MoveSpeedHasVal; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false)]
        public int ElemAttack
        {
            get { return _ElemAttack; }
            set { _ElemAttack = value; ElemAttackHasVal = true; }
        }
        public bool ElemAttackSpecified
        {
            get { var x = ElemAttack; return ElemAttackHasVal; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false)]
        public int ElemDefence
        {
            get { return _ElemDefence; }
            set { _ElemDefence = value; ElemDefenceHasVal = true; }
        }
        public bool ElemDefenceSpecified
        {
            get { var x = ElemDefence; return ElemDefenceHasVal; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false)]
        public int DamageIncPercent
        {
            get { return _DamageIncPercent; }
            set { _DamageIncPercent = value; DamageIncPercentHasVal = true; }
        }
        public bool DamageIncPercentSpecified
        {
            get { var x = DamageIncPercent; return DamageIncPercentHasVal; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false)]
        public int PMDamageDecPercent
        {
            get { return _PMDamageDecPercent; }
            set { _PMDamageDecPercent = value; PMDamageDecPercentHasVal = true; }
        }
        public bool PMDamageDecPercentSpecified
        {
            get { var x = PMDamageDecPercent; return PMDamageDecPercentHasVal; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false)]
        public int CritDamInc
        {
            get { return _CritDamInc; }
            set { _CritDamInc = value; CritDamIncHasVal = true; }
        }
        public bool CritDamIncSpecified
        {
            get { var x = CritDamInc; return CritDamIncHasVal; }
        }
        /// <summary>
        /// CritDamDec at tag 15 has key 120, the last varint key that fits in one byte. From tag 16
        /// onward every member here needs a two-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false)]
        public int CritDamDec
        {
            get { return _CritDamDec; }
            set { _CritDamDec = value; CritDamDecHasVal = true; }
        }
        public bool CritDamDecSpecified
        {
            get { var x = CritDamDec; return CritDamDecHasVal; }
        }
        /// <summary>
        /// Tag 16 as a varint gives key 128, which no longer fits the seven value bits of one
        /// varint byte. HuiXinHitRate's key is therefore written as the two bytes 0x80 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false)]
        public int HuiXinHitRate
        {
            get { return _HuiXinHitRate; }
            set { _HuiXinHitRate = value; HuiXinHitRateHasVal = true; }
        }
        public bool HuiXinHitRateSpecified
        {
            get { var x = HuiXinHitRate; return HuiXinHitRateHasVal; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false)]
        public int HXDamageIncPercent
        {
            get { return _HXDamageIncPercent; }
            set { _HXDamageIncPercent = value; HXDamageIncPercentHasVal = true; }
        }
        public bool HXDamageIncPercentSpecified
        {
            get { var x = HXDamageIncPercent; return HXDamageIncPercentHasVal; }
        }
        /// <summary>
        /// Like the other int members, MenPai accepts any 32-bit value, and nothing in this class
        /// checks ranges. Validation of these numbers has to happen where they are set or where
        /// they are read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false)]
        public int MenPai
        {
            get { return _MenPai; }
            set { _MenPai = value; MenPaiHasVal = true; }
        }
        public bool MenPaiSpecified
        {
            get { var x = MenPai; return MenPaiHasVal; }
        }
        /// <summary>
        /// UserName is a string at tag 19 with wire type 2. Its key, 154, takes two bytes, followed
        /// by a length varint and then the UTF-8 bytes, so "abc" costs 2 + 1 + 3 = 6 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false)]
        public string UserName
        {
            get { return _UserName; }
            // The setter does not look at the value it is given, so assigning null still raises
            // UserNameHasVal.
            set { _UserName = value; UserNameHasVal = true; }
        }
        /// <summary>
        /// After UserName = null the flag is true but this returns false, so nothing is written and
        /// a reader gets null. UserName = "" returns true and sends a zero-length string, which a
        /// reader sees as present and empty rather than null.
        /// </summary>
        public bool UserNameSpecified
        {
            get { return null != UserName && UserNameHasVal; }
        }
        /// <summary>
        /// Each member has its own flag, so a message may carry Level without ObjId. When 0 is a
        /// meaningful value, readers should test LevelSpecified rather than Level != 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; LevelHasVal = true; }
        }
        public bool LevelSpecified
        {
            get { var x = Level; return LevelHasVal; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false)]
        public int ObjId
        {
            get { return _ObjId; }
            set { _ObjId = value; ObjIdHasVal = true; }
        }
        public bool ObjIdSpecified
        {
            get { var x = ObjId; return ObjIdHasVal; }
        }
        /// <summary>
        /// The property named Guid is a long, not System.Guid. In expressions inside this class the
        /// simple name Guid means this property, so a call such as System.Guid.NewGuid() needs the
        /// namespace.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; GuidHasVal = true; }
        }
        public bool GuidSpecified
        {
            get { var x = Guid; return GuidHasVal; }
        }
        /// <summary>
        /// TeamId and TeamMemberCount have separate flags, and nothing here ties the count to the
        /// id. A message can carry either one alone, so readers should check each Specified
        /// property before using the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false)]
        public int TeamId
        {
            get { return _TeamId; }
            set { _TeamId = value; TeamIdHasVal = true; }
        }
        public bool TeamIdSpecified
        {
            get { var x = TeamId; return TeamIdHasVal; }
        }
        [global::ProtoBuf.ProtoMember(24, IsRequired = false)]
        public int TeamMemberCount
        {
            get { return _TeamMemberCount; }
            set { _TeamMemberCount = value; TeamMemberCountHasVal = true; }
        }
        public bool TeamMemberCountSpecified
        {
            get { var x = TeamMemberCount; return TeamMemberCountHasVal; }
        }
        /// <summary>
        /// From here on, each member declares its flag and backing field right beside its property
        /// instead of in the block at the top. The placement changes nothing in behaviour or on the
        /// wire.
        /// </summary>
        private bool TeamMemberRequestHasVal;
        public bool _TeamMemberRequest;
        /// <summary>
        /// Tag 26 follows tag 24 in the source, and tag 25 belongs to OtherEquipList at the end of
        /// the class. protobuf-net identifies members by tag, not by where they are declared.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false)]
        public bool TeamMemberRequest
        {
            get { return _TeamMemberRequest; }
            // For bool members the flag is what separates an explicit false from no value.
            // TeamMemberRequest = false raises the flag, so the reader receives false as a sent
            // value.
            set { _TeamMemberRequest = value; TeamMemberRequestHasVal = true; }
        }
        /// <summary>
        /// A flagged bool at tag 26 costs two key bytes (key 208) plus one value byte, three bytes
        /// in all.
        /// </summary>
        public bool TeamMemberRequestSpecified
        {
            get { var x = TeamMemberRequest; return TeamMemberRequestHasVal; }
        }
        private bool CurrentTitleHasVal;
        public int _CurrentTitle;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false)]
        public int CurrentTitle
        {
            get { return _CurrentTitle; }
            set { _CurrentTitle = value; CurrentTitleHasVal = true; }
        }
        public bool CurrentTitleSpecified
        {
            get { var x = CurrentTitle; return CurrentTitleHasVal; }
        }
        private bool GuildNameHasVal;
        public string _GuildName;
        /// <summary>
        /// Tag 28 is skipped between CurrentTitle and GuildName because the AvatarColorInfo list at
        /// the end of the class uses it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false)]
        public string GuildName
        {
            get { return _GuildName; }
            set { _GuildName = value; GuildNameHasVal = true; }
        }
        public bool GuildNameSpecified
        {
            // Copying GuildName from an instance whose GuildNameSpecified is false assigns null
            // through the setter. That raises the flag on this instance, yet this property still
            // reports false.
            get { return null != GuildName && GuildNameHasVal; }
        }
        private bool GuildPositionHasVal;
        public int _GuildPosition;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false)]
        public int GuildPosition
        {
            get { return _GuildPosition; }
            set { _GuildPosition = value; GuildPositionHasVal = true; }
        }
        public bool GuildPositionSpecified
        {
            get { var x = GuildPosition; return GuildPositionHasVal; }
        }
        private bool TattooLevelHasVal;
        public int _TattooLevel;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false)]
        public int TattooLevel
        {
            get { return _TattooLevel; }
            set { _TattooLevel = value; TattooLevelHasVal = true; }
        }
        public bool TattooLevelSpecified
        {
            get { var x = TattooLevel; return TattooLevelHasVal; }
        }
        private bool AvatarColorChangeHasVal;
        public bool _AvatarColorChange;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false)]
        public bool AvatarColorChange
        {
            get { return _AvatarColorChange; }
            set { _AvatarColorChange = value; AvatarColorChangeHasVal = true; }
        }
        public bool AvatarColorChangeSpecified
        {
            get { var x = AvatarColorChange; return AvatarColorChangeHasVal; }
        }
        /// <summary>
        /// BigLevel and SmallLevel are independent ints. No code here keeps them consistent with
        /// each other or with Level, so each must be assigned on its own before it is sent.
        /// </summary>
        private bool BigLevelHasVal;
        public int _BigLevel;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false)]
        public int BigLevel
        {
            get { return _BigLevel; }
            set { _BigLevel = value; BigLevelHasVal = true; }
        }
        public bool BigLevelSpecified
        {
            get { var x = BigLevel; return BigLevelHasVal; }
        }
        private bool SmallLevelHasVal;
        public int _SmallLevel;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false)]
        public int SmallLevel
        {
            get { return _SmallLevel; }
            set { _SmallLevel = value; SmallLevelHasVal = true; }
        }
        public bool SmallLevelSpecified
        {
            get { var x = SmallLevel; return SmallLevelHasVal; }
        }
        private bool ClothModelIdHasVal;
        public int _ClothModelId;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false)]
        public int ClothModelId
        {
            get { return _ClothModelId; }
            set { _ClothModelId = value; ClothModelIdHasVal = true; }
        }
        public bool ClothModelIdSpecified
        {
            get { var x = ClothModelId; return ClothModelIdHasVal; }
        }
        private bool WeaponModelIdHasVal;
        public int _WeaponModelId;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false)]
        public int WeaponModelId
        {
            get { return _WeaponModelId; }
            set { _WeaponModelId = value; WeaponModelIdHasVal = true; }
        }
        public bool WeaponModelIdSpecified
        {
            get { var x = WeaponModelId; return WeaponModelIdHasVal; }
        }
        private bool ChangeJobLevelHasVal;
        public int _ChangeJobLevel;
        [global::ProtoBuf.ProtoMember(37, IsRequired = false)]
        public int ChangeJobLevel
        {
            get { return _ChangeJobLevel; }
            set { _ChangeJobLevel = value; ChangeJobLevelHasVal = true; }
        }
        public bool ChangeJobLevelSpecified
        {
            get { var x = ChangeJobLevel; return ChangeJobLevelHasVal; }
        }
        /// <summary>
        /// CombatPower is 64-bit. A value such as 5000000000 exceeds int.MaxValue (2147483647) and
        /// would be lost if passed through an int, so keep the type long along every path that
        /// fills this member.
        /// </summary>
        private bool CombatPowerHasVal;
        public long _CombatPower;
        [global::ProtoBuf.ProtoMember(38, IsRequired = false)]
        public long CombatPower
        {
            get { return _CombatPower; }
            set { _CombatPower = value; CombatPowerHasVal = true; }
        }
        public bool CombatPowerSpecified
        {
            get { var x = this.CombatPower; return CombatPowerHasVal; }
        }
        private bool AttackTypeHasVal;
        public int _AttackType;
        [global::ProtoBuf.ProtoMember(39, IsRequired = false)]
        public int AttackType
        {
            get { return _AttackType; }
            set { _AttackType = value; AttackTypeHasVal = true; }
        }
        public bool AttackTypeSpecified
        {
            get { var x = AttackType; return AttackTypeHasVal; }
        }
        /// <summary>
        /// PMAttack at tag 40 is its own member, apart from PAttack and MAttack at tags 2 and 3.
        /// Setting those two leaves PMAttack unflagged until it is assigned too.
        /// </summary>
        private bool PMAttackHasVal;
        public int _PMAttack;
        [global::ProtoBuf.ProtoMember(40, IsRequired = false)]
        public int PMAttack
        {
            get { return _PMAttack; }
            set { _PMAttack = value; PMAttackHasVal = true; }
        }
        public bool PMAttackSpecified
        {
            get { var x = PMAttack; return PMAttackHasVal; }
        }
        private bool WingIdHasVal;
        public int _WingId;
        [global::ProtoBuf.ProtoMember(41, IsRequired = false)]
        public int WingId
        {
            get { return _WingId; }
            set { _WingId = value; WingIdHasVal = true; }
        }
        public bool WingIdSpecified
        {
            get { var x = WingId; return WingIdHasVal; }
        }
        private bool PenetrateHasVal;
        public int _Penetrate;
        [global::ProtoBuf.ProtoMember(42, IsRequired = false)]
        public int Penetrate
        {
            get { return _Penetrate; }
            set { _Penetrate = value; PenetrateHasVal = true; }
        }
        public bool PenetrateSpecified
        {
            get { var x = Penetrate; return PenetrateHasVal; }
        }
        private bool TenacityHasVal;
        public int _Tenacity;
        [global::ProtoBuf.ProtoMember(43, IsRequired = false)]
        public int Tenacity
        {
            get { return _Tenacity; }
            set { _Tenacity = value; TenacityHasVal = true; }
        }
        public bool TenacitySpecified
        {
            get { var x = Tenacity; return TenacityHasVal; }
        }
        private bool DamageDecHasVal;
        public int _DamageDec;
        [global::ProtoBuf.ProtoMember(44, IsRequired = false)]
        public int DamageDec
        {
            get { return _DamageDec; }
            set { _DamageDec = value; DamageDecHasVal = true; }
        }
        public bool DamageDecSpecified
        {
            get { var x = DamageDec; return DamageDecHasVal; }
        }
        private bool DamageIncHasVal;
        public int _DamageInc;
        [global::ProtoBuf.ProtoMember(45, IsRequired = false)]
        public int DamageInc
        {
            get { return _DamageInc; }
            set { _DamageInc = value; DamageIncHasVal = true; }
        }
        public bool DamageIncSpecified
        {
            get { var x = DamageInc; return DamageIncHasVal; }
        }
        private bool ShanBiLvHasVal;
        public int _ShanBiLv;
        [global::ProtoBuf.ProtoMember(46, IsRequired = false)]
        public int ShanBiLv
        {
            get { return _ShanBiLv; }
            set { _ShanBiLv = value; ShanBiLvHasVal = true; }
        }
        public bool ShanBiLvSpecified
        {
            get { var x = ShanBiLv; return ShanBiLvHasVal; }
        }
        private bool GuildMemberRequestHasVal;
        public bool _GuildMemberRequest;
        [global::ProtoBuf.ProtoMember(47, IsRequired = false)]
        public bool GuildMemberRequest
        {
            get { return _GuildMemberRequest; }
            set { _GuildMemberRequest = value; GuildMemberRequestHasVal = true; }
        }
        public bool GuildMemberRequestSpecified
        {
            get { var x = GuildMemberRequest; return GuildMemberRequestHasVal; }
        }
        /// <summary>
        /// DamageIncPercent1 through DamageIncPercent8 use consecutive tags 48 to 55 as separate
        /// members, not as a repeated field. With DamageIncPercent at tag 12 there are nine such
        /// values. Code that walks them must name each property, and adding another needs an unused
        /// tag.
        /// </summary>
        private bool DamageIncPercent1HasVal;
        public int _DamageIncPercent1;
        [global::ProtoBuf.ProtoMember(48, IsRequired = false)]
        public int DamageIncPercent1
        {
            get { return _DamageIncPercent1; }
            set { _DamageIncPercent1 = value; DamageIncPercent1HasVal = true; }
        }
        public bool DamageIncPercent1Specified
        {
            get { var x = DamageIncPercent1; return DamageIncPercent1HasVal; }
        }
        private bool DamageIncPercent2HasVal;
        public int _DamageIncPercent2;
        [global::ProtoBuf.ProtoMember(49, IsRequired = false)]
        public int DamageIncPercent2
        {
            get { return _DamageIncPercent2; }
            set { _DamageIncPercent2 = value; DamageIncPercent2HasVal = true; }
        }
        public bool DamageIncPercent2Specified
        {
            get { var x = DamageIncPercent2; return DamageIncPercent2HasVal; }
        }
        private bool DamageIncPercent3HasVal;
        public int _DamageIncPercent3;
        [global::ProtoBuf.ProtoMember(50, IsRequired = false)]
        public int DamageIncPercent3
        {
            get { return _DamageIncPercent3; }
            set { _DamageIncPercent3 = value; DamageIncPercent3HasVal = true; }
        }
        public bool DamageIncPercent3Specified
        {
            get { var x = DamageIncPercent3; return DamageIncPercent3HasVal; }
        }
        private bool DamageIncPercent4HasVal;
        public int _DamageIncPercent4;
        [global::ProtoBuf.ProtoMember(51, IsRequired = false)]
        public int DamageIncPercent4
        {
            get { return _DamageIncPercent4; }
            set { _DamageIncPercent4 = value; DamageIncPercent4HasVal = true; }
        }
        public bool DamageIncPercent4Specified
        {
            get { var x = DamageIncPercent4; return DamageIncPercent4HasVal; }
        }
        private bool DamageIncPercent5HasVal;
        public int _DamageIncPercent5;
        [global::ProtoBuf.ProtoMember(52, IsRequired = false)]
        public int DamageIncPercent5
        {
            get { return _DamageIncPercent5; }
            set { _DamageIncPercent5 = value; DamageIncPercent5HasVal = true; }
        }
        public bool DamageIncPercent5Specified
        {
            get { var x = DamageIncPercent5; return DamageIncPercent5HasVal; }
        }
        private bool DamageIncPercent6HasVal;
        public int _DamageIncPercent6;
        [global::ProtoBuf.ProtoMember(53, IsRequired = false)]
        public int DamageIncPercent6
        {
            get { return _DamageIncPercent6; }
            set { _DamageIncPercent6 = value; DamageIncPercent6HasVal = true; }
        }
        public bool DamageIncPercent6Specified
        {
            get { var x = DamageIncPercent6; return DamageIncPercent6HasVal; }
        }
        private bool DamageIncPercent7HasVal;
        public int _DamageIncPercent7;
        [global::ProtoBuf.ProtoMember(54, IsRequired = false)]
        public int DamageIncPercent7
        {
            get { return _DamageIncPercent7; }
            set { _DamageIncPercent7 = value; DamageIncPercent7HasVal = true; }
        }
        public bool DamageIncPercent7Specified
        {
            get { var x = DamageIncPercent7; return DamageIncPercent7HasVal; }
        }
        private bool DamageIncPercent8HasVal;
        public int _DamageIncPercent8;
        [global::ProtoBuf.ProtoMember(55, IsRequired = false)]
        public int DamageIncPercent8
        {
            get { return _DamageIncPercent8; }
            set { _DamageIncPercent8 = value; DamageIncPercent8HasVal = true; }
        }
        public bool DamageIncPercent8Specified
        {
            get { var x = DamageIncPercent8; return DamageIncPercent8HasVal; }
        }
        /// <summary>
        /// PMDamageDecPercent1 to PMDamageDecPercent7 use tags 56 to 62. With PMDamageDecPercent at
        /// tag 13 there are eight such values, each with its own flag.
        /// </summary>
        private bool PMDamageDecPercent1HasVal;
        public int _PMDamageDecPercent1;
        [global::ProtoBuf.ProtoMember(56, IsRequired = false)]
        public int PMDamageDecPercent1
        {
            get { return _PMDamageDecPercent1; }
            set { _PMDamageDecPercent1 = value; PMDamageDecPercent1HasVal = true; }
        }
        public bool PMDamageDecPercent1Specified
        {
            get { var x = PMDamageDecPercent1; return PMDamageDecPercent1HasVal; }
        }
        private bool PMDamageDecPercent2HasVal;
        public int _PMDamageDecPercent2;
        [global::ProtoBuf.ProtoMember(57, IsRequired = false)]
        public int PMDamageDecPercent2
        {
            get { return _PMDamageDecPercent2; }
            set { _PMDamageDecPercent2 = value; PMDamageDecPercent2HasVal = true; }
        }
        public bool PMDamageDecPercent2Specified
        {
            get { var x = PMDamageDecPercent2; return PMDamageDecPercent2HasVal; }
        }
        private bool PMDamageDecPercent3HasVal;
        public int _PMDamageDecPercent3;
        [global::ProtoBuf.ProtoMember(58, IsRequired = false)]
        public int PMDamageDecPercent3
        {
            get { return _PMDamageDecPercent3; }
            set { _PMDamageDecPercent3 = value; PMDamageDecPercent3HasVal = true; }
        }
        public bool PMDamageDecPercent3Specified
        {
            get { var x = PMDamageDecPercent3; return PMDamageDecPercent3HasVal; }
        }
        private bool PMDamageDecPercent4HasVal;
        public int _PMDamageDecPercent4;
        [global::ProtoBuf.ProtoMember(59, IsRequired = false)]
        public int PMDamageDecPercent4
        {
            get { return _PMDamageDecPercent4; }
            set { _PMDamageDecPercent4 = value; PMDamageDecPercent4HasVal = true; }
        }
        public bool PMDamageDecPercent4Specified
        {
            get { var x = PMDamageDecPercent4; return PMDamageDecPercent4HasVal; }
        }
        private bool PMDamageDecPercent5HasVal;
        public int _PMDamageDecPercent5;
        [global::ProtoBuf.ProtoMember(60, IsRequired = false)]
        public int PMDamageDecPercent5
        {
            get { return _PMDamageDecPercent5; }
            set { _PMDamageDecPercent5 = value; PMDamageDecPercent5HasVal = true; }
        }
        public bool PMDamageDecPercent5Specified
        {
            get { var x = PMDamageDecPercent5; return PMDamageDecPercent5HasVal; }
        }
        private bool PMDamageDecPercent6HasVal;
        public int _PMDamageDecPercent6;
        [global::ProtoBuf.ProtoMember(61, IsRequired = false)]
        public int PMDamageDecPercent6
        {
            get { return _PMDamageDecPercent6; }
            set { _PMDamageDecPercent6 = value; PMDamageDecPercent6HasVal = true; }
        }
        public bool PMDamageDecPercent6Specified
        {
            get { var x = PMDamageDecPercent6; return PMDamageDecPercent6HasVal; }
        }
        private bool PMDamageDecPercent7HasVal;
        public int _PMDamageDecPercent7;
        [global::ProtoBuf.ProtoMember(62, IsRequired = false)]
        public int PMDamageDecPercent7
        {
            get { return _PMDamageDecPercent7; }
            set { _PMDamageDecPercent7 = value; PMDamageDecPercent7HasVal = true; }
        }
        public bool PMDamageDecPercent7Specified
        {
            get { var x = PMDamageDecPercent7; return PMDamageDecPercent7HasVal; }
        }
        /// <summary>
        /// BlockPercent, BlockIncPerent and BlockDecPercent sit at tags 63 to 65 and are flagged
        /// independently. The class performs no arithmetic among them.
        /// </summary>
        private bool BlockPercentHasVal;
        public int _BlockPercent;
        [global::ProtoBuf.ProtoMember(63, IsRequired = false)]
        public int BlockPercent
        {
            get { return _BlockPercent; }
            set { _BlockPercent = value; BlockPercentHasVal = true; }
        }
        public bool BlockPercentSpecified
        {
            get { var x = BlockPercent; return BlockPercentHasVal; }
        }
        private bool BlockIncPerentHasVal;
        public int _BlockIncPerent;
        [global::ProtoBuf.ProtoMember(64, IsRequired = false)]
        public int BlockIncPerent
        {
            get { return _BlockIncPerent; }
            set { _BlockIncPerent = value; BlockIncPerentHasVal = true; }
        }
        public bool BlockIncPerentSpecified
        {
            get { var x = BlockIncPerent; return BlockIncPerentHasVal; }
        }
        private bool BlockDecPercentHasVal;
        public int _BlockDecPercent;
        [global::ProtoBuf.ProtoMember(65, IsRequired = false)]
        public int BlockDecPercent
        {
            get { return _BlockDecPercent; }
            set { _BlockDecPercent = value; BlockDecPercentHasVal = true; }
        }
        public bool BlockDecPercentSpecified
        {
            get { var x = BlockDecPercent; return BlockDecPercentHasVal; }
        }
        /// <summary>
        /// PenetrationPercent at tag 66 is stored apart from Penetrate at tag 42. Assigning one
        /// never changes the other or its flag.
        /// </summary>
        private bool PenetrationPercentHasVal;
        public int _PenetrationPercent;
        [global::ProtoBuf.ProtoMember(66, IsRequired = false)]
        public int PenetrationPercent
        {
            get { return _PenetrationPercent; }
            set { _PenetrationPercent = value; PenetrationPercentHasVal = true; }
        }
        public bool PenetrationPercentSpecified
        {
            get { var x = PenetrationPercent; return PenetrationPercentHasVal; }
        }
        private bool ActivityAvatarIdHasVal;
        public int _ActivityAvatarId;
        [global::ProtoBuf.ProtoMember(67, IsRequired = false)]
        public int ActivityAvatarId
        {
            get { return _ActivityAvatarId; }
            set { _ActivityAvatarId = value; ActivityAvatarIdHasVal = true; }
        }
        public bool ActivityAvatarIdSpecified
        {
            get { var x = ActivityAvatarId; return ActivityAvatarIdHasVal; }
        }
        private bool NormalBattleHealingHasVal;
        public int _NormalBattleHealing;
        [global::ProtoBuf.ProtoMember(68, IsRequired = false)]
        public int NormalBattleHealing
        {
            get { return _NormalBattleHealing; }
            set { _NormalBattleHealing = value; NormalBattleHealingHasVal = true; }
        }
        public bool NormalBattleHealingSpecified
        {
            get { var x = NormalBattleHealing; return NormalBattleHealingHasVal; }
        }
        private bool SkillDamageDelPercentHasVal;
        public int _SkillDamageDelPercent;
        [global::ProtoBuf.ProtoMember(69, IsRequired = false)]
        public int SkillDamageDelPercent
        {
            get { return _SkillDamageDelPercent; }
            set { _SkillDamageDelPercent = value; SkillDamageDelPercentHasVal = true; }
        }
        public bool SkillDamageDelPercentSpecified
        {
            get { var x = SkillDamageDelPercent; return SkillDamageDelPercentHasVal; }
        }
        private bool DeCriticalHasVal;
        public int _DeCritical;
        [global::ProtoBuf.ProtoMember(70, IsRequired = false)]
        public int DeCritical
        {
            get { return _DeCritical; }
            set { _DeCritical = value; DeCriticalHasVal = true; }
        }
        public bool DeCriticalSpecified
        {
            get { var x = DeCritical; return DeCriticalHasVal; }
        }
        private bool SkillDamageIncPercentHasVal;
        public int _SkillDamageIncPercent;
        [global::ProtoBuf.ProtoMember(71, IsRequired = false)]
        public int SkillDamageIncPercent
        {
            get { return _SkillDamageIncPercent; }
            set { _SkillDamageIncPercent = value; SkillDamageIncPercentHasVal = true; }
        }
        public bool SkillDamageIncPercentSpecified
        {
            get { var x = SkillDamageIncPercent; return SkillDamageIncPercentHasVal; }
        }
        private bool AttackRecoverHpHasVal;
        public int _AttackRecoverHp;
        [global::ProtoBuf.ProtoMember(72, IsRequired = false)]
        public int AttackRecoverHp
        {
            get { return _AttackRecoverHp; }
            set { _AttackRecoverHp = value; AttackRecoverHpHasVal = true; }
        }
        public bool AttackRecoverHpSpecified
        {
            get { var x = AttackRecoverHp; return AttackRecoverHpHasVal; }
        }
        /// <summary>
        /// PartnerName starts as null. On a fresh instance filled from data without tag 73,
        /// PartnerNameSpecified stays false and the property stays null.
        /// </summary>
        private bool PartnerNameHasVal;
        public string _PartnerName;
        [global::ProtoBuf.ProtoMember(73, IsRequired = false)]
        public string PartnerName
        {
            get { return _PartnerName; }
            set { _PartnerName = value; PartnerNameHasVal = true; }
        }
        public bool PartnerNameSpecified
        {
            get { return null != PartnerName && PartnerNameHasVal; }
        }
        /// <summary>
        /// Tags 74 to 79 hold three Attack and Defence pairs by name. Each value travels on its
        /// own, so a peer can receive an attack value without its matching defence.
        /// </summary>
        private bool XuanMingAttackHasVal;
        public int _XuanMingAttack;
        [global::ProtoBuf.ProtoMember(74, IsRequired = false)]
        public int XuanMingAttack
        {
            get { return _XuanMingAttack; }
            set { _XuanMingAttack = value; XuanMingAttackHasVal = true; }
        }
        public bool XuanMingAttackSpecified
        {
            get { var x = XuanMingAttack; return XuanMingAttackHasVal; }
        }
        private bool XuanMingDefenceHasVal;
        public int _XuanMingDefence;
        [global::ProtoBuf.ProtoMember(75, IsRequired = false)]
        public int XuanMingDefence
        {
            get { return _XuanMingDefence; }
            set { _XuanMingDefence = value; XuanMingDefenceHasVal = true; }
        }
        public bool XuanMingDefenceSpecified
        {
            get { var x = XuanMingDefence; return XuanMingDefenceHasVal; }
        }
        private bool ChunYangAttackHasVal;
        public int _ChunYangAttack;
        [global::ProtoBuf.ProtoMember(76, IsRequired = false)]
        public int ChunYangAttack
        {
            get { return _ChunYangAttack; }
            set { _ChunYangAttack = value; ChunYangAttackHasVal = true; }
        }
        public bool ChunYangAttackSpecified
        {
            get { var x = ChunYangAttack; return ChunYangAttackHasVal; }
        }
        private bool ChunYangDefenceHasVal;
        public int _ChunYangDefence;
        [global::ProtoBuf.ProtoMember(77, IsRequired = false)]
        public int ChunYangDefence
        {
            get { return _ChunYangDefence; }
            set { _ChunYangDefence = value; ChunYangDefenceHasVal = true; }
        }
        public bool ChunYangDefenceSpecified
        {
            get { var x = ChunYangDefence; return ChunYangDefenceHasVal; }
        }
        private bool WuJiAttackHasVal;
        public int _WuJiAttack;
        [global::ProtoBuf.ProtoMember(78, IsRequired = false)]
        public int WuJiAttack
        {
            get { return _WuJiAttack; }
            set { _WuJiAttack = value; WuJiAttackHasVal = true; }
        }
        public bool WuJiAttackSpecified
        {
            get { var x = WuJiAttack; return WuJiAttackHasVal; }
        }
        private bool WuJiDefenceHasVal;
        public int _WuJiDefence;
        [global::ProtoBuf.ProtoMember(79, IsRequired = false)]
        public int WuJiDefence
        {
            get { return _WuJiDefence; }
            set { _WuJiDefence = value; WuJiDefenceHasVal = true; }
        }
        public bool WuJiDefenceSpecified
        {
            get { var x = WuJiDefence; return WuJiDefenceHasVal; }
        }
        private bool HeadPeiShiIdHasVal;
        public int _HeadPeiShiId;
        [global::ProtoBuf.ProtoMember(80, IsRequired = false)]
        public int HeadPeiShiId
        {
            get { return _HeadPeiShiId; }
            set { _HeadPeiShiId = value; HeadPeiShiIdHasVal = true; }
        }
        public bool HeadPeiShiIdSpecified
        {
            get { var x = HeadPeiShiId; return HeadPeiShiIdHasVal; }
        }
        private bool XingHunSelectIdHasVal;
        public int _XingHunSelectId;
        [global::ProtoBuf.ProtoMember(81, IsRequired = false)]
        public int XingHunSelectId
        {
            get { return _XingHunSelectId; }
            set { _XingHunSelectId = value; XingHunSelectIdHasVal = true; }
        }
        public bool XingHunSelectIdSpecified
        {
            get { var x = XingHunSelectId; return XingHunSelectIdHasVal; }
        }
        /// <summary>
        /// BasePMDefence at tag 82 is stored apart from PMDefence at tag 4, and this class derives
        /// neither from the other.
        /// </summary>
        private bool BasePMDefenceHasVal;
        public int _BasePMDefence;
        [global::ProtoBuf.ProtoMember(82, IsRequired = false)]
        public int BasePMDefence
        {
            get { return _BasePMDefence; }
            set { _BasePMDefence = value; BasePMDefenceHasVal = true; }
        }
        public bool BasePMDefenceSpecified
        {
            get { var x = BasePMDefence; return BasePMDefenceHasVal; }
        }
        private bool SexHasVal;
        public int _Sex;
        [global::ProtoBuf.ProtoMember(83, IsRequired = false)]
        public int Sex
        {
            get { return _Sex; }
            set { _Sex = value; SexHasVal = true; }
        }
        public bool SexSpecified
        {
            get { var x = Sex; return SexHasVal; }
        }
        /// <summary>
        /// Tag 84 carries a nested message with wire type 2, giving key 674, which takes two bytes.
        /// The key is followed by a length varint and then the nested message's own encoded
        /// members.
        /// </summary>
        private bool KneadFaceFinalDataHasVal;
        public SMDKneadFaceFinalData _KneadFaceFinalData;
        [global::ProtoBuf.ProtoMember(84, IsRequired = false)]
        public SMDKneadFaceFinalData KneadFaceFinalData
        {
            get { return _KneadFaceFinalData; }
            set { _KneadFaceFinalData = value; KneadFaceFinalDataHasVal = true; }
        }
        public bool KneadFaceFinalDataSpecified
        {
            // A fresh instance returns null for KneadFaceFinalData and false here. Code that reads
            // the object must still check for null, or check this property first.
            get { return null != KneadFaceFinalData && KneadFaceFinalDataHasVal; }
        }
        private bool HairIdHasVal;
        public int _HairId;
        [global::ProtoBuf.ProtoMember(85, IsRequired = false)]
        public int HairId
        {
            get { return _HairId; }
            set { _HairId = value; HairIdHasVal = true; }
        }
        public bool HairIdSpecified
        {
            get { var x = HairId; return HairIdHasVal; }
        }
        private bool RealmSuppressPercentHasVal;
        public int _RealmSuppressPercent;
        [global::ProtoBuf.ProtoMember(86, IsRequired = false)]
        public int RealmSuppressPercent
        {
            get { return _RealmSuppressPercent; }
            set { _RealmSuppressPercent = value; RealmSuppressPercentHasVal = true; }
        }
        public bool RealmSuppressPercentSpecified
        {
            get { var x = RealmSuppressPercent; return RealmSuppressPercentHasVal; }
        }
        private bool RealmResistPercentHasVal;
        public int _RealmResistPercent;
        [global::ProtoBuf.ProtoMember(87, IsRequired = false)]
        public int RealmResistPercent
        {
            get { return _RealmResistPercent; }
            set { _RealmResistPercent = value; RealmResistPercentHasVal = true; }
        }
        public bool RealmResistPercentSpecified
        {
            get { var x = RealmResistPercent; return RealmResistPercentHasVal; }
        }
        private bool PVPDamageIncPercentHasVal;
        public int _PVPDamageIncPercent;
        [global::ProtoBuf.ProtoMember(88, IsRequired = false)]
        public int PVPDamageIncPercent
        {
            get { return _PVPDamageIncPercent; }
            set { _PVPDamageIncPercent = value; PVPDamageIncPercentHasVal = true; }
        }
        public bool PVPDamageIncPercentSpecified
        {
            get { var x = PVPDamageIncPercent; return PVPDamageIncPercentHasVal; }
        }
        private bool PVPDamageDecPercentHasVal;
        public int _PVPDamageDecPercent;
        [global::ProtoBuf.ProtoMember(89, IsRequired = false)]
        public int PVPDamageDecPercent
        {
            get { return _PVPDamageDecPercent; }
            set { _PVPDamageDecPercent = value; PVPDamageDecPercentHasVal = true; }
        }
        public bool PVPDamageDecPercentSpecified
        {
            get { var x = PVPDamageDecPercent; return PVPDamageDecPercentHasVal; }
        }
        /// <summary>
        /// Tags 90 to 98 hold three name groups, each with an Attack, a Defense and an IncPercent
        /// member. These names spell Defense, while earlier members spell Defence, so a text search
        /// for one spelling misses the other.
        /// </summary>
        private bool XingHuoAttackHasVal;
        public int _XingHuoAttack;
        [global::ProtoBuf.ProtoMember(90, IsRequired = false)]
        public int XingHuoAttack
        {
            get { return _XingHuoAttack; }
            set { _XingHuoAttack = value; XingHuoAttackHasVal = true; }
        }
        public bool XingHuoAttackSpecified
        {
            get { var x = XingHuoAttack; return XingHuoAttackHasVal; }
        }
        private bool XingHuoDefenseHasVal;
        public int _XingHuoDefense;
        [global::ProtoBuf.ProtoMember(91, IsRequired = false)]
        public int XingHuoDefense
        {
            get { return _XingHuoDefense; }
            set { _XingHuoDefense = value; XingHuoDefenseHasVal = true; }
        }
        public bool XingHuoDefenseSpecified
        {
            get { var x = XingHuoDefense; return XingHuoDefenseHasVal; }
        }
        private bool XingHuiAttackHasVal;
        public int _XingHuiAttack;
        [global::ProtoBuf.ProtoMember(92, IsRequired = false)]
        public int XingHuiAttack
        {
            get { return _XingHuiAttack; }
            set { _XingHuiAttack = value; XingHuiAttackHasVal = true; }
        }
        public bool XingHuiAttackSpecified
        {
            get { var x = XingHuiAttack; return XingHuiAttackHasVal; }
        }
        private bool XingHuiDefenseHasVal;
        public int _XingHuiDefense;
        [global::ProtoBuf.ProtoMember(93, IsRequired = false)]
        public int XingHuiDefense
        {
            get { return _XingHuiDefense; }
            set { _XingHuiDefense = value; XingHuiDefenseHasVal = true; }
        }
        public bool XingHuiDefenseSpecified
        {
            get { var x = XingHuiDefense; return XingHuiDefenseHasVal; }
        }
        private bool XingHunAttackHasVal;
        public int _XingHunAttack;
        [global::ProtoBuf.ProtoMember(94, IsRequired = false)]
        public int XingHunAttack
        {
            get { return _XingHunAttack; }
            set { _XingHunAttack = value; XingHunAttackHasVal = true; }
        }
        public bool XingHunAttackSpecified
        {
            get { var x = XingHunAttack; return XingHunAttackHasVal; }
        }
        private bool XingHunDefenseHasVal;
        public int _XingHunDefense;
        [global::ProtoBuf.ProtoMember(95, IsRequired = false)]
        public int XingHunDefense
        {
            get { return _XingHunDefense; }
            set { _XingHunDefense = value; XingHunDefenseHasVal = true; }
        }
        public bool XingHunDefenseSpecified
        {
            get { var x = XingHunDefense; return XingHunDefenseHasVal; }
        }
        private bool XingHuoIncPercentHasVal;
        public int _XingHuoIncPercent;
        [global::ProtoBuf.ProtoMember(96, IsRequired = false)]
        public int XingHuoIncPercent
        {
            get { return _XingHuoIncPercent; }
            set { _XingHuoIncPercent = value; XingHuoIncPercentHasVal = true; }
        }
        public bool XingHuoIncPercentSpecified
        {
            get { var x = XingHuoIncPercent; return XingHuoIncPercentHasVal; }
        }
        private bool XingHuiIncPercentHasVal;
        public int _XingHuiIncPercent;
        [global::ProtoBuf.ProtoMember(97, IsRequired = false)]
        public int XingHuiIncPercent
        {
            get { return _XingHuiIncPercent; }
            set { _XingHuiIncPercent = value; XingHuiIncPercentHasVal = true; }
        }
        public bool XingHuiIncPercentSpecified
        {
            get { var x = XingHuiIncPercent; return XingHuiIncPercentHasVal; }
        }
        private bool XingHunIncPercentHasVal;
        public int _XingHunIncPercent;
        [global::ProtoBuf.ProtoMember(98, IsRequired = false)]
        public int XingHunIncPercent
        {
            get { return _XingHunIncPercent; }
            set { _XingHunIncPercent = value; XingHunIncPercentHasVal = true; }
        }
        public bool XingHunIncPercentSpecified
        {
            get { var x = XingHunIncPercent; return XingHunIncPercentHasVal; }
        }
        /// <summary>
        /// ShenWangZhanJiaAttack, ShenWangZhanJiaDefense and ShenWangZhanJiaDamInc use tags 99 to
        /// 101 and have independent flags.
        /// </summary>
        private bool ShenWangZhanJiaAttackHasVal;
        public int _ShenWangZhanJiaAttack;
        [global::ProtoBuf.ProtoMember(99, IsRequired = false)]
        public int ShenWangZhanJiaAttack
        {
            get { return _ShenWangZhanJiaAttack; }
            set { _ShenWangZhanJiaAttack = value; ShenWangZhanJiaAttackHasVal = true; }
        }
        public bool ShenWangZhanJiaAttackSpecified
        {
            get { var x = ShenWangZhanJiaAttack; return ShenWangZhanJiaAttackHasVal; }
        }
        private bool ShenWangZhanJiaDefenseHasVal;
        public int _ShenWangZhanJiaDefense;
        /// <summary>
        /// Tag 100 as a varint gives key 800, which is written as the two bytes 0xA0 0x06 before
        /// the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(100, IsRequired = false)]
        public int ShenWangZhanJiaDefense
        {
            get { return _ShenWangZhanJiaDefense; }
            set { _ShenWangZhanJiaDefense = value; ShenWangZhanJiaDefenseHasVal = true; }
        }
        public bool ShenWangZhanJiaDefenseSpecified
        {
            get { var x = ShenWangZhanJiaDefense; return ShenWangZhanJiaDefenseHasVal; }
        }
        private bool ShenWangZhanJiaDamIncHasVal;
        public int _ShenWangZhanJiaDamInc;
        [global::ProtoBuf.ProtoMember(101, IsRequired = false)]
        public int ShenWangZhanJiaDamInc
        {
            get { return _ShenWangZhanJiaDamInc; }
            set { _ShenWangZhanJiaDamInc = value; ShenWangZhanJiaDamIncHasVal = true; }
        }
        public bool ShenWangZhanJiaDamIncSpecified
        {
            get { var x = ShenWangZhanJiaDamInc; return ShenWangZhanJiaDamIncHasVal; }
        }
        /// <summary>
        /// The tags jump from 101 to 106 here, and no member of this class uses 102 through 105.
        /// Those numbers are free for new members, and incoming data carrying them has no property
        /// here to fill.
        /// </summary>
        private bool GoldAttackIceHasVal;
        public int _GoldAttackIce;
        [global::ProtoBuf.ProtoMember(106, IsRequired = false)]
        public int GoldAttackIce
        {
            get { return _GoldAttackIce; }
            set { _GoldAttackIce = value; GoldAttackIceHasVal = true; }
        }
        public bool GoldAttackIceSpecified
        {
            get { var x = GoldAttackIce; return GoldAttackIceHasVal; }
        }
        private bool GoldDefenceIceHasVal;
        public int _GoldDefenceIce;
        [global::ProtoBuf.ProtoMember(107, IsRequired = false)]
        public int GoldDefenceIce
        {
            get { return _GoldDefenceIce; }
            set { _GoldDefenceIce = value; GoldDefenceIceHasVal = true; }
        }
        public bool GoldDefenceIceSpecified
        {
            get { var x = GoldDefenceIce; return GoldDefenceIceHasVal; }
        }
        /// <summary>
        /// Tags 106 to 117 hold six Attack and Defence pairs, one per name suffix. Each uses the
        /// same flagged int pattern, so adding a suffix means two new tags and two new
        /// flag/field/property triples.
        /// </summary>
        private bool GoldAttackFireHasVal;
        public int _GoldAttackFire;
        [global::ProtoBuf.ProtoMember(108, IsRequired = false)]
        public int GoldAttackFire
        {
            get { return _GoldAttackFire; }
            set { _GoldAttackFire = value; GoldAttackFireHasVal = true; }
        }
        public bool GoldAttackFireSpecified
        {
            get { var x = GoldAttackFire; return GoldAttackFireHasVal; }
        }
        private bool GoldDefenceFireHasVal;
        public int _GoldDefenceFire;
        [global::ProtoBuf.ProtoMember(109, IsRequired = false)]
        public int GoldDefenceFire
        {
            get { return _GoldDefenceFire; }
            set { _GoldDefenceFire = value; GoldDefenceFireHasVal = true; }
        }
        public bool GoldDefenceFireSpecified
        {
            get { var x = GoldDefenceFire; return GoldDefenceFireHasVal; }
        }
        private bool GoldAttackThunderHasVal;
        public int _GoldAttackThunder;
        [global::ProtoBuf.ProtoMember(110, IsRequired = false)]
        public int GoldAttackThunder
        {
            get { return _GoldAttackThunder; }
            set { _GoldAttackThunder = value; GoldAttackThunderHasVal = true; }
        }
        public bool GoldAttackThunderSpecified
        {
            get { var x = GoldAttackThunder; return GoldAttackThunderHasVal; }
        }
        private bool GoldDefenceThunderHasVal;
        public int _GoldDefenceThunder;
        [global::ProtoBuf.ProtoMember(111, IsRequired = false)]
        public int GoldDefenceThunder
        {
            get { return _GoldDefenceThunder; }
            set { _GoldDefenceThunder = value; GoldDefenceThunderHasVal = true; }
        }
        public bool GoldDefenceThunderSpecified
        {
            get { var x = GoldDefenceThunder; return GoldDefenceThunderHasVal; }
        }
        private bool GoldAttackElectricHasVal;
        public int _GoldAttackElectric;
        [global::ProtoBuf.ProtoMember(112, IsRequired = false)]
        public int GoldAttackElectric
        {
            get { return _GoldAttackElectric; }
            set { _GoldAttackElectric = value; GoldAttackElectricHasVal = true; }
        }
        public bool GoldAttackElectricSpecified
        {
            get { var x = GoldAttackElectric; return GoldAttackElectricHasVal; }
        }
        private bool GoldDefenceElectricHasVal;
        public int _GoldDefenceElectric;
        [global::ProtoBuf.ProtoMember(113, IsRequired = false)]
        public int GoldDefenceElectric
        {
            get { return _GoldDefenceElectric; }
            set { _GoldDefenceElectric = value; GoldDefenceElectricHasVal = true; }
        }
        public bool GoldDefenceElectricSpecified
        {
            get { var x = GoldDefenceElectric; return GoldDefenceElectricHasVal; }
        }
        private bool GoldAttackForstHasVal;
        public int _GoldAttackForst;
        [global::ProtoBuf.ProtoMember(114, IsRequired = false)]
        public int GoldAttackForst
        {
            get { return _GoldAttackForst; }
            set { _GoldAttackForst = value; GoldAttackForstHasVal = true; }
        }
        public bool GoldAttackForstSpecified
        {
            get { var x = GoldAttackForst; return GoldAttackForstHasVal; }
        }
        private bool GoldDefenceForstHasVal;
        public int _GoldDefenceForst;
        [global::ProtoBuf.ProtoMember(115, IsRequired = false)]
        public int GoldDefenceForst
        {
            get { return _GoldDefenceForst; }
            set { _GoldDefenceForst = value; GoldDefenceForstHasVal = true; }
        }
        public bool GoldDefenceForstSpecified
        {
            get { var x = GoldDefenceForst; return GoldDefenceForstHasVal; }
        }
        private bool GoldAttackSnowHasVal;
        public int _GoldAttackSnow;
        [global::ProtoBuf.ProtoMember(116, IsRequired = false)]
        public int GoldAttackSnow
        {
            get { return _GoldAttackSnow; }
            set { _GoldAttackSnow = value; GoldAttackSnowHasVal = true; }
        }
        public bool GoldAttackSnowSpecified
        {
            get { var x = GoldAttackSnow; return GoldAttackSnowHasVal; }
        }
        private bool GoldDefenceSnowHasVal;
        public int _GoldDefenceSnow;
        [global::ProtoBuf.ProtoMember(117, IsRequired = false)]
        public int GoldDefenceSnow
        {
            get { return _GoldDefenceSnow; }
            set { _GoldDefenceSnow = value; GoldDefenceSnowHasVal = true; }
        }
        public bool GoldDefenceSnowSpecified
        {
            get { var x = GoldDefenceSnow; return GoldDefenceSnowHasVal; }
        }
        /// <summary>
        /// ShenYuHitPercent through ShenYuIncPercent take tags 118 to 121, and the ShenJi members
        /// take tags 122 to 125. All eight are separate flagged ints.
        /// </summary>
        private bool ShenYuHitPercentHasVal;
        public int _ShenYuHitPercent;
        [global::ProtoBuf.ProtoMember(118, IsRequired = false)]
        public int ShenYuHitPercent
        {
            get { return _ShenYuHitPercent; }
            set { _ShenYuHitPercent = value; ShenYuHitPercentHasVal = true; }
        }
        public bool ShenYuHitPercentSpecified
        {
            get { var x = ShenYuHitPercent; return ShenYuHitPercentHasVal; }
        }
        private bool ShenYuMissPercentHasVal;
        public int _ShenYuMissPercent;
        [global::ProtoBuf.ProtoMember(119, IsRequired = false)]
        public int ShenYuMissPercent
        {
            get { return _ShenYuMissPercent; }
            set { _ShenYuMissPercent = value; ShenYuMissPercentHasVal = true; }
        }
        public bool ShenYuMissPercentSpecified
        {
            get { var x = ShenYuMissPercent; return ShenYuMissPercentHasVal; }
        }
        private bool ShenYuPercentHasVal;
        public int _ShenYuPercent;
        [global::ProtoBuf.ProtoMember(120, IsRequired = false)]
        public int ShenYuPercent
        {
            get { return _ShenYuPercent; }
            set { _ShenYuPercent = value; ShenYuPercentHasVal = true; }
        }
        public bool ShenYuPercentSpecified
        {
            get { var x = ShenYuPercent; return ShenYuPercentHasVal; }
        }
        private bool ShenYuIncPercentHasVal;
        public int _ShenYuIncPercent;
        [global::ProtoBuf.ProtoMember(121, IsRequired = false)]
        public int ShenYuIncPercent
        {
            get { return _ShenYuIncPercent; }
            set { _ShenYuIncPercent = value; ShenYuIncPercentHasVal = true; }
        }
        public bool ShenYuIncPercentSpecified
        {
            get { var x = ShenYuIncPercent; return ShenYuIncPercentHasVal; }
        }
        private bool ShenJiPercentHasVal;
        public int _ShenJiPercent;
        [global::ProtoBuf.ProtoMember(122, IsRequired = false)]
        public int ShenJiPercent
        {
            get { return _ShenJiPercent; }
            set { _ShenJiPercent = value; ShenJiPercentHasVal = true; }
        }
        public bool ShenJiPercentSpecified
        {
            get { var x = ShenJiPercent; return ShenJiPercentHasVal; }
        }
        private bool ShenJiDelPercentHasVal;
        public int _ShenJiDelPercent;
        [global::ProtoBuf.ProtoMember(123, IsRequired = false)]
        public int ShenJiDelPercent
        {
            get { return _ShenJiDelPercent; }
            set { _ShenJiDelPercent = value; ShenJiDelPercentHasVal = true; }
        }
        public bool ShenJiDelPercentSpecified
        {
            get { var x = ShenJiDelPercent; return ShenJiDelPercentHasVal; }
        }
        private bool ShenJiDamIncPercentHasVal;
        public int _ShenJiDamIncPercent;
        [global::ProtoBuf.ProtoMember(124, IsRequired = false)]
        public int ShenJiDamIncPercent
        {
            get { return _ShenJiDamIncPercent; }
            set { _ShenJiDamIncPercent = value; ShenJiDamIncPercentHasVal = true; }
        }
        public bool ShenJiDamIncPercentSpecified
        {
            get { var x = ShenJiDamIncPercent; return ShenJiDamIncPercentHasVal; }
        }
        private bool ShenJiDamDelPercentHasVal;
        public int _ShenJiDamDelPercent;
        [global::ProtoBuf.ProtoMember(125, IsRequired = false)]
        public int ShenJiDamDelPercent
        {
            get { return _ShenJiDamDelPercent; }
            set { _ShenJiDamDelPercent = value; ShenJiDamDelPercentHasVal = true; }
        }
        public bool ShenJiDamDelPercentSpecified
        {
            get { var x = ShenJiDamDelPercent; return ShenJiDamDelPercentHasVal; }
        }
        /// <summary>
        /// HuiXinHitDecRate (126) and HuiXinDamageDecPercent (127) are independent of HuiXinHitRate
        /// (16) and HXDamageIncPercent (17). The class applies none of them to the others.
        /// </summary>
        private bool HuiXinHitDecRateHasVal;
        public int _HuiXinHitDecRate;
        [global::ProtoBuf.ProtoMember(126, IsRequired = false)]
        public int HuiXinHitDecRate
        {
            get { return _HuiXinHitDecRate; }
            set { _HuiXinHitDecRate = value; HuiXinHitDecRateHasVal = true; }
        }
        public bool HuiXinHitDecRateSpecified
        {
            get { var x = HuiXinHitDecRate; return HuiXinHitDecRateHasVal; }
        }
        private bool HuiXinDamageDecPercentHasVal;
        public int _HuiXinDamageDecPercent;
        [global::ProtoBuf.ProtoMember(127, IsRequired = false)]
        public int HuiXinDamageDecPercent
        {
            get { return _HuiXinDamageDecPercent; }
            set { _HuiXinDamageDecPercent = value; HuiXinDamageDecPercentHasVal = true; }
        }
        public bool HuiXinDamageDecPercentSpecified
        {
            get { var x = HuiXinDamageDecPercent; return HuiXinDamageDecPercentHasVal; }
        }
        private bool HuaShenLevelHasVal;
        public int _HuaShenLevel;
        [global::ProtoBuf.ProtoMember(128, IsRequired = false)]
        public int HuaShenLevel
        {
            get { return _HuaShenLevel; }
            set { _HuaShenLevel = value; HuaShenLevelHasVal = true; }
        }
        public bool HuaShenLevelSpecified
        {
            get { var x = HuaShenLevel; return HuaShenLevelHasVal; }
        }
        /// <summary>
        /// QQData at tag 129 is the highest tag in the class. A new member should take a number not
        /// yet used here, above 129 or from the gap at 102 to 105.
        /// </summary>
        private bool QQDataHasVal;
        public SMDQQGameData _QQData;
        [global::ProtoBuf.ProtoMember(129, IsRequired = false)]
        public SMDQQGameData QQData
        {
            get { return _QQData; }
            set { _QQData = value; QQDataHasVal = true; }
        }
        public bool QQDataSpecified
        {
            // A fresh instance reports false here, and so does one where QQData was assigned null.
            // Checking QQDataSpecified before dereferencing QQData therefore covers both cases.
            get { return null != QQData && QQDataHasVal; }
        }
        /// <summary>
        /// The two lists have no flag or Specified property. protobuf-net writes one entry per
        /// element, so an empty list sends nothing, and a reader cannot tell an empty list from one
        /// never filled.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, TypeName = "Shark.AvatarColorInfo")]
        public List<AvatarColorInfo> AvatarColorInfo = new List<AvatarColorInfo>();
        /// <summary>
        /// OtherEquipList keeps tag 25, between TeamMemberCount (24) and TeamMemberRequest (26),
        /// even though it is declared last. Replacing the list with null leaves nothing to write
        /// and makes code that adds to it throw NullReferenceException.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, TypeName = "Shark.ChatShowEquip")]
        public List<ChatShowEquip> OtherEquipList = new List<ChatShowEquip>();
    }
}
