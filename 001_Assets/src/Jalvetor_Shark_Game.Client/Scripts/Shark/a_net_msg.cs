/*
 * Declares protobuf-net message contracts for equipment, ShenZhuang, treasure, reward-finding,
 * ShenShi and ShenYu exchanges. Each class carries a distinct ushort number from 1612 to 1644 in
 * MessageAttribute, plus a ProtoContract. Every scalar member follows the same pattern: a private
 * HasVal flag, a public underscore backing field, a property whose setter stores the value and
 * raises the flag, and a read-only Specified property that reports the flag. Repeated members are
 * public lists created empty when the object is constructed, so a new message never holds a null
 * list. FindRewardUnit serves as the element type of CG_FindRewardList.FindList.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Shark
{
    /// <summary>
    /// The guid members are 64-bit and OptResult is a 32-bit int. All three are required fields,
    /// numbered 1 to 3, and each has its own independent HasVal flag.
    /// </summary>
    [global::MessageAttribute((ushort)1612)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_FavEquip_Ret
    {
        /// <summary>
        /// Only the EquipGuid setter raises this flag, and nothing in the class clears it. Once the
        /// property has been assigned, even with 0, the member stays marked as set for the life of
        /// the object.
        /// </summary>
        private bool EquipGuidHasVal;
        /// <summary>
        /// Public backing field. Writing to it directly skips the setter, so EquipGuidSpecified
        /// stays false even though the stored value has changed.
        /// </summary>
        public long _EquipGuid;

        /// <summary>
        /// The ProtoMember attribute sits on the property rather than the field, so protobuf-net
        /// reads and writes through the property. A deserialized value therefore passes through the
        /// setter and raises EquipGuidHasVal.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set
            {
                _EquipGuid = value;
                EquipGuidHasVal = true;
            }
        }

        /// <summary>
        /// Turns true only after the EquipGuid setter has run. Because an unset long reads as 0,
        /// this flag is the only way to tell an explicit guid of 0 apart from no value at all.
        /// </summary>
        public bool EquipGuidSpecified
        {
            get { long _ = EquipGuid; return EquipGuidHasVal; }
        }

        private bool UnEquipGuidHasVal;
        public long _UnEquipGuid;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long UnEquipGuid
        {
            get { return _UnEquipGuid; }
            set
            {
                _UnEquipGuid = value;
                UnEquipGuidHasVal = true;
            }
        }

        public bool UnEquipGuidSpecified
        {
            get { long _ = UnEquipGuid; return UnEquipGuidHasVal; }
        }

        /// <summary>
        /// Same flag rule applies to the result code: assigning OptResult = 0 still makes
        /// OptResultSpecified true, while a fresh object reports 0 with OptResultSpecified false.
        /// </summary>
        private bool OptResultHasVal;
        public int _OptResult;

        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int OptResult
        {
            get { return _OptResult; }
            set
            {
                _OptResult = value;
                OptResultHasVal = true;
            }
        }

        public bool OptResultSpecified
        {
            get { int _ = OptResult; return OptResultHasVal; }
        }
    }

    /// <summary>
    /// Holds no scalar members, only one repeated field. Because the list is allocated at
    /// construction, callers add guids straight into FenJieList, and an empty list simply writes no
    /// entries for field 1.
    /// </summary>
    [global::MessageAttribute((ushort)1613)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_EquipFenJie_Ask
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> FenJieList = new System.Collections.Generic.List<long>();
    }

    /// <summary>
    /// Component is the only field. GC_ShenZhuangLevelUp_Ret declares a Component at the same field
    /// number 1 and adds Level as field 2.
    /// </summary>
    [global::MessageAttribute((ushort)1614)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ShenZhuangLevelUp_Ask
    {
        private bool ComponentHasVal;
        public int _Component;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Component
        {
            get { return _Component; }
            set
            {
                _Component = value;
                ComponentHasVal = true;
            }
        }

        public bool ComponentSpecified
        {
            get { int _ = Component; return ComponentHasVal; }
        }
    }

    [global::MessageAttribute((ushort)1615)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShenZhuangLevelUp_Ret
    {
        private bool ComponentHasVal;
        public int _Component;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Component
        {
            get { return _Component; }
            set
            {
                _Component = value;
                ComponentHasVal = true;
            }
        }

        /// <summary>
        /// As with every scalar here, this getter's result depends only on whether the setter ran,
        /// not on whether Component is non-zero.
        /// </summary>
        public bool ComponentSpecified
        {
            get { int _ = Component; return ComponentHasVal; }
        }

        /// <summary>
        /// Level starts at 0 with LevelSpecified false. It becomes true once a value is assigned,
        /// whether that happens in code or through deserialization via the property.
        /// </summary>
        private bool LevelHasVal;
        public int _Level;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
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
            get { int _ = Level; return LevelHasVal; }
        }
    }

    /// <summary>
    /// Combines one required scalar, FormulaId at field 1, with a repeated guid list at field 2.
    /// The list has no flag, and its element count alone decides how many entries are written.
    /// </summary>
    [global::MessageAttribute((ushort)1616)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ShenZhuangCompound_Ask
    {
        private bool FormulaIdHasVal;
        public int _FormulaId;
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int FormulaId
        {
            get { return _FormulaId; }
            set
            {
                _FormulaId = value;
                FormulaIdHasVal = true;
            }
        }

        public bool FormulaIdSpecified
        {
            get { int _ = FormulaId; return FormulaIdHasVal; }
        }

        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
        public List<long> MaterialList = new System.Collections.Generic.List<long>();
    }

    /// <summary>
    /// 神装合成成功/失败
    /// </summary>
    [global::MessageAttribute((ushort)1617)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShenZhuangCompound_Ret
    {
        private bool FormulaIdHasVal;
        public int _FormulaId;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int FormulaId
        {
            get { return _FormulaId; }
            set
            {
                _FormulaId = value;
                FormulaIdHasVal = true;
            }
        }

        public bool FormulaIdSpecified
        {
            get { int _ = FormulaId; return FormulaIdHasVal; }
        }

        /// <summary>
        /// For a bool member, false is both the default and a real answer. On a fresh object
        /// IsSuccess is false and IsSuccessSpecified is false; after IsSuccess = false the value is
        /// unchanged, but IsSuccessSpecified becomes true.
        /// </summary>
        private bool IsSuccessHasVal;
        public bool _IsSuccess;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool IsSuccess
        {
            get { return _IsSuccess; }
            set
            {
                _IsSuccess = value;
                IsSuccessHasVal = true;
            }
        }

        /// <summary>
        /// Read this together with IsSuccess to tell a reported failure (false and specified) from
        /// a reply where the member was never assigned (false and not specified).
        /// </summary>
        public bool IsSuccessSpecified
        {
            get { bool _ = IsSuccess; return IsSuccessHasVal; }
        }
    }

    /// <summary>
    /// 分解神装
    /// </summary>
    [global::MessageAttribute((ushort)1618)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ShenZhuangDecompose_Ask
    {
        private bool EquipGuidHasVal;
        public long _EquipGuid;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set
            {
                _EquipGuid = value;
                EquipGuidHasVal = true;
            }
        }

        /// <summary>
        /// When a guid of 0 has to be told apart from a missing guid, test EquipGuidSpecified
        /// instead of comparing EquipGuid to 0.
        /// </summary>
        public bool EquipGuidSpecified
        {
            get { long _ = EquipGuid; return EquipGuidHasVal; }
        }
    }

    [global::MessageAttribute((ushort)1619)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_QuickChangeFavEquip_Ask
    {
        /// <summary>
        /// Index is required field 1 here, in CG_UnLockFavEquipPos_Ask and in
        /// GC_UnLockFavEquipPos_Ret.
        /// </summary>
        private bool IndexHasVal;
        public int _Index;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int _ = Index; return IndexHasVal; }
        }
    }

    /// <summary>
    /// 切换指定部位的常备装
    /// </summary>
    [global::MessageAttribute((ushort)1620)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_QuickChangeFavEquip_Ret
    {
        private bool IndexHasVal;
        public int _Index;

        /// <summary>
        /// Index is declared as field number 2 here. Members are identified on the wire by number,
        /// not by name, so whatever reads or writes this message must use 2 for Index, and nothing
        /// is declared at field 1 in this class.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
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
            get { int _ = Index; return IndexHasVal; }
        }
    }

    /// <summary>
    /// 解锁常备装部位
    /// </summary>
    [global::MessageAttribute((ushort)1621)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_UnLockFavEquipPos_Ask
    {
        private bool IndexHasVal;
        public int _Index;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int _ = Index; return IndexHasVal; }
        }
    }

    /// <summary>
    /// 解锁常备装部位返回
    /// </summary>
    [global::MessageAttribute((ushort)1622)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UnLockFavEquipPos_Ret
    {
        private bool IndexHasVal;
        public int _Index;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int _ = Index; return IndexHasVal; }
        }

        /// <summary>
        /// IsActive sits at field 2 next to Index at field 1. Like IsSuccess, a false value is only
        /// meaningful as an answer when IsActiveSpecified is true.
        /// </summary>
        private bool IsActiveHasVal;
        public bool _IsActive;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool IsActive
        {
            get { return _IsActive; }
            set
            {
                _IsActive = value;
                IsActiveHasVal = true;
            }
        }

        public bool IsActiveSpecified
        {
            get { bool _ = IsActive; return IsActiveHasVal; }
        }
    }

    [global::MessageAttribute((ushort)1623)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_HongMengStepUp_Ask
    {
        /// <summary>
        /// Guid and FormulaId each keep their own flag, so one can be reported as specified while
        /// the other is not. For example, assigning only Guid leaves FormulaIdSpecified false and
        /// FormulaId at 0.
        /// </summary>
        private bool GuidHasVal;
        public long _Guid;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { long _ = Guid; return GuidHasVal; }
        }

        private bool FormulaIdHasVal;
        public int _FormulaId;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int FormulaId
        {
            get { return _FormulaId; }
            set
            {
                _FormulaId = value;
                FormulaIdHasVal = true;
            }
        }

        public bool FormulaIdSpecified
        {
            get { int _ = FormulaId; return FormulaIdHasVal; }
        }
    }

    /// <summary>
    /// Same layout as CG_ShenZhuangRingChaiJie_Ask: one required long Guid at field 1. Only the
    /// MessageAttribute number differs, 1624 here and 1625 there.
    /// </summary>
    [global::MessageAttribute((ushort)1624)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_HongMengStepUpChaiJie_Ask
    {
        private bool GuidHasVal;
        public long _Guid;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { long _ = Guid; return GuidHasVal; }
        }
    }

    /// <summary>
    /// 神装拆解
    /// </summary>
    [global::MessageAttribute((ushort)1625)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ShenZhuangRingChaiJie_Ask
    {
        private bool GuidHasVal;
        public long _Guid;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { long _ = Guid; return GuidHasVal; }
        }
    }

    /// <summary>
    /// Field numbers do not follow declaration order: SelfMenPai is field 2, while GuidList,
    /// declared after it, is field 1. Wire identity comes from the numbers, so moving these
    /// declarations around changes nothing in the encoded form.
    /// </summary>
    [global::MessageAttribute((ushort)1626)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_EquipExchange_Ask
    {
        /// <summary>
        /// The bool default false cannot by itself mean a deliberate false. SelfMenPaiSpecified is
        /// true only once the setter has been called.
        /// </summary>
        private bool SelfMenPaiHasVal;
        public bool _SelfMenPai;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool SelfMenPai
        {
            get { return _SelfMenPai; }
            set
            {
                _SelfMenPai = value;
                SelfMenPaiHasVal = true;
            }
        }

        public bool SelfMenPaiSpecified
        {
            get { bool _ = SelfMenPai; return SelfMenPaiHasVal; }
        }

        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> GuidList = new System.Collections.Generic.List<long>();
    }

    /// <summary>
    /// 回复可兑换神装列表
    /// </summary>
    [global::MessageAttribute((ushort)1627)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_EquipExchange_Ret
    {
        /// <summary>
        /// EquipList is created empty, so a reader can iterate it without a null check even when no
        /// items were added to it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDEquipItem")]
        public List<SMDEquipItem> EquipList = new System.Collections.Generic.List<SMDEquipItem>();
    }

    /// <summary>
    /// 重置矿脉点位
    /// </summary>
    [global::MessageAttribute((ushort)1628)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ResetShenShiKuangMaiScenePoint
    {
    }

    /// <summary>
    /// 神识下发图腾时间
    /// </summary>
    [global::MessageAttribute((ushort)1629)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_RefreshShenShiTuTengTime
    {
        /// <summary>
        /// Carries three required members: Index at field 1, a 64-bit Time at field 2, and
        /// WorldServerType at field 3.
        /// </summary>
        private bool IndexHasVal;
        public int _Index;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int _ = Index; return IndexHasVal; }
        }

        private bool TimeHasVal;
        public long _Time;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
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
            get { long _ = Time; return TimeHasVal; }
        }

        /// <summary>
        /// CG_RefreshShenShiTuTengTime declares the same Index and Time fields at numbers 1 and 2,
        /// but it has no field 3. WorldServerType exists only in this class of the pair.
        /// </summary>
        private bool WorldServerTypeHasVal;
        public int _WorldServerType;

        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int WorldServerType
        {
            get { return _WorldServerType; }
            set
            {
                _WorldServerType = value;
                WorldServerTypeHasVal = true;
            }
        }

        public bool WorldServerTypeSpecified
        {
            get { int _ = WorldServerType; return WorldServerTypeHasVal; }
        }
    }

    /// <summary>
    /// 请求刷新图腾时间
    /// </summary>
    [global::MessageAttribute((ushort)1630)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RefreshShenShiTuTengTime
    {
        private bool IndexHasVal;
        public int _Index;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int _ = Index; return IndexHasVal; }
        }

        /// <summary>
        /// Time is a long rather than an int, matching the Time member of
        /// SS_RefreshShenShiTuTengTime. This lets values copied between the two messages keep all
        /// 64 bits.
        /// </summary>
        private bool TimeHasVal;
        public long _Time;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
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
            get { long _ = Time; return TimeHasVal; }
        }
    }

    /// <summary>
    /// 神识下发首领时间
    /// </summary>
    [global::MessageAttribute((ushort)1631)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_RefreshShenShiBossTime
    {
        /// <summary>
        /// Mirrors SS_RefreshShenShiTuTengTime in field numbers 1 and 3 (Index and
        /// WorldServerType), but field 2 here is an int Type instead of a long Time.
        /// </summary>
        private bool IndexHasVal;
        public int _Index;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int _ = Index; return IndexHasVal; }
        }

        private bool TypeHasVal;
        public int _Type;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get { int _ = Type; return TypeHasVal; }
        }

        private bool WorldServerTypeHasVal;
        public int _WorldServerType;

        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int WorldServerType
        {
            get { return _WorldServerType; }
            set
            {
                _WorldServerType = value;
                WorldServerTypeHasVal = true;
            }
        }

        public bool WorldServerTypeSpecified
        {
            get { int _ = WorldServerType; return WorldServerTypeHasVal; }
        }
    }

    /// <summary>
    /// 神识下发首领刷新
    /// </summary>
    [global::MessageAttribute((ushort)1632)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_RefreshShenShiBoss
    {
        /// <summary>
        /// RoleBaseId is field 1 and Type is field 2. The Type field number matches
        /// SS_RefreshShenShiBossTime, but here it sits beside RoleBaseId instead of Index.
        /// </summary>
        private bool RoleBaseIdHasVal;
        public int _RoleBaseId;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RoleBaseId
        {
            get { return _RoleBaseId; }
            set
            {
                _RoleBaseId = value;
                RoleBaseIdHasVal = true;
            }
        }

        public bool RoleBaseIdSpecified
        {
            get { int _ = RoleBaseId; return RoleBaseIdHasVal; }
        }

        private bool TypeHasVal;
        public int _Type;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get { int _ = Type; return TypeHasVal; }
        }
    }

    [global::MessageAttribute((ushort)1633)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_EquipGongZhen_Ask
    {
        /// <summary>
        /// EquipPoint is the single required member at field 1. GC_EquipGongZhen_Ret replies with a
        /// single EquipGongZhenLevel, also at field 1.
        /// </summary>
        private bool EquipPointHasVal;
        public int _EquipPoint;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int EquipPoint
        {
            get { return _EquipPoint; }
            set
            {
                _EquipPoint = value;
                EquipPointHasVal = true;
            }
        }

        public bool EquipPointSpecified
        {
            get { int _ = EquipPoint; return EquipPointHasVal; }
        }
    }

    [global::MessageAttribute((ushort)1634)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_EquipGongZhen_Ret
    {
        private bool EquipGongZhenLevelHasVal;
        public int _EquipGongZhenLevel;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int EquipGongZhenLevel
        {
            get { return _EquipGongZhenLevel; }
            set
            {
                _EquipGongZhenLevel = value;
                EquipGongZhenLevelHasVal = true;
            }
        }

        public bool EquipGongZhenLevelSpecified
        {
            get { int _ = EquipGongZhenLevel; return EquipGongZhenLevelHasVal; }
        }
    }

    [global::MessageAttribute((ushort)1635)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DiamondObj
    {
        /// <summary>
        /// Member names here are lower-case (idDamond, level, indexBase, equipPoint), but they
        /// follow the same flag pattern. protobuf-net matches them by field numbers 1 to 4, not by
        /// their spelling.
        /// </summary>
        private bool idDamondHasVal;
        public int _idDamond;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int idDamond
        {
            get { return _idDamond; }
            set
            {
                _idDamond = value;
                idDamondHasVal = true;
            }
        }

        public bool idDamondSpecified
        {
            get { int _ = idDamond; return idDamondHasVal; }
        }

        private bool levelHasVal;
        public int _level;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int level
        {
            get { return _level; }
            set
            {
                _level = value;
                levelHasVal = true;
            }
        }

        public bool levelSpecified
        {
            get { int _ = level; return levelHasVal; }
        }

        private bool indexBaseHasVal;
        public int _indexBase;

        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int indexBase
        {
            get { return _indexBase; }
            set
            {
                _indexBase = value;
                indexBaseHasVal = true;
            }
        }

        public bool indexBaseSpecified
        {
            get { int _ = indexBase; return indexBaseHasVal; }
        }

        /// <summary>
        /// The equipPoint setter raises only its own flag. A message in which just equipPoint was
        /// assigned still reports idDamondSpecified, levelSpecified and indexBaseSpecified as
        /// false.
        /// </summary>
        private bool equipPointHasVal;
        public int _equipPoint;

        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int equipPoint
        {
            get { return _equipPoint; }
            set
            {
                _equipPoint = value;
                equipPointHasVal = true;
            }
        }

        public bool equipPointSpecified
        {
            get { int _ = equipPoint; return equipPointHasVal; }
        }
    }
    [global::MessageAttribute((ushort)1636)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_BuyDirectBuyGiftSuccess
    {
        /// <summary>
        /// RmbId at field 1 and Result at field 2 are both required ints with independent flags. A
        /// Result of 0 counts as specified once it has been assigned.
        /// </summary>
        private bool RmbIdHasVal;
        public int _RmbId;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RmbId
        {
            get { return _RmbId; }
            set
            {
                _RmbId = value;
                RmbIdHasVal = true;
            }
        }

        public bool RmbIdSpecified
        {
            get { int _ = RmbId; return RmbIdHasVal; }
        }

        private bool ResultHasVal;
        public int _Result;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Result
        {
            get { return _Result; }
            set
            {
                _Result = value;
                ResultHasVal = true;
            }
        }

        public bool ResultSpecified
        {
            get { int _ = Result; return ResultHasVal; }
        }
    }
    [global::MessageAttribute((ushort)1637)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_NewTreasure_Ask
    {

        /// <summary>
        /// TreasureType and DrawType are sent as fields 1 and 2. In GC_NewTreasure_Ret, DrawType
        /// moves to field 4, after the two item lists.
        /// </summary>
        private bool TreasureTypeHasVal;
        public int _TreasureType;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int TreasureType
        {
            get { return _TreasureType; }
            set
            {
                _TreasureType = value;
                TreasureTypeHasVal = true;
            }
        }

        public bool TreasureTypeSpecified
        {
            get { int _ = TreasureType; return TreasureTypeHasVal; }
        }

        private bool DrawTypeHasVal;
        public int _DrawType;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int DrawType
        {
            get { return _DrawType; }
            set
            {
                _DrawType = value;
                DrawTypeHasVal = true;
            }
        }

        public bool DrawTypeSpecified
        {
            get { int _ = DrawType; return DrawTypeHasVal; }
        }
    }

    [global::MessageAttribute((ushort)1638)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_NewTreasure_Ret
    {
        private bool TreasureTypeHasVal;
        public int _TreasureType;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int TreasureType
        {
            get { return _TreasureType; }
            set
            {
                _TreasureType = value;
                TreasureTypeHasVal = true;
            }
        }

        public bool TreasureTypeSpecified
        {
            get { int _ = TreasureType; return TreasureTypeHasVal; }
        }

        /// <summary>
        /// ItemIdList at field 2 and ItemCountList at field 3 are separate repeated fields, each
        /// created empty and each written entry by entry in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> ItemIdList = new System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public List<int> ItemCountList = new System.Collections.Generic.List<int>();

        private bool DrawTypeHasVal;
        public int _DrawType;

        /// <summary>
        /// DrawType is field 4 here, although it is field 2 in CG_NewTreasure_Ask. Code that maps
        /// one message onto the other has to go by member name, not field number.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int DrawType
        {
            get { return _DrawType; }
            set
            {
                _DrawType = value;
                DrawTypeHasVal = true;
            }
        }

        public bool DrawTypeSpecified
        {
            get { int _ = DrawType; return DrawTypeHasVal; }
        }
    }

    [global::MessageAttribute((ushort)1639)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_FindRewardList
    {
        private bool FindTypeHasVal;
        public int _FindType;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int FindType
        {
            get { return _FindType; }
            set
            {
                _FindType = value;
                FindTypeHasVal = true;
            }
        }

        public bool FindTypeSpecified
        {
            get { int _ = FindType; return FindTypeHasVal; }
        }

        /// <summary>
        /// Each FindRewardUnit in the list is written as an embedded message under field 2. Every
        /// unit keeps its own TabId and FindCount flags, so one unit can have FindCount specified
        /// while another does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.FindRewardUnit")]
        public List<FindRewardUnit> FindList = new System.Collections.Generic.List<FindRewardUnit>();
    }

    /// <summary>
    /// Carries its own MessageAttribute number, 1640, while also serving as the element type of
    /// CG_FindRewardList.FindList.
    /// </summary>
    [global::MessageAttribute((ushort)1640)]
    [global::ProtoBuf.ProtoContract()]
    public class FindRewardUnit
    {
        private bool TabIdHasVal;
        public int _TabId;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int TabId
        {
            get { return _TabId; }
            set
            {
                _TabId = value;
                TabIdHasVal = true;
            }
        }

        public bool TabIdSpecified
        {
            get { int _ = TabId; return TabIdHasVal; }
        }

        private bool FindCountHasVal;
        public int _FindCount;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int FindCount
        {
            get { return _FindCount; }
            set
            {
                _FindCount = value;
                FindCountHasVal = true;
            }
        }

        public bool FindCountSpecified
        {
            get { int _ = FindCount; return FindCountHasVal; }
        }
    }

    /// <summary>
    /// 神域之战数据全量刷新
    /// </summary>
    [global::MessageAttribute((ushort)1641)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_UpdateShenYuData
    {
        private bool ShenYuDataHasVal;
        public SMDShenYuData _ShenYuData;

        /// <summary>
        /// IsRequired = false makes this nested member optional, and because it is a reference type
        /// its unset value is null rather than a default number.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDShenYuData ShenYuData
        {
            get { return _ShenYuData; }
            set
            {
                _ShenYuData = value;
                ShenYuDataHasVal = true;
            }
        }

        public bool ShenYuDataSpecified
        {
            // For reference-typed members, the getter needs both a non-null value and a raised
            // flag. Assigning ShenYuData = null raises ShenYuDataHasVal, yet ShenYuDataSpecified
            // stays false.
            get { return ShenYuData != null && ShenYuDataHasVal; }
        }

        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDStarCraftUserRankUnit")]
        public List<SMDStarCraftUserRankUnit> UserRankData = new System.Collections.Generic.List<SMDStarCraftUserRankUnit>();

        /// <summary>
        /// JingSuRankData and AllMapRankData share the same element type but use separate field
        /// numbers, 3 and 4, so their entries never mix on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDStarCraftServerRankUnit")]
        public List<SMDStarCraftServerRankUnit> JingSuRankData = new System.Collections.Generic.List<SMDStarCraftServerRankUnit>();

        [global::ProtoBuf.ProtoMember(4, TypeName = "Shark.SMDStarCraftServerRankUnit")]
        public List<SMDStarCraftServerRankUnit> AllMapRankData = new System.Collections.Generic.List<SMDStarCraftServerRankUnit>();
    }

    /// <summary>
    /// 神域之战增量刷新消息
    /// </summary>
    [global::MessageAttribute((ushort)1642)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_ShenYuDataChange
    {
        private bool RedPointHasVal;
        public int _RedPoint;

        /// <summary>
        /// Every member of this class is optional, so a message can carry any subset of them.
        /// protobuf-net's Specified convention uses these public bool properties to decide which
        /// members to write, and on the reading side they tell which members were actually
        /// received.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int RedPoint
        {
            get { return _RedPoint; }
            set
            {
                _RedPoint = value;
                RedPointHasVal = true;
            }
        }

        public bool RedPointSpecified
        {
            get { int _ = RedPoint; return RedPointHasVal; }
        }

        private bool BluePointHasVal;
        public int _BluePoint;

        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int BluePoint
        {
            get { return _BluePoint; }
            set
            {
                _BluePoint = value;
                BluePointHasVal = true;
            }
        }

        public bool BluePointSpecified
        {
            get { int _ = BluePoint; return BluePointHasVal; }
        }

        private bool YellowPointHasVal;
        public int _YellowPoint;

        [ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int YellowPoint
        {
            get { return _YellowPoint; }
            set
            {
                _YellowPoint = value;
                YellowPointHasVal = true;
            }
        }

        public bool YellowPointSpecified
        {
            get { int _ = YellowPoint; return YellowPointHasVal; }
        }

        private bool FlagDataHasVal;
        public SMDShenYuFlagData _FlagData;

        [ProtoBuf.ProtoMember(4, IsRequired = false)]
        public SMDShenYuFlagData FlagData
        {
            get { return _FlagData; }
            set
            {
                _FlagData = value;
                FlagDataHasVal = true;
            }
        }

        public bool FlagDataSpecified
        {
            // Same null-and-flag rule as ShenYuDataSpecified: FlagData counts as present only if
            // it was assigned through the setter with a non-null object.
            get { return FlagData != null && FlagDataHasVal; }
        }
    }

    [global::MessageAttribute((ushort)1643)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_ShenYuRankDataChange
    {
        /// <summary>
        /// RankType and Camp are required ints at fields 1 and 2. The two nested members at fields
        /// 3 and 4 are optional, so a message may carry either one, both or neither, and each
        /// Specified getter checks both the flag and null.
        /// </summary>
        private bool RankTypeHasVal;
        public int _RankType;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RankType
        {
            get { return _RankType; }
            set
            {
                _RankType = value;
                RankTypeHasVal = true;
            }
        }

        public bool RankTypeSpecified
        {
            get { int _ = RankType; return RankTypeHasVal; }
        }

        private bool CampHasVal;
        public int _Camp;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Camp
        {
            get { return _Camp; }
            set
            {
                _Camp = value;
                CampHasVal = true;
            }
        }

        public bool CampSpecified
        {
            get { int _ = Camp; return CampHasVal; }
        }

        private bool UserRankDataHasVal;
        public SMDShenYuUserRankUnit _UserRankData;

        [ProtoBuf.ProtoMember(3, IsRequired = false)]
        public SMDShenYuUserRankUnit UserRankData
        {
            get { return _UserRankData; }
            set
            {
                _UserRankData = value;
                UserRankDataHasVal = true;
            }
        }

        public bool UserRankDataSpecified
        {
            get { return UserRankData != null && UserRankDataHasVal; }
        }

        private bool ServerRankDataHasVal;
        public SMDShenYuServerRankUnit _ServerRankData;

        [ProtoBuf.ProtoMember(4, IsRequired = false)]
        public SMDShenYuServerRankUnit ServerRankData
        {
            get { return _ServerRankData; }
            set
            {
                _ServerRankData = value;
                ServerRankDataHasVal = true;
            }
        }

        public bool ServerRankDataSpecified
        {
            // Returns false both before ServerRankData is ever assigned and after it has been set
            // to null. The HasVal flag alone cannot separate those two cases from a real value.
            get { return ServerRankData != null && ServerRankDataHasVal; }
        }
    }

    /// <summary>
    /// 客户端请求数据
    /// </summary>
    [global::MessageAttribute((ushort)1644)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RequestShenYuRankData
    {
        private bool CampHasVal;
        public int _Camp;

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Camp
        {
            get { return _Camp; }
            set
            {
                _Camp = value;
                CampHasVal = true;
            }
        }

        public bool CampSpecified
        {
            get { int _ = Camp; return CampHasVal; }
        }

        /// <summary>
        /// Camp keeps field number 1, as in SS_ShenYuRankDataChange, while the second required int
        /// here is ShenYuRankClass rather than RankType. Both default to 0 until their setters run.
        /// </summary>
        private bool ShenYuRankClassHasVal;
        public int _ShenYuRankClass;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ShenYuRankClass
        {
            get { return _ShenYuRankClass; }
            set
            {
                _ShenYuRankClass = value;
                ShenYuRankClassHasVal = true;
            }
        }

        public bool ShenYuRankClassSpecified
        {
            get { int _ = ShenYuRankClass; return ShenYuRankClassHasVal; }
        }
    }
}
