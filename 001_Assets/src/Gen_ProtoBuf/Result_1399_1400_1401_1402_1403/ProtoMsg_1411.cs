/*
 * Declares protobuf-net contracts for MessageAttribute numbers 1425 to 1439, with the same
 * backing-field, presence-flag and <Name>Specified pattern on each field. GC_RefTuTengOccupyState
 * carries a list of TuTengOccupyStateData. That element class carries its own MessageAttribute
 * number and holds an id, a state code and an x/z position pair. The ShenWang and ZhanJia classes
 * form CG_/GC_ pairs that share field names, but the tags do not always match: Component is tag 2
 * in one ZhanJia class and tag 5 in the other. Tag numbers, not declaration order, identify each
 * field.
 */
namespace Shark
{
    [global::MessageAttribute(1425)][global::ProtoBuf.ProtoContract]
    public class GC_RefTuTengOccupyState
    {
        /// <summary>
        /// Created empty. Each element is written as a nested TuTengOccupyStateData message under
        /// tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.TuTengOccupyStateData")]
        public System.Collections.Generic.List<TuTengOccupyStateData> TuTengDataList = new System.Collections.Generic.List<TuTengOccupyStateData>();
    
    }
    
    /// <summary>
    /// Used as the element type of TuTengDataList. All four of its fields are optional, so an
    /// element may omit any of them and report false from the matching Specified property.
    /// </summary>
    [global::MessageAttribute(1426)][global::ProtoBuf.ProtoContract]
    public class TuTengOccupyStateData
    {
        //    条幅id
        private bool ObjIdHasVal;
        /// <summary>
        /// Direct writes to _ObjId skip ObjIdHasVal, leaving the id unspecified.
        /// </summary>
        public int _ObjId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int ObjId
        {
            get { return _ObjId;}
            set {_ObjId = value; ObjIdHasVal=true;}
        }
        public bool ObjIdSpecified
        {
            get {var x = ObjId; return ObjIdHasVal;}
        }
    
    //    状态  0未开始 1进行中 2拿下 3过期
        private bool StateHasVal;
        public int _State;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int State
        {
            get { return _State;}
            // State 0 is a listed value, so set it through this setter to mark it present; an
            // untouched State also reads 0 but reports StateSpecified false.
            set {_State = value; StateHasVal=true;}
        }
        public bool StateSpecified
        {
            get {var x = State; return StateHasVal;}
        }
    
    //    条幅点位置
        private bool PosxHasVal;
        /// <summary>
        /// Only x and z positions are carried, both as float; the class has no y member.
        /// </summary>
        public float _Posx;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public float Posx
        {
            get { return _Posx;}
            set {_Posx = value; PosxHasVal=true;}
        }
        public bool PosxSpecified
        {
            // The result depends only on the flag, so a Posx of 0.0 assigned through the property
            // counts as present.
            get {var x = Posx; return PosxHasVal;}
        }
    
        private bool PoszHasVal;
        public float _Posz;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public float Posz
        {
            get { return _Posz;}
            set {_Posz = value; PoszHasVal=true;}
        }
        public bool PoszSpecified
        {
            // Posx and Posz are flagged separately; setting only one leaves the other unspecified
            // and reading 0.
            get {var x = Posz; return PoszHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1427)][global::ProtoBuf.ProtoContract]
    public class GC_BuyMergeGiftBox
    {
        //买馈赠礼箱的id
        private bool nTabIdHasVal;
        public int _nTabId;
        /// <summary>
        /// nTabId is the only field, marked required, under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int nTabId
        {
            get { return _nTabId;}
            set {_nTabId = value; nTabIdHasVal=true;}
        }
        public bool nTabIdSpecified
        {
            get {var x = nTabId; return nTabIdHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1428)][global::ProtoBuf.ProtoContract]
    public class CG_BuyMergeGiftBox
    {
        //买馈赠礼箱的结果
        private bool nRetTypeHasVal;
        public int _nRetType;
        /// <summary>
        /// nRetType is likewise the only field and required under tag 1. Assign it through the
        /// property so nRetTypeSpecified becomes true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int nRetType
        {
            get { return _nRetType;}
            set {_nRetType = value; nRetTypeHasVal=true;}
        }
        public bool nRetTypeSpecified
        {
            get {var x = nRetType; return nRetTypeHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1429)][global::ProtoBuf.ProtoContract]
    public class GC_ShenWangZhanJingData
    {
        private bool ShenWangZhanJingDataHasVal;
        public SMDShenWangZhanJingData _ShenWangZhanJingData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDShenWangZhanJingData ShenWangZhanJingData
        {
            get { return _ShenWangZhanJingData;}
            set {_ShenWangZhanJingData = value; ShenWangZhanJingDataHasVal=true;}
        }
        public bool ShenWangZhanJingDataSpecified
        {
            // Null rule: ShenWangZhanJingData must be non-null and assigned through the property
            // for this to return true.
            get {return ShenWangZhanJingData == null ? false : ShenWangZhanJingDataHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1430)][global::ProtoBuf.ProtoContract]
    public class GC_AddShenWanItem
    {
        /// <summary>
        /// Created empty with no presence flag; an empty list writes no entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDShenWangEquip")]
        public System.Collections.Generic.List<SMDShenWangEquip> ShenWangEquipList = new System.Collections.Generic.List<SMDShenWangEquip>();
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1431)][global::ProtoBuf.ProtoContract]
    public class CG_WearShenWangEquip
    {
        /// <summary>
        /// SeasonId and Guid are both optional and flagged separately, so a request may specify
        /// either without the other.
        /// </summary>
        private bool SeasonIdHasVal;
        public int _SeasonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int SeasonId
        {
            get { return _SeasonId;}
            set {_SeasonId = value; SeasonIdHasVal=true;}
        }
        public bool SeasonIdSpecified
        {
            get {var x = SeasonId; return SeasonIdHasVal;}
        }
    
    //    要穿戴的精灵
        private bool GuidHasVal;
        /// <summary>
        /// Guid is a long, set through the property to raise GuidHasVal.
        /// </summary>
        public long _Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long Guid
        {
            get { return _Guid;}
            set {_Guid = value; GuidHasVal=true;}
        }
        public bool GuidSpecified
        {
            get {var x = Guid; return GuidHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// Same tag layout as CG_WearShenWangEquip: SeasonId under tag 1, Guid under tag 2.
    /// </summary>
    [global::MessageAttribute(1432)][global::ProtoBuf.ProtoContract]
    public class GC_WearShenWangEquip
    {
        private bool SeasonIdHasVal;
        public int _SeasonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int SeasonId
        {
            get { return _SeasonId;}
            set {_SeasonId = value; SeasonIdHasVal=true;}
        }
        public bool SeasonIdSpecified
        {
            get {var x = SeasonId; return SeasonIdHasVal;}
        }
    
    //    上次穿戴的
        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long Guid
        {
            get { return _Guid;}
            set {_Guid = value; GuidHasVal=true;}
        }
        public bool GuidSpecified
        {
            get {var x = Guid; return GuidHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// Same tag layout as the Wear pair: SeasonId under tag 1, Guid under tag 2.
    /// </summary>
    [global::MessageAttribute(1433)][global::ProtoBuf.ProtoContract]
    public class CG_FallOffShenWangEquip
    {
        private bool SeasonIdHasVal;
        public int _SeasonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int SeasonId
        {
            get { return _SeasonId;}
            set {_SeasonId = value; SeasonIdHasVal=true;}
        }
        public bool SeasonIdSpecified
        {
            get {var x = SeasonId; return SeasonIdHasVal;}
        }
    
    //    要摘下的精灵
        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long Guid
        {
            get { return _Guid;}
            set {_Guid = value; GuidHasVal=true;}
        }
        public bool GuidSpecified
        {
            get {var x = Guid; return GuidHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// Matches CG_FallOffShenWangEquip field for field.
    /// </summary>
    [global::MessageAttribute(1434)][global::ProtoBuf.ProtoContract]
    public class GC_FallOffShenWangEquip
    {
        private bool SeasonIdHasVal;
        public int _SeasonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int SeasonId
        {
            get { return _SeasonId;}
            set {_SeasonId = value; SeasonIdHasVal=true;}
        }
        public bool SeasonIdSpecified
        {
            get {var x = SeasonId; return SeasonIdHasVal;}
        }
    
    //    上次摘下的
        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long Guid
        {
            get { return _Guid;}
            set {_Guid = value; GuidHasVal=true;}
        }
        public bool GuidSpecified
        {
            get {var x = Guid; return GuidHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// The list is created empty, so an empty request writes no entries.
    /// </summary>
    [global::MessageAttribute(1435)][global::ProtoBuf.ProtoContract]
    public class CG_DecomposeShenWangEquip
    {
        //要分解的列表
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public System.Collections.Generic.List<long> DecomposeList = new System.Collections.Generic.List<long>();
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1436)][global::ProtoBuf.ProtoContract]
    public class GC_DecomposeShenWangEquip
    {
        /// <summary>
        /// CurrIntegral takes tag 2 and PracticeIntegral tag 3 because DecomposeList, declared
        /// last, holds tag 1. Moving the declarations does not change the wire format, but changing
        /// these numbers does.
        /// </summary>
        private bool CurrIntegralHasVal;
        public long _CurrIntegral;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long CurrIntegral
        {
            get { return _CurrIntegral;}
            set {_CurrIntegral = value; CurrIntegralHasVal=true;}
        }
        public bool CurrIntegralSpecified
        {
            get {var x = CurrIntegral; return CurrIntegralHasVal;}
        }
    
        /// <summary>
        /// PracticeIntegral has its own flag, independent of CurrIntegral, so either can be absent.
        /// </summary>
        private bool PracticeIntegralHasVal;
        public long _PracticeIntegral;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long PracticeIntegral
        {
            get { return _PracticeIntegral;}
            set {_PracticeIntegral = value; PracticeIntegralHasVal=true;}
        }
        public bool PracticeIntegralSpecified
        {
            get {var x = PracticeIntegral; return PracticeIntegralHasVal;}
        }
    
        //要分解的列表
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public System.Collections.Generic.List<long> DecomposeList = new System.Collections.Generic.List<long>();
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1437)][global::ProtoBuf.ProtoContract]
    public class CG_ZhanJiaMakeOrPractice
    {
        //1 是制作 2 是修炼
        private bool TypeHasVal;
        /// <summary>
        /// Type and Component are optional. A value of 0 set through the property is still marked
        /// specified, while an untouched field reads 0 with Specified false.
        /// </summary>
        public int _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Type
        {
            get { return _Type;}
            set {_Type = value; TypeHasVal=true;}
        }
        public bool TypeSpecified
        {
            get {var x = Type; return TypeHasVal;}
        }
    
    //    0是肩部 1是胸 2 左臂 3 右臂 4 左腿 5 右腿
        private bool ComponentHasVal;
        /// <summary>
        /// Component is tag 2 here. In GC_ZhanJiaMakeOrPractice it is tag 5, so copy it between the
        /// two classes by name, not by tag.
        /// </summary>
        public int _Component;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Component
        {
            get { return _Component;}
            set {_Component = value; ComponentHasVal=true;}
        }
        public bool ComponentSpecified
        {
            get {var x = Component; return ComponentHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1438)][global::ProtoBuf.ProtoContract]
    public class GC_ZhanJiaMakeOrPractice
    {
        //1 是制作 2 是修炼
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Type
        {
            get { return _Type;}
            set {_Type = value; TypeHasVal=true;}
        }
        public bool TypeSpecified
        {
            get {var x = Type; return TypeHasVal;}
        }
    
    //    当前的积分
        private bool CurrIntegralHasVal;
        /// <summary>
        /// CurrIntegral is a long, matching the field of the same name in
        /// GC_DecomposeShenWangEquip.
        /// </summary>
        public long _CurrIntegral;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long CurrIntegral
        {
            get { return _CurrIntegral;}
            set {_CurrIntegral = value; CurrIntegralHasVal=true;}
        }
        public bool CurrIntegralSpecified
        {
            get {var x = CurrIntegral; return CurrIntegralHasVal;}
        }
    
        //当前的等级数据
        private bool LevelDataHasVal;
        public SMDLevelData _LevelData;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public SMDLevelData LevelData
        {
            get { return _LevelData;}
            set {_LevelData = value; LevelDataHasVal=true;}
        }
        public bool LevelDataSpecified
        {
            // Null rule: LevelData must be non-null and assigned through the property for this to
            // be true.
            get {return LevelData == null ? false : LevelDataHasVal;}
        }
    
        //是否升级了，是就是true
        private bool IsLevelUpHasVal;
        public bool _IsLevelUp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public bool IsLevelUp
        {
            get { return _IsLevelUp;}
            // Assigning false still raises the flag, so IsLevelUpSpecified separates an explicit
            // false from a missing value: a fresh instance reads false with Specified false.
            set {_IsLevelUp = value; IsLevelUpHasVal=true;}
        }
        public bool IsLevelUpSpecified
        {
            get {var x = IsLevelUp; return IsLevelUpHasVal;}
        }
    
    //    0是肩部 1是胸 2 左臂 3 右臂 4 左腿 5 右腿
        private bool ComponentHasVal;
        public int _Component;
        /// <summary>
        /// Component sits under tag 5 here, after Type, CurrIntegral, LevelData and IsLevelUp took
        /// tags 1 to 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int Component
        {
            get { return _Component;}
            set {_Component = value; ComponentHasVal=true;}
        }
        public bool ComponentSpecified
        {
            get {var x = Component; return ComponentHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1439)][global::ProtoBuf.ProtoContract]
    public class CG_ActivationBeforeZhanJia
    {
        //激活时的类型，0 升级 1 生成
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Type
        {
            get { return _Type;}
            // Both 0 and 1 are listed choices, so Type must be set through the property to be
            // marked present; a fresh message reads 0 with TypeSpecified false.
            set {_Type = value; TypeHasVal=true;}
        }
        public bool TypeSpecified
        {
            get {var x = Type; return TypeHasVal;}
        }
    
    //    激活的赛季的序列号
        private bool SeasonIdHasVal;
        public int _SeasonId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int SeasonId
        {
            // SeasonId is optional and flagged independently of Type, so either can be sent
            // without the other.
            get { return _SeasonId;}
            set {_SeasonId = value; SeasonIdHasVal=true;}
        }
        public bool SeasonIdSpecified
        {
            get {var x = SeasonId; return SeasonIdHasVal;}
        }
    
    }
}
