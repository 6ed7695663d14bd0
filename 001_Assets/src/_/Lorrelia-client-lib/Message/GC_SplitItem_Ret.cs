/*
 * Protobuf-net contract, marked with MessageAttribute 43, with three required members: long
 * OriginItemGuid at tag 1, int OriginItemCount at tag 2 and an SMDComItem NewItem at tag 3, each
 * tracked by a flag its setter raises.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(43)]
    [ProtoBuf.ProtoContract()]
    public class GC_SplitItem_Ret {
        private bool OriginItemGuidHasVal = false;
        public long _OriginItemGuid = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long OriginItemGuid
        {
            get { return _OriginItemGuid; }
            set {
                _OriginItemGuid = value;
                OriginItemGuidHasVal = true;
            }
        }
        public bool OriginItemGuidSpecified { get { { var _ = OriginItemGuid; } return OriginItemGuidHasVal;} }
        private bool OriginItemCountHasVal = false;
        public int _OriginItemCount = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int OriginItemCount
        {
            get { return _OriginItemCount; }
            set {
                _OriginItemCount = value;
                OriginItemCountHasVal = true;
            }
        }
        public bool OriginItemCountSpecified { get { { var _ = OriginItemCount; } return OriginItemCountHasVal;} }
        private bool NewItemHasVal = false;
        /// <summary>
        /// NewItem is the only reference-typed scalar member. It starts null, so reading NewItem on
        /// a message that never set it yields null.
        /// </summary>
        public SMDComItem _NewItem = default(SMDComItem);
        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public SMDComItem NewItem
        {
            get { return _NewItem; }
            set {
                _NewItem = value;
                NewItemHasVal = true;
            }
        }
        /// <summary>
        /// Unlike the value members, this also requires NewItem to be non-null. Assigning null
        /// raises NewItemHasVal, yet this still returns false.
        /// </summary>
        public bool NewItemSpecified { get { { return NewItem != null && NewItemHasVal;} } }
    }
}
