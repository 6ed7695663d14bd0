/*
 * Protobuf-net contract, marked with MessageAttribute 48, with one required long equipguid at tag
 * 1 and a flag that records whether the property setter has assigned it.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(48)]
    [ProtoBuf.ProtoContract()]
    public class CG_UNEQUIP_ITEM {
        private bool equipguidHasVal = false;
        public long _equipguid = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long equipguid
        {
            get { return _equipguid; }
            set {
                _equipguid = value;
                equipguidHasVal = true;
            }
        }
        public bool equipguidSpecified { get { { var _ = equipguid; } return equipguidHasVal;} }
    }
}
