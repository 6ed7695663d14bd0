/*
 * Protobuf-net message with one required long Exp as field 1; ExpSpecified reports whether Exp has
 * been assigned through its setter.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4b1)]
    [ProtoContract]
    public class GC_AddLingGangExp
    {
        private bool ExpHasVal;
        public long _Exp;

        [ProtoMember(1, IsRequired=true)]
        public long Exp
        {
            get => 
                this._Exp;
            set
            {
                this._Exp = value;
                this.ExpHasVal = true;
            }
        }

        public bool ExpSpecified =>
            this.ExpHasVal;
    }
}
