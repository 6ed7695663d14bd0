/*
 * Protobuf-net contract, marked with MessageAttribute 53, with the same shape as
 * CG_ReceiveTmpItem_Ask: a required long ItemGuid at tag 1 and a required int ItemId at tag 2.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(53)]
    [ProtoBuf.ProtoContract()]
    public class GC_DeleteTmpItem {
        /// <summary>
        /// Only the ItemGuid setter raises this flag, so a direct write to _ItemGuid leaves
        /// ItemGuidSpecified false.
        /// </summary>
        private bool ItemGuidHasVal = false;
        public long _ItemGuid = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long ItemGuid
        {
            get { return _ItemGuid; }
            set {
                _ItemGuid = value;
                ItemGuidHasVal = true;
            }
        }
        public bool ItemGuidSpecified { get { { var _ = ItemGuid; } return ItemGuidHasVal;} }
        private bool ItemIdHasVal = false;
        public int _ItemId = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ItemId
        {
            get { return _ItemId; }
            set {
                _ItemId = value;
                ItemIdHasVal = true;
            }
        }
        public bool ItemIdSpecified { get { { var _ = ItemId; } return ItemIdHasVal;} }
    }
}
