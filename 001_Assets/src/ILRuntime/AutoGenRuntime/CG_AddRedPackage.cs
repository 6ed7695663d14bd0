/*
 * Holds one optional int, RedPackageTimeIndex, as protobuf field 1 under MessageAttribute 1390.
 * Assigning it through the property also marks the value as present.
 */
using ProtoBuf;

namespace Shark
{
    // 请求加入天赐鸿福活动
    // 1390_请求加入天赐鸿福活动
    [global::MessageAttribute(1390)]
    [ProtoContract()]
    public class CG_AddRedPackage
    {
        #region duang
        private bool RedPackageTimeIndexHasVal;
        public int _RedPackageTimeIndex;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"RedPackageTimeIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RedPackageTimeIndex
        {
            get { return _RedPackageTimeIndex; }
            set
            {
                _RedPackageTimeIndex = value;
                RedPackageTimeIndexHasVal = true;
            }
        }
        /// <summary>
        /// An int is never null, so the left test always passes and this reports only whether the
        /// setter ran. Writing _RedPackageTimeIndex directly leaves it false.
        /// </summary>
        public bool RedPackageTimeIndexSpecified => (RedPackageTimeIndex != null) && RedPackageTimeIndexHasVal;
    }
}
