/*
 * A protobuf-net message with a required int ItemId, a repeated long MaterialEquip list, and three
 * bool flags. IsEquipCompound is required, while IsAllCompound and IsPeiShiCompound are optional.
 * Each scalar has a private flag that only its property setter raises, so a bool that was never
 * assigned and one explicitly set to false can be told apart through its Specified property.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)715)]
  [ProtoContract]
  public class CG_NewCompound_Ask 
  {
        private bool ItemIdHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int ItemId
        { 
            get{ return _ItemId; }
            set{   _ItemId = value;
                ItemIdHasVal = true; 
            } 
        }
        public bool ItemIdSpecified { get { _ = ItemId; return ItemIdHasVal; } }
        public int _ItemId;
    /// <summary>
    /// MaterialEquip uses tag 4 even though it is declared before tags 2, 3 and 5. Tag numbers, not
    /// declaration order, identify fields on the wire. The list starts empty, never null.
    /// </summary>
    [ProtoMember(4, TypeName = "Shark.long")]
    public List<long> MaterialEquip = new List<long>();

        private bool IsAllCompoundHasVal = false;
        /// <summary>
        /// IsAllCompound is marked optional. Until its setter runs, IsAllCompoundSpecified stays
        /// false whatever the bool holds.
        /// </summary>
        [ProtoMember(2, IsRequired = false)]
        public bool IsAllCompound
        { 
            get{ return _IsAllCompound; }
            set{   _IsAllCompound = value;
                IsAllCompoundHasVal = true; 
            } 
        }
        public bool IsAllCompoundSpecified { get { _ = IsAllCompound; return IsAllCompoundHasVal; } }
        public bool _IsAllCompound;

        /// <summary>
        /// IsEquipCompound is the only required bool here. Its flag works the same way as the
        /// optional ones.
        /// </summary>
        private bool IsEquipCompoundHasVal = false;
        [ProtoMember(3, IsRequired = true)]
        public bool IsEquipCompound
        { 
            get{ return _IsEquipCompound; }
            set{   _IsEquipCompound = value;
                IsEquipCompoundHasVal = true; 
            } 
        }
        public bool IsEquipCompoundSpecified { get { _ = IsEquipCompound; return IsEquipCompoundHasVal; } }
        public bool _IsEquipCompound;

        private bool IsPeiShiCompoundHasVal = false;
        /// <summary>
        /// IsPeiShiCompound is optional and uses tag 5, the highest in this message.
        /// </summary>
        [ProtoMember(5, IsRequired = false)]
        public bool IsPeiShiCompound
        { 
            get{ return _IsPeiShiCompound; }
            set{   _IsPeiShiCompound = value;
                IsPeiShiCompoundHasVal = true; 
            } 
        }
        public bool IsPeiShiCompoundSpecified { get { _ = IsPeiShiCompound; return IsPeiShiCompoundHasVal; } }
        public bool _IsPeiShiCompound;

  }
}
