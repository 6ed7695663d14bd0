/*
 * Returns two optional nested messages, an SMDChickenMysteryGift and an SMDChickenFightReward, as
 * protobuf fields 1 and 2 under MessageAttribute 1384. Each setter raises a presence flag.
 */
using ProtoBuf;

namespace Shark
{
    // 请求子鸡派送界面返回
    // 1384_请求子鸡派送界面返回
    [global::MessageAttribute(1384)]
    [ProtoContract()]
    public class GC_OpenChickenLittleUI
    {
        #region duang
        private bool ChickenLittleGiftDataHasVal;
        /// <summary>
        /// Reference-typed members start null, and both getters return the stored reference as is.
        /// </summary>
        public SMDChickenMysteryGift _ChickenLittleGiftData;
        private bool ChickenLittleMissionDataHasVal;
        public SMDChickenFightReward _ChickenLittleMissionData;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ChickenLittleGiftData")]
        public SMDChickenMysteryGift ChickenLittleGiftData
        {
            get { return _ChickenLittleGiftData; }
            set
            {
                _ChickenLittleGiftData = value;
                ChickenLittleGiftDataHasVal = true;
            }
        }
        /// <summary>
        /// Here the null test matters: assigning null raises the flag, but the property still
        /// reports false.
        /// </summary>
        public bool ChickenLittleGiftDataSpecified => (ChickenLittleGiftData != null) && ChickenLittleGiftDataHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ChickenLittleMissionData")]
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
        /// Shares its type with the only field of GC_RewardChickenLittleMission, and
        /// SMDChickenMysteryGift likewise with GC_RewardChickenLittleGift.
        /// </summary>
        public bool ChickenLittleMissionDataSpecified => (ChickenLittleMissionData != null) && ChickenLittleMissionDataHasVal;
    }
}
