/*
 * Wraps one optional SMDChickenFightReward as protobuf field 1 under MessageAttribute 1388. It has
 * the same shape as GC_RewardChickenLittleGift with a different nested type.
 */
using ProtoBuf;

namespace Shark
{
    // 领取子鸡任务返回
    // 1388_领取子鸡任务返回
    [global::MessageAttribute(1388)]
    [ProtoContract()]
    public class GC_RewardChickenLittleMission
    {
        #region duang
        private bool ChickenLittleMissionDataHasVal;
        public SMDChickenFightReward _ChickenLittleMissionData;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ChickenLittleMissionData")]
        public SMDChickenFightReward ChickenLittleMissionData
        {
            get { return _ChickenLittleMissionData; }
            set
            {
                _ChickenLittleMissionData = value;
                ChickenLittleMissionDataHasVal = true;
            }
        }
        /// <summary>
        /// Requires both a non-null value and a setter call, so writing _ChickenLittleMissionData
        /// directly leaves this false.
        /// </summary>
        public bool ChickenLittleMissionDataSpecified => (ChickenLittleMissionData != null) && ChickenLittleMissionDataHasVal;
    }
}
