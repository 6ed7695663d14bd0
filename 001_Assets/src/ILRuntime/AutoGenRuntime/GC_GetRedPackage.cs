/*
 * Returns four optional ints, Status, ItemId, ItemNum and RedPackageIndex, as protobuf fields 1 to
 * 4 under MessageAttribute 1393. Each is paired with a presence flag raised by its setter.
 */
using ProtoBuf;

namespace Shark
{
    // 发送玩家领取红包奖励返回
    // 1393_发送玩家领取红包奖励返回
    [global::MessageAttribute(1393)]
    [ProtoContract()]
    public class GC_GetRedPackage
    {
        #region duang
        private bool StatusHasVal;
        public int _Status;
        private bool ItemIdHasVal;
        public int _ItemId;
        private bool ItemNumHasVal;
        public int _ItemNum;
        private bool RedPackageIndexHasVal;
        /// <summary>
        /// Shares its name and int type with the only field of CG_GetRedPackage. Nothing in this
        /// class checks that the two carry the same value.
        /// </summary>
        public int _RedPackageIndex;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                // Raised even when Status is assigned 0, so the flag, not the value, shows that a
                // status was given.
                StatusHasVal = true;
            }
        }
        public bool StatusSpecified => (Status != null) && StatusHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId
        {
            get { return _ItemId; }
            set
            {
                _ItemId = value;
                ItemIdHasVal = true;
            }
        }
        public bool ItemIdSpecified => (ItemId != null) && ItemIdHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum
        {
            get { return _ItemNum; }
            set
            {
                _ItemNum = value;
                ItemNumHasVal = true;
            }
        }
        /// <summary>
        /// ItemNumSpecified equals ItemNumHasVal, as an int is never null.
        /// </summary>
        public bool ItemNumSpecified => (ItemNum != null) && ItemNumHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"RedPackageIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RedPackageIndex
        {
            get { return _RedPackageIndex; }
            set
            {
                _RedPackageIndex = value;
                RedPackageIndexHasVal = true;
            }
        }
        /// <summary>
        /// Members here are optional. An index that was never assigned reads as 0 while
        /// RedPackageIndexSpecified stays false, so the flag is what separates "absent" from "index
        /// 0".
        /// </summary>
        public bool RedPackageIndexSpecified => (RedPackageIndex != null) && RedPackageIndexHasVal;
    }
}
