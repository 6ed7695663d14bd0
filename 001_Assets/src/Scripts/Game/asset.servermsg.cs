/*
 * Defines protobuf-net contracts for a run of network messages, each class tagged with its own
 * ushort number from 80 to 94 and encoded member by member under the ProtoMember tag numbers.
 * Every scalar and string member has the same three parts: a public backing field, a private
 * HasVal flag that only the property setter raises, and a Specified property that reports that
 * flag, where string members also require a non-null value. protobuf-net assigns decoded members
 * through these setters and consults the Specified properties, so a flag is true only for values
 * set in code or present on the wire. Because of this, a reader can tell a transmitted zero from
 * an absent field. GC_DispatchEventList nests Struct_ScriptEventItem entries in a list, and
 * GC_Buff_Add carries a plain list of ints.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using ProtoBuf;

namespace Shark
{
/// <summary>
/// 玩家属性同步
/// </summary>
    [global::MessageAttribute((ushort)80)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_SyncAttr
    {
        
        /// <summary>
        /// All thirteen members of this message are optional, so one sync may carry any subset of
        /// them. A field that was left out still reads as 0 or null. Check the matching Specified
        /// property before applying a value, otherwise a missing attribute looks exactly like one
        /// reset to zero.
        /// </summary>
        private bool ApHasVal;
        /// <summary>
        /// The backing field is public, so writing _Ap directly skips the setter and leaves
        /// ApHasVal false. The value then will not count as present. Assign through Ap whenever the
        /// field must be marked.
        /// </summary>
        public int _Ap;
        private bool KillerNameHasVal;
        /// <summary>
        /// Starts as null; while it is null, KillerNameSpecified stays false whatever the flag
        /// says.
        /// </summary>
        public string _KillerName;
        private bool VictimNameHasVal;
        public string _VictimName;
        private bool PkValueHasVal;
        public int _PkValue;
        private bool ServerLevelHasVal;
        public int _ServerLevel;
        private bool LastDeathTimeHasVal;
        public long _LastDeathTime;
        private bool SilenceTimeHasVal;
        public long _SilenceTime;
        private bool WingIdHasVal;
        public int _WingId;
        private bool ScenePointHasVal;
        public int _ScenePoint;
        private bool LevenSceneTimeHasVal;
        public long _LevenSceneTime;
        private bool LingGangValueHasVal;
        public long _LingGangValue;
        private bool ShenYuLevelHasVal;
        public int _ShenYuLevel;
        private bool HuaShenLevelHasVal;
        public int _HuaShenLevel;
        /// <summary>
        /// Tag 1 identifies this member on the wire. The tag number, not the declaration order, is
        /// what both sides match on, so renumbering a tag breaks decoding against the peer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Ap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Ap
        {
            get => _Ap;
            set
            {
                // The value is stored first and the flag is raised next, even when the value
                // equals the default. For example, Ap = 0 leaves the number at 0 but makes
                // ApSpecified true.
                _Ap = value;
                ApHasVal = true;
            }
        }

        public bool ApSpecified
        {
            get
            {
                // The discarded read has no effect on the result. The answer comes from ApHasVal
                // alone: false on a fresh instance, true after any assignment through Ap,
                // including the one the deserializer makes when tag 1 is present.
                _ = Ap;
                return ApHasVal;
            }
        }
        /// <summary>
        /// Optional string under tag 2, encoded as length-prefixed text by the default format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"KillerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string KillerName
        {
            get => _KillerName;
            set
            {
                // Assigning null still raises the flag, and the Specified check below is what
                // filters that case out.
                _KillerName = value;
                KillerNameHasVal = true;
            }
        }

        public bool KillerNameSpecified
        {
            // Both conditions are needed. KillerName = null gives flag true but value null, so
            // this returns false. A name that was never set gives flag false, so this also returns
            // false. Only a non-null name assigned through the setter counts as present.
            get => KillerName != null && KillerNameHasVal;
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"VictimName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string VictimName
        {
            get => _VictimName;
            set
            {
                _VictimName = value;
                VictimNameHasVal = true;
            }
        }

        public bool VictimNameSpecified
        {
            // Same rule as KillerNameSpecified: a null VictimName is never reported as specified,
            // even after an explicit assignment.
            get => VictimName != null && VictimNameHasVal;
        }

        /// <summary>
        /// Tag 4 uses TwosComplement, a plain varint. A negative PkValue is therefore sign-extended
        /// and takes ten bytes on the wire, while small positive values take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"PkValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PkValue
        {
            get => _PkValue;
            set
            {
                _PkValue = value;
                PkValueHasVal = true;
            }
        }

        public bool PkValueSpecified
        {
            get
            {
                // Result depends only on PkValueHasVal, so a PkValue of 0 that arrived on the wire
                // is still reported as specified.
                _ = PkValue;
                return PkValueHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ServerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ServerLevel
        {
            get => _ServerLevel;
            set
            {
                _ServerLevel = value;
                ServerLevelHasVal = true;
            }
        }

        public bool ServerLevelSpecified
        {
            get
            {
                _ = ServerLevel;
                return ServerLevelHasVal;
            }
        }
        /// <summary>
        /// LastDeathTime is a long under tag 6, encoded as a plain varint like the ints. Values up
        /// to 2^63-1 fit, and negative values cost ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"LastDeathTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long LastDeathTime
        {
            get => _LastDeathTime;
            set
            {
                // Any assignment marks the field, so copying a default 0 from another instance
                // also makes LastDeathTimeSpecified true.
                _LastDeathTime = value;
                LastDeathTimeHasVal = true;
            }
        }

        public bool LastDeathTimeSpecified
        {
            get
            {
                _ = LastDeathTime;
                return LastDeathTimeHasVal;
            }
        }
        /// <summary>
        /// SilenceTime follows the same optional long pattern under tag 7. A reader should test
        /// SilenceTimeSpecified before treating 0 as a cleared value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"SilenceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SilenceTime
        {
            get => _SilenceTime;
            set
            {
                _SilenceTime = value;
                SilenceTimeHasVal = true;
            }
        }

        public bool SilenceTimeSpecified
        {
            get
            {
                _ = SilenceTime;
                return SilenceTimeHasVal;
            }
        }
        /// <summary>
        /// WingId is an optional int under tag 8. An absent tag leaves both the value at 0 and
        /// WingIdSpecified false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"WingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WingId
        {
            get => _WingId;
            set
            {
                _WingId = value;
                WingIdHasVal = true;
            }
        }

        public bool WingIdSpecified
        {
            get
            {
                _ = WingId;
                return WingIdHasVal;
            }
        }
        /// <summary>
        /// ScenePoint is an optional int under tag 9, with the same absent-versus-zero rule as the
        /// other members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ScenePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ScenePoint
        {
            get => _ScenePoint;
            set
            {
                _ScenePoint = value;
                ScenePointHasVal = true;
            }
        }

        public bool ScenePointSpecified
        {
            get
            {
                _ = ScenePoint;
                return ScenePointHasVal;
            }
        }
        /// <summary>
        /// LevenSceneTime is an optional long under tag 10. It is stored exactly as received, and
        /// no conversion or range check is applied here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"LevenSceneTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long LevenSceneTime
        {
            get => _LevenSceneTime;
            set
            {
                _LevenSceneTime = value;
                LevenSceneTimeHasVal = true;
            }
        }

        public bool LevenSceneTimeSpecified
        {
            get
            {
                _ = LevenSceneTime;
                return LevenSceneTimeHasVal;
            }
        }
        /// <summary>
        /// LingGangValue is an optional long under tag 11. Its flag is raised only by this setter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"LingGangValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long LingGangValue
        {
            get => _LingGangValue;
            set
            {
                _LingGangValue = value;
                LingGangValueHasVal = true;
            }
        }

        public bool LingGangValueSpecified
        {
            get
            {
                _ = LingGangValue;
                return LingGangValueHasVal;
            }
        }
        /// <summary>
        /// ShenYuLevel is an optional int under tag 12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ShenYuLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShenYuLevel
        {
            get => _ShenYuLevel;
            set
            {
                _ShenYuLevel = value;
                ShenYuLevelHasVal = true;
            }
        }

        public bool ShenYuLevelSpecified
        {
            get
            {
                _ = ShenYuLevel;
                return ShenYuLevelHasVal;
            }
        }
        /// <summary>
        /// HuaShenLevel is the last member, an optional int under tag 13. A new attribute added to
        /// this message needs a fresh tag number above those in use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"HuaShenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HuaShenLevel
        {
            get => _HuaShenLevel;
            set
            {
                _HuaShenLevel = value;
                HuaShenLevelHasVal = true;
            }
        }

        public bool HuaShenLevelSpecified
        {
            get
            {
                _ = HuaShenLevel;
                return HuaShenLevelHasVal;
            }
        }

    }
/// <summary>
/// 冲锋技能包
/// </summary>
    [global::MessageAttribute((ushort)81)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_Dash_Skill
    {

        /// <summary>
        /// Every member of this message is marked IsRequired = true, unlike the sync message above.
        /// Each one still keeps its own HasVal flag and Specified property.
        /// </summary>
        private bool ObjIdHasVal;
        public int _ObjId;
        private bool DashTypeHasVal;
        public int _DashType;
        private bool DashDurationHasVal;
        public int _DashDuration;
        private bool DelayDashTimeHasVal;
        public int _DelayDashTime;
        private bool TargetXHasVal;
        public float _TargetX;
        private bool TargetZHasVal;
        public float _TargetZ;
        /// <summary>
        /// ObjId is a required int under tag 1. It is encoded as a plain varint, so a negative id
        /// costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ObjId
        {
            get => _ObjId;
            set
            {
                // Assigning through the setter marks ObjId as present. Writing _ObjId directly
                // does not.
                _ObjId = value;
                ObjIdHasVal = true;
            }
        }
        public bool ObjIdSpecified
        {
            get
            {
                _ = ObjId;
                return ObjIdHasVal;
            }
        }
        /// <summary>
        /// DashType is required under tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"DashType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DashType
        {
            get => _DashType;
            set
            {
                _DashType = value;
                DashTypeHasVal = true;
            }
        }
        public bool DashTypeSpecified
        {
            get
            {
                _ = DashType;
                return DashTypeHasVal;
            }
        }
        /// <summary>
        /// DashDuration and DelayDashTime under tags 3 and 4 are ints. Their units are not fixed by
        /// this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"DashDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DashDuration
        {
            get => _DashDuration;
            set
            {
                _DashDuration = value;
                DashDurationHasVal = true;
            }
        }
        public bool DashDurationSpecified
        {
            get
            {
                _ = DashDuration;
                return DashDurationHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DelayDashTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DelayDashTime
        {
            get => _DelayDashTime;
            set
            {
                _DelayDashTime = value;
                DelayDashTimeHasVal = true;
            }
        }
        public bool DelayDashTimeSpecified
        {
            get
            {
                _ = DelayDashTime;
                return DelayDashTimeHasVal;
            }
        }
        /// <summary>
        /// TargetX under tag 5 is a float, and TargetZ under tag 6 follows the same pattern.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"TargetX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public float TargetX
        {
            get => _TargetX;
            set
            {
                // The float is stored unchanged, and the flag is raised regardless of the value,
                // including 0 or NaN.
                _TargetX = value;
                TargetXHasVal = true;
            }
        }
        public bool TargetXSpecified
        {
            get
            {
                _ = TargetX;
                return TargetXHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"TargetZ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public float TargetZ
        {
            get => _TargetZ;
            set
            {
                _TargetZ = value;
                TargetZHasVal = true;
            }
        }
        public bool TargetZSpecified
        {
            get
            {
                _ = TargetZ;
                return TargetZHasVal;
            }
        }

    }
/// <summary>
/// 请求复活
/// </summary>
    [global::MessageAttribute((ushort)82)]
    [global::ProtoBuf.ProtoContract()]
    public  class CG_Player_ReLive
    {

        /// <summary>
        /// This message has one required member, Type, and one optional member, Auto.
        /// </summary>
        private bool TypeHasVal;
        public int _Type;
        private bool AutoHasVal;
        public bool _Auto;

        /// <summary>
        /// Type is required under tag 1. TypeSpecified is true after any assignment through Type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get => _Type;
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get
            {
                _ = Type;
                return TypeHasVal;
            }
        }
        /// <summary>
        /// Auto is an optional bool under tag 2. An unset Auto reads as false, and AutoSpecified
        /// tells an explicit false apart from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Auto", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Auto
        {
            get => _Auto;
            set
            {
                _Auto = value;
                AutoHasVal = true;
            }
        }

        public bool AutoSpecified
        {
            get
            {
                // Returns AutoHasVal, so Auto = false set through the property still reports true
                // here.
                _ = Auto;
                return AutoHasVal;
            }
        }

    }
/// <summary>
/// 复活通知
/// </summary>
    [global::MessageAttribute((ushort)83)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_Player_ReLive
    {

        /// <summary>
        /// Result is required. KillerName, KillerGuid and CostType are optional and may be missing
        /// from any given instance.
        /// </summary>
        private bool ResultHasVal;
        public int _Result;
        private bool KillerNameHasVal;
        public string _KillerName;
        private bool KillerGuidHasVal;
        public long _KillerGuid;
        private bool CostTypeHasVal;
        public int _CostType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Result
        {
            get => _Result;
            set
            {
                _Result = value;
                ResultHasVal = true;
            }
        }

        public bool ResultSpecified
        {
            get
            {
                // Reads through this.Result, which has the same effect as the plain form used
                // elsewhere. The returned value is ResultHasVal alone.
                _ = this.Result;
                return ResultHasVal;
            }
        }
        /// <summary>
        /// KillerName is an optional string under tag 2, with the same null rule as the sync
        /// message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"KillerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string KillerName
        {
            get => _KillerName;
            set
            {
                _KillerName = value;
                KillerNameHasVal = true;
            }
        }

        public bool KillerNameSpecified
        {
            // A null KillerName gives false even after an explicit assignment, so code should
            // check this before displaying the name.
            get => KillerName != null && KillerNameHasVal;
        }

        /// <summary>
        /// KillerGuid is a long under tag 3, encoded as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"KillerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long KillerGuid
        {
            get => _KillerGuid;
            set
            {
                _KillerGuid = value;
                KillerGuidHasVal = true;
            }
        }

        public bool KillerGuidSpecified
        {
            get
            {
                _ = KillerGuid;
                return KillerGuidHasVal;
            }
        }
        /// <summary>
        /// CostType is an optional int under tag 4. An absent tag reads as 0 with CostTypeSpecified
        /// false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"CostType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CostType
        {
            get => _CostType;
            set
            {
                _CostType = value;
                CostTypeHasVal = true;
            }
        }

        public bool CostTypeSpecified
        {
            get
            {
                _ = CostType;
                return CostTypeHasVal;
            }
        }

    }
/// <summary>
/// 冲锋打断主角通知
/// </summary>
    [global::MessageAttribute((ushort)84)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_Impact_Miss
    {

        /// <summary>
        /// TargetId is required, and IsMissLimit is optional.
        /// </summary>
        private bool TargetIdHasVal;
        public int _TargetId;
        private bool IsMissLimitHasVal;
        public bool _IsMissLimit;
        /// <summary>
        /// TargetId under tag 1 is a required int.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TargetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TargetId
        {
            get => _TargetId;
            set
            {
                _TargetId = value;
                TargetIdHasVal = true;
            }
        }
        public bool TargetIdSpecified
        {
            get
            {
                _ = TargetId;
                return TargetIdHasVal;
            }
        }
        /// <summary>
        /// IsMissLimit is an optional bool under tag 2. When it is absent, it reads as false, and
        /// IsMissLimitSpecified is false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsMissLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsMissLimit
        {
            get => _IsMissLimit;
            set
            {
                _IsMissLimit = value;
                IsMissLimitHasVal = true;
            }
        }

        public bool IsMissLimitSpecified
        {
            get
            {
                // The flag alone decides the result, so a transmitted false still reports true.
                _ = IsMissLimit;
                return IsMissLimitHasVal;
            }
        }

    }
/// <summary>
/// 请求触发默认脚本
/// </summary>
    [global::MessageAttribute((ushort)85)]
    [global::ProtoBuf.ProtoContract()]
    public  class CG_ScriptDefaultEvent
    {

        /// <summary>
        /// This message carries a single required member, npcId under tag 1.
        /// </summary>
        private bool npcIdHasVal;
        public int _npcId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int npcId
        {
            get => _npcId;
            set
            {
                // Setting npcId marks it present for npcIdSpecified. Writing _npcId directly
                // leaves the flag false.
                _npcId = value;
                npcIdHasVal = true;
            }
        }
        public bool npcIdSpecified
        {
            get
            {
                _ = npcId;
                return npcIdHasVal;
            }
        }

    }
/// <summary>
/// 请求触发脚本
/// </summary>
    [global::MessageAttribute((ushort)86)]
    [global::ProtoBuf.ProtoContract()]
    public  class CG_ScriptEventRequest
    {

        /// <summary>
        /// All three members are required, and each one has its own flag.
        /// </summary>
        private bool npcIdHasVal;
        public int _npcId;
        private bool scriptIdHasVal;
        public int _scriptId;
        private bool exIndexHasVal;
        public int _exIndex;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int npcId
        {
            get => _npcId;
            set
            {
                _npcId = value;
                npcIdHasVal = true;
            }
        }
        public bool npcIdSpecified
        {
            get
            {
                _ = npcId;
                return npcIdHasVal;
            }
        }
        /// <summary>
        /// scriptId is under tag 2 and exIndex under tag 3. These tag numbers must stay matched
        /// with the peer's definition.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"scriptId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scriptId
        {
            get => _scriptId;
            set
            {
                _scriptId = value;
                scriptIdHasVal = true;
            }
        }
        public bool scriptIdSpecified
        {
            get
            {
                _ = scriptId;
                return scriptIdHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exIndex
        {
            get => _exIndex;
            set
            {
                // exIndex is stored as received, and no range check is applied here.
                _exIndex = value;
                exIndexHasVal = true;
            }
        }
        public bool exIndexSpecified
        {
            get
            {
                _ = exIndex;
                return exIndexHasVal;
            }
        }

    }
/// <summary>
/// 脚本返回事件
/// </summary>
    [global::MessageAttribute((ushort)87)]
    [global::ProtoBuf.ProtoContract()]
    public  class Struct_ScriptEventItem
    {

        /// <summary>
        /// Used as the element type of GC_DispatchEventList.itemList, and also has its own message
        /// number. The first five members are required, and uiId and platformId are optional.
        /// </summary>
        private bool typeHasVal;
        public int _type;
        private bool stateHasVal;
        public int _state;
        private bool indexHasVal;
        public int _index;
        private bool strStringHasVal;
        public string _strString;
        private bool scriptIdHasVal;
        public int _scriptId;
        private bool uiIdHasVal;
        public int _uiId;
        private bool platformIdHasVal;
        public int _platformId;
        /// <summary>
        /// type under tag 1 is a required int.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get => _type;
            set
            {
                _type = value;
                typeHasVal = true;
            }
        }
        public bool typeSpecified
        {
            get
            {
                _ = type;
                return typeHasVal;
            }
        }
        /// <summary>
        /// state under tag 2 and index under tag 3 are required ints, set and flagged the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get => _state;
            set
            {
                _state = value;
                stateHasVal = true;
            }
        }
        public bool stateSpecified
        {
            get
            {
                _ = state;
                return stateHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get => _index;
            set
            {
                _index = value;
                indexHasVal = true;
            }
        }
        public bool indexSpecified
        {
            get
            {
                _ = index;
                return indexHasVal;
            }
        }
        /// <summary>
        /// strString is a required string under tag 4. strStringSpecified still reports false
        /// whenever the text is null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"strString", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strString
        {
            get => _strString;
            set
            {
                _strString = value;
                strStringHasVal = true;
            }
        }

        public bool strStringSpecified
        {
            // Returns true only when a non-null string was assigned through strString. A null
            // string or an unset string both give false.
            get => strString != null && strStringHasVal;
        }

        /// <summary>
        /// scriptId is a required int under tag 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"scriptId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scriptId
        {
            get => _scriptId;
            set
            {
                _scriptId = value;
                scriptIdHasVal = true;
            }
        }
        public bool scriptIdSpecified
        {
            get
            {
                _ = scriptId;
                return scriptIdHasVal;
            }
        }
        /// <summary>
        /// uiId is an optional int under tag 6. Check uiIdSpecified before using it, because an
        /// absent field reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"uiId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uiId
        {
            get => _uiId;
            set
            {
                _uiId = value;
                uiIdHasVal = true;
            }
        }

        public bool uiIdSpecified
        {
            get
            {
                _ = uiId;
                return uiIdHasVal;
            }
        }
        /// <summary>
        /// platformId is an optional int under tag 7, with the same absent-versus-zero rule.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"platformId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int platformId
        {
            get => _platformId;
            set
            {
                _platformId = value;
                platformIdHasVal = true;
            }
        }

        public bool platformIdSpecified
        {
            get
            {
                _ = platformId;
                return platformIdHasVal;
            }
        }

    }
/// <summary>
/// 脚本事件List
/// </summary>
    [global::MessageAttribute((ushort)88)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_DispatchEventList
    {

        /// <summary>
        /// npcId and isMain use tags 1 and 3, and the item list uses tag 2 in between. The
        /// declaration order here does not follow the tag order, and only the tags matter on the
        /// wire.
        /// </summary>
        private bool npcIdHasVal;
        public int _npcId;
        private bool isMainHasVal;
        public bool _isMain;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int npcId
        {
            get => _npcId;
            set
            {
                _npcId = value;
                npcIdHasVal = true;
            }
        }
        public bool npcIdSpecified
        {
            get
            {
                _ = npcId;
                return npcIdHasVal;
            }
        }
        /// <summary>
        /// isMain is a required bool under tag 3. A default false still reports unspecified until
        /// the property is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isMain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isMain
        {
            get => _isMain;
            set
            {
                _isMain = value;
                isMainHasVal = true;
            }
        }
        public bool isMainSpecified
        {
            get
            {
                _ = isMain;
                return isMainHasVal;
            }
        }
        /// <summary>
        /// Each entry is a nested Struct_ScriptEventItem encoded under repeated tag 2. Decoded
        /// entries are added to this list in wire order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.Struct_ScriptEventItem")]
        public  List<Shark.Struct_ScriptEventItem> itemList = new List<Shark.Struct_ScriptEventItem>();

    }
/// <summary>
/// 回合属性效果
/// </summary>
    [global::MessageAttribute((ushort)89)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_Buff_Add
    {

        /// <summary>
        /// All five scalar members are required. The Attrs list under tag 6 can hold any number of
        /// ints, including none.
        /// </summary>
        private bool ImpactIdHasVal;
        public int _ImpactId;
        private bool LogicIdHasVal;
        public int _LogicId;
        private bool StartTimeHasVal;
        public long _StartTime;
        private bool DurationHasVal;
        public long _Duration;
        private bool OverLayCountHasVal;
        public int _OverLayCount;
        /// <summary>
        /// ImpactId is under tag 1 and LogicId under tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ImpactId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ImpactId
        {
            get => _ImpactId;
            set
            {
                _ImpactId = value;
                ImpactIdHasVal = true;
            }
        }
        public bool ImpactIdSpecified
        {
            get
            {
                _ = ImpactId;
                return ImpactIdHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"LogicId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int LogicId
        {
            get => _LogicId;
            set
            {
                _LogicId = value;
                LogicIdHasVal = true;
            }
        }
        public bool LogicIdSpecified
        {
            get
            {
                _ = LogicId;
                return LogicIdHasVal;
            }
        }
        /// <summary>
        /// StartTime under tag 3 and Duration under tag 4 are longs encoded as plain varints. This
        /// class does not combine them or check that they are consistent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long StartTime
        {
            get => _StartTime;
            set
            {
                _StartTime = value;
                StartTimeHasVal = true;
            }
        }
        public bool StartTimeSpecified
        {
            get
            {
                _ = StartTime;
                return StartTimeHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Duration
        {
            get => _Duration;
            set
            {
                _Duration = value;
                DurationHasVal = true;
            }
        }
        public bool DurationSpecified
        {
            get
            {
                _ = Duration;
                return DurationHasVal;
            }
        }
        /// <summary>
        /// OverLayCount is a required int under tag 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"OverLayCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OverLayCount
        {
            get => _OverLayCount;
            set
            {
                _OverLayCount = value;
                OverLayCountHasVal = true;
            }
        }
        public bool OverLayCountSpecified
        {
            get
            {
                _ = OverLayCount;
                return OverLayCountHasVal;
            }
        }
        /// <summary>
        /// Repeated ints under tag 6. Each decoded value is added to Attrs, and an empty list means
        /// the message carried no values for this tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, TypeName = "Shark.int")]
        public  List<int> Attrs = new List<int>();

    }
/// <summary>
/// 回合属性效果结束
/// </summary>
    [global::MessageAttribute((ushort)90)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_Buff_End
    {

        /// <summary>
        /// This message has a single required member, impactId under tag 1.
        /// </summary>
        private bool impactIdHasVal;
        public int _impactId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"impactId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int impactId
        {
            get => _impactId;
            set
            {
                _impactId = value;
                impactIdHasVal = true;
            }
        }
        public bool impactIdSpecified
        {
            get
            {
                _ = impactId;
                return impactIdHasVal;
            }
        }

    }
/// <summary>
/// 显示buff特效
/// </summary>
    [global::MessageAttribute((ushort)91)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_ShowBuff_Effect
    {

        /// <summary>
        /// effectId and targetId are required. posX and posZ are optional.
        /// </summary>
        private bool effectIdHasVal;
        public int _effectId;
        private bool targetIdHasVal;
        public int _targetId;
        private bool posXHasVal;
        public float _posX;
        private bool posZHasVal;
        public float _posZ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"effectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectId
        {
            get => _effectId;
            set
            {
                _effectId = value;
                effectIdHasVal = true;
            }
        }
        public bool effectIdSpecified
        {
            get
            {
                _ = effectId;
                return effectIdHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetId
        {
            get => _targetId;
            set
            {
                _targetId = value;
                targetIdHasVal = true;
            }
        }
        public bool targetIdSpecified
        {
            get
            {
                _ = targetId;
                return targetIdHasVal;
            }
        }
        /// <summary>
        /// posX is an optional float under tag 3. When the tag is missing it reads as 0, so a
        /// receiver should test posXSpecified before placing anything at that coordinate.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public float posX
        {
            get => _posX;
            set
            {
                _posX = value;
                posXHasVal = true;
            }
        }

        public bool posXSpecified
        {
            get
            {
                _ = posX;
                return posXHasVal;
            }
        }
        /// <summary>
        /// posZ is an optional float under tag 4. posX and posZ are flagged independently, so one
        /// can be specified without the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"posZ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public float posZ
        {
            get => _posZ;
            set
            {
                _posZ = value;
                posZHasVal = true;
            }
        }

        public bool posZSpecified
        {
            get
            {
                _ = posZ;
                return posZHasVal;
            }
        }

    }
/// <summary>
/// 停止buff特效
/// </summary>
    [global::MessageAttribute((ushort)92)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_EndBuff_Effect
    {

        /// <summary>
        /// All three members are required.
        /// </summary>
        private bool effectIdHasVal;
        public int _effectId;
        private bool targetIdHasVal;
        public int _targetId;
        private bool IsStopAllHasVal;
        public bool _IsStopAll;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"effectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectId
        {
            get => _effectId;
            set
            {
                _effectId = value;
                effectIdHasVal = true;
            }
        }
        public bool effectIdSpecified
        {
            get
            {
                _ = effectId;
                return effectIdHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetId
        {
            get => _targetId;
            set
            {
                _targetId = value;
                targetIdHasVal = true;
            }
        }
        public bool targetIdSpecified
        {
            get
            {
                _ = targetId;
                return targetIdHasVal;
            }
        }
        /// <summary>
        /// IsStopAll is a bool under tag 3. Its flag, not its value, decides IsStopAllSpecified.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"IsStopAll", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsStopAll
        {
            get => _IsStopAll;
            set
            {
                _IsStopAll = value;
                IsStopAllHasVal = true;
            }
        }
        public bool IsStopAllSpecified
        {
            get
            {
                _ = IsStopAll;
                return IsStopAllHasVal;
            }
        }

    }
/// <summary>
/// 触发陷阱特效
/// </summary>
    [global::MessageAttribute((ushort)93)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_TrapTriggerEffect
    {

        /// <summary>
        /// All four members are required: three ids and one bool.
        /// </summary>
        private bool TrapObjIdHasVal;
        public int _TrapObjId;
        private bool StartEffectIdHasVal;
        public int _StartEffectId;
        private bool EndEffectIdHasVal;
        public int _EndEffectId;
        private bool IsHideModelHasVal;
        public bool _IsHideModel;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TrapObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TrapObjId
        {
            get => _TrapObjId;
            set
            {
                _TrapObjId = value;
                TrapObjIdHasVal = true;
            }
        }
        public bool TrapObjIdSpecified
        {
            get
            {
                _ = TrapObjId;
                return TrapObjIdHasVal;
            }
        }
        /// <summary>
        /// StartEffectId under tag 2 and EndEffectId under tag 3 are separate ints. Each is set and
        /// flagged on its own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"StartEffectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StartEffectId
        {
            get => _StartEffectId;
            set
            {
                _StartEffectId = value;
                StartEffectIdHasVal = true;
            }
        }
        public bool StartEffectIdSpecified
        {
            get
            {
                _ = StartEffectId;
                return StartEffectIdHasVal;
            }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"EndEffectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EndEffectId
        {
            get => _EndEffectId;
            set
            {
                _EndEffectId = value;
                EndEffectIdHasVal = true;
            }
        }
        public bool EndEffectIdSpecified
        {
            get
            {
                _ = EndEffectId;
                return EndEffectIdHasVal;
            }
        }
        /// <summary>
        /// IsHideModel is a bool under tag 4. A default false reports unspecified until it is
        /// assigned through the property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"IsHideModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsHideModel
        {
            get => _IsHideModel;
            set
            {
                _IsHideModel = value;
                IsHideModelHasVal = true;
            }
        }
        public bool IsHideModelSpecified
        {
            get
            {
                _ = IsHideModel;
                return IsHideModelHasVal;
            }
        }

    }
/// <summary>
/// 移动速度变化
/// </summary>
    [global::MessageAttribute((ushort)94)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_MoveSpeedChange
    {

        /// <summary>
        /// Both members are required: the object id and its new speed.
        /// </summary>
        private bool ObjIdHasVal;
        public int _ObjId;
        private bool MoveSpeedHasVal;
        public float _MoveSpeed;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ObjId
        {
            get => _ObjId;
            set
            {
                _ObjId = value;
                ObjIdHasVal = true;
            }
        }
        public bool ObjIdSpecified
        {
            get
            {
                _ = ObjId;
                return ObjIdHasVal;
            }
        }
        /// <summary>
        /// MoveSpeed is a float under tag 2. The value is stored exactly as received, with no
        /// clamping.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MoveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public float MoveSpeed
        {
            get => _MoveSpeed;
            set
            {
                _MoveSpeed = value;
                MoveSpeedHasVal = true;
            }
        }
        public bool MoveSpeedSpecified
        {
            get
            {
                _ = MoveSpeed;
                return MoveSpeedHasVal;
            }
        }

    }
}
