/*
 * Protobuf-net reply with a required int LingGangLevel (field 1) and a required long LingGangExp
 * (field 2), each with a flag raised by its setter.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4b3)]
    [ProtoContract]
    public class GC_LingGangLevelUp_Ret
    {
        private bool LingGangLevelHasVal;
        public int _LingGangLevel;
        private bool LingGangExpHasVal;
        /// <summary>
        /// Typed long here, while the LingGangStepExp fields in the step replies are int; C# needs
        /// an explicit cast to move a long into an int.
        /// </summary>
        public long _LingGangExp;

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

        [ProtoMember(2, IsRequired=true)]
        public long LingGangExp
        {
            get => 
                this._LingGangExp;
            set
            {
                this._LingGangExp = value;
                this.LingGangExpHasVal = true;
            }
        }

        public bool LingGangExpSpecified =>
            this.LingGangExpHasVal;
    }
}
