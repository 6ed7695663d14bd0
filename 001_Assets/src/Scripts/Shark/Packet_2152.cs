/*
 * Holds a three-field protobuf-net record, int Prize, long Time and int Cost, used as the element
 * type of SMDJuBaoPenData.Records.
 */
using ProtoBuf;
namespace Shark
{
[global::MessageAttribute((ushort)2152)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDDrawPrizeRecord
    {
        /// <summary>
        /// Raised by any assignment to Prize, including 0, so PrizeSpecified tells an explicit zero
        /// from an untouched instance.
        /// </summary>
        private bool PrizeHasVal = default(bool);
        
        public int _Prize;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Prize
        {
            get { return _Prize; }
            set
            {
                _Prize = value;
                PrizeHasVal = true;
            }
        }
        
        public bool PrizeSpecified
        {
            get { var o = this.Prize; return PrizeHasVal; }
        }

        private bool TimeHasVal = default(bool);
        
        public long _Time;
        /// <summary>
        /// Time is tag 2 here but tag 3 in SMDJuBaoPenPrizeRecord; the two records are separate
        /// contracts and their wire layouts differ.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                TimeHasVal = true;
            }
        }
        
        public bool TimeSpecified
        {
            get { var o = this.Time; return TimeHasVal; }
        }

        private bool CostHasVal = default(bool);
        
        public int _Cost;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Cost
        {
            get { return _Cost; }
            set
            {
                _Cost = value;
                CostHasVal = true;
            }
        }
        
        public bool CostSpecified
        {
            get { var o = this.Cost; return CostHasVal; }
        }

    }
}
