/*
 * A protobuf-net message mixing repeated and scalar fields. It has int lists ItemId and ItemCount,
 * an SMDEquipItem list EquipItem, three required ints (RetType, AddTreasureMoney, AddRuneMoney),
 * and an optional int TreasureValue. Each scalar property raises a private flag in its setter, and
 * the matching Specified property returns that flag. All three lists start empty, never null.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)718)]
  [ProtoContract]
  public class GC_TreasureItem_Ret 
  {
    [ProtoMember(1, TypeName = "Shark.int")]
    public List<int> ItemId = new List<int>();

    /// <summary>
    /// EquipItem uses tag 3 but is declared before RetType's tag 2. Fields on the wire are matched
    /// by tag number, not by declaration order.
    /// </summary>
    [ProtoMember(3, TypeName = "Shark.SMDEquipItem")]
    public List<SMDEquipItem> EquipItem = new List<SMDEquipItem>();

        private bool RetTypeHasVal = false;
        [ProtoMember(2, IsRequired = true)]
        public int RetType
        { 
            get{ return _RetType; }
            set{   _RetType = value;
                RetTypeHasVal = true; 
            } 
        }
        public bool RetTypeSpecified { get { _ = RetType; return RetTypeHasVal; } }
        public int _RetType;

        private bool AddTreasureMoneyHasVal = false;
        [ProtoMember(4, IsRequired = true)]
        public int AddTreasureMoney
        { 
            get{ return _AddTreasureMoney; }
            set{   _AddTreasureMoney = value;
                AddTreasureMoneyHasVal = true; 
            } 
        }
        public bool AddTreasureMoneySpecified { get { _ = AddTreasureMoney; return AddTreasureMoneyHasVal; } }
        public int _AddTreasureMoney;

        private bool AddRuneMoneyHasVal = false;
        [ProtoMember(5, IsRequired = true)]
        public int AddRuneMoney
        { 
            get{ return _AddRuneMoney; }
            set{   _AddRuneMoney = value;
                AddRuneMoneyHasVal = true; 
            } 
        }
        public bool AddRuneMoneySpecified { get { _ = AddRuneMoney; return AddRuneMoneyHasVal; } }
        public int _AddRuneMoney;
    /// <summary>
    /// ItemCount uses tag 6. Like ItemId, it is an int list that starts empty.
    /// </summary>
    [ProtoMember(6, TypeName = "Shark.int")]
    public List<int> ItemCount = new List<int>();

        private bool TreasureValueHasVal = false;
        /// <summary>
        /// TreasureValue is the only optional scalar in this message. TreasureValueSpecified stays
        /// false until the setter runs.
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public int TreasureValue
        { 
            get{ return _TreasureValue; }
            set{   _TreasureValue = value;
                TreasureValueHasVal = true; 
            } 
        }
        public bool TreasureValueSpecified { get { _ = TreasureValue; return TreasureValueHasVal; } }
        public int _TreasureValue;

  }
}
