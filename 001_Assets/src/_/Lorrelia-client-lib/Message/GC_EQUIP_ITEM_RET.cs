/*
 * Protobuf-net contract, marked with MessageAttribute 47, carrying three required members: long
 * EquipGuid at tag 1, long UnEquipGuid at tag 2 and int OptResult at tag 3, each paired with a
 * set-tracking flag.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(47)]
    [ProtoBuf.ProtoContract()]
    public class GC_EQUIP_ITEM_RET {
        private bool EquipGuidHasVal = false;
        public long _EquipGuid = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set {
                _EquipGuid = value;
                EquipGuidHasVal = true;
            }
        }
        public bool EquipGuidSpecified { get { { var _ = EquipGuid; } return EquipGuidHasVal;} }
        /// <summary>
        /// Like the other two members, UnEquipGuid is marked required. Assigning it 0 still raises
        /// UnEquipGuidHasVal, so on the sending side 0 and unset stay distinguishable.
        /// </summary>
        private bool UnEquipGuidHasVal = false;
        public long _UnEquipGuid = default(long);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long UnEquipGuid
        {
            get { return _UnEquipGuid; }
            set {
                _UnEquipGuid = value;
                UnEquipGuidHasVal = true;
            }
        }
        public bool UnEquipGuidSpecified { get { { var _ = UnEquipGuid; } return UnEquipGuidHasVal;} }
        /// <summary>
        /// OptResult holds an int with no range enforced here, and any value, negative ones
        /// included, passes through the setter unchanged.
        /// </summary>
        private bool OptResultHasVal = false;
        public int _OptResult = default(int);
        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int OptResult
        {
            get { return _OptResult; }
            set {
                _OptResult = value;
                OptResultHasVal = true;
            }
        }
        public bool OptResultSpecified { get { { var _ = OptResult; } return OptResultHasVal;} }
    }
}
