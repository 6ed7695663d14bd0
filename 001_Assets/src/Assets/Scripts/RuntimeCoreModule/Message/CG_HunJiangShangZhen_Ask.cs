/*
 * Protobuf-net request with two required ints, Index as field 1 and Id as field 2, each tracked by
 * a flag that its setter raises.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4d5)]
    [ProtoContract]
    public class CG_HunJiangShangZhen_Ask
    {
        private bool IndexHasVal;
        public int _Index;
        private bool IdHasVal;
        public int _Id;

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

        /// <summary>
        /// A new instance has Index 0 and this false; after Index = 0, Index is still 0 but this is
        /// true, which is how an explicit zero differs from an untouched field.
        /// </summary>
        public bool IndexSpecified =>
            this.IndexHasVal;

        [ProtoMember(2, IsRequired=true)]
        public int Id
        {
            get => 
                this._Id;
            set
            {
                this._Id = value;
                this.IdHasVal = true;
            }
        }

        public bool IdSpecified =>
            this.IdHasVal;
    }
}
