/*
 * Request message for protobuf-net with an int Index as field 1 and a long Guid as field 2. Each
 * setter also raises a private flag, which the matching Specified property reports.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4d9)]
    [ProtoContract]
    public class CG_HunJiangEquip_Ask
    {
        /// <summary>
        /// Stays false until the Index setter runs, so writing the public _Index field directly
        /// does not mark Index as set.
        /// </summary>
        private bool IndexHasVal;
        public int _Index;
        private bool GuidHasVal;
        public long _Guid;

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
        public long Guid
        {
            get => 
                this._Guid;
            set
            {
                this._Guid = value;
                this.GuidHasVal = true;
            }
        }

        public bool GuidSpecified =>
            this.GuidHasVal;
    }
}
