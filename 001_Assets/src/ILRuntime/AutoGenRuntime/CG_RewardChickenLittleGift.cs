/*
 * Holds a single required int, RewardLevel, as protobuf field 1 under MessageAttribute 1385. It is
 * read and written through the property, whose setter also marks it present.
 */
using ProtoBuf;

namespace Shark
{
    // 领取子鸡礼包
    // 1385_领取子鸡礼包
    [global::MessageAttribute(1385)]
    [ProtoContract()]
    public class CG_RewardChickenLittleGift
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
                RewardLevelHasVal = true;
            }
        }
        /// <summary>
        /// Reduces to RewardLevelHasVal, since comparing an int with null always yields true.
        /// </summary>
        public bool RewardLevelSpecified => (RewardLevel != null) && RewardLevelHasVal;
    }
}
