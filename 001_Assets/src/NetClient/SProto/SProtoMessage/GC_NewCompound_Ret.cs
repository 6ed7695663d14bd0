/*
 * A protobuf-net message with a required int ItemId, required bools Result and IsEquipCompound,
 * and an optional bool IsPeiShiCompound. Every property has a private flag raised only by its
 * setter, and that flag is returned by the matching Specified property. This lets a bool that was
 * never assigned be told apart from one explicitly set to false.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)716)]
  [ProtoContract]
  public class GC_NewCompound_Ret 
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
        /// Result is a required bool. ResultSpecified reflects whether the setter was called, not
        /// whether Result is true.
        /// </summary>
        private bool ResultHasVal = false;
        [ProtoMember(2, IsRequired = true)]
        public bool Result
        { 
            get{ return _Result; }
            set{   _Result = value;
                ResultHasVal = true; 
            } 
        }
        public bool ResultSpecified { get { _ = this.Result; return ResultHasVal; } }
        public bool _Result;

        /// <summary>
        /// IsEquipCompound is required and tracked the same way, with its own flag separate from
        /// Result.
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

        /// <summary>
        /// IsPeiShiCompound is the only optional field here. Its flag stays false unless the setter
        /// runs, so an absent value reads as unspecified.
        /// </summary>
        private bool IsPeiShiCompoundHasVal = false;
        [ProtoMember(4, IsRequired = false)]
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
