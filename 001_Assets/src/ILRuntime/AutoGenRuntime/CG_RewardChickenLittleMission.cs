/*
 * Carries one required int, RewardLevel, as protobuf field 1. It differs from
 * CG_RewardChickenLittleGift only in its MessageAttribute value, 1387.
 */
using ProtoBuf;

namespace Shark
{
    // 领取子鸡任务
    // 1387_领取子鸡任务
    [global::MessageAttribute(1387)]
    [ProtoContract()]
    public class CG_RewardChickenLittleMission
    {
        #region duang
        private bool RewardLevelHasVal;
        public int _RewardLevel;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RewardLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardLevel
        {
            get { return _RewardLevel; }
            set
            {
                _RewardLevel = value;
                // Raised on any assignment and never lowered, so once set the property stays
                // specified for the object's lifetime.
                RewardLevelHasVal = true;
            }
        }
        public bool RewardLevelSpecified => (RewardLevel != null) && RewardLevelHasVal;
    }
}
