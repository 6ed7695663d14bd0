/*
 * Protobuf contract tagged as message 1655, carrying one required integer, ShenYuPoint, at tag 1.
 */
using ProtoBuf;

namespace Shark
{
    //神域点数变化1655
    [global::MessageAttribute(1655)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SyncShenYuPoint
    {

        private bool ShenYuPointHasVal = false;
        public int _ShenYuPoint;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ShenYuPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShenYuPoint
        {
            get { return _ShenYuPoint; }
            set { ShenYuPointHasVal = true; _ShenYuPoint = value; }
        }
        /// <summary>
        /// Separates an assigned ShenYuPoint of 0 from one never set; ShenYuPoint itself reads 0 in
        /// both cases.
        /// </summary>
        public bool ShenYuPointSpecified { get { int val = ShenYuPoint; return ShenYuPointHasVal; } }
    }

}
