/*
 * Holds a large set of attribute, identity, team, guild, appearance and combat values as one
 * protobuf-net contract, with 129 numbered fields. Each optional member pairs a private presence
 * flag with a public property. The property's setter stores the value and raises the flag, and a
 * get-only XxxSpecified property reports that flag so protobuf-net can leave out members that were
 * never assigned. When a message is decoded, the setters run for the fields found on the wire, so
 * afterwards the Specified properties show which fields arrived. The two list members have no
 * flag; the list contents decide what is written.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ProtoBuf;
using System.Security;
using Lidgren.Network;
using Shark;

namespace Shark
{
    /// <summary>
    /// MessageAttribute receives the value 96, and ProtoContract lets protobuf-net map the
    /// ProtoMember numbers on the members below. The 96 here is separate from those field numbers,
    /// which run from 1 to 129 with no gaps. The wire carries only field numbers, never member
    /// names, so a number already in use with a peer must keep its meaning and type.
    /// </summary>
    [global::MessageAttribute(96)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DetailAttribute_Other 
    {
            /// <summary>
            /// HpMax's presence flag starts false, and only the HpMax setter changes it, always to
            /// true. Nothing in the class sets it back to false, so once any value is assigned (0
            /// included) the member stays marked for the life of the instance. Each optional member
            /// below repeats this flag, property, Specified and backing-field shape.
            /// </summary>
            private bool HpMaxHasVal = false;
    
            /// <summary>
            /// 血量上限
            /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long HpMax
        {
            // Returns the backing field as it is, without looking at the flag. An HpMax that was
            // never assigned therefore reads 0 while HpMaxSpecified is false. Code that must tell
            // "never assigned" from "assigned 0" has to ask the Specified property, not the value.
            get { return _HpMax; }
            // Storing the value and raising the flag in one step keeps HpMax and HpMaxSpecified in
            // step. Code that writes the public _HpMax field directly leaves the flag alone, so
            // protobuf-net would still see HpMax as unassigned. HpMax is a long written as a
            // varint under key byte 0x08, which is field 1 with wire type 0. A value of 1000
            // becomes 0xE8 0x07, three bytes counting the key.
            set { _HpMax = value; HpMaxHasVal = true; }
        }
        /// <summary>
        /// protobuf-net looks for an XxxSpecified property next to a member and uses it to decide
        /// whether to write that member: false leaves HpMax out. The property has no setter, so a
        /// decoder cannot set it directly. The flag is raised instead when the decoded value goes
        /// through the HpMax setter.
        /// </summary>
        public bool HpMaxSpecified
        {
            // The answer depends only on HpMaxHasVal, not on whether HpMax is zero or any other
            // value.
            get { var tmp = HpMax; return HpMaxHasVal; }
        }
        /// <summary>
        /// 血量上限
        /// </summary>
            public long _HpMax;
            /// <summary>
            /// PAttack follows the same pattern under field 2, with key byte 0x10. As an int it
            /// holds values up to int.MaxValue (2,147,483,647).
            /// </summary>
            private bool PAttackHasVal = false;
    
            /// <summary>
            /// 物理攻击力
            /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int PAttack
        {
            // An unassigned PAttack reads as the default 0, the same as an assigned 0; only
            // PAttackSpecified separates the two cases.
            get { return _PAttack; }
            // A positive int is written as a base-128 varint. 127 fits in one byte (0x7F), 128
            // needs two (0x80 0x01), and 300 becomes 0xAC 0x02.
            set { _PAttack = value; PAttackHasVal = true; }
        }
        public bool PAttackSpecified
        {
            // Returns the flag alone. It stays true after the first assignment even if PAttack is
            // later set back to 0.
            get { var tmp = PAttack; return PAttackHasVal; }
        }
        /// <summary>
        /// 物理攻击力
        /// </summary>
            public int _PAttack;
            /// <summary>
            /// Field 3, key byte 0x18. When a message is decoded into an instance that already
            /// holds values, only the fields present on the wire reach their setters. If field 3 is
            /// missing, MAttack keeps its earlier value and flag.
            /// </summary>
            private bool MAttackHasVal = false;
    
            /// <summary>
            /// 法术攻击力
            /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int MAttack
        {
            // Reads the backing field directly; the getter has no side effects, so it can be
            // called any number of times without changing MAttackSpecified.
            get { return _MAttack; }
            // Assigning the same value twice runs the same two writes again. Nothing compares the
            // old value with the new one, so repeated assignment leaves the same state as a single
            // one.
            set { _MAttack = value; MAttackHasVal = true; }
        }
        public bool MAttackSpecified
        {
            get { var tmp = MAttack; return MAttackHasVal; }
        }
        /// <summary>
        /// 法术攻击力
        /// </summary>
            public int _MAttack;
            /// <summary>
            /// Field 4, key byte 0x20. If field 4 appears more than once in one message, protobuf
            /// rules apply each occurrence in order through this setter, and the last value is the
            /// one kept.
            /// </summary>
            private bool PMDefenceHasVal = false;
    
            /// <summary>
            /// 物法防御力
            /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int PMDefence
        {
            // Gives back whatever value was stored last, whether it came from decoding or from a
            // local assignment.
            get { return _PMDefence; }
            set { _PMDefence = value; PMDefenceHasVal = true; }
        }
        public bool PMDefenceSpecified
        {
            // Whether PMDefence is written depends only on this flag, not on whether its value
            // differs from the default.
            get { var tmp = PMDefence; return PMDefenceHasVal; }
        }
        /// <summary>
        /// 物法防御力
        /// </summary>
            public int _PMDefence;
            /// <summary>
            /// Field 5, key byte 0x28. The flag starts false on every new instance, so a freshly
            /// constructed object has nothing marked except through its lists.
            /// </summary>
            private bool CriticalHasVal = false;
    
            /// <summary>
            /// 暴击率
            /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int Critical
        {
            get { return _Critical; }
            // Any assignment sets CriticalHasVal, including Critical = 0, so "set to zero" and
            // "never set" differ only in this flag.
            set { _Critical = value; CriticalHasVal = true; }
        }
        public bool CriticalSpecified
        {
            // Callers that copy values between two instances should copy only members whose
            // Specified property is true, or the copy will mark every member as present.
            get { var tmp = Critical; return CriticalHasVal; }
        }
        /// <summary>
        /// 暴击率
        /// </summary>
            public int _Critical;
            /// <summary>
            /// Field 6, key byte 0x30. Hit is a plain int with no range check, so any int, negative
            /// values included, is accepted and flagged.
            /// </summary>
            private bool HitHasVal = false;
    
            /// <summary>
            /// 命中率
            /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
        public int Hit
        {
            get { return _Hit; }
            // Same store-and-flag pair as the members above. No validation sits between the
            // incoming value and the backing field.
            set { _Hit = value; HitHasVal = true; }
        }
        public bool HitSpecified
        {
            get { var tmp = Hit; return HitHasVal; }
        }
        /// <summary>
        /// 命中率
        /// </summary>
            public int _Hit;
            /// <summary>
            /// Field 7, key byte 0x38. Miss and ShanBiLv (field 46) are separate members with
            /// separate flags, and setting one does not touch the other.
            /// </summary>
            private bool MissHasVal = false;
    
            /// <summary>
            /// 闪避率
            /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        public int Miss
        {
            get { return _Miss; }
            // The flag is raised before any reader can look at the pair, and both writes happen
            // together in this one setter.
            set { _Miss = value; MissHasVal = true; }
        }
        public bool MissSpecified
        {
            get { var tmp = Miss; return MissHasVal; }
        }
        /// <summary>
        /// 闪避率
        /// </summary>
            public int _Miss;
            /// <summary>
            /// AttackSpeed is the first float member. protobuf-net writes a float as wire type 5, a
            /// fixed four-byte little-endian value, so field 8 uses key byte 0x45. For example,
            /// 1.5f encodes as 0x45 0x00 0x00 0xC0 0x3F. The size stays five bytes whatever the
            /// value.
            /// </summary>
            private bool AttackSpeedHasVal = false;
    
            /// <summary>
            /// 攻击速度
            /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false)]
        public float AttackSpeed
        {
            // Returns the stored float unchanged; no rounding or clamping is applied on either
            // side of the property.
            get { return _AttackSpeed; }
            // Changing AttackSpeed to int would switch it to varint wire type 0. Peers still
            // sending wire type 5 for field 8 would then not match, so a type change here has to
            // be made on both sides together.
            set { _AttackSpeed = value; AttackSpeedHasVal = true; }
        }
        public bool AttackSpeedSpecified
        {
            // Even NaN or 0f counts as specified once it has been assigned through the setter.
            get { var tmp = AttackSpeed; return AttackSpeedHasVal; }
        }
        /// <summary>
        /// 攻击速度
        /// </summary>
            public float _AttackSpeed;
            /// <summary>
            /// Field 9 is the second float, with key byte 0x4D ((9 &lt;&lt; 3) | 5 = 77). Like
            /// AttackSpeed it always takes four value bytes.
            /// </summary>
            private bool MoveSpeedHasVal = false;
    
            /// <summary>
            /// 移动速度
            /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false)]
        public float MoveSpeed
        {
            get { return _MoveSpeed; }
            // The float is stored as given, so a decoded value that went through the setter reads
            // back bit for bit.
            set { _MoveSpeed = value; MoveSpeedHasVal = true; }
        }
        public bool MoveSpeedSpecified
        {
            // Float flags work the same way as the int ones: the flag, not the value, decides
            // presence.
            get { var tmp = MoveSpeed; return MoveSpeedHasVal; }
        }
        /// <summary>
        /// 移动速度
        /// </summary>
            public float _MoveSpeed;
            /// <summary>
            /// Field 10, key byte 0x50.
            /// </summary>
            private bool ElemAttackHasVal = false;
    
            /// <summary>
            /// 五行攻击
            /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false)]
        public int ElemAttack
        {
            get { return _ElemAttack; }
            set { _ElemAttack = value; ElemAttackHasVal = true; }
        }
        public bool ElemAttackSpecified
        {
            // Written with this.ElemAttack rather than the bare name; both forms name the same
            // member, and the result is still just ElemAttackHasVal.
            get { var tmp = this.ElemAttack; return ElemAttackHasVal; }
        }
        /// <summary>
        /// 五行攻击
        /// </summary>
            public int _ElemAttack;
            /// <summary>
            /// Field 11, key byte 0x58.
            /// </summary>
            private bool ElemDefenceHasVal = false;
    
            /// <summary>
            /// 五行免疫
            /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false)]
        public int ElemDefence
        {
            get { return _ElemDefence; }
            // As with the other int members, a decode that lacks field 11 leaves both the value
            // and this flag as they were.
            set { _ElemDefence = value; ElemDefenceHasVal = true; }
        }
        public bool ElemDefenceSpecified
        {
            get { var tmp = this.ElemDefence; return ElemDefenceHasVal; }
        }
        /// <summary>
        /// 五行免疫
        /// </summary>
            public int _ElemDefence;
            /// <summary>
            /// Field 12, key byte 0x60. DamageIncPercent and the numbered DamageIncPercent1 to 8
            /// (fields 48 to 55) are distinct members, each with its own flag.
            /// </summary>
            private bool DamageIncPercentHasVal = false;
    
            /// <summary>
            /// 所有伤害增加百分比
            /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false)]
        public int DamageIncPercent
        {
            get { return _DamageIncPercent; }
            // An int varint of 0 takes one byte (0x00), so if an assigned 0 is written, field 12
            // adds two bytes.
            set { _DamageIncPercent = value; DamageIncPercentHasVal = true; }
        }
        public bool DamageIncPercentSpecified
        {
            get { var tmp = DamageIncPercent; return DamageIncPercentHasVal; }
        }
        /// <summary>
        /// 所有伤害增加百分比
        /// </summary>
            public int _DamageIncPercent;
            /// <summary>
            /// Field 13, key byte 0x68. PMDamageDecPercent is separate from the numbered
            /// PMDamageDecPercent1 to 7 at fields 56 to 62.
            /// </summary>
            private bool PMDamageDecPercentHasVal = false;
    
            /// <summary>
            /// 物法伤害减免百分比
            /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false)]
        public int PMDamageDecPercent
        {
            get { return _PMDamageDecPercent; }
            set { _PMDamageDecPercent = value; PMDamageDecPercentHasVal = true; }
        }
        public bool PMDamageDecPercentSpecified
        {
            get { var tmp = PMDamageDecPercent; return PMDamageDecPercentHasVal; }
        }
        /// <summary>
        /// 物法伤害减免百分比
        /// </summary>
            public int _PMDamageDecPercent;
            /// <summary>
            /// Field 14, key byte 0x70.
            /// </summary>
            private bool CritDamIncHasVal = false;
    
            /// <summary>
            /// 暴击伤害增加
            /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false)]
        public int CritDamInc
        {
            get { return _CritDamInc; }
            set { _CritDamInc = value; CritDamIncHasVal = true; }
        }
        public bool CritDamIncSpecified
        {
            get { var tmp = CritDamInc; return CritDamIncHasVal; }
        }
        /// <summary>
        /// 暴击伤害增加
        /// </summary>
            public int _CritDamInc;
            /// <summary>
            /// Field 15 is the last number whose key fits in one byte (0x78 for a varint). From
            /// field 16 up to 129, every key takes two bytes.
            /// </summary>
            private bool CritDamDecHasVal = false;
    
            /// <summary>
            /// 暴击伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false)]
        public int CritDamDec
        {
            get { return _CritDamDec; }
            // Same store-and-flag step. CritDamDecSpecified turns true as soon as this setter runs
            // once.
            set { _CritDamDec = value; CritDamDecHasVal = true; }
        }
        public bool CritDamDecSpecified
        {
            get { var tmp = CritDamDec; return CritDamDecHasVal; }
        }
        /// <summary>
        /// 暴击伤害减免
        /// </summary>
            public int _CritDamDec;
            /// <summary>
            /// The key for field 16 is (16 &lt;&lt; 3) | 0 = 128, written as the two-byte varint
            /// 0x80 0x01. Each present member from here on costs one more byte of overhead than
            /// fields 1 to 15 do.
            /// </summary>
            private bool HuiXinHitRateHasVal = false;
    
            /// <summary>
            /// 会心一击发生几率
            /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false)]
        public int HuiXinHitRate
        {
            get { return _HuiXinHitRate; }
            // The flag write does not depend on the value, so negative rates are flagged the same
            // as positive ones.
            set { _HuiXinHitRate = value; HuiXinHitRateHasVal = true; }
        }
        public bool HuiXinHitRateSpecified
        {
            // Reflects the flag only; 0 and "not sent" are told apart here, not by HuiXinHitRate.
            get { var tmp = HuiXinHitRate; return HuiXinHitRateHasVal; }
        }
        /// <summary>
        /// 会心一击发生几率
        /// </summary>
            public int _HuiXinHitRate;
            /// <summary>
            /// Field 17, key bytes 0x88 0x01.
            /// </summary>
            private bool HXDamageIncPercentHasVal = false;
    
            /// <summary>
            /// 会心一击增加的伤害百分比
            /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false)]
        public int HXDamageIncPercent
        {
            get { return _HXDamageIncPercent; }
            set { _HXDamageIncPercent = value; HXDamageIncPercentHasVal = true; }
        }
        public bool HXDamageIncPercentSpecified
        {
            get { var tmp = HXDamageIncPercent; return HXDamageIncPercentHasVal; }
        }
        /// <summary>
        /// 会心一击增加的伤害百分比
        /// </summary>
            public int _HXDamageIncPercent;
            /// <summary>
            /// Field 18, key bytes 0x90 0x01. MenPai is a plain int; nothing in this class limits
            /// it to a set of known values.
            /// </summary>
            private bool MenPaiHasVal = false;
    
            /// <summary>
            /// 门派
            /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false)]
        public int MenPai
        {
            get { return _MenPai; }
            // Any int is stored and flagged, including values that no other code recognizes.
            set { _MenPai = value; MenPaiHasVal = true; }
        }
        public bool MenPaiSpecified
        {
            get { var tmp = MenPai; return MenPaiHasVal; }
        }
        /// <summary>
        /// 门派
        /// </summary>
            public int _MenPai;
            /// <summary>
            /// String members differ in one respect. The setter flags any assignment, null
            /// included, but UserNameSpecified also requires a non-null value, so assigning null
            /// keeps the field from being written even though the flag is true.
            /// </summary>
            private bool UserNameHasVal = false;
    
            /// <summary>
            /// 名字
            /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false)]
        public string UserName
        {
            // Reads the stored reference; it is null on a new instance until a value is assigned
            // or decoded.
            get { return _UserName; }
            // Strings use wire type 2: key bytes 0x9A 0x01 for field 19, a varint byte count, then
            // the UTF-8 bytes. A four-character CJK string takes 12 bytes (three per character),
            // so the length prefix is 0x0C and the whole field is 15 bytes.
            set { _UserName = value; UserNameHasVal = true; }
        }
        public bool UserNameSpecified
        {
            // Checks the value before the flag. An empty string is not null, so once assigned it
            // counts as specified and is written with a length of 0.
            get { return this.UserName != null && UserNameHasVal; }
        }
        /// <summary>
        /// 名字
        /// </summary>
            public string _UserName;
            /// <summary>
            /// Field 20, key bytes 0xA0 0x01. Level and the separate BigLevel, SmallLevel,
            /// ChangeJobLevel and HuaShenLevel each have their own field and flag.
            /// </summary>
            private bool LevelHasVal = false;
    
            /// <summary>
            /// 等级
            /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false)]
        public int Level
        {
            get { return _Level; }
            // Setting Level marks only Level; no other member's flag changes.
            set { _Level = value; LevelHasVal = true; }
        }
        public bool LevelSpecified
        {
            get { var tmp = Level; return LevelHasVal; }
        }
        /// <summary>
        /// 等级
        /// </summary>
            public int _Level;
            /// <summary>
            /// Field 21, key bytes 0xA8 0x01. ObjId is an int, while Guid (field 22) is a long.
            /// </summary>
            private bool ObjIdHasVal = false;
    
            /// <summary>
            /// 角色的ObjId
            /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false)]
        public int ObjId
        {
            get { return _ObjId; }
            // Stores and flags the value like the other scalars.
            set { _ObjId = value; ObjIdHasVal = true; }
        }
        public bool ObjIdSpecified
        {
            get { var tmp = ObjId; return ObjIdHasVal; }
        }
        /// <summary>
        /// 角色的ObjId
        /// </summary>
            public int _ObjId;
            /// <summary>
            /// Guid here is a long, not System.Guid. Inside this class the simple name Guid binds
            /// to this property, so code added to the class that needs the System.Guid type must
            /// write the qualified name.
            /// </summary>
            private bool GuidHasVal = false;
    
            /// <summary>
            /// 角色Guid
            /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false)]
        public long Guid
        {
            get { return _Guid; }
            // Field 22, key bytes 0xB0 0x01. As a long varint, a value using the high bits takes
            // up to ten bytes, and any negative long takes exactly ten.
            set { _Guid = value; GuidHasVal = true; }
        }
        public bool GuidSpecified
        {
            get { var tmp = Guid; return GuidHasVal; }
        }
        /// <summary>
        /// 角色Guid
        /// </summary>
            public long _Guid;
            /// <summary>
            /// Field 23, key bytes 0xB8 0x01.
            /// </summary>
            private bool TeamIdHasVal = false;
    
            /// <summary>
            /// 队伍Id
            /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false)]
        public int TeamId
        {
            get { return _TeamId; }
            set { _TeamId = value; TeamIdHasVal = true; }
        }
        public bool TeamIdSpecified
        {
            get { var tmp = TeamId; return TeamIdHasVal; }
        }
        /// <summary>
        /// 队伍Id
        /// </summary>
            public int _TeamId;
            /// <summary>
            /// Field 24, key bytes 0xC0 0x01.
            /// </summary>
            private bool TeamMemberCountHasVal = false;
    
            /// <summary>
            /// 队伍成员数量
            /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = false)]
        public int TeamMemberCount
        {
            get { return _TeamMemberCount; }
            // The count is stored as given. It is not tied to any list in this class, so it can
            // differ from the number of entries held elsewhere.
            set { _TeamMemberCount = value; TeamMemberCountHasVal = true; }
        }
        public bool TeamMemberCountSpecified
        {
            get { var tmp = TeamMemberCount; return TeamMemberCountHasVal; }
        }
        /// <summary>
        /// 队伍成员数量
        /// </summary>
            public int _TeamMemberCount;
                /// <summary>
                /// This repeated member has no flag or Specified property. protobuf-net writes one
                /// length-delimited record per element under key bytes 0xCA 0x01 (field 25), and an
                /// empty list writes nothing. The list is created with the object, so it is not
                /// null on a new instance. On decode, protobuf-net adds elements to the existing
                /// list, so decoding twice into one instance piles up entries unless the list is
                /// cleared first.
                /// </summary>
                [global::ProtoBuf.ProtoMember(25, TypeName = @"Shark.ChatShowEquip")]
        public System.Collections.Generic.List<global::Shark.ChatShowEquip> OtherEquipList = new System.Collections.Generic.List<global::Shark.ChatShowEquip>();
            /// <summary>
            /// Field 26 is a bool under key bytes 0xD0 0x01, encoded as a varint 0 or 1. Because
            /// presence is tracked apart from the value, an assigned false can be told from one
            /// that was never assigned.
            /// </summary>
            private bool TeamMemberRequestHasVal = false;
    
            /// <summary>
            /// 队伍成员请求数量
            /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false)]
        public bool TeamMemberRequest
        {
            get { return _TeamMemberRequest; }
            // A bool is stored and flagged like any other value; assigning false still sets
            // TeamMemberRequestHasVal to true.
            set { _TeamMemberRequest = value; TeamMemberRequestHasVal = true; }
        }
        public bool TeamMemberRequestSpecified
        {
            // For this bool, Specified true with value false means false was explicitly set or
            // received.
            get { var tmp = TeamMemberRequest; return TeamMemberRequestHasVal; }
        }
        /// <summary>
        /// 队伍成员请求数量
        /// </summary>
            public bool _TeamMemberRequest;
            /// <summary>
            /// Field 27, key bytes 0xD8 0x01.
            /// </summary>
            private bool CurrentTitleHasVal = false;
    
            /// <summary>
            /// 当前佩戴的称号
            /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false)]
        public int CurrentTitle
        {
            get { return _CurrentTitle; }
            set { _CurrentTitle = value; CurrentTitleHasVal = true; }
        }
        public bool CurrentTitleSpecified
        {
            get { var tmp = CurrentTitle; return CurrentTitleHasVal; }
        }
        /// <summary>
        /// 当前佩戴的称号
        /// </summary>
            public int _CurrentTitle;
                /// <summary>
                /// The second repeated member, under field 28 with key bytes 0xE2 0x01, follows the
                /// same rules as OtherEquipList: no presence flag, and decoded elements are added
                /// to what the list already holds. Inside this class the bare name AvatarColorInfo
                /// means this list, which is why the element type is written in full as
                /// global::Shark.AvatarColorInfo.
                /// </summary>
                [global::ProtoBuf.ProtoMember(28, TypeName = @"Shark.AvatarColorInfo")]
        public System.Collections.Generic.List<global::Shark.AvatarColorInfo> AvatarColorInfo = new System.Collections.Generic.List<global::Shark.AvatarColorInfo>();
            /// <summary>
            /// Field 29, key bytes 0xEA 0x01, a length-delimited UTF-8 string following the same
            /// null rule as UserName.
            /// </summary>
            private bool GuildNameHasVal = false;
    
            /// <summary>
            /// 帮会名字
            /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false)]
        public string GuildName
        {
            get { return _GuildName; }
            // Assigning null raises the flag, but the null check in GuildNameSpecified still keeps
            // the member out.
            set { _GuildName = value; GuildNameHasVal = true; }
        }
        public bool GuildNameSpecified
        {
            // Returns false for null whatever the flag says. After GuildName has been set,
            // assigning null is the only way shown to stop it from being written.
            get { return this.GuildName != null && GuildNameHasVal; }
        }
        /// <summary>
        /// 帮会名字
        /// </summary>
            public string _GuildName;
            /// <summary>
            /// Field 30, key bytes 0xF0 0x01.
            /// </summary>
            private bool GuildPositionHasVal = false;
    
            /// <summary>
            /// 帮会职位
            /// </summary>
        [global::ProtoBuf.ProtoMember(30, IsRequired = false)]
        public int GuildPosition
        {
            get { return _GuildPosition; }
            set { _GuildPosition = value; GuildPositionHasVal = true; }
        }
        public bool GuildPositionSpecified
        {
            get { var tmp = this.GuildPosition; return GuildPositionHasVal; }
        }
        /// <summary>
        /// 帮会职位
        /// </summary>
            public int _GuildPosition;
            /// <summary>
            /// Field 31, key bytes 0xF8 0x01, the last key whose second byte is 0x01.
            /// </summary>
            private bool TattooLevelHasVal = false;
    
            /// <summary>
            /// 纹身等级
            /// </summary>
        [global::ProtoBuf.ProtoMember(31, IsRequired = false)]
        public int TattooLevel
        {
            get { return _TattooLevel; }
            set { _TattooLevel = value; TattooLevelHasVal = true; }
        }
        public bool TattooLevelSpecified
        {
            get { var tmp = TattooLevel; return TattooLevelHasVal; }
        }
        /// <summary>
        /// 纹身等级
        /// </summary>
            public int _TattooLevel;
            /// <summary>
            /// Field 32, the second bool. (32 &lt;&lt; 3) = 256 overflows the first seven bits, so
            /// the key is 0x80 0x02.
            /// </summary>
            private bool AvatarColorChangeHasVal = false;
    
            /// <summary>
            /// 是否需要更换染色数据
            /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false)]
        public bool AvatarColorChange
        {
            get { return _AvatarColorChange; }
            // The stored bool and the flag are separate: the value says true or false, the flag
            // says whether it was ever assigned.
            set { _AvatarColorChange = value; AvatarColorChangeHasVal = true; }
        }
        public bool AvatarColorChangeSpecified
        {
            get { var tmp = AvatarColorChange; return AvatarColorChangeHasVal; }
        }
        /// <summary>
        /// 是否需要更换染色数据
        /// </summary>
            public bool _AvatarColorChange;
            /// <summary>
            /// Field 33, key bytes 0x88 0x02. BigLevel and SmallLevel have separate flags, so a
            /// receiver can see either one without the other.
            /// </summary>
            private bool BigLevelHasVal = false;
    
            /// <summary>
            /// 当前境界阶段
            /// </summary>
        [global::ProtoBuf.ProtoMember(33, IsRequired = false)]
        public int BigLevel
        {
            get { return _BigLevel; }
            set { _BigLevel = value; BigLevelHasVal = true; }
        }
        public bool BigLevelSpecified
        {
            get { var tmp = BigLevel; return BigLevelHasVal; }
        }
        /// <summary>
        /// 当前境界阶段
        /// </summary>
            public int _BigLevel;
            /// <summary>
            /// Field 34, key bytes 0x90 0x02.
            /// </summary>
            private bool SmallLevelHasVal = false;
    
            /// <summary>
            /// 小境界变化
            /// </summary>
        [global::ProtoBuf.ProtoMember(34, IsRequired = false)]
        public int SmallLevel
        {
            get { return _SmallLevel; }
            set { _SmallLevel = value; SmallLevelHasVal = true; }
        }
        public bool SmallLevelSpecified
        {
            get { var tmp = SmallLevel; return SmallLevelHasVal; }
        }
        /// <summary>
        /// 小境界变化
        /// </summary>
            public int _SmallLevel;
            /// <summary>
            /// Field 35, key bytes 0x98 0x02. ClothModelId and WeaponModelId (field 36) are
            /// independent ids, and assigning one does not mark the other.
            /// </summary>
            private bool ClothModelIdHasVal = false;
    
            /// <summary>
            /// 武魂皮肤ID
            /// </summary>
        [global::ProtoBuf.ProtoMember(35, IsRequired = false)]
        public int ClothModelId
        {
            get { return _ClothModelId; }
            set { _ClothModelId = value; ClothModelIdHasVal = true; }
        }
        public bool ClothModelIdSpecified
        {
            get { var tmp = ClothModelId; return ClothModelIdHasVal; }
        }
        /// <summary>
        /// 武魂皮肤ID
        /// </summary>
            public int _ClothModelId;
            /// <summary>
            /// Field 36, key bytes 0xA0 0x02.
            /// </summary>
            private bool WeaponModelIdHasVal = false;
    
            /// <summary>
            /// 武魂武器ID
            /// </summary>
        [global::ProtoBuf.ProtoMember(36, IsRequired = false)]
        public int WeaponModelId
        {
            get { return _WeaponModelId; }
            set { _WeaponModelId = value; WeaponModelIdHasVal = true; }
        }
        public bool WeaponModelIdSpecified
        {
            get { var tmp = WeaponModelId; return WeaponModelIdHasVal; }
        }
        /// <summary>
        /// 武魂武器ID
        /// </summary>
            public int _WeaponModelId;
            /// <summary>
            /// Field 37, key bytes 0xA8 0x02.
            /// </summary>
            private bool ChangeJobLevelHasVal = false;
    
            /// <summary>
            /// 转职等级
            /// </summary>
        [global::ProtoBuf.ProtoMember(37, IsRequired = false)]
        public int ChangeJobLevel
        {
            get { return _ChangeJobLevel; }
            set { _ChangeJobLevel = value; ChangeJobLevelHasVal = true; }
        }
        public bool ChangeJobLevelSpecified
        {
            get { var tmp = ChangeJobLevel; return ChangeJobLevelHasVal; }
        }
        /// <summary>
        /// 转职等级
        /// </summary>
            public int _ChangeJobLevel;
            /// <summary>
            /// Field 38 is a long with key bytes 0xB0 0x02. It can hold values beyond int.MaxValue:
            /// 3,000,000,000 fits and takes five varint bytes, seven with the key.
            /// </summary>
            private bool CombatPowerHasVal = false;
    
            /// <summary>
            /// 战力
            /// </summary>
        [global::ProtoBuf.ProtoMember(38, IsRequired = false)]
        public long CombatPower
        {
            get { return _CombatPower; }
            // Stores the full 64-bit value. Code that copies it into an int variable would need an
            // explicit cast and could lose the high bits.
            set { _CombatPower = value; CombatPowerHasVal = true; }
        }
        public bool CombatPowerSpecified
        {
            // Written with this.CombatPower; the result is still only CombatPowerHasVal.
            get { var tmp = this.CombatPower; return CombatPowerHasVal; }
        }
        /// <summary>
        /// 战力
        /// </summary>
            public long _CombatPower;
            /// <summary>
            /// Field 39, key bytes 0xB8 0x02.
            /// </summary>
            private bool AttackTypeHasVal = false;
    
            /// <summary>
            /// 攻击类型
            /// </summary>
        [global::ProtoBuf.ProtoMember(39, IsRequired = false)]
        public int AttackType
        {
            get { return _AttackType; }
            set { _AttackType = value; AttackTypeHasVal = true; }
        }
        public bool AttackTypeSpecified
        {
            get { var tmp = AttackType; return AttackTypeHasVal; }
        }
        /// <summary>
        /// 攻击类型
        /// </summary>
            public int _AttackType;
            /// <summary>
            /// Field 40, key bytes 0xC0 0x02. PMAttack is its own field, apart from PAttack (2) and
            /// MAttack (3).
            /// </summary>
            private bool PMAttackHasVal = false;
    
            /// <summary>
            /// 物法攻击力
            /// </summary>
        [global::ProtoBuf.ProtoMember(40, IsRequired = false)]
        public int PMAttack
        {
            get { return _PMAttack; }
            set { _PMAttack = value; PMAttackHasVal = true; }
        }
        public bool PMAttackSpecified
        {
            get { var tmp = PMAttack; return PMAttackHasVal; }
        }
        /// <summary>
        /// 物法攻击力
        /// </summary>
            public int _PMAttack;
            /// <summary>
            /// Field 41, key bytes 0xC8 0x02.
            /// </summary>
            private bool WingIdHasVal = false;
    
            /// <summary>
            /// 玩家翅膀Id
            /// </summary>
        [global::ProtoBuf.ProtoMember(41, IsRequired = false)]
        public int WingId
        {
            get { return _WingId; }
            set { _WingId = value; WingIdHasVal = true; }
        }
        public bool WingIdSpecified
        {
            get { var tmp = WingId; return WingIdHasVal; }
        }
        /// <summary>
        /// 玩家翅膀Id
        /// </summary>
            public int _WingId;
            /// <summary>
            /// Field 42, key bytes 0xD0 0x02. Int, bool and long share varint wire type 0, so
            /// protobuf rules allow such a field to be read as another of these types. Changing it
            /// to float or string would not be compatible.
            /// </summary>
            private bool PenetrateHasVal = false;
    
            /// <summary>
            /// 穿透
            /// </summary>
        [global::ProtoBuf.ProtoMember(42, IsRequired = false)]
        public int Penetrate
        {
            get { return _Penetrate; }
            set { _Penetrate = value; PenetrateHasVal = true; }
        }
        public bool PenetrateSpecified
        {
            get { var tmp = Penetrate; return PenetrateHasVal; }
        }
        /// <summary>
        /// 穿透
        /// </summary>
            public int _Penetrate;
            /// <summary>
            /// Field 43, key bytes 0xD8 0x02.
            /// </summary>
            private bool TenacityHasVal = false;
    
            /// <summary>
            /// 韧性
            /// </summary>
        [global::ProtoBuf.ProtoMember(43, IsRequired = false)]
        public int Tenacity
        {
            get { return _Tenacity; }
            set { _Tenacity = value; TenacityHasVal = true; }
        }
        public bool TenacitySpecified
        {
            get { var tmp = Tenacity; return TenacityHasVal; }
        }
        /// <summary>
        /// 韧性
        /// </summary>
            public int _Tenacity;
            /// <summary>
            /// Field 44, key bytes 0xE0 0x02. DamageDec and DamageInc (field 45) are separate
            /// members, each flagged on its own.
            /// </summary>
            private bool DamageDecHasVal = false;
    
            /// <summary>
            /// 伤害减少
            /// </summary>
        [global::ProtoBuf.ProtoMember(44, IsRequired = false)]
        public int DamageDec
        {
            get { return _DamageDec; }
            set { _DamageDec = value; DamageDecHasVal = true; }
        }
        public bool DamageDecSpecified
        {
            get { var tmp = DamageDec; return DamageDecHasVal; }
        }
        /// <summary>
        /// 伤害减少
        /// </summary>
            public int _DamageDec;
            /// <summary>
            /// Field 45, key bytes 0xE8 0x02.
            /// </summary>
            private bool DamageIncHasVal = false;
    
            /// <summary>
            /// 伤害增加(暴击伤害以及会心一击伤害不受此属性影响)
            /// </summary>
        [global::ProtoBuf.ProtoMember(45, IsRequired = false)]
        public int DamageInc
        {
            get { return _DamageInc; }
            set { _DamageInc = value; DamageIncHasVal = true; }
        }
        public bool DamageIncSpecified
        {
            get { var tmp = DamageInc; return DamageIncHasVal; }
        }
        /// <summary>
        /// 伤害增加(暴击伤害以及会心一击伤害不受此属性影响)
        /// </summary>
            public int _DamageInc;
            /// <summary>
            /// Field 46, key bytes 0xF0 0x02. Its summary gives a meaning to values below 0. An int
            /// varint sign-extends a negative value to 64 bits and writes it in ten bytes, so -1
            /// here takes twelve bytes with the key.
            /// </summary>
            private bool ShanBiLvHasVal = false;
    
            /// <summary>
            /// 闪避率(小于0时计算无敌概率)
            /// </summary>
        [global::ProtoBuf.ProtoMember(46, IsRequired = false)]
        public int ShanBiLv
        {
            get { return _ShanBiLv; }
            // No sign check is done, so negative values are stored and flagged like positive ones.
            set { _ShanBiLv = value; ShanBiLvHasVal = true; }
        }
        public bool ShanBiLvSpecified
        {
            get { var tmp = ShanBiLv; return ShanBiLvHasVal; }
        }
        /// <summary>
        /// 闪避率(小于0时计算无敌概率)
        /// </summary>
            public int _ShanBiLv;
            /// <summary>
            /// Field 47, a bool with key bytes 0xF8 0x02.
            /// </summary>
            private bool GuildMemberRequestHasVal = false;
    
            /// <summary>
            /// 帮会成员请求数量
            /// </summary>
        [global::ProtoBuf.ProtoMember(47, IsRequired = false)]
        public bool GuildMemberRequest
        {
            get { return _GuildMemberRequest; }
            // Same bool handling as TeamMemberRequest: any assignment, true or false, marks the
            // member.
            set { _GuildMemberRequest = value; GuildMemberRequestHasVal = true; }
        }
        public bool GuildMemberRequestSpecified
        {
            get { var tmp = GuildMemberRequest; return GuildMemberRequestHasVal; }
        }
        /// <summary>
        /// 帮会成员请求数量
        /// </summary>
            public bool _GuildMemberRequest;
            /// <summary>
            /// DamageIncPercent1 through DamageIncPercent8 occupy fields 48 to 55 in order,
            /// starting at key bytes 0x80 0x03 here. Each has its own flag, so a sender can fill
            /// any subset of the eight.
            /// </summary>
            private bool DamageIncPercent1HasVal = false;
    
            /// <summary>
            /// 正道伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(48, IsRequired = false)]
        public int DamageIncPercent1
        {
            get { return _DamageIncPercent1; }
            // Only this member's flag is raised; the other seven in the group stay unmarked until
            // assigned.
            set { _DamageIncPercent1 = value; DamageIncPercent1HasVal = true; }
        }
        public bool DamageIncPercent1Specified
        {
            get { var tmp = DamageIncPercent1; return DamageIncPercent1HasVal; }
        }
        /// <summary>
        /// 正道伤害减免
        /// </summary>
            public int _DamageIncPercent1;
            private bool DamageIncPercent2HasVal = false;
    
            /// <summary>
            /// 魔道伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(49, IsRequired = false)]
        public int DamageIncPercent2
        {
            get { return _DamageIncPercent2; }
            set { _DamageIncPercent2 = value; DamageIncPercent2HasVal = true; }
        }
        public bool DamageIncPercent2Specified
        {
            get { var tmp = DamageIncPercent2; return DamageIncPercent2HasVal; }
        }
        /// <summary>
        /// 魔道伤害减免
        /// </summary>
            public int _DamageIncPercent2;
            private bool DamageIncPercent3HasVal = false;
    
            /// <summary>
            /// 灵力伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(50, IsRequired = false)]
        public int DamageIncPercent3
        {
            get { return _DamageIncPercent3; }
            set { _DamageIncPercent3 = value; DamageIncPercent3HasVal = true; }
        }
        public bool DamageIncPercent3Specified
        {
            get { var tmp = DamageIncPercent3; return DamageIncPercent3HasVal; }
        }
        /// <summary>
        /// 灵力伤害减免
        /// </summary>
            public int _DamageIncPercent3;
            private bool DamageIncPercent4HasVal = false;
    
            /// <summary>
            /// 幽冥伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(51, IsRequired = false)]
        public int DamageIncPercent4
        {
            get { return _DamageIncPercent4; }
            set { _DamageIncPercent4 = value; DamageIncPercent4HasVal = true; }
        }
        public bool DamageIncPercent4Specified
        {
            get { var tmp = DamageIncPercent4; return DamageIncPercent4HasVal; }
        }
        /// <summary>
        /// 幽冥伤害减免
        /// </summary>
            public int _DamageIncPercent4;
            private bool DamageIncPercent5HasVal = false;
    
            /// <summary>
            /// 玩家伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(52, IsRequired = false)]
        public int DamageIncPercent5
        {
            get { return _DamageIncPercent5; }
            set { _DamageIncPercent5 = value; DamageIncPercent5HasVal = true; }
        }
        public bool DamageIncPercent5Specified
        {
            get { var tmp = DamageIncPercent5; return DamageIncPercent5HasVal; }
        }
        /// <summary>
        /// 玩家伤害减免
        /// </summary>
            public int _DamageIncPercent5;
            private bool DamageIncPercent6HasVal = false;
    
            /// <summary>
            /// 妖魔伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(53, IsRequired = false)]
        public int DamageIncPercent6
        {
            get { return _DamageIncPercent6; }
            set { _DamageIncPercent6 = value; DamageIncPercent6HasVal = true; }
        }
        public bool DamageIncPercent6Specified
        {
            get { var tmp = DamageIncPercent6; return DamageIncPercent6HasVal; }
        }
        /// <summary>
        /// 妖魔伤害减免
        /// </summary>
            public int _DamageIncPercent6;
            private bool DamageIncPercent7HasVal = false;
    
            /// <summary>
            /// boss伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(54, IsRequired = false)]
        public int DamageIncPercent7
        {
            get { return _DamageIncPercent7; }
            set { _DamageIncPercent7 = value; DamageIncPercent7HasVal = true; }
        }
        public bool DamageIncPercent7Specified
        {
            get { var tmp = DamageIncPercent7; return DamageIncPercent7HasVal; }
        }
        /// <summary>
        /// boss伤害减免
        /// </summary>
            public int _DamageIncPercent7;
            /// <summary>
            /// Field 55, key bytes 0xB8 0x03, the last of the DamageIncPercent group.
            /// </summary>
            private bool DamageIncPercent8HasVal = false;
    
            /// <summary>
            /// 精英boss伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(55, IsRequired = false)]
        public int DamageIncPercent8
        {
            get { return _DamageIncPercent8; }
            set { _DamageIncPercent8 = value; DamageIncPercent8HasVal = true; }
        }
        public bool DamageIncPercent8Specified
        {
            get { var tmp = DamageIncPercent8; return DamageIncPercent8HasVal; }
        }
        /// <summary>
        /// 精英boss伤害减免
        /// </summary>
            public int _DamageIncPercent8;
            /// <summary>
            /// PMDamageDecPercent1 through 7 take fields 56 to 62 (key bytes 0xC0 0x03 here). There
            /// is no eighth in this group, so the numbering moves straight on to BlockPercent at
            /// 63.
            /// </summary>
            private bool PMDamageDecPercent1HasVal = false;
    
            /// <summary>
            /// 正道物法伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(56, IsRequired = false)]
        public int PMDamageDecPercent1
        {
            get { return _PMDamageDecPercent1; }
            set { _PMDamageDecPercent1 = value; PMDamageDecPercent1HasVal = true; }
        }
        public bool PMDamageDecPercent1Specified
        {
            get { var tmp = PMDamageDecPercent1; return PMDamageDecPercent1HasVal; }
        }
        /// <summary>
        /// 正道物法伤害减免
        /// </summary>
            public int _PMDamageDecPercent1;
            private bool PMDamageDecPercent2HasVal = false;
    
            /// <summary>
            /// 魔道物法伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(57, IsRequired = false)]
        public int PMDamageDecPercent2
        {
            get { return _PMDamageDecPercent2; }
            set { _PMDamageDecPercent2 = value; PMDamageDecPercent2HasVal = true; }
        }
        public bool PMDamageDecPercent2Specified
        {
            get { var tmp = PMDamageDecPercent2; return PMDamageDecPercent2HasVal; }
        }
        /// <summary>
        /// 魔道物法伤害减免
        /// </summary>
            public int _PMDamageDecPercent2;
            private bool PMDamageDecPercent3HasVal = false;
    
            /// <summary>
            /// 灵力物法伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(58, IsRequired = false)]
        public int PMDamageDecPercent3
        {
            get { return _PMDamageDecPercent3; }
            set { _PMDamageDecPercent3 = value; PMDamageDecPercent3HasVal = true; }
        }
        public bool PMDamageDecPercent3Specified
        {
            get { var tmp = PMDamageDecPercent3; return PMDamageDecPercent3HasVal; }
        }
        /// <summary>
        /// 灵力物法伤害减免
        /// </summary>
            public int _PMDamageDecPercent3;
            private bool PMDamageDecPercent4HasVal = false;
    
            /// <summary>
            /// 幽冥物法伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(59, IsRequired = false)]
        public int PMDamageDecPercent4
        {
            get { return _PMDamageDecPercent4; }
            set { _PMDamageDecPercent4 = value; PMDamageDecPercent4HasVal = true; }
        }
        public bool PMDamageDecPercent4Specified
        {
            get { var tmp = PMDamageDecPercent4; return PMDamageDecPercent4HasVal; }
        }
        /// <summary>
        /// 幽冥物法伤害减免
        /// </summary>
            public int _PMDamageDecPercent4;
            private bool PMDamageDecPercent5HasVal = false;
    
            /// <summary>
            /// 玩家物法伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(60, IsRequired = false)]
        public int PMDamageDecPercent5
        {
            get { return _PMDamageDecPercent5; }
            set { _PMDamageDecPercent5 = value; PMDamageDecPercent5HasVal = true; }
        }
        public bool PMDamageDecPercent5Specified
        {
            get { var tmp = PMDamageDecPercent5; return PMDamageDecPercent5HasVal; }
        }
        /// <summary>
        /// 玩家物法伤害减免
        /// </summary>
            public int _PMDamageDecPercent5;
            private bool PMDamageDecPercent6HasVal = false;
    
            /// <summary>
            /// 妖魔物法伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(61, IsRequired = false)]
        public int PMDamageDecPercent6
        {
            get { return _PMDamageDecPercent6; }
            set { _PMDamageDecPercent6 = value; PMDamageDecPercent6HasVal = true; }
        }
        public bool PMDamageDecPercent6Specified
        {
            get { var tmp = PMDamageDecPercent6; return PMDamageDecPercent6HasVal; }
        }
        /// <summary>
        /// 妖魔物法伤害减免
        /// </summary>
            public int _PMDamageDecPercent6;
            /// <summary>
            /// Field 62, key bytes 0xF0 0x03, the last of the PMDamageDecPercent group.
            /// </summary>
            private bool PMDamageDecPercent7HasVal = false;
    
            /// <summary>
            /// boss物法伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(62, IsRequired = false)]
        public int PMDamageDecPercent7
        {
            get { return _PMDamageDecPercent7; }
            set { _PMDamageDecPercent7 = value; PMDamageDecPercent7HasVal = true; }
        }
        public bool PMDamageDecPercent7Specified
        {
            get { var tmp = PMDamageDecPercent7; return PMDamageDecPercent7HasVal; }
        }
        /// <summary>
        /// boss物法伤害减免
        /// </summary>
            public int _PMDamageDecPercent7;
            /// <summary>
            /// Field 63, key bytes 0xF8 0x03.
            /// </summary>
            private bool BlockPercentHasVal = false;
    
            /// <summary>
            /// 格挡
            /// </summary>
        [global::ProtoBuf.ProtoMember(63, IsRequired = false)]
        public int BlockPercent
        {
            get { return _BlockPercent; }
            set { _BlockPercent = value; BlockPercentHasVal = true; }
        }
        public bool BlockPercentSpecified
        {
            get { var tmp = BlockPercent; return BlockPercentHasVal; }
        }
        /// <summary>
        /// 格挡
        /// </summary>
            public int _BlockPercent;
            /// <summary>
            /// Field 64, key bytes 0x80 0x04. protobuf-net matches members by this number, so
            /// renaming the C# member leaves the wire unchanged, but every caller using the name
            /// would need updating.
            /// </summary>
            private bool BlockIncPerentHasVal = false;
    
            /// <summary>
            /// 格挡增加
            /// </summary>
        [global::ProtoBuf.ProtoMember(64, IsRequired = false)]
        public int BlockIncPerent
        {
            get { return _BlockIncPerent; }
            set { _BlockIncPerent = value; BlockIncPerentHasVal = true; }
        }
        public bool BlockIncPerentSpecified
        {
            get { var tmp = BlockIncPerent; return BlockIncPerentHasVal; }
        }
        /// <summary>
        /// 格挡增加
        /// </summary>
            public int _BlockIncPerent;
            /// <summary>
            /// Field 65, key bytes 0x88 0x04.
            /// </summary>
            private bool BlockDecPercentHasVal = false;
    
            /// <summary>
            /// 被破解
            /// </summary>
        [global::ProtoBuf.ProtoMember(65, IsRequired = false)]
        public int BlockDecPercent
        {
            get { return _BlockDecPercent; }
            set { _BlockDecPercent = value; BlockDecPercentHasVal = true; }
        }
        public bool BlockDecPercentSpecified
        {
            get { var tmp = BlockDecPercent; return BlockDecPercentHasVal; }
        }
        /// <summary>
        /// 被破解
        /// </summary>
            public int _BlockDecPercent;
            /// <summary>
            /// Field 66, key bytes 0x90 0x04.
            /// </summary>
            private bool PenetrationPercentHasVal = false;
    
            /// <summary>
            /// 无视防御
            /// </summary>
        [global::ProtoBuf.ProtoMember(66, IsRequired = false)]
        public int PenetrationPercent
        {
            get { return _PenetrationPercent; }
            set { _PenetrationPercent = value; PenetrationPercentHasVal = true; }
        }
        public bool PenetrationPercentSpecified
        {
            get { var tmp = PenetrationPercent; return PenetrationPercentHasVal; }
        }
        /// <summary>
        /// 无视防御
        /// </summary>
            public int _PenetrationPercent;
            /// <summary>
            /// Field 67, key bytes 0x98 0x04.
            /// </summary>
            private bool ActivityAvatarIdHasVal = false;
    
            /// <summary>
            /// 活动模型ID
            /// </summary>
        [global::ProtoBuf.ProtoMember(67, IsRequired = false)]
        public int ActivityAvatarId
        {
            get { return _ActivityAvatarId; }
            set { _ActivityAvatarId = value; ActivityAvatarIdHasVal = true; }
        }
        public bool ActivityAvatarIdSpecified
        {
            get { var tmp = ActivityAvatarId; return ActivityAvatarIdHasVal; }
        }
        /// <summary>
        /// 活动模型ID
        /// </summary>
            public int _ActivityAvatarId;
            /// <summary>
            /// Field 68, key bytes 0xA0 0x04.
            /// </summary>
            private bool NormalBattleHealingHasVal = false;
    
            /// <summary>
            /// 普通回血玩家需放
            /// </summary>
        [global::ProtoBuf.ProtoMember(68, IsRequired = false)]
        public int NormalBattleHealing
        {
            get { return _NormalBattleHealing; }
            set { _NormalBattleHealing = value; NormalBattleHealingHasVal = true; }
        }
        public bool NormalBattleHealingSpecified
        {
            get { var tmp = NormalBattleHealing; return NormalBattleHealingHasVal; }
        }
        /// <summary>
        /// 普通回血玩家需放
        /// </summary>
            public int _NormalBattleHealing;
            /// <summary>
            /// Field 69, key bytes 0xA8 0x04. SkillDamageDelPercent and SkillDamageIncPercent
            /// (field 72) are tracked apart.
            /// </summary>
            private bool SkillDamageDelPercentHasVal = false;
    
            /// <summary>
            /// 技能伤害减免
            /// </summary>
        [global::ProtoBuf.ProtoMember(69, IsRequired = false)]
        public int SkillDamageDelPercent
        {
            get { return _SkillDamageDelPercent; }
            set { _SkillDamageDelPercent = value; SkillDamageDelPercentHasVal = true; }
        }
        public bool SkillDamageDelPercentSpecified
        {
            get { var tmp = SkillDamageDelPercent; return SkillDamageDelPercentHasVal; }
        }
        /// <summary>
        /// 技能伤害减免
        /// </summary>
            public int _SkillDamageDelPercent;
            /// <summary>
            /// Field 70 is the third string, with key bytes 0xB2 0x04 ((70 &lt;&lt; 3) | 2 = 562).
            /// </summary>
            private bool PartnerNameHasVal = false;
    
            /// <summary>
            /// 镖师名称
            /// </summary>
        [global::ProtoBuf.ProtoMember(70, IsRequired = false)]
        public string PartnerName
        {
            get { return _PartnerName; }
            // As with UserName, assigning null raises the flag, but PartnerNameSpecified still
            // reports false.
            set { _PartnerName = value; PartnerNameHasVal = true; }
        }
        public bool PartnerNameSpecified
        {
            // Both conditions must hold. A value decoded from the wire passes through the setter,
            // so it comes out non-null and flagged.
            get { return this.PartnerName != null && PartnerNameHasVal; }
        }
        /// <summary>
        /// 镖师名称
        /// </summary>
            public string _PartnerName;
            /// <summary>
            /// Field 71, key bytes 0xB8 0x04.
            /// </summary>
            private bool DeCriticalHasVal = false;
    
            /// <summary>
            /// 降低暴击几率
            /// </summary>
        [global::ProtoBuf.ProtoMember(71, IsRequired = false)]
        public int DeCritical
        {
            get { return _DeCritical; }
            set { _DeCritical = value; DeCriticalHasVal = true; }
        }
        public bool DeCriticalSpecified
        {
            get { var tmp = DeCritical; return DeCriticalHasVal; }
        }
        /// <summary>
        /// 降低暴击几率
        /// </summary>
            public int _DeCritical;
            /// <summary>
            /// Field 72, key bytes 0xC0 0x04.
            /// </summary>
            private bool SkillDamageIncPercentHasVal = false;
    
            /// <summary>
            /// 技能伤害增加
            /// </summary>
        [global::ProtoBuf.ProtoMember(72, IsRequired = false)]
        public int SkillDamageIncPercent
        {
            get { return _SkillDamageIncPercent; }
            set { _SkillDamageIncPercent = value; SkillDamageIncPercentHasVal = true; }
        }
        public bool SkillDamageIncPercentSpecified
        {
            get { var tmp = SkillDamageIncPercent; return SkillDamageIncPercentHasVal; }
        }
        /// <summary>
        /// 技能伤害增加
        /// </summary>
            public int _SkillDamageIncPercent;
            /// <summary>
            /// Field 73, key bytes 0xC8 0x04.
            /// </summary>
            private bool AttackRecoverHpHasVal = false;
    
            /// <summary>
            /// 攻击回复气血
            /// </summary>
        [global::ProtoBuf.ProtoMember(73, IsRequired = false)]
        public int AttackRecoverHp
        {
            get { return _AttackRecoverHp; }
            set { _AttackRecoverHp = value; AttackRecoverHpHasVal = true; }
        }
        public bool AttackRecoverHpSpecified
        {
            get { var tmp = AttackRecoverHp; return AttackRecoverHpHasVal; }
        }
        /// <summary>
        /// 攻击回复气血
        /// </summary>
            public int _AttackRecoverHp;
            /// <summary>
            /// Field 74, key bytes 0xD0 0x04. XuanMing, ChunYang and WuJi attack and defence values
            /// take fields 74 to 79 as three attack/defence pairs, each member flagged separately.
            /// </summary>
            private bool XuanMingAttackHasVal = false;
    
            /// <summary>
            /// XuanMingAttack
            /// </summary>
        [global::ProtoBuf.ProtoMember(74, IsRequired = false)]
        public int XuanMingAttack
        {
            get { return _XuanMingAttack; }
            set { _XuanMingAttack = value; XuanMingAttackHasVal = true; }
        }
        public bool XuanMingAttackSpecified
        {
            get { var tmp = XuanMingAttack; return XuanMingAttackHasVal; }
        }
        /// <summary>
        /// XuanMingAttack
        /// </summary>
            public int _XuanMingAttack;
            /// <summary>
            /// Field 75, paired with XuanMingAttack but not linked to it in code; setting one
            /// leaves the other unmarked.
            /// </summary>
            private bool XuanMingDefenceHasVal = false;
    
            /// <summary>
            /// 玄冥防御
            /// </summary>
        [global::ProtoBuf.ProtoMember(75, IsRequired = false)]
        public int XuanMingDefence
        {
            get { return _XuanMingDefence; }
            set { _XuanMingDefence = value; XuanMingDefenceHasVal = true; }
        }
        public bool XuanMingDefenceSpecified
        {
            get { var tmp = XuanMingDefence; return XuanMingDefenceHasVal; }
        }
        /// <summary>
        /// 玄冥防御
        /// </summary>
            public int _XuanMingDefence;
            /// <summary>
            /// Field 76, key bytes 0xE0 0x04.
            /// </summary>
            private bool ChunYangAttackHasVal = false;
    
            /// <summary>
            /// 纯阳攻击
            /// </summary>
        [global::ProtoBuf.ProtoMember(76, IsRequired = false)]
        public int ChunYangAttack
        {
            get { return _ChunYangAttack; }
            set { _ChunYangAttack = value; ChunYangAttackHasVal = true; }
        }
        public bool ChunYangAttackSpecified
        {
            get { var tmp = ChunYangAttack; return ChunYangAttackHasVal; }
        }
        /// <summary>
        /// 纯阳攻击
        /// </summary>
            public int _ChunYangAttack;
            private bool ChunYangDefenceHasVal = false;
    
            /// <summary>
            /// 纯阳防御力
            /// </summary>
        [global::ProtoBuf.ProtoMember(77, IsRequired = false)]
        public int ChunYangDefence
        {
            get { return _ChunYangDefence; }
            set { _ChunYangDefence = value; ChunYangDefenceHasVal = true; }
        }
        public bool ChunYangDefenceSpecified
        {
            get { var tmp = ChunYangDefence; return ChunYangDefenceHasVal; }
        }
        /// <summary>
        /// 纯阳防御力
        /// </summary>
            public int _ChunYangDefence;
            /// <summary>
            /// Field 78, key bytes 0xF0 0x04.
            /// </summary>
            private bool WuJiAttackHasVal = false;
    
            /// <summary>
            /// 无极攻击
            /// </summary>
        [global::ProtoBuf.ProtoMember(78, IsRequired = false)]
        public int WuJiAttack
        {
            get { return _WuJiAttack; }
            set { _WuJiAttack = value; WuJiAttackHasVal = true; }
        }
        public bool WuJiAttackSpecified
        {
            get { var tmp = WuJiAttack; return WuJiAttackHasVal; }
        }
        /// <summary>
        /// 无极攻击
        /// </summary>
            public int _WuJiAttack;
            private bool WuJiDefenceHasVal = false;
    
            /// <summary>
            /// 无极防御
            /// </summary>
        [global::ProtoBuf.ProtoMember(79, IsRequired = false)]
        public int WuJiDefence
        {
            get { return _WuJiDefence; }
            set { _WuJiDefence = value; WuJiDefenceHasVal = true; }
        }
        public bool WuJiDefenceSpecified
        {
            get { var tmp = WuJiDefence; return WuJiDefenceHasVal; }
        }
        /// <summary>
        /// 无极防御
        /// </summary>
            public int _WuJiDefence;
            /// <summary>
            /// Field 80, key bytes 0x80 0x05.
            /// </summary>
            private bool HeadPeiShiIdHasVal = false;
    
            /// <summary>
            /// 显示坐骑配饰的ID
            /// </summary>
        [global::ProtoBuf.ProtoMember(80, IsRequired = false)]
        public int HeadPeiShiId
        {
            get { return _HeadPeiShiId; }
            set { _HeadPeiShiId = value; HeadPeiShiIdHasVal = true; }
        }
        public bool HeadPeiShiIdSpecified
        {
            get { var tmp = HeadPeiShiId; return HeadPeiShiIdHasVal; }
        }
        /// <summary>
        /// 显示坐骑配饰的ID
        /// </summary>
            public int _HeadPeiShiId;
            /// <summary>
            /// Field 81, key bytes 0x88 0x05.
            /// </summary>
            private bool XingHunSelectIdHasVal = false;
    
            /// <summary>
            /// 星魂拔剑术选中的ID
            /// </summary>
        [global::ProtoBuf.ProtoMember(81, IsRequired = false)]
        public int XingHunSelectId
        {
            get { return _XingHunSelectId; }
            set { _XingHunSelectId = value; XingHunSelectIdHasVal = true; }
        }
        public bool XingHunSelectIdSpecified
        {
            get { var tmp = XingHunSelectId; return XingHunSelectIdHasVal; }
        }
        /// <summary>
        /// 星魂拔剑术选中的ID
        /// </summary>
            public int _XingHunSelectId;
            /// <summary>
            /// Field 82, key bytes 0x90 0x05. BasePMDefence is separate from PMDefence (field 4),
            /// with its own flag, and setting one never sets the other.
            /// </summary>
            private bool BasePMDefenceHasVal = false;
    
            /// <summary>
            /// 物法防御力
            /// </summary>
        [global::ProtoBuf.ProtoMember(82, IsRequired = false)]
        public int BasePMDefence
        {
            get { return _BasePMDefence; }
            set { _BasePMDefence = value; BasePMDefenceHasVal = true; }
        }
        public bool BasePMDefenceSpecified
        {
            get { var tmp = BasePMDefence; return BasePMDefenceHasVal; }
        }
        /// <summary>
        /// 物法防御力
        /// </summary>
            public int _BasePMDefence;
            /// <summary>
            /// Field 83 is a nested object written as a length-delimited embedded message under key
            /// bytes 0x9A 0x05 ((83 &lt;&lt; 3) | 2 = 666). The message's bytes are preceded by
            /// their length.
            /// </summary>
            private bool KneadFaceFinalDataHasVal = false;
    
            /// <summary>
            /// 捏脸数据终版
            /// </summary>
        [global::ProtoBuf.ProtoMember(83, IsRequired = false)]
        public Shark.SMDKneadFaceFinalData KneadFaceFinalData
        {
            get { return _KneadFaceFinalData; }
            // Stores the reference it is given and raises the flag; assigning null still raises
            // the flag.
            set { _KneadFaceFinalData = value; KneadFaceFinalDataHasVal = true; }
        }
        public bool KneadFaceFinalDataSpecified
        {
            // Needs both a non-null reference and the flag, so assigning null keeps the nested
            // message out of the output.
            get { return this.KneadFaceFinalData != null && KneadFaceFinalDataHasVal; }
        }
        /// <summary>
        /// 捏脸数据终版
        /// </summary>
            public Shark.SMDKneadFaceFinalData _KneadFaceFinalData;
            /// <summary>
            /// Field 84, key bytes 0xA0 0x05.
            /// </summary>
            private bool HairIdHasVal = false;
    
            /// <summary>
            /// 发色
            /// </summary>
        [global::ProtoBuf.ProtoMember(84, IsRequired = false)]
        public int HairId
        {
            get { return _HairId; }
            set { _HairId = value; HairIdHasVal = true; }
        }
        public bool HairIdSpecified
        {
            get { var tmp = HairId; return HairIdHasVal; }
        }
        /// <summary>
        /// 发色
        /// </summary>
            public int _HairId;
            /// <summary>
            /// Field 85, key bytes 0xA8 0x05. Sex is a plain int with no restriction on its values
            /// in this class.
            /// </summary>
            private bool SexHasVal = false;
    
            /// <summary>
            /// 性别
            /// </summary>
        [global::ProtoBuf.ProtoMember(85, IsRequired = false)]
        public int Sex
        {
            get { return _Sex; }
            set { _Sex = value; SexHasVal = true; }
        }
        public bool SexSpecified
        {
            get { var tmp = Sex; return SexHasVal; }
        }
        /// <summary>
        /// 性别
        /// </summary>
            public int _Sex;
            /// <summary>
            /// Field 86, key bytes 0xB0 0x05. ShenTongPVP, ShenTongPVE1 and ShenTongPVE2 take
            /// fields 86 to 88, each flagged separately.
            /// </summary>
            private bool ShenTongPVPHasVal = false;
    
            /// <summary>
            /// 神通安邦PVP减伤
            /// </summary>
        [global::ProtoBuf.ProtoMember(86, IsRequired = false)]
        public int ShenTongPVP
        {
            get { return _ShenTongPVP; }
            set { _ShenTongPVP = value; ShenTongPVPHasVal = true; }
        }
        public bool ShenTongPVPSpecified
        {
            get { var tmp = ShenTongPVP; return ShenTongPVPHasVal; }
        }
        /// <summary>
        /// 神通安邦PVP减伤
        /// </summary>
            public int _ShenTongPVP;
            /// <summary>
            /// Field 87, key bytes 0xB8 0x05.
            /// </summary>
            private bool ShenTongPVE1HasVal = false;
    
            /// <summary>
            /// 神通安邦伤害减免PVE1
            /// </summary>
        [global::ProtoBuf.ProtoMember(87, IsRequired = false)]
        public int ShenTongPVE1
        {
            get { return _ShenTongPVE1; }
            set { _ShenTongPVE1 = value; ShenTongPVE1HasVal = true; }
        }
        public bool ShenTongPVE1Specified
        {
            get { var tmp = ShenTongPVE1; return ShenTongPVE1HasVal; }
        }
        /// <summary>
        /// 神通安邦伤害减免PVE1
        /// </summary>
            public int _ShenTongPVE1;
            private bool ShenTongPVE2HasVal = false;
    
            /// <summary>
            /// 神通安邦伤害减免PVE2
            /// </summary>
        [global::ProtoBuf.ProtoMember(88, IsRequired = false)]
        public int ShenTongPVE2
        {
            get { return _ShenTongPVE2; }
            set { _ShenTongPVE2 = value; ShenTongPVE2HasVal = true; }
        }
        public bool ShenTongPVE2Specified
        {
            get { var tmp = ShenTongPVE2; return ShenTongPVE2HasVal; }
        }
        /// <summary>
        /// 神通安邦伤害减免PVE2
        /// </summary>
            public int _ShenTongPVE2;
            /// <summary>
            /// Field 89 is the last bool, with key bytes 0xC8 0x05.
            /// </summary>
            private bool IsRightHasVal = false;
    
            /// <summary>
            /// 是否是正道
            /// </summary>
        [global::ProtoBuf.ProtoMember(89, IsRequired = false)]
        public bool IsRight
        {
            get { return _IsRight; }
            // As with the other bools, assigning false marks IsRight as present, so "false" and
            // "unknown" stay distinguishable.
            set { _IsRight = value; IsRightHasVal = true; }
        }
        public bool IsRightSpecified
        {
            get { var tmp = IsRight; return IsRightHasVal; }
        }
        /// <summary>
        /// 是否是正道
        /// </summary>
            public bool _IsRight;
            /// <summary>
            /// Field 90, key bytes 0xD0 0x05. RealmSuppressPercent and RealmResistPercent (field
            /// 91) are independent ints.
            /// </summary>
            private bool RealmSuppressPercentHasVal = false;
    
            /// <summary>
            /// 异界挑战被克制提升（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(90, IsRequired = false)]
        public int RealmSuppressPercent
        {
            get { return _RealmSuppressPercent; }
            set { _RealmSuppressPercent = value; RealmSuppressPercentHasVal = true; }
        }
        public bool RealmSuppressPercentSpecified
        {
            get { var tmp = RealmSuppressPercent; return RealmSuppressPercentHasVal; }
        }
        /// <summary>
        /// 异界挑战被克制提升（百分制）
        /// </summary>
            public int _RealmSuppressPercent;
            private bool RealmResistPercentHasVal = false;
    
            /// <summary>
            /// 异界挑战屏蔽克制提升（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(91, IsRequired = false)]
        public int RealmResistPercent
        {
            get { return _RealmResistPercent; }
            set { _RealmResistPercent = value; RealmResistPercentHasVal = true; }
        }
        public bool RealmResistPercentSpecified
        {
            get { var tmp = RealmResistPercent; return RealmResistPercentHasVal; }
        }
        /// <summary>
        /// 异界挑战屏蔽克制提升（百分制）
        /// </summary>
            public int _RealmResistPercent;
            /// <summary>
            /// Field 92, key bytes 0xE0 0x05. PVPDamageIncPercent and PVPDamageDecPercent (93) are
            /// separate members, each flagged on its own.
            /// </summary>
            private bool PVPDamageIncPercentHasVal = false;
    
            /// <summary>
            /// PVP伤害增加
            /// </summary>
        [global::ProtoBuf.ProtoMember(92, IsRequired = false)]
        public int PVPDamageIncPercent
        {
            get { return _PVPDamageIncPercent; }
            set { _PVPDamageIncPercent = value; PVPDamageIncPercentHasVal = true; }
        }
        public bool PVPDamageIncPercentSpecified
        {
            get { var tmp = PVPDamageIncPercent; return PVPDamageIncPercentHasVal; }
        }
        /// <summary>
        /// PVP伤害增加
        /// </summary>
            public int _PVPDamageIncPercent;
            private bool PVPDamageDecPercentHasVal = false;
    
            /// <summary>
            /// PVP伤害减少
            /// </summary>
        [global::ProtoBuf.ProtoMember(93, IsRequired = false)]
        public int PVPDamageDecPercent
        {
            get { return _PVPDamageDecPercent; }
            set { _PVPDamageDecPercent = value; PVPDamageDecPercentHasVal = true; }
        }
        public bool PVPDamageDecPercentSpecified
        {
            get { var tmp = PVPDamageDecPercent; return PVPDamageDecPercentHasVal; }
        }
        /// <summary>
        /// PVP伤害减少
        /// </summary>
            public int _PVPDamageDecPercent;
            /// <summary>
            /// Field 94, key bytes 0xF0 0x05. Fields 94 to 99 hold the XingHuo, XingHui and XingHun
            /// attack and defence values as three pairs.
            /// </summary>
            private bool XingHuoAttackHasVal = false;
    
            /// <summary>
            /// 星斗劫正道攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(94, IsRequired = false)]
        public int XingHuoAttack
        {
            get { return _XingHuoAttack; }
            set { _XingHuoAttack = value; XingHuoAttackHasVal = true; }
        }
        public bool XingHuoAttackSpecified
        {
            get { var tmp = XingHuoAttack; return XingHuoAttackHasVal; }
        }
        /// <summary>
        /// 星斗劫正道攻
        /// </summary>
            public int _XingHuoAttack;
            private bool XingHuoDefenseHasVal = false;
    
            /// <summary>
            /// 星斗劫正道防
            /// </summary>
        [global::ProtoBuf.ProtoMember(95, IsRequired = false)]
        public int XingHuoDefense
        {
            get { return _XingHuoDefense; }
            set { _XingHuoDefense = value; XingHuoDefenseHasVal = true; }
        }
        public bool XingHuoDefenseSpecified
        {
            get { var tmp = XingHuoDefense; return XingHuoDefenseHasVal; }
        }
        /// <summary>
        /// 星斗劫正道防
        /// </summary>
            public int _XingHuoDefense;
            private bool XingHuiAttackHasVal = false;
    
            /// <summary>
            /// 星斗劫魔道攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(96, IsRequired = false)]
        public int XingHuiAttack
        {
            get { return _XingHuiAttack; }
            set { _XingHuiAttack = value; XingHuiAttackHasVal = true; }
        }
        public bool XingHuiAttackSpecified
        {
            get { var tmp = XingHuiAttack; return XingHuiAttackHasVal; }
        }
        /// <summary>
        /// 星斗劫魔道攻
        /// </summary>
            public int _XingHuiAttack;
            private bool XingHuiDefenseHasVal = false;
    
            /// <summary>
            /// 星斗劫魔道防
            /// </summary>
        [global::ProtoBuf.ProtoMember(97, IsRequired = false)]
        public int XingHuiDefense
        {
            get { return _XingHuiDefense; }
            set { _XingHuiDefense = value; XingHuiDefenseHasVal = true; }
        }
        public bool XingHuiDefenseSpecified
        {
            get { var tmp = XingHuiDefense; return XingHuiDefenseHasVal; }
        }
        /// <summary>
        /// 星斗劫魔道防
        /// </summary>
            public int _XingHuiDefense;
            private bool XingHunAttackHasVal = false;
    
            /// <summary>
            /// 星斗劫灵力攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(98, IsRequired = false)]
        public int XingHunAttack
        {
            get { return _XingHunAttack; }
            set { _XingHunAttack = value; XingHunAttackHasVal = true; }
        }
        public bool XingHunAttackSpecified
        {
            get { var tmp = XingHunAttack; return XingHunAttackHasVal; }
        }
        /// <summary>
        /// 星斗劫灵力攻
        /// </summary>
            public int _XingHunAttack;
            private bool XingHunDefenseHasVal = false;
    
            /// <summary>
            /// 星斗劫灵力防
            /// </summary>
        [global::ProtoBuf.ProtoMember(99, IsRequired = false)]
        public int XingHunDefense
        {
            get { return _XingHunDefense; }
            set { _XingHunDefense = value; XingHunDefenseHasVal = true; }
        }
        public bool XingHunDefenseSpecified
        {
            get { var tmp = XingHunDefense; return XingHunDefenseHasVal; }
        }
        /// <summary>
        /// 星斗劫灵力防
        /// </summary>
            public int _XingHunDefense;
            /// <summary>
            /// Field 100, key bytes 0xA0 0x06. Fields 100 to 102 are the XingHuo, XingHui and
            /// XingHun percentages.
            /// </summary>
            private bool XingHuoIncPercentHasVal = false;
    
            /// <summary>
            /// 星斗劫正道伤害减免（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(100, IsRequired = false)]
        public int XingHuoIncPercent
        {
            get { return _XingHuoIncPercent; }
            set { _XingHuoIncPercent = value; XingHuoIncPercentHasVal = true; }
        }
        public bool XingHuoIncPercentSpecified
        {
            get { var tmp = XingHuoIncPercent; return XingHuoIncPercentHasVal; }
        }
        /// <summary>
        /// 星斗劫正道伤害减免（百分制）
        /// </summary>
            public int _XingHuoIncPercent;
            private bool XingHuiIncPercentHasVal = false;
    
            /// <summary>
            /// 星斗劫魔道伤害减免（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(101, IsRequired = false)]
        public int XingHuiIncPercent
        {
            get { return _XingHuiIncPercent; }
            set { _XingHuiIncPercent = value; XingHuiIncPercentHasVal = true; }
        }
        public bool XingHuiIncPercentSpecified
        {
            get { var tmp = XingHuiIncPercent; return XingHuiIncPercentHasVal; }
        }
        /// <summary>
        /// 星斗劫魔道伤害减免（百分制）
        /// </summary>
            public int _XingHuiIncPercent;
            private bool XingHunIncPercentHasVal = false;
    
            /// <summary>
            /// 星斗劫灵力伤害减免（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(102, IsRequired = false)]
        public int XingHunIncPercent
        {
            get { return _XingHunIncPercent; }
            set { _XingHunIncPercent = value; XingHunIncPercentHasVal = true; }
        }
        public bool XingHunIncPercentSpecified
        {
            get { var tmp = XingHunIncPercent; return XingHunIncPercentHasVal; }
        }
        /// <summary>
        /// 星斗劫灵力伤害减免（百分制）
        /// </summary>
            public int _XingHunIncPercent;
            /// <summary>
            /// Field 103, key bytes 0xB8 0x06. The ShenWangZhanJia group spans fields 103 to 105.
            /// </summary>
            private bool ShenWangZhanJiaAttackHasVal = false;
    
            /// <summary>
            /// 神王战甲正道攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(103, IsRequired = false)]
        public int ShenWangZhanJiaAttack
        {
            get { return _ShenWangZhanJiaAttack; }
            set { _ShenWangZhanJiaAttack = value; ShenWangZhanJiaAttackHasVal = true; }
        }
        public bool ShenWangZhanJiaAttackSpecified
        {
            get { var tmp = ShenWangZhanJiaAttack; return ShenWangZhanJiaAttackHasVal; }
        }
        /// <summary>
        /// 神王战甲正道攻
        /// </summary>
            public int _ShenWangZhanJiaAttack;
            private bool ShenWangZhanJiaDefenseHasVal = false;
    
            /// <summary>
            /// 神王战甲正道防
            /// </summary>
        [global::ProtoBuf.ProtoMember(104, IsRequired = false)]
        public int ShenWangZhanJiaDefense
        {
            get { return _ShenWangZhanJiaDefense; }
            set { _ShenWangZhanJiaDefense = value; ShenWangZhanJiaDefenseHasVal = true; }
        }
        public bool ShenWangZhanJiaDefenseSpecified
        {
            get { var tmp = ShenWangZhanJiaDefense; return ShenWangZhanJiaDefenseHasVal; }
        }
        /// <summary>
        /// 神王战甲正道防
        /// </summary>
            public int _ShenWangZhanJiaDefense;
            /// <summary>
            /// Field 105, key bytes 0xC8 0x06.
            /// </summary>
            private bool ShenWangZhanJiaDamIncHasVal = false;
    
            /// <summary>
            /// 神王战甲伤害加成（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(105, IsRequired = false)]
        public int ShenWangZhanJiaDamInc
        {
            get { return _ShenWangZhanJiaDamInc; }
            set { _ShenWangZhanJiaDamInc = value; ShenWangZhanJiaDamIncHasVal = true; }
        }
        public bool ShenWangZhanJiaDamIncSpecified
        {
            get { var tmp = ShenWangZhanJiaDamInc; return ShenWangZhanJiaDamIncHasVal; }
        }
        /// <summary>
        /// 神王战甲伤害加成（百分制）
        /// </summary>
            public int _ShenWangZhanJiaDamInc;
            /// <summary>
            /// Field 106, key bytes 0xD0 0x06. Fields 106 to 117 are six Gold attack/defence pairs
            /// in Ice, Fire, Thunder, Electric, Forst and Snow order, attack first in each pair.
            /// </summary>
            private bool GoldAttackIceHasVal = false;
    
            /// <summary>
            /// 金装寒冰攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(106, IsRequired = false)]
        public int GoldAttackIce
        {
            get { return _GoldAttackIce; }
            set { _GoldAttackIce = value; GoldAttackIceHasVal = true; }
        }
        public bool GoldAttackIceSpecified
        {
            get { var tmp = GoldAttackIce; return GoldAttackIceHasVal; }
        }
        /// <summary>
        /// 金装寒冰攻
        /// </summary>
            public int _GoldAttackIce;
            private bool GoldDefenceIceHasVal = false;
    
            /// <summary>
            /// 金装寒冰防
            /// </summary>
        [global::ProtoBuf.ProtoMember(107, IsRequired = false)]
        public int GoldDefenceIce
        {
            get { return _GoldDefenceIce; }
            set { _GoldDefenceIce = value; GoldDefenceIceHasVal = true; }
        }
        public bool GoldDefenceIceSpecified
        {
            get { var tmp = GoldDefenceIce; return GoldDefenceIceHasVal; }
        }
        /// <summary>
        /// 金装寒冰防
        /// </summary>
            public int _GoldDefenceIce;
            private bool GoldAttackFireHasVal = false;
    
            /// <summary>
            /// 金装熔火攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(108, IsRequired = false)]
        public int GoldAttackFire
        {
            get { return _GoldAttackFire; }
            set { _GoldAttackFire = value; GoldAttackFireHasVal = true; }
        }
        public bool GoldAttackFireSpecified
        {
            get { var tmp = GoldAttackFire; return GoldAttackFireHasVal; }
        }
        /// <summary>
        /// 金装熔火攻
        /// </summary>
            public int _GoldAttackFire;
            private bool GoldDefenceFireHasVal = false;
    
            /// <summary>
            /// 金装熔火防
            /// </summary>
        [global::ProtoBuf.ProtoMember(109, IsRequired = false)]
        public int GoldDefenceFire
        {
            get { return _GoldDefenceFire; }
            set { _GoldDefenceFire = value; GoldDefenceFireHasVal = true; }
        }
        public bool GoldDefenceFireSpecified
        {
            get { var tmp = GoldDefenceFire; return GoldDefenceFireHasVal; }
        }
        /// <summary>
        /// 金装熔火防
        /// </summary>
            public int _GoldDefenceFire;
            private bool GoldAttackThunderHasVal = false;
    
            /// <summary>
            /// 金装雷蚀攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(110, IsRequired = false)]
        public int GoldAttackThunder
        {
            get { return _GoldAttackThunder; }
            set { _GoldAttackThunder = value; GoldAttackThunderHasVal = true; }
        }
        public bool GoldAttackThunderSpecified
        {
            get { var tmp = GoldAttackThunder; return GoldAttackThunderHasVal; }
        }
        /// <summary>
        /// 金装雷蚀攻
        /// </summary>
            public int _GoldAttackThunder;
            private bool GoldDefenceThunderHasVal = false;
    
            /// <summary>
            /// 金装雷蚀防
            /// </summary>
        [global::ProtoBuf.ProtoMember(111, IsRequired = false)]
        public int GoldDefenceThunder
        {
            get { return _GoldDefenceThunder; }
            set { _GoldDefenceThunder = value; GoldDefenceThunderHasVal = true; }
        }
        public bool GoldDefenceThunderSpecified
        {
            get { var tmp = GoldDefenceThunder; return GoldDefenceThunderHasVal; }
        }
        /// <summary>
        /// 金装雷蚀防
        /// </summary>
            public int _GoldDefenceThunder;
            private bool GoldAttackElectricHasVal = false;
    
            /// <summary>
            /// 金装掣电攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(112, IsRequired = false)]
        public int GoldAttackElectric
        {
            get { return _GoldAttackElectric; }
            set { _GoldAttackElectric = value; GoldAttackElectricHasVal = true; }
        }
        public bool GoldAttackElectricSpecified
        {
            get { var tmp = GoldAttackElectric; return GoldAttackElectricHasVal; }
        }
        /// <summary>
        /// 金装掣电攻
        /// </summary>
            public int _GoldAttackElectric;
            private bool GoldDefenceElectricHasVal = false;
    
            /// <summary>
            /// 金装掣电防
            /// </summary>
        [global::ProtoBuf.ProtoMember(113, IsRequired = false)]
        public int GoldDefenceElectric
        {
            get { return _GoldDefenceElectric; }
            set { _GoldDefenceElectric = value; GoldDefenceElectricHasVal = true; }
        }
        public bool GoldDefenceElectricSpecified
        {
            get { var tmp = GoldDefenceElectric; return GoldDefenceElectricHasVal; }
        }
        /// <summary>
        /// 金装掣电防
        /// </summary>
            public int _GoldDefenceElectric;
            /// <summary>
            /// Field 114, key bytes 0x90 0x07. Members are matched by number, so the spelling of
            /// the member name does not reach the wire.
            /// </summary>
            private bool GoldAttackForstHasVal = false;
    
            /// <summary>
            /// 金装凝木攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(114, IsRequired = false)]
        public int GoldAttackForst
        {
            get { return _GoldAttackForst; }
            set { _GoldAttackForst = value; GoldAttackForstHasVal = true; }
        }
        public bool GoldAttackForstSpecified
        {
            get { var tmp = GoldAttackForst; return GoldAttackForstHasVal; }
        }
        /// <summary>
        /// 金装凝木攻
        /// </summary>
            public int _GoldAttackForst;
            private bool GoldDefenceForstHasVal = false;
    
            /// <summary>
            /// 金装凝木防
            /// </summary>
        [global::ProtoBuf.ProtoMember(115, IsRequired = false)]
        public int GoldDefenceForst
        {
            get { return _GoldDefenceForst; }
            set { _GoldDefenceForst = value; GoldDefenceForstHasVal = true; }
        }
        public bool GoldDefenceForstSpecified
        {
            get { var tmp = GoldDefenceForst; return GoldDefenceForstHasVal; }
        }
        /// <summary>
        /// 金装凝木防
        /// </summary>
            public int _GoldDefenceForst;
            private bool GoldAttackSnowHasVal = false;
    
            /// <summary>
            /// 金装斩风攻
            /// </summary>
        [global::ProtoBuf.ProtoMember(116, IsRequired = false)]
        public int GoldAttackSnow
        {
            get { return _GoldAttackSnow; }
            set { _GoldAttackSnow = value; GoldAttackSnowHasVal = true; }
        }
        public bool GoldAttackSnowSpecified
        {
            get { var tmp = GoldAttackSnow; return GoldAttackSnowHasVal; }
        }
        /// <summary>
        /// 金装斩风攻
        /// </summary>
            public int _GoldAttackSnow;
            private bool GoldDefenceSnowHasVal = false;
    
            /// <summary>
            /// 金装斩风防
            /// </summary>
        [global::ProtoBuf.ProtoMember(117, IsRequired = false)]
        public int GoldDefenceSnow
        {
            get { return _GoldDefenceSnow; }
            set { _GoldDefenceSnow = value; GoldDefenceSnowHasVal = true; }
        }
        public bool GoldDefenceSnowSpecified
        {
            get { var tmp = GoldDefenceSnow; return GoldDefenceSnowHasVal; }
        }
        /// <summary>
        /// 金装斩风防
        /// </summary>
            public int _GoldDefenceSnow;
            /// <summary>
            /// Field 118, key bytes 0xB0 0x07. The ShenYu group spans fields 118 to 121.
            /// </summary>
            private bool ShenYuHitPercentHasVal = false;
    
            /// <summary>
            /// 神羽率先出手概率
            /// </summary>
        [global::ProtoBuf.ProtoMember(118, IsRequired = false)]
        public int ShenYuHitPercent
        {
            get { return _ShenYuHitPercent; }
            set { _ShenYuHitPercent = value; ShenYuHitPercentHasVal = true; }
        }
        public bool ShenYuHitPercentSpecified
        {
            get { var tmp = ShenYuHitPercent; return ShenYuHitPercentHasVal; }
        }
        /// <summary>
        /// 神羽率先出手概率
        /// </summary>
            public int _ShenYuHitPercent;
            private bool ShenYuMissPercentHasVal = false;
    
            /// <summary>
            /// 神羽身法概率
            /// </summary>
        [global::ProtoBuf.ProtoMember(119, IsRequired = false)]
        public int ShenYuMissPercent
        {
            get { return _ShenYuMissPercent; }
            set { _ShenYuMissPercent = value; ShenYuMissPercentHasVal = true; }
        }
        public bool ShenYuMissPercentSpecified
        {
            get { var tmp = ShenYuMissPercent; return ShenYuMissPercentHasVal; }
        }
        /// <summary>
        /// 神羽身法概率
        /// </summary>
            public int _ShenYuMissPercent;
            /// <summary>
            /// Field 120, key bytes 0xC0 0x07. ShenYuPercent has the same summary text as
            /// ShenYuMissPercent, but it is a separate field (120, not 119) with its own value and
            /// flag.
            /// </summary>
            private bool ShenYuPercentHasVal = false;
    
            /// <summary>
            /// 神羽身法概率
            /// </summary>
        [global::ProtoBuf.ProtoMember(120, IsRequired = false)]
        public int ShenYuPercent
        {
            get { return _ShenYuPercent; }
            set { _ShenYuPercent = value; ShenYuPercentHasVal = true; }
        }
        public bool ShenYuPercentSpecified
        {
            get { var tmp = ShenYuPercent; return ShenYuPercentHasVal; }
        }
        /// <summary>
        /// 神羽身法概率
        /// </summary>
            public int _ShenYuPercent;
            private bool ShenYuIncPercentHasVal = false;
    
            /// <summary>
            /// 神羽伤害加成概率（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(121, IsRequired = false)]
        public int ShenYuIncPercent
        {
            get { return _ShenYuIncPercent; }
            set { _ShenYuIncPercent = value; ShenYuIncPercentHasVal = true; }
        }
        public bool ShenYuIncPercentSpecified
        {
            get { var tmp = ShenYuIncPercent; return ShenYuIncPercentHasVal; }
        }
        /// <summary>
        /// 神羽伤害加成概率（百分制）
        /// </summary>
            public int _ShenYuIncPercent;
            /// <summary>
            /// Field 122, key bytes 0xD0 0x07. The ShenJi group spans fields 122 to 125.
            /// </summary>
            private bool ShenJiPercentHasVal = false;
    
            /// <summary>
            /// 神迹吸血几率（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(122, IsRequired = false)]
        public int ShenJiPercent
        {
            get { return _ShenJiPercent; }
            set { _ShenJiPercent = value; ShenJiPercentHasVal = true; }
        }
        public bool ShenJiPercentSpecified
        {
            get { var tmp = ShenJiPercent; return ShenJiPercentHasVal; }
        }
        /// <summary>
        /// 神迹吸血几率（百分制）
        /// </summary>
            public int _ShenJiPercent;
            private bool ShenJiDelPercentHasVal = false;
    
            /// <summary>
            /// 神迹目标受吸血效果削减（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(123, IsRequired = false)]
        public int ShenJiDelPercent
        {
            get { return _ShenJiDelPercent; }
            set { _ShenJiDelPercent = value; ShenJiDelPercentHasVal = true; }
        }
        public bool ShenJiDelPercentSpecified
        {
            get { var tmp = ShenJiDelPercent; return ShenJiDelPercentHasVal; }
        }
        /// <summary>
        /// 神迹目标受吸血效果削减（百分制）
        /// </summary>
            public int _ShenJiDelPercent;
            private bool ShenJiDamIncPercentHasVal = false;
    
            /// <summary>
            /// 神迹伤害增加（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(124, IsRequired = false)]
        public int ShenJiDamIncPercent
        {
            get { return _ShenJiDamIncPercent; }
            set { _ShenJiDamIncPercent = value; ShenJiDamIncPercentHasVal = true; }
        }
        public bool ShenJiDamIncPercentSpecified
        {
            get { var tmp = ShenJiDamIncPercent; return ShenJiDamIncPercentHasVal; }
        }
        /// <summary>
        /// 神迹伤害增加（百分制）
        /// </summary>
            public int _ShenJiDamIncPercent;
            private bool ShenJiDamDelPercentHasVal = false;
    
            /// <summary>
            /// 神迹目标伤害减少（百分制）
            /// </summary>
        [global::ProtoBuf.ProtoMember(125, IsRequired = false)]
        public int ShenJiDamDelPercent
        {
            get { return _ShenJiDamDelPercent; }
            set { _ShenJiDamDelPercent = value; ShenJiDamDelPercentHasVal = true; }
        }
        public bool ShenJiDamDelPercentSpecified
        {
            get { var tmp = ShenJiDamDelPercent; return ShenJiDamDelPercentHasVal; }
        }
        /// <summary>
        /// 神迹目标伤害减少（百分制）
        /// </summary>
            public int _ShenJiDamDelPercent;
            /// <summary>
            /// Field 126, key bytes 0xF0 0x07. HuiXinHitDecRate and HuiXinDamageDecPercent (127)
            /// are separate from HuiXinHitRate (16) and HXDamageIncPercent (17).
            /// </summary>
            private bool HuiXinHitDecRateHasVal = false;
    
            /// <summary>
            /// 会心击免疫几率
            /// </summary>
        [global::ProtoBuf.ProtoMember(126, IsRequired = false)]
        public int HuiXinHitDecRate
        {
            get { return _HuiXinHitDecRate; }
            set { _HuiXinHitDecRate = value; HuiXinHitDecRateHasVal = true; }
        }
        public bool HuiXinHitDecRateSpecified
        {
            get { var tmp = HuiXinHitDecRate; return HuiXinHitDecRateHasVal; }
        }
        /// <summary>
        /// 会心击免疫几率
        /// </summary>
            public int _HuiXinHitDecRate;
            private bool HuiXinDamageDecPercentHasVal = false;
    
            /// <summary>
            /// 会心击被增加的伤害百分比
            /// </summary>
        [global::ProtoBuf.ProtoMember(127, IsRequired = false)]
        public int HuiXinDamageDecPercent
        {
            get { return _HuiXinDamageDecPercent; }
            set { _HuiXinDamageDecPercent = value; HuiXinDamageDecPercentHasVal = true; }
        }
        public bool HuiXinDamageDecPercentSpecified
        {
            get { var tmp = HuiXinDamageDecPercent; return HuiXinDamageDecPercentHasVal; }
        }
        /// <summary>
        /// 会心击被增加的伤害百分比
        /// </summary>
            public int _HuiXinDamageDecPercent;
            /// <summary>
            /// Field 128, key bytes 0x80 0x08.
            /// </summary>
            private bool HuaShenLevelHasVal = false;
    
            /// <summary>
            /// 化神等级
            /// </summary>
        [global::ProtoBuf.ProtoMember(128, IsRequired = false)]
        public int HuaShenLevel
        {
            get { return _HuaShenLevel; }
            set { _HuaShenLevel = value; HuaShenLevelHasVal = true; }
        }
        public bool HuaShenLevelSpecified
        {
            get { var tmp = HuaShenLevel; return HuaShenLevelHasVal; }
        }
        /// <summary>
        /// 化神等级
        /// </summary>
            public int _HuaShenLevel;
            /// <summary>
            /// Field 129 is the highest number in the contract: a nested message under key bytes
            /// 0x8A 0x08 ((129 &lt;&lt; 3) | 2 = 1034). Data for higher field numbers from a newer
            /// peer has no member to land in, and protobuf-net skips it when decoding, since the
            /// class does not derive from Extensible.
            /// </summary>
            private bool QQDataHasVal = false;
    
            /// <summary>
            /// QQ游戏数据
            /// </summary>
        [global::ProtoBuf.ProtoMember(129, IsRequired = false)]
        public Shark.SMDQQGameData QQData
        {
            get { return _QQData; }
            // Same as KneadFaceFinalData: the reference is stored and the flag raised even for
            // null.
            set { _QQData = value; QQDataHasVal = true; }
        }
        public bool QQDataSpecified
        {
            // Non-null and flagged are both required, so a null QQData is left out of the message.
            get { return this.QQData != null && QQDataHasVal; }
        }
        /// <summary>
        /// QQ游戏数据
        /// </summary>
            public Shark.SMDQQGameData _QQData;
        
    }
    
}
