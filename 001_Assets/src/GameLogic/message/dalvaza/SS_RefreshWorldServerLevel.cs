/*
 * Protobuf contract tagged as message 1657, carrying two required integers, Level at tag 1 and
 * WorldServerType at tag 2, each with its own setter-raised flag.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1657)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_RefreshWorldServerLevel
    {
        /// <summary>
        /// Both flags start false, and nothing in the class resets them.
        /// </summary>
        private bool LevelHasVal = false;
        public int _Level;
        private bool WorldServerTypeHasVal = false;
        public int _WorldServerType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { LevelHasVal = true; _Level = value; }
        }
        public bool LevelSpecified { get { int val = Level; return LevelHasVal; } }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"WorldServerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WorldServerType
        {
            get { return _WorldServerType; }
            set { WorldServerTypeHasVal = true; _WorldServerType = value; }
        }
        /// <summary>
        /// The two flags are independent. Setting only Level leaves WorldServerTypeSpecified false
        /// while WorldServerType reads 0.
        /// </summary>
        public bool WorldServerTypeSpecified { get { int val = WorldServerType; return WorldServerTypeHasVal; } }
    }

}
