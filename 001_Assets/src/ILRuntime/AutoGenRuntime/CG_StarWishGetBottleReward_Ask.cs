/*
 * Holds three required ints, ItemId, ItemCount and BottleID, as protobuf fields 1 to 3 under
 * MessageAttribute 1398. Each setter stores its value and raises its own presence flag,
 * independent of the other two.
 */
using ProtoBuf;

namespace Shark
{
    // 兑换
    // 1398_兑换
    [global::MessageAttribute(1398)]
    [ProtoContract()]
    public class CG_StarWishGetBottleReward_Ask
    {
        #region duang
        /// <summary>
        /// Each private flag is raised only by its property setter. Assigning a public backing
        /// field such as _ItemCount directly changes the value while the flag stays false.
        /// </summary>
        private bool ItemIdHasVal;
        public int _ItemId;
        private bool ItemCountHasVal;
        public int _ItemCount;
        private bool BottleIDHasVal;
        public int _BottleID;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemCount
        {
            get { return _ItemCount; }
            set
            {
                _ItemCount = value;
                ItemCountHasVal = true;
            }
        }
        public bool ItemCountSpecified => (ItemCount != null) && ItemCountHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"BottleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BottleID
        {
            get { return _BottleID; }
            set
            {
                _BottleID = value;
                BottleIDHasVal = true;
            }
        }
        /// <summary>
        /// IsRequired = true turns off protobuf-net's skipping of default values, so zeros are not
        /// dropped. An ItemCount of -1 in TwosComplement form would take a ten-byte varint.
        /// </summary>
        public bool BottleIDSpecified => (BottleID != null) && BottleIDHasVal;
    }
}
