/*
 * Holds protobuf-net contracts for messages 789 to 792: a member-less request, a response with an
 * int list, and two result messages. The result messages mix int lists with required and optional
 * ints, and one also carries a list of equipment items. Lists are created empty with each instance
 * and carry no flag. Each scalar property's setter raises a private flag that its Specified getter
 * reports.
 */
namespace Shark
{
    using System.Collections.Generic;
    using ProtoBuf;

    /// <summary>
    /// No members; message number 789 alone identifies it.
    /// </summary>
    [global::MessageAttribute(789)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_OpenLevelGiftPanel_Ask
    {
        public CG_OpenLevelGiftPanel_Ask()
        {
        }
    }

    [global::MessageAttribute(790)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_OpenLevelGiftPanel_Ret
    {
        public GC_OpenLevelGiftPanel_Ret()
        {
        }

        /// <summary>
        /// The only member is a repeated int list at tag 1, which is empty after construction and
        /// never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> LevelLimit = new System.Collections.Generic.List<int>();
    }

    [global::MessageAttribute(791)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_RuensTreasure_Ret
    {
        public GC_RuensTreasure_Ret()
        {
        }

        /// <summary>
        /// Declared first but numbered tag 3. protobuf-net orders fields by tag, so Seat at tag 1
        /// and RetType at tag 2 come before it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> ItemList = new System.Collections.Generic.List<int>();

        private bool SeatHasVal;
        public int _Seat;
        /// <summary>
        /// Optional tag 1. If the setter is never called, Seat reads 0 and SeatSpecified is false,
        /// which keeps it apart from an explicitly assigned 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Seat
        {
            get { return _Seat; }
            set
            {
                _Seat = value;
                SeatHasVal = true;
            }
        }

        public bool SeatSpecified
        {
            get { int val = Seat; return SeatHasVal; }
        }

        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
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

        private bool AddTreasureMoneyHasVal;
        public int _AddTreasureMoney;
        /// <summary>
        /// AddTreasureMoney and AddRuneMoney are required at tags 4 and 5 in both this class and
        /// GC_EquipTreasureItem_Ret, so both responses hold them at the same numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int AddTreasureMoney
        {
            get { return _AddTreasureMoney; }
            set
            {
                _AddTreasureMoney = value;
                AddTreasureMoneyHasVal = true;
            }
        }

        public bool AddTreasureMoneySpecified
        {
            // Flag-only check: AddTreasureMoney = 0 set through the setter reports true.
            get { int val = AddTreasureMoney; return AddTreasureMoneyHasVal; }
        }

        private bool AddRuneMoneyHasVal;
        public int _AddRuneMoney;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int AddRuneMoney
        {
            get { return _AddRuneMoney; }
            set
            {
                _AddRuneMoney = value;
                AddRuneMoneyHasVal = true;
            }
        }

        public bool AddRuneMoneySpecified
        {
            get { int val = AddRuneMoney; return AddRuneMoneyHasVal; }
        }

        private bool TreasureValueHasVal;
        public int _TreasureValue;
        /// <summary>
        /// Optional tag 6 here, while GC_EquipTreasureItem_Ret holds TreasureValue at tag 7.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
        public int TreasureValue
        {
            get { return _TreasureValue; }
            set
            {
                _TreasureValue = value;
                TreasureValueHasVal = true;
            }
        }

        public bool TreasureValueSpecified
        {
            get { int val = TreasureValue; return TreasureValueHasVal; }
        }
    }

    [global::MessageAttribute(792)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_EquipTreasureItem_Ret
    {
        public GC_EquipTreasureItem_Ret()
        {
        }

        /// <summary>
        /// ItemId at tag 1 and ItemCount at tag 6 are separate lists. Nothing here ties their
        /// lengths together, so pairing them by index is left to whoever reads them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> ItemId = new System.Collections.Generic.List<int>();

        private bool RetTypeHasVal;
        public int _RetType;
        /// <summary>
        /// Required tag 2, the same tag RetType has in GC_RuensTreasure_Ret.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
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

        /// <summary>
        /// Repeated nested equipment items at tag 3; an empty list sends no items.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDEquipItem")]
        public System.Collections.Generic.List<SMDEquipItem> EquipItem = new System.Collections.Generic.List<SMDEquipItem>();

        /// <summary>
        /// Each money field keeps its own flag, so setting AddTreasureMoney leaves
        /// AddRuneMoneyHasVal false until AddRuneMoney is set.
        /// </summary>
        private bool AddTreasureMoneyHasVal;
        public int _AddTreasureMoney;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int AddTreasureMoney
        {
            get { return _AddTreasureMoney; }
            set
            {
                _AddTreasureMoney = value;
                AddTreasureMoneyHasVal = true;
            }
        }

        public bool AddTreasureMoneySpecified
        {
            get { int val = AddTreasureMoney; return AddTreasureMoneyHasVal; }
        }

        private bool AddRuneMoneyHasVal;
        public int _AddRuneMoney;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int AddRuneMoney
        {
            get { return _AddRuneMoney; }
            set
            {
                _AddRuneMoney = value;
                AddRuneMoneyHasVal = true;
            }
        }

        public bool AddRuneMoneySpecified
        {
            get { int val = AddRuneMoney; return AddRuneMoneyHasVal; }
        }

        [global::ProtoBuf.ProtoMember(6, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> ItemCount = new System.Collections.Generic.List<int>();

        private bool TreasureValueHasVal;
        public int _TreasureValue;
        /// <summary>
        /// Optional: left unset, TreasureValueSpecified is false and TreasureValue reads 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        public int TreasureValue
        {
            get { return _TreasureValue; }
            set
            {
                _TreasureValue = value;
                TreasureValueHasVal = true;
            }
        }

        public bool TreasureValueSpecified
        {
            get { int val = TreasureValue; return TreasureValueHasVal; }
        }
    }
}
