/*
 * Protobuf-net reply with a required int id (field 1) and a required int result (field 2), each
 * paired with a flag raised by its setter.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4c2)]
    [ProtoContract]
    public class GC_LingYuanGouGetReward_Ret
    {
        private bool idHasVal;
        public int _id;
        private bool resultHasVal;
        public int _result;

        [ProtoMember(1, IsRequired=true)]
        public int id
        {
            get => 
                this._id;
            set
            {
                this._id = value;
                this.idHasVal = true;
            }
        }

        public bool idSpecified =>
            this.idHasVal;

        /// <summary>
        /// result is a plain int, and this class enforces no range or meaning on it;
        /// resultSpecified reports whether it was ever assigned.
        /// </summary>
        [ProtoMember(2, IsRequired=true)]
        public int result
        {
            get => 
                this._result;
            set
            {
                this._result = value;
                this.resultHasVal = true;
            }
        }

        public bool resultSpecified =>
            this.resultHasVal;
    }
}
