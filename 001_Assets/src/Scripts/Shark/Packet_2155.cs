/*
 * Carries a protobuf-net message with required ints ActivityId and Points and a repeated list
 * BuyGoods of SMDGoodInfo entries.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
[global::MessageAttribute((ushort)2155)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDPrayData
    {
        private bool ActivityIdHasVal = default(bool);
        
        public int _ActivityId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ActivityId
        {
            get { return _ActivityId; }
            set
            {
                _ActivityId = value;
                ActivityIdHasVal = true;
            }
        }
        
        public bool ActivityIdSpecified
        {
            get { var o = this.ActivityId; return ActivityIdHasVal; }
        }

        /// <summary>
        /// Raised by the Points setter only; reading Points or PointsSpecified never changes it.
        /// </summary>
        private bool PointsHasVal = default(bool);
        
        public int _Points;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Points
        {
            get { return _Points; }
            set
            {
                _Points = value;
                PointsHasVal = true;
            }
        }
        
        public bool PointsSpecified
        {
            get { var o = this.Points; return PointsHasVal; }
        }

        
        /// <summary>
        /// Starts as an empty list, so BuyGoods is not null unless reassigned, and with no elements
        /// nothing is written for tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDGoodInfo")]
        public List<global::Shark.SMDGoodInfo> BuyGoods = new List<global::Shark.SMDGoodInfo>();

    }
}
