/*
 * Defines a protobuf-net record with a required 64-bit Guid, a required string Name, a long Time
 * and two ints, Prize and Cost. The scalar members share one pattern: the setter stores the value
 * and raises a has-value flag, and the Specified getter reports it, with Name also requiring a
 * non-null value.
 */
using ProtoBuf;
using System;
namespace Shark
{
[global::MessageAttribute((ushort)2151)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDJuBaoPenPrizeRecord
    {
        private bool GuidHasVal = default(bool);
        
        public long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }
        
        public bool GuidSpecified
        {
            get { var o = this.Guid; return GuidHasVal; }
        }

        private bool NameHasVal = default(bool);
        
        public string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NameHasVal = true;
            }
        }
        
        public bool NameSpecified
        {
            // Name = null still sets NameHasVal, but this getter returns false because it also
            // checks for null.
            get { return Name != null && NameHasVal; }
        }

        private bool TimeHasVal = default(bool);
        
        /// <summary>
        /// Time is a long and the class applies no unit or range to it; the value is carried
        /// exactly as assigned.
        /// </summary>
        public long _Time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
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

        private bool PrizeHasVal = default(bool);
        
        public int _Prize;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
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

        /// <summary>
        /// Prize and Cost are both 32-bit ints with no relation enforced between them; tags 4 and 5
        /// fix their wire positions.
        /// </summary>
        private bool CostHasVal = default(bool);
        
        public int _Cost;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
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
