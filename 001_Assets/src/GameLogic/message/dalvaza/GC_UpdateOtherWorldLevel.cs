/*
 * Protobuf contract tagged as message 1658, carrying one required integer, Level, at tag 1.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1658)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateOtherWorldLevel
    {

        private bool LevelHasVal = false;
        public int _Level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { LevelHasVal = true; _Level = value; }
        }
        /// <summary>
        /// LevelSpecified becomes true on the first assignment to Level and then stays true.
        /// </summary>
        public bool LevelSpecified { get { int val = Level; return LevelHasVal; } }
    }

}
