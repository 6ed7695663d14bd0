/*
 * Declares protobuf-net message contracts, one class for each MessageAttribute number from 1399 to
 * 1409. Every single-valued field follows one pattern: a public backing field, a property carrying
 * the ProtoMember tag whose setter also raises a private presence flag, and a read-only
 * <Name>Specified property that reports that flag. protobuf-net's Specified convention consults
 * that property when deciding whether to write the member. Repeated fields are plain public lists
 * created empty with the instance. Two classes have no members, and the two TipsID classes share
 * one layout under different numbers.
 */
namespace Shark
{
    [global::MessageAttribute(1399)][global::ProtoBuf.ProtoContract]
    public class GC_StarWishGetBottleReward_Ret
    {
        //品阶道具Id
        private bool ItemIdHasVal;
        /// <summary>
        /// Assigning _ItemId directly bypasses the setter, so ItemIdSpecified stays false and the
        /// value counts as absent; assign through ItemId to have it counted.
        /// </summary>
        public int _ItemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int ItemId
        {
            get { return _ItemId;}
            // Any value marks the field present, even 0: after ItemId = 0, ItemIdSpecified is
            // true, while a fresh instance also reads 0 but reports false. This is how an explicit
            // zero is told apart from an unset field.
            set {_ItemId = value; ItemIdHasVal=true;}
        }
        public bool ItemIdSpecified
        {
            // Reading ItemId into x has no effect on the result; only the flag raised by the
            // setter decides.
            get {var x = ItemId; return ItemIdHasVal;}
        }
    
        //品阶道具的数量
        private bool ItemCountHasVal;
        public int _ItemCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int ItemCount
        {
            get { return _ItemCount;}
            set {_ItemCount = value; ItemCountHasVal=true;}
        }
        public bool ItemCountSpecified
        {
            get {var x = ItemCount; return ItemCountHasVal;}
        }
    
        //0,升级成功，1三叉戟背包空余不符合要求位置0,2道具不足
        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int RetType
        {
            get { return _RetType;}
            // Assign RetType through this setter, even when the value is 0, so that
            // RetTypeSpecified reports it; writing _RetType directly leaves the flag false.
            set {_RetType = value; RetTypeHasVal=true;}
        }
        public bool RetTypeSpecified
        {
            get {var x = RetType; return RetTypeHasVal;}
        }
    
        //最大的
        private bool EquipItemHasVal;
        public SMDEquipItem _EquipItem;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public SMDEquipItem EquipItem
        {
            get { return _EquipItem;}
            // The flag is raised even when null is assigned; the null test happens in
            // EquipItemSpecified instead.
            set {_EquipItem = value; EquipItemHasVal=true;}
        }
        public bool EquipItemSpecified
        {
            // Object fields need both conditions. After EquipItem = null the flag is true but this
            // still returns false, so a null reference is never reported as specified.
            get {return EquipItem == null ? false : EquipItemHasVal;}
        }
    
        private bool SingleStarWishBottleDataHasVal;
        public SMDStarWishBottleData _SingleStarWishBottleData;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public SMDStarWishBottleData SingleStarWishBottleData
        {
            get { return _SingleStarWishBottleData;}
            set {_SingleStarWishBottleData = value; SingleStarWishBottleDataHasVal=true;}
        }
        public bool SingleStarWishBottleDataSpecified
        {
            // Same null rule as EquipItem: only a non-null value assigned through the property
            // makes SingleStarWishBottleDataSpecified true.
            get {return SingleStarWishBottleData == null ? false : SingleStarWishBottleDataHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// Its only field, TipsID under tag 1, matches GC_HotFixTipsTest exactly. The two classes
    /// therefore have the same field layout and differ only in their MessageAttribute number.
    /// </summary>
    [global::MessageAttribute(1400)][global::ProtoBuf.ProtoContract]
    public class CG_HotFixTipsTest
    {
        //测试热更新中途变黑
        private bool TipsIDHasVal;
        public int _TipsID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int TipsID
        {
            get { return _TipsID;}
            set {_TipsID = value; TipsIDHasVal=true;}
        }
        public bool TipsIDSpecified
        {
            get {var x = TipsID; return TipsIDHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1401)][global::ProtoBuf.ProtoContract]
    public class GC_HotFixTipsTest
    {
        //测试热更新中途变黑
        private bool TipsIDHasVal;
        public int _TipsID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int TipsID
        {
            get { return _TipsID;}
            set {_TipsID = value; TipsIDHasVal=true;}
        }
        public bool TipsIDSpecified
        {
            get {var x = TipsID; return TipsIDHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// Has no members, so an instance carries no field data at all.
    /// </summary>
    [global::MessageAttribute(1402)][global::ProtoBuf.ProtoContract]
    public class CG_GetMissionAndMonsterExp
    {
    }
}

namespace Shark
{
    [global::MessageAttribute(1403)][global::ProtoBuf.ProtoContract]
    public class GC_LoginPushExpGlobe
    {
        //精灵数据
        private bool ExpGlobeHasVal;
        public SMDExpGlobe _ExpGlobe;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDExpGlobe ExpGlobe
        {
            get { return _ExpGlobe;}
            set {_ExpGlobe = value; ExpGlobeHasVal=true;}
        }
        /// <summary>
        /// ExpGlobe and GetExpGlobeType each keep their own flag, so either can be specified
        /// without the other.
        /// </summary>
        public bool ExpGlobeSpecified
        {
            get {return ExpGlobe == null ? false : ExpGlobeHasVal;}
        }
    
        //获得精灵的类型（参考常量ExpGlobeType）
        private bool GetExpGlobeTypeHasVal;
        public int _GetExpGlobeType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int GetExpGlobeType
        {
            get { return _GetExpGlobeType;}
            set {_GetExpGlobeType = value; GetExpGlobeTypeHasVal=true;}
        }
        public bool GetExpGlobeTypeSpecified
        {
            get {var x = GetExpGlobeType; return GetExpGlobeTypeHasVal;}
        }
    
        //额外获得的经验值
        private bool GetExpHasVal;
        /// <summary>
        /// GetExp is a long, unlike the int fields around it, so it holds values beyond the int
        /// range.
        /// </summary>
        public long _GetExp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long GetExp
        {
            get { return _GetExp;}
            set {_GetExp = value; GetExpHasVal=true;}
        }
        public bool GetExpSpecified
        {
            get {var x = GetExp; return GetExpHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1404)][global::ProtoBuf.ProtoContract]
    public class CG_GetExpGlobe
    {
        //要领取的精灵类型（参考常量ExpGlobeType）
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
    
    }
}

namespace Shark
{
    /// <summary>
    /// OwnSkills is created empty and has no presence flag. An empty list writes no entries, so "no
    /// skills" is expressed by leaving it empty.
    /// </summary>
    [global::MessageAttribute(1405)][global::ProtoBuf.ProtoContract]
    public class GC_ChickFightSkillUp
    {
        //玩家拥有的战技
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDSkill")]
        public System.Collections.Generic.List<SMDSkill> OwnSkills = new System.Collections.Generic.List<SMDSkill>();
    
        //玩家的guid
        private bool PlayerGuidHasVal;
        public long _PlayerGuid;
        /// <summary>
        /// PlayerGuid takes tag 2 because tag 1 belongs to the OwnSkills list declared above it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long PlayerGuid
        {
            get { return _PlayerGuid;}
            set {_PlayerGuid = value; PlayerGuidHasVal=true;}
        }
        public bool PlayerGuidSpecified
        {
            get {var x = PlayerGuid; return PlayerGuidHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1406)][global::ProtoBuf.ProtoContract]
    public class CG_RequestPlayerFaceInfo
    {
        //要查询的Guid
        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
    /// Repeats the tag-1 Guid of CG_RequestPlayerFaceInfo and adds KneadFaceFinalData under tag 2.
    /// </summary>
    [global::MessageAttribute(1407)][global::ProtoBuf.ProtoContract]
    public class GC_RequestPlayerFaceInfo
    {
        //要查询的Guid
        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return _Guid;}
            set {_Guid = value; GuidHasVal=true;}
        }
        public bool GuidSpecified
        {
            get {var x = Guid; return GuidHasVal;}
        }
    
        private bool KneadFaceFinalDataHasVal;
        public SMDKneadFaceFinalData _KneadFaceFinalData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public SMDKneadFaceFinalData KneadFaceFinalData
        {
            get { return _KneadFaceFinalData;}
            set {_KneadFaceFinalData = value; KneadFaceFinalDataHasVal=true;}
        }
        public bool KneadFaceFinalDataSpecified
        {
            // Null rule applies: KneadFaceFinalData must be non-null and set through the property
            // for this to return true.
            get {return KneadFaceFinalData == null ? false : KneadFaceFinalDataHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// Carries no fields.
    /// </summary>
    [global::MessageAttribute(1408)][global::ProtoBuf.ProtoContract]
    public class CG_SetAndGetSpokesman
    {
    }
}

namespace Shark
{
    /// <summary>
    /// The list is created empty, so SpokesmanDataList is not null on a new instance unless code
    /// assigns null to the public field.
    /// </summary>
    [global::MessageAttribute(1409)][global::ProtoBuf.ProtoContract]
    public class GC_LoginSpokesmanDataList
    {
        //叛军代言人剧本列表
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> SpokesmanDataList = new System.Collections.Generic.List<int>();
    }
}
