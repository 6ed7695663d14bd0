/*
 * Protobuf-net contract, marked with MessageAttribute 49, pairing a required long equipguid at tag
 * 1 with a required int optresult at tag 2. The equipguid member matches CG_UNEQUIP_ITEM's in
 * name, type and tag.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(49)]
    [ProtoBuf.ProtoContract()]
    public class GC_UNEQUIP_ITEM_RET {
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
        /// <summary>
        /// optresult's flag rises on any setter call, so a result of 0 still reports
        /// optresultSpecified true.
        /// </summary>
        private bool optresultHasVal = false;
        public int _optresult = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int optresult
        {
            get { return _optresult; }
            set {
                _optresult = value;
                optresultHasVal = true;
            }
        }
        public bool optresultSpecified { get { { var _ = optresult; } return optresultHasVal;} }
    }
}
