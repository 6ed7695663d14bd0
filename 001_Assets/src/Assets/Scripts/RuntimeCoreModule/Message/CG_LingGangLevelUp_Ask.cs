/*
 * Protobuf-net request with a single required int Itemid as field 1; ItemidSpecified turns true
 * only after the Itemid setter has been called.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4b2)]
    [ProtoContract]
    public class CG_LingGangLevelUp_Ask
    {
        private bool ItemidHasVal;
        public int _Itemid;

        [ProtoMember(1, IsRequired=true)]
        public int Itemid
        {
            get => 
                this._Itemid;
            set
            {
                this._Itemid = value;
                this.ItemidHasVal = true;
            }
        }

        public bool ItemidSpecified =>
            this.ItemidHasVal;
    }
}
