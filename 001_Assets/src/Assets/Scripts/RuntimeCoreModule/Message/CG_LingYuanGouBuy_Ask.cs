/*
 * Protobuf-net request with one required int id as field 1; idSpecified is false on a new instance
 * and true once id is assigned.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4bf)]
    [ProtoContract]
    public class CG_LingYuanGouBuy_Ask
    {
        private bool idHasVal;
        public int _id;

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
    }
}
