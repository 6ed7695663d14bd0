/*
 * Holds one optional int, RedPackageIndex, as protobuf field 1 in plain varint form under
 * MessageAttribute 1392, plus a presence flag that the setter raises.
 */
using ProtoBuf;

namespace Shark
{
    // 领取红包奖励
    // 1392_领取红包奖励
    [global::MessageAttribute(1392)]
    [ProtoContract()]
    public class CG_GetRedPackage
    {
        #region duang
        private bool RedPackageIndexHasVal;
        public int _RedPackageIndex;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"RedPackageIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RedPackageIndex
        {
            get { return _RedPackageIndex; }
            set
            {
                _RedPackageIndex = value;
                // Raised on every assignment, including 0, so an index of zero still counts as
                // supplied.
                RedPackageIndexHasVal = true;
            }
        }
        public bool RedPackageIndexSpecified => (RedPackageIndex != null) && RedPackageIndexHasVal;
    }
}
