/*
 * Declares a small protobuf-net message with two required ints, Id and Level, each tracked by a
 * has-value flag that its setter raises.
 */
using ProtoBuf;
namespace Shark
{
[global::MessageAttribute((ushort)2159)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDMaiDianPart
    {
        private bool IdHasVal = default(bool);
        
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                IdHasVal = true;
            }
        }
        
        public bool IdSpecified
        {
            get { var o = this.Id; return IdHasVal; }
        }

        /// <summary>
        /// Level has no range check; any int, including 0 or a negative, is stored and flags the
        /// field as set.
        /// </summary>
        private bool LevelHasVal = default(bool);
        
        public int _Level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        
        public bool LevelSpecified
        {
            get { var o = this.Level; return LevelHasVal; }
        }

    }
}
