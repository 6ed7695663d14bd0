/*
 * Holds protobuf-net contracts for messages 785 to 788. They are a request with an item id and a
 * required boolean, its response with a result code and an optional equipment item, and two
 * notices that carry the same pair of int ids. Every member follows the setter-plus-flag pattern,
 * and the object member is reported only when it is non-null.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute(785)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RenewShouHu_Ask
    {
        public CG_RenewShouHu_Ask()
        {
        }

        private bool ItemIdHasVal;
        public int _ItemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ItemId
        {
            get { return _ItemId; }
            set
            {
                _ItemId = value;
                ItemIdHasVal = true;
            }
        }

        public bool ItemIdSpecified
        {
            get { int val = ItemId; return ItemIdHasVal; }
        }

        private bool IsYuanBaoHasVal;
        public bool _IsYuanBao;
        /// <summary>
        /// Required tag 2. The request has no optional member, so a sender sets both ItemId and
        /// IsYuanBao through their setters.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool IsYuanBao
        {
            get { return _IsYuanBao; }
            set
            {
                _IsYuanBao = value;
                IsYuanBaoHasVal = true;
            }
        }

        public bool IsYuanBaoSpecified
        {
            get { bool val = IsYuanBao; return IsYuanBaoHasVal; }
        }
    }

    [global::MessageAttribute(786)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_RenewShouHu_Ret
    {
        public GC_RenewShouHu_Ret()
        {
        }

        private bool RetTypeHasVal;
        public int _RetType;
        /// <summary>
        /// Required result code stored as an int. Any 32-bit value can be stored, and 0 set through
        /// the setter still counts as specified.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RetType
        {
            get { return _RetType; }
            set
            {
                _RetType = value;
                RetTypeHasVal = true;
            }
        }

        public bool RetTypeSpecified
        {
            get { int val = RetType; return RetTypeHasVal; }
        }

        private bool EquipItemHasVal;
        /// <summary>
        /// Public field: assigning it directly skips the flag, so even a non-null item would report
        /// EquipItemSpecified false.
        /// </summary>
        public SMDEquipItem _EquipItem;
        /// <summary>
        /// Optional object at tag 2. Left null, EquipItemSpecified is false, so a response can
        /// carry RetType alone.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public SMDEquipItem EquipItem
        {
            get { return _EquipItem; }
            set
            {
                _EquipItem = value;
                EquipItemHasVal = true;
            }
        }

        public bool EquipItemSpecified
        {
            get { return EquipItem != null && EquipItemHasVal; }
        }
    }

    /// <summary>
    /// GC_ShowShouHu and GC_EndShouHu below have identical members, ShouHuId at tag 1 and ObjId at
    /// tag 2, both required. Only their MessageAttribute numbers, 787 and 788, differ.
    /// </summary>
    [global::MessageAttribute(787)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShowShouHu
    {
        public GC_ShowShouHu()
        {
        }

        private bool ShouHuIdHasVal;
        public int _ShouHuId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ShouHuId
        {
            get { return _ShouHuId; }
            set
            {
                _ShouHuId = value;
                ShouHuIdHasVal = true;
            }
        }

        public bool ShouHuIdSpecified
        {
            get { int val = ShouHuId; return ShouHuIdHasVal; }
        }

        /// <summary>
        /// Second required int. Its flag is independent of ShouHuIdHasVal, so each id needs its own
        /// setter call to be specified.
        /// </summary>
        private bool ObjIdHasVal;
        public int _ObjId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ObjId
        {
            get { return _ObjId; }
            set
            {
                _ObjId = value;
                ObjIdHasVal = true;
            }
        }

        public bool ObjIdSpecified
        {
            get { int val = ObjId; return ObjIdHasVal; }
        }
    }

    [global::MessageAttribute(788)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_EndShouHu
    {
        public GC_EndShouHu()
        {
        }

        private bool ShouHuIdHasVal;
        public int _ShouHuId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ShouHuId
        {
            get { return _ShouHuId; }
            set
            {
                _ShouHuId = value;
                ShouHuIdHasVal = true;
            }
        }

        public bool ShouHuIdSpecified
        {
            get { int val = ShouHuId; return ShouHuIdHasVal; }
        }

        /// <summary>
        /// Same required ObjId at tag 2 as in GC_ShowShouHu.
        /// </summary>
        private bool ObjIdHasVal;
        public int _ObjId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ObjId
        {
            get { return _ObjId; }
            set
            {
                _ObjId = value;
                ObjIdHasVal = true;
            }
        }

        public bool ObjIdSpecified
        {
            get { int val = ObjId; return ObjIdHasVal; }
        }
    }
}
