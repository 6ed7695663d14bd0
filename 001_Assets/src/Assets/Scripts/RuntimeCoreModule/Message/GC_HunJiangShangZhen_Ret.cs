/*
 * Protobuf-net reply with four int fields: required Index (1) and Id (2), and optional ChangeIndex
 * (3) and ChangeId (4). Each is paired with a flag that its setter raises.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4d6)]
    [ProtoContract]
    public class GC_HunJiangShangZhen_Ret
    {
        private bool IndexHasVal;
        public int _Index;
        private bool IdHasVal;
        public int _Id;
        private bool ChangeIndexHasVal;
        public int _ChangeIndex;
        private bool ChangeIdHasVal;
        public int _ChangeId;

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

        /// <summary>
        /// Optional on the wire, unlike Index and Id. When it is missing from the received data its
        /// setter never runs, so ChangeIndexSpecified stays false and ChangeIndex reads 0.
        /// </summary>
        [ProtoMember(3, IsRequired=false)]
        public int ChangeIndex
        {
            get => 
                this._ChangeIndex;
            set
            {
                this._ChangeIndex = value;
                this.ChangeIndexHasVal = true;
            }
        }

        public bool ChangeIndexSpecified =>
            this.ChangeIndexHasVal;

        [ProtoMember(4, IsRequired=false)]
        public int ChangeId
        {
            get => 
                this._ChangeId;
            set
            {
                this._ChangeId = value;
                this.ChangeIdHasVal = true;
            }
        }

        /// <summary>
        /// Check this rather than ChangeId itself wherever a zero value matters, because 0 is also
        /// what an unset ChangeId returns.
        /// </summary>
        public bool ChangeIdSpecified =>
            this.ChangeIdHasVal;
    }
}
