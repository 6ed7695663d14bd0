/*
 * Protobuf-net reply with one required int LingGangStepExp as field 1; LingGangStepExpSpecified
 * turns true once the setter has run, even for a value of 0.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4b5)]
    [ProtoContract]
    public class GC_LingGangDecompose_Ret
    {
        private bool LingGangStepExpHasVal;
        public int _LingGangStepExp;

        [ProtoMember(1, IsRequired=true)]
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
