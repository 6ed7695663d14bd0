/*
 * Protobuf-net contract for message 129 that bundles three repeated integer lists, a byte array,
 * two integers and four booleans. The lists cardsId, cardsAmount and decomCardCount are declared
 * together but take members 1, 2 and 10. The scalars and the array fill members 3 to 9 in
 * declaration order, and each has its own has-value flag raised by its setter.
 */
using System.Collections.Generic;
using Common;

namespace Shark
{
    [Message(129)]
    [ProtoBuf.ProtoContract]
    public class GC_Update_Card_Data
    {
        /// <summary>
        /// The three lists start empty and are never null. Nothing here ties their lengths
        /// together, so pairing entries by index across cardsId, cardsAmount and decomCardCount is
        /// up to the code that fills them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public List<int> cardsId = new List<int>();

        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> cardsAmount = new List<int>();

        [global::ProtoBuf.ProtoMember(10, TypeName = "Shark.int")]
        public List<int> decomCardCount = new List<int>();

        /// <summary>
        /// cardsLevel is the only byte array here. Its Specified check also requires a non-null
        /// value, so a null assignment is not written.
        /// </summary>
        private bool cardsLevelHasVal = false;
        public byte[] _cardsLevel;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public byte[] cardsLevel
        {
            get { return _cardsLevel; }
            set { _cardsLevel = value; cardsLevelHasVal = true; }
        }
        public bool cardsLevelSpecified
        {
            get { var r = cardsLevel; return cardsLevelHasVal && r != null; }
        }

        private bool cardScoreHasVal = false;
        public int _cardScore;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int cardScore
        {
            get { return _cardScore; }
            set { _cardScore = value; cardScoreHasVal = true; }
        }
        public bool cardScoreSpecified
        {
            get { var r = cardScore; return cardScoreHasVal; }
        }

        /// <summary>
        /// Each of the four boolean members has its own flag, so a false set through the setter
        /// counts as specified and differs from a value never set.
        /// </summary>
        private bool isCardBreakHasVal = false;
        public bool _isCardBreak;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public bool isCardBreak
        {
            get { return _isCardBreak; }
            set { _isCardBreak = value; isCardBreakHasVal = true; }
        }
        public bool isCardBreakSpecified
        {
            get { var r = isCardBreak; return isCardBreakHasVal; }
        }

        private bool isCardLevelUpHasVal = false;
        public bool _isCardLevelUp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public bool isCardLevelUp
        {
            get { return _isCardLevelUp; }
            set { _isCardLevelUp = value; isCardLevelUpHasVal = true; }
        }
        public bool isCardLevelUpSpecified
        {
            get { var r = isCardLevelUp; return isCardLevelUpHasVal; }
        }

        /// <summary>
        /// addScore is a second integer beside cardScore, as member 7 against member 4; the class
        /// sets no relation between them.
        /// </summary>
        private bool addScoreHasVal = false;
        public int _addScore;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int addScore
        {
            get { return _addScore; }
            set { _addScore = value; addScoreHasVal = true; }
        }
        public bool addScoreSpecified
        {
            get { var r = addScore; return addScoreHasVal; }
        }

        private bool isNoTipsHasVal = false;
        public bool _isNoTips;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public bool isNoTips
        {
            get { return _isNoTips; }
            set { _isNoTips = value; isNoTipsHasVal = true; }
        }
        public bool isNoTipsSpecified
        {
            get { var r = isNoTips; return isNoTipsHasVal; }
        }

        private bool isSyncCardScoreHasVal = false;
        public bool _isSyncCardScore;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public bool isSyncCardScore
        {
            get { return _isSyncCardScore; }
            set { _isSyncCardScore = value; isSyncCardScoreHasVal = true; }
        }
        public bool isSyncCardScoreSpecified
        {
            get { var r = isSyncCardScore; return isSyncCardScoreHasVal; }
        }
    }
}
