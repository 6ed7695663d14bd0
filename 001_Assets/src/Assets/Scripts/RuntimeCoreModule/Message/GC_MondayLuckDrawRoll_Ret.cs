/*
 * Protobuf-net reply with an optional int Seat (1), a required int RetType (2), and repeated int
 * fields ItemIDList (3) and ItemCountList (4).
 */
namespace Shark
{
    using ProtoBuf;
    using System.Collections.Generic;

    [global::MessageAttribute((ushort) 0x4c9)]
    [ProtoContract]
    public class GC_MondayLuckDrawRoll_Ret
    {
        private bool SeatHasVal;
        public int _Seat;
        private bool RetTypeHasVal;
        public int _RetType;
        /// <summary>
        /// Both lists start empty and have no Specified pair. Their lengths are not checked against
        /// each other here, so code that pairs entries by index cannot rely on this class to keep
        /// the counts equal.
        /// </summary>
        [ProtoMember(3, DataFormat=DataFormat.Default, TypeName="Shark.int")]
        public List<int> ItemIDList = new List<int>();
        [ProtoMember(4, DataFormat=DataFormat.Default, TypeName="Shark.int")]
        public List<int> ItemCountList = new List<int>();

        /// <summary>
        /// Optional, so a reply may lack it; SeatSpecified then stays false while Seat reads 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false)]
        public int Seat
        {
            get => 
                this._Seat;
            set
            {
                this._Seat = value;
                this.SeatHasVal = true;
            }
        }

        public bool SeatSpecified =>
            this.SeatHasVal;

        [ProtoMember(2, IsRequired=true)]
        public int RetType
        {
            get => 
                this._RetType;
            set
            {
                this._RetType = value;
                this.RetTypeHasVal = true;
            }
        }

        public bool RetTypeSpecified =>
            this.RetTypeHasVal;
    }
}
