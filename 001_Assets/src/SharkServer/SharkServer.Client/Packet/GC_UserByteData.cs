/*
 * Protobuf-net contract for message 121 holding one required SMDCard member.
 */
using Common;

namespace Shark
{
    [Message(121)]
    [ProtoBuf.ProtoContract]
    public class GC_UserByteData
    {
        private bool m_CardHasVal = false;
        public SMDCard _m_Card;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public SMDCard m_Card
        {
            get { return _m_Card; }
            set { _m_Card = value; m_CardHasVal = true; }
        }
        /// <summary>
        /// Unlike the value-type members elsewhere, this check also needs _m_Card to be non-null,
        /// so assigning null leaves it unspecified.
        /// </summary>
        public bool m_CardSpecified
        {
            get { return m_CardHasVal && _m_Card != null; }
        }
    }
}
