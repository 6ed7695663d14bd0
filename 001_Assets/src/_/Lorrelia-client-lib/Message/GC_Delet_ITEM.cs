/*
 * Protobuf-net contract, marked with MessageAttribute 61, pairing a required long m_nItemGuid at
 * tag 1 with a required int m_nItemCount at tag 2, each with a flag raised by its setter.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(61)]
    [ProtoBuf.ProtoContract()]
    public class GC_Delet_ITEM {
        private bool m_nItemGuidHasVal = false;
        public long _m_nItemGuid = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long m_nItemGuid
        {
            get { return _m_nItemGuid; }
            set {
                _m_nItemGuid = value;
                m_nItemGuidHasVal = true;
            }
        }
        public bool m_nItemGuidSpecified { get { { var _ = m_nItemGuid; } return m_nItemGuidHasVal;} }
        /// <summary>
        /// m_nItemCountSpecified tracks assignment only, so a count set to 0 still reports true.
        /// </summary>
        private bool m_nItemCountHasVal = false;
        public int _m_nItemCount = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int m_nItemCount
        {
            get { return _m_nItemCount; }
            set {
                _m_nItemCount = value;
                m_nItemCountHasVal = true;
            }
        }
        public bool m_nItemCountSpecified { get { { var _ = m_nItemCount; } return m_nItemCountHasVal;} }
    }
}
