/*
 * Protobuf-net contract for message 128 carrying jiBanId and jiBansLevel. It uses the same id
 * field as message 127 and adds a level value.
 */
using Common;

namespace Shark
{
    [Message(128)]
    [ProtoBuf.ProtoContract]
    public class GC_JiBan_LevelUp_Ret
    {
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

        /// <summary>
        /// This flag is separate from jiBanIdHasVal. Setting only jiBansLevel leaves
        /// jiBanIdSpecified false, so a partly filled object reports only one member as specified.
        /// </summary>
        private bool jiBansLevelHasVal = false;
        public int _jiBansLevel;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int jiBansLevel
        {
            get { return _jiBansLevel; }
            set { _jiBansLevel = value; jiBansLevelHasVal = true; }
        }
        public bool jiBansLevelSpecified
        {
            get { var r = jiBansLevel; return jiBansLevelHasVal; }
        }
    }
}
