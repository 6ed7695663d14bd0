/*
 * Protobuf-net reply with two required ints, LingGangStepLevel as field 1 and LingGangStepExp as
 * field 2, each backed by a public field and a private flag.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4b7)]
    [ProtoContract]
    public class GC_LingGangStepLevelUp_Ret
    {
        /// <summary>
        /// Raised only by the LingGangStepLevel setter, so it tells an assigned 0 from a value
        /// never set; writing _LingGangStepLevel directly leaves it false.
        /// </summary>
        private bool LingGangStepLevelHasVal;
        public int _LingGangStepLevel;
        private bool LingGangStepExpHasVal;
        public int _LingGangStepExp;

        [ProtoMember(1, IsRequired=true)]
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

        [ProtoMember(2, IsRequired=true)]
        public int LingGangStepExp
        {
            get => 
                this._LingGangStepExp;
            set
            {
                this._LingGangStepExp = value;
                this.LingGangStepExpHasVal = true;
            }
        }

        public bool LingGangStepExpSpecified =>
            this.LingGangStepExpHasVal;
    }
}
