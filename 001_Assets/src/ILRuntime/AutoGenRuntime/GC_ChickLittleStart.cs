/*
 * Carries three required long maximum-HP values as protobuf fields 3 to 5 and two repeated int
 * lists, PlayerObjId and PlayerIdentity, as fields 1 and 2, under MessageAttribute 1377. The
 * scalar properties raise presence flags, while the lists are plain public fields that start empty
 * and have no flag. Nothing in the class keeps the two lists the same length. Field numbers, not
 * source order, fix each member's identity on the wire.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    // 子鸡吃虫开始
    // 1377_子鸡吃虫开始
    [global::MessageAttribute(1377)]
    [ProtoContract()]
    public class GC_ChickLittleStart
    {
        #region duang
        private bool ChickenMaxHpHasVal;
        /// <summary>
        /// Longs use TwosComplement, so any value in the long range fits. For example, 1000 needs
        /// 10 bits and so encodes in two varint bytes.
        /// </summary>
        public long _ChickenMaxHp;
        private bool ChickenLittleMaxHpHasVal;
        public long _ChickenLittleMaxHp;
        private bool EagleMaxHpHasVal;
        public long _EagleMaxHp;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"ChickenMaxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long ChickenMaxHp
        {
            get { return _ChickenMaxHp; }
            set
            {
                _ChickenMaxHp = value;
                ChickenMaxHpHasVal = true;
            }
        }
        /// <summary>
        /// Reduces to ChickenMaxHpHasVal because a long is never null.
        /// </summary>
        public bool ChickenMaxHpSpecified => (ChickenMaxHp != null) && ChickenMaxHpHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"ChickenLittleMaxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long ChickenLittleMaxHp
        {
            get { return _ChickenLittleMaxHp; }
            set
            {
                _ChickenLittleMaxHp = value;
                ChickenLittleMaxHpHasVal = true;
            }
        }
        public bool ChickenLittleMaxHpSpecified => (ChickenLittleMaxHp != null) && ChickenLittleMaxHpHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"EagleMaxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long EagleMaxHp
        {
            get { return _EagleMaxHp; }
            set
            {
                _EagleMaxHp = value;
                EagleMaxHpHasVal = true;
            }
        }
        public bool EagleMaxHpSpecified => (EagleMaxHp != null) && EagleMaxHpHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(1, Name = @"PlayerObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
        public List<int> PlayerObjId = new List<int>();

        // properties
        [global::ProtoBuf.ProtoMember(2, Name = @"PlayerIdentity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
        public List<int> PlayerIdentity = new List<int>();
    }
}
