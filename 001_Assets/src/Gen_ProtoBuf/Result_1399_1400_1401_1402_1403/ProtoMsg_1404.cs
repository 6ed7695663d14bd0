/*
 * Declares protobuf-net contracts for MessageAttribute numbers 1410 to 1424, one class per number.
 * Each field has a public backing field, a tagged property whose setter raises a private presence
 * flag, and a <Name>Specified property that reports it. Most classes come in CG_/GC_ pairs with
 * the same suffix. The DeleteGreetingCard, CheckGreetingCard and SetShenTongName pairs have
 * identical layouts, while GC_ChooseGoldMoney and GC_GetGreetingCardReward have no members. String
 * fields follow the object rule, so a null string is never reported as specified.
 */
namespace Shark
{
    [global::MessageAttribute(1410)][global::ProtoBuf.ProtoContract]
    public class CG_ChooseGoldMoney
    {
        //- 1 无序选择  1 有序选择
        private bool ChooseTypeHasVal;
        /// <summary>
        /// Writing _ChooseType directly skips the flag, so ChooseTypeSpecified stays false even
        /// though the field holds a value.
        /// </summary>
        public int _ChooseType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ChooseType
        {
            get { return _ChooseType;}
            // The setter stores any int without checking it, so assigning 0 is stored and marked
            // specified like any other value.
            set {_ChooseType = value; ChooseTypeHasVal=true;}
        }
        public bool ChooseTypeSpecified
        {
            get {var x = ChooseType; return ChooseTypeHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// Carries no fields.
    /// </summary>
    [global::MessageAttribute(1411)][global::ProtoBuf.ProtoContract]
    public class GC_ChooseGoldMoney
    {
    }
}

namespace Shark
{
    [global::MessageAttribute(1412)][global::ProtoBuf.ProtoContract]
    public class GC_GoldMoneyEnd
    {
        //物资id
        private bool ItemIdHasVal;
        public int _ItemId;
        /// <summary>
        /// ItemId and ItemNum are flagged separately. Setting only ItemId leaves ItemNumSpecified
        /// false and ItemNum reading 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ItemId
        {
            get { return _ItemId;}
            set {_ItemId = value; ItemIdHasVal=true;}
        }
        public bool ItemIdSpecified
        {
            get {var x = ItemId; return ItemIdHasVal;}
        }
    
        //物资数量
        private bool ItemNumHasVal;
        public int _ItemNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ItemNum
        {
            get { return _ItemNum;}
            set {_ItemNum = value; ItemNumHasVal=true;}
        }
        public bool ItemNumSpecified
        {
            get {var x = ItemNum; return ItemNumHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1413)][global::ProtoBuf.ProtoContract]
    public class GC_GrouPointSuccess
    {
        //分组点id
        private bool GrouPointIdHasVal;
        public int _GrouPointId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int GrouPointId
        {
            get { return _GrouPointId;}
            set {_GrouPointId = value; GrouPointIdHasVal=true;}
        }
        public bool GrouPointIdSpecified
        {
            get {var x = GrouPointId; return GrouPointIdHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1414)][global::ProtoBuf.ProtoContract]
    public class CG_SendGreetingCard
    {
        //发送对象的guid
        private bool ReceiverGuidHasVal;
        /// <summary>
        /// ReceiverGuid is a long, while the card keys in messages 1417 to 1420 are int.
        /// </summary>
        public long _ReceiverGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long ReceiverGuid
        {
            get { return _ReceiverGuid;}
            set {_ReceiverGuid = value; ReceiverGuidHasVal=true;}
        }
        public bool ReceiverGuidSpecified
        {
            get {var x = ReceiverGuid; return ReceiverGuidHasVal;}
        }
    
        //贺卡的内容
        private bool ContentHasVal;
        public string _Content;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string Content
        {
            get { return _Content;}
            // Assigning null still raises ContentHasVal, but ContentSpecified returns false for
            // null. An empty string and null therefore differ: "" is specified, null is not.
            set {_Content = value; ContentHasVal=true;}
        }
        public bool ContentSpecified
        {
            get {return Content == null ? false : ContentHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1415)][global::ProtoBuf.ProtoContract]
    public class GC_SendGreetingCard
    {
        //发送结果，错误类型（参考常量）
        private bool RetTypeHasVal;
        public int _RetType;
        /// <summary>
        /// RetType is optional here. A reply built without setting it reads 0 with RetTypeSpecified
        /// false; assign it through the property, even to 0, to mark a result as present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int RetType
        {
            get { return _RetType;}
            set {_RetType = value; RetTypeHasVal=true;}
        }
        public bool RetTypeSpecified
        {
            get {var x = RetType; return RetTypeHasVal;}
        }
    
    }
}

namespace Shark
{
    [global::MessageAttribute(1416)][global::ProtoBuf.ProtoContract]
    public class GC_ReceiveGreetingCard
    {
        //收到的贺卡
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDGreetingCard")]
        public System.Collections.Generic.List<SMDGreetingCard> GreetingCardList = new System.Collections.Generic.List<SMDGreetingCard>();
    }
}

namespace Shark
{
    [global::MessageAttribute(1417)][global::ProtoBuf.ProtoContract]
    public class CG_DeleteGreetingCard
    {
        //删除的贺卡的主键
        private bool GuidHasVal;
        /// <summary>
        /// This Guid is an int, narrower than the long ReceiverGuid in CG_SendGreetingCard, so it
        /// cannot carry a key outside the int range.
        /// </summary>
        public int _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Guid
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
    /// Same single int Guid under tag 1 as CG_DeleteGreetingCard; messages 1419 and 1420 repeat
    /// this layout.
    /// </summary>
    [global::MessageAttribute(1418)][global::ProtoBuf.ProtoContract]
    public class GC_DeleteGreetingCard
    {
        //被删除贺卡的主键
        private bool GuidHasVal;
        public int _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Guid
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
    [global::MessageAttribute(1419)][global::ProtoBuf.ProtoContract]
    public class CG_CheckGreetingCard
    {
        //查看的贺卡的主键
        private bool GuidHasVal;
        public int _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Guid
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
    [global::MessageAttribute(1420)][global::ProtoBuf.ProtoContract]
    public class GC_CheckGreetingCard
    {
        //查看的贺卡的主键
        private bool GuidHasVal;
        public int _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Guid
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
    [global::MessageAttribute(1421)][global::ProtoBuf.ProtoContract]
    public class CG_GetGreetingCardReward
    {
        //领取道具的类型
        private bool typeHasVal;
        /// <summary>
        /// The member is named lower-case type, so code must use type and typeSpecified exactly as
        /// written.
        /// </summary>
        public int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int type
        {
            get { return _type;}
            set {_type = value; typeHasVal=true;}
        }
        public bool typeSpecified
        {
            get {var x = type; return typeHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// Carries no fields.
    /// </summary>
    [global::MessageAttribute(1422)][global::ProtoBuf.ProtoContract]
    public class GC_GetGreetingCardReward
    {
    }
}

namespace Shark
{
    [global::MessageAttribute(1423)][global::ProtoBuf.ProtoContract]
    public class CG_SetShenTongName
    {
        //名称
        private bool nameHasVal;
        public string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string name
        {
            get { return _name;}
            // Only a non-null name assigned through this setter makes nameSpecified true; null
            // raises the flag but is still reported as unspecified.
            set {_name = value; nameHasVal=true;}
        }
        public bool nameSpecified
        {
            get {return name == null ? false : nameHasVal;}
        }
    
    }
}

namespace Shark
{
    /// <summary>
    /// Same layout as CG_SetShenTongName under a different MessageAttribute number.
    /// </summary>
    [global::MessageAttribute(1424)][global::ProtoBuf.ProtoContract]
    public class GC_SetShenTongName
    {
        //名称
        private bool nameHasVal;
        public string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string name
        {
            get { return _name;}
            set {_name = value; nameHasVal=true;}
        }
        public bool nameSpecified
        {
            get {return name == null ? false : nameHasVal;}
        }
    
    }
}
