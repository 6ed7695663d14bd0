/*
 * Wraps one optional SMDChickenMysteryGift as protobuf field 1 under MessageAttribute 1386, with a
 * presence flag raised by the setter.
 */
using ProtoBuf;

namespace Shark
{
    // 领取子鸡礼包返回
    // 1386_领取子鸡礼包返回
    [global::MessageAttribute(1386)]
    [ProtoContract()]
    public class GC_RewardChickenLittleGift
    {
        #region duang
        private bool ChickenLittleGiftDataHasVal;
        public SMDChickenMysteryGift _ChickenLittleGiftData;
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
        /// True only when a non-null object was assigned through the property. A null assignment
        /// raises the flag but still yields false.
        /// </summary>
        public bool ChickenLittleGiftDataSpecified => (ChickenLittleGiftData != null) && ChickenLittleGiftDataHasVal;
    }
}
