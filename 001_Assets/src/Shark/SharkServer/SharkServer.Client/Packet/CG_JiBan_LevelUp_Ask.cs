/*
 * Protobuf-net contract for message 127 with one required integer, jiBanId, tracked by a has-value
 * flag.
 */
using Common;

namespace Shark
{
    [Message(127)]
    [ProtoBuf.ProtoContract]
    public class CG_JiBan_LevelUp_Ask
    {
        /// <summary>
        /// Only the property setter sets this flag; assigning the public backing field bypasses it.
        /// </summary>
        private bool jiBanIdHasVal = false;
        public int _jiBanId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int jiBanId
        {
            get { return _jiBanId; }
            set { _jiBanId = value; jiBanIdHasVal = true; }
        }
        public bool jiBanIdSpecified
        {
            get { var r = jiBanId; return jiBanIdHasVal; }
        }
    }
}
