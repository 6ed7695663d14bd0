/*
 * Protobuf-net reply with one required int UnusePoint as field 1; UnusePointSpecified is false
 * until UnusePoint is assigned through its setter, even if the value is 0.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4bc)]
    [ProtoContract]
    public class GC_ReSetLingGangSkill_Ret
    {
        private bool UnusePointHasVal;
        public int _UnusePoint;

        [ProtoMember(1, IsRequired=true)]
        public int UnusePoint
        {
            get => 
                this._UnusePoint;
            set
            {
                this._UnusePoint = value;
                this.UnusePointHasVal = true;
            }
        }

        public bool UnusePointSpecified =>
            this.UnusePointHasVal;
    }
}
