/*
 * Protobuf-net contract for message 130 carrying two required integers, m_nIdx and m_nData.
 */
using Common;

namespace Shark
{
    [Message(130)]
    [ProtoBuf.ProtoContract]
    public class GC_Sync_MD
    {
        /// <summary>
        /// m_nIdx and m_nData have separate flags, so each reports specified only after its own
        /// setter runs. The class sets no range on m_nIdx.
        /// </summary>
        private bool m_nIdxHasVal = false;
        public int _m_nIdx;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int m_nIdx
        {
            get { return _m_nIdx; }
            set { _m_nIdx = value; m_nIdxHasVal = true; }
        }
        public bool m_nIdxSpecified
        {
            get { var r = m_nIdx; return m_nIdxHasVal; }
        }

        /// <summary>
        /// m_nData is a plain int, so any 32-bit value, including negatives, can be assigned.
        /// </summary>
        private bool m_nDataHasVal = false;
        public int _m_nData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int m_nData
        {
            get { return _m_nData; }
            set { _m_nData = value; m_nDataHasVal = true; }
        }
        public bool m_nDataSpecified
        {
            get { var r = m_nData; return m_nDataHasVal; }
        }
    }
}
