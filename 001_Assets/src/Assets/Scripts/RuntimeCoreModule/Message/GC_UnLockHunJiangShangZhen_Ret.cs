/*
 * Protobuf-net reply with a required int Index (field 1) and a required bool IsActive (field 2),
 * each with a flag raised by its setter.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4d8)]
    [ProtoContract]
    public class GC_UnLockHunJiangShangZhen_Ret
    {
        private bool IndexHasVal;
        public int _Index;
        private bool IsActiveHasVal;
        public bool _IsActive;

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
        public bool IsActive
        {
            get => 
                this._IsActive;
            set
            {
                this._IsActive = value;
                this.IsActiveHasVal = true;
            }
        }

        /// <summary>
        /// Needed because IsActive reads false both when it was set to false and when it was never
        /// assigned; only this flag separates the two cases.
        /// </summary>
        public bool IsActiveSpecified =>
            this.IsActiveHasVal;
    }
}
