/*
 * Protobuf-net contract for message 131 pairing an integer m_nIdx with a boolean m_bFlag. Member 1
 * matches message 130, and member 2 is a bool instead of an int.
 */
using Common;

namespace Shark
{
    [Message(131)]
    [ProtoBuf.ProtoContract]
    public class GC_Sync_MF
    {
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
        /// An m_bFlag of false set through the setter still counts as specified, which separates it
        /// from a flag never set.
        /// </summary>
        private bool m_bFlagHasVal = false;
        public bool _m_bFlag;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool m_bFlag
        {
            get { return _m_bFlag; }
            set { _m_bFlag = value; m_bFlagHasVal = true; }
        }
        public bool m_bFlagSpecified
        {
            get { var r = m_bFlag; return m_bFlagHasVal; }
        }
    }
}
