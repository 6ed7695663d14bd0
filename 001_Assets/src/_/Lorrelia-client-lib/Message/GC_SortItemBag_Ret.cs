/*
 * Protobuf-net contract, marked with MessageAttribute 45, carrying a repeated SMDComItem list
 * SortResult at tag 1 and a required int WarehouseIndex at tag 2. SortResult starts empty and
 * holds only SMDComItem entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(45)]
    [ProtoBuf.ProtoContract()]
    public class GC_SortItemBag_Ret {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDComItem")]
        public List<SMDComItem> SortResult = new List<SMDComItem>();
        private bool WarehouseIndexHasVal = false;
        public int _WarehouseIndex = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int WarehouseIndex
        {
            get { return _WarehouseIndex; }
            set {
                _WarehouseIndex = value;
                WarehouseIndexHasVal = true;
            }
        }
        public bool WarehouseIndexSpecified { get { { var _ = WarehouseIndex; } return WarehouseIndexHasVal;} }
    }
}
