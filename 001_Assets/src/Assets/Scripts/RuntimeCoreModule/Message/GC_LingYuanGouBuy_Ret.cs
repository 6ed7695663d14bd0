/*
 * Protobuf-net reply with a required int id (field 1) and a required long time (field 2), each
 * with a flag raised by its setter.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4c0)]
    [ProtoContract]
    public class GC_LingYuanGouBuy_Ret
    {
        private bool idHasVal;
        public int _id;
        private bool timeHasVal;
        public long _time;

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
        /// Kept as a raw long with no conversion here; timeSpecified is what tells a sent 0 apart
        /// from a field never assigned.
        /// </summary>
        [ProtoMember(2, IsRequired=true)]
        public long time
        {
            get => 
                this._time;
            set
            {
                this._time = value;
                this.timeHasVal = true;
            }
        }

        public bool timeSpecified =>
            this.timeHasVal;
    }
}
