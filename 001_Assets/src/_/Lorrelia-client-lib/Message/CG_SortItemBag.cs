/*
 * Protobuf-net contract, marked with MessageAttribute 44, with one required int WarehouseIndex at
 * tag 1. Its Specified property turns true once the setter runs, even for 0.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(44)]
    [ProtoBuf.ProtoContract()]
    public class CG_SortItemBag {
        private bool WarehouseIndexHasVal = false;
        public int _WarehouseIndex = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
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
