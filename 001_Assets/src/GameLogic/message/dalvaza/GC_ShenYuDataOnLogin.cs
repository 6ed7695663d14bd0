/*
 * Protobuf contract tagged as message 1654, carrying two required integers, ShenYuPoint at tag 1
 * and LastWeekPoint at tag 3, plus the repeated integer list ShenYuFengHaoReward at tag 2. The
 * same three names appear in message 1651 at tags 9, 13 and 15. The two contracts therefore share
 * names but not tag numbers.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    //神域登录同步数据1654

    [global::MessageAttribute(1654)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShenYuDataOnLogin
    {

        private bool ShenYuPointHasVal = false;
        public int _ShenYuPoint;

        private bool LastWeekPointHasVal = false;
        public int _LastWeekPoint;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ShenYuPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShenYuPoint
        {
            get { return _ShenYuPoint; }
            set { ShenYuPointHasVal = true; _ShenYuPoint = value; }
        }
        public bool ShenYuPointSpecified { get { int val = ShenYuPoint; return ShenYuPointHasVal; } }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"LastWeekPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int LastWeekPoint
        {
            get { return _LastWeekPoint; }
            set { LastWeekPointHasVal = true; _LastWeekPoint = value; }
        }
        public bool LastWeekPointSpecified { get { int val = LastWeekPoint; return LastWeekPointHasVal; } }
        /// <summary>
        /// Empty rather than null when no entries are decoded, and it has no Specified flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"ShenYuFengHaoReward", TypeName = "Shark.int", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<int> ShenYuFengHaoReward = new List<int>();
    }

}
