/*
 * Protobuf-net reply with two required ints, Id as field 1 and Level as field 2, each with its own
 * flag raised by its setter.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4d4)]
    [ProtoContract]
    public class GC_HunJiangLevelUp_Ret
    {
        private bool IdHasVal;
        public int _Id;
        private bool LevelHasVal;
        public int _Level;

        [ProtoMember(1, IsRequired=true)]
        public int Id
        {
            get => 
                this._Id;
            set
            {
                this._Id = value;
                this.IdHasVal = true;
            }
        }

        public bool IdSpecified =>
            this.IdHasVal;

        [ProtoMember(2, IsRequired=true)]
        public int Level
        {
            get => 
                this._Level;
            set
            {
                this._Level = value;
                this.LevelHasVal = true;
            }
        }

        /// <summary>
        /// Tracks Level alone: when only Id has been assigned, IdSpecified is true, this is false,
        /// and Level reads 0.
        /// </summary>
        public bool LevelSpecified =>
            this.LevelHasVal;
    }
}
