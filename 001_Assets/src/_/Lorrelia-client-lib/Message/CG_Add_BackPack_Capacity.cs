/*
 * Protobuf-net contract, marked with MessageAttribute 62, holding a required int add_count at tag
 * 1 and an optional IsWarehouse flag at tag 2, each with a set-tracking flag.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(62)]
    [ProtoBuf.ProtoContract()]
    public class CG_Add_BackPack_Capacity {
        private bool add_countHasVal = false;
        public int _add_count = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int add_count
        {
            get { return _add_count; }
            set {
                _add_count = value;
                add_countHasVal = true;
            }
        }
        public bool add_countSpecified { get { { var _ = add_count; } return add_countHasVal;} }
        private bool IsWarehouseHasVal = false;
        public bool _IsWarehouse = default(bool);
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public bool IsWarehouse
        {
            get { return _IsWarehouse; }
            set {
                _IsWarehouse = value;
                IsWarehouseHasVal = true;
            }
        }
        /// <summary>
        /// On an instance where IsWarehouse was never assigned, this reports false and IsWarehouse
        /// reads false. Assigning false explicitly makes this true while the value stays false.
        /// </summary>
        public bool IsWarehouseSpecified { get { { var _ = IsWarehouse; } return IsWarehouseHasVal;} }
    }
}
