/*
 * Protobuf-net request with one required int index as field 1; indexSpecified tells an index set
 * to 0 apart from one never assigned.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4c4)]
    [ProtoContract]
    public class CG_MondayLuckDrawReceive_Ask
    {
        private bool indexHasVal;
        public int _index;

        [ProtoMember(1, IsRequired=true)]
        public int index
        {
            get => 
                this._index;
            set
            {
                this._index = value;
                this.indexHasVal = true;
            }
        }

        public bool indexSpecified =>
            this.indexHasVal;
    }
}
