/*
 * Protobuf-net request with one required int Index as field 1; IndexSpecified is true only after
 * Index has been assigned through its setter, even if the value is 0.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4d7)]
    [ProtoContract]
    public class CG_UnLockHunJiangShangZhen_Ask
    {
        private bool IndexHasVal;
        public int _Index;

        [ProtoMember(1, IsRequired=true)]
        public int Index
        {
            get => 
                this._Index;
            set
            {
                this._Index = value;
                this.IndexHasVal = true;
            }
        }

        public bool IndexSpecified =>
            this.IndexHasVal;
    }
}
