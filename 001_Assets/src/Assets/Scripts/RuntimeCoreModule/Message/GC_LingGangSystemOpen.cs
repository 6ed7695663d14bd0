/*
 * Protobuf-net message with two required ints, LingGangLevel as field 1 and LingGangStepLevel as
 * field 3, each tracked by a flag that its setter raises.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4b0)]
    [ProtoContract]
    public class GC_LingGangSystemOpen
    {
        private bool LingGangLevelHasVal;
        public int _LingGangLevel;
        private bool LingGangStepLevelHasVal;
        public int _LingGangStepLevel;

        [ProtoMember(1, IsRequired=true)]
        public int LingGangLevel
        {
            get => 
                this._LingGangLevel;
            set
            {
                this._LingGangLevel = value;
                this.LingGangLevelHasVal = true;
            }
        }

        public bool LingGangLevelSpecified =>
            this.LingGangLevelHasVal;

        /// <summary>
        /// Uses field number 3, not 2. The number identifies the value on the wire, so changing it
        /// would make this side and its peer read different fields.
        /// </summary>
        [ProtoMember(3, IsRequired=true)]
        public int LingGangStepLevel
        {
            get => 
                this._LingGangStepLevel;
            set
            {
                this._LingGangStepLevel = value;
                this.LingGangStepLevelHasVal = true;
            }
        }

        public bool LingGangStepLevelSpecified =>
            this.LingGangStepLevelHasVal;
    }
}
