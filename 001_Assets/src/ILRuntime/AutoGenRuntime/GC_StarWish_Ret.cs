/*
 * Holds one required int, RetType, as protobuf field 3, plus four repeated lists as fields 1, 2, 4
 * and 5: item ids, item counts, SMDEquipItem entries and SMDStarWishBottleData entries. The class
 * carries MessageAttribute 1395.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    // 返回游戏内容
    // 1395_返回游戏内容
    [global::MessageAttribute(1395)]
    [ProtoContract()]
    public class GC_StarWish_Ret
    {
        #region duang
        private bool RetTypeHasVal;
        /// <summary>
        /// Only RetType has a presence flag. The lists have none and start empty, so an absent list
        /// and an empty one look alike. Nothing keeps ItemId and ItemCount the same length, so
        /// pairing ItemId[i] with ItemCount[i] needs a count check.
        /// </summary>
        public int _RetType;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
        public List<int> ItemId = new List<int>();

        // properties
        [global::ProtoBuf.ProtoMember(2, Name = @"ItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
        public List<int> ItemCount = new List<int>();

        // properties
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"RetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RetType
        {
            get { return _RetType; }
            set
            {
                _RetType = value;
                RetTypeHasVal = true;
            }
        }
        /// <summary>
        /// An int is never null, so this is RetTypeHasVal alone.
        /// </summary>
        public bool RetTypeSpecified => (RetType != null) && RetTypeHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(4, Name = @"EquipItem", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDEquipItem")]
        public List<SMDEquipItem> EquipItem = new List<SMDEquipItem>();

        // properties
        [global::ProtoBuf.ProtoMember(5, Name = @"StarWishBottleData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDStarWishBottleData")]
        public List<SMDStarWishBottleData> StarWishBottleData = new List<SMDStarWishBottleData>();
    }
}
