/*
 * Protobuf-net contract for message 125 with two repeated integer lists and an optional flag,
 * matched on the wire by member number rather than by declaration order.
 */
using System.Collections.Generic;
using Common;

namespace Shark
{
    [Message(125)]
    [ProtoBuf.ProtoContract]
    public class CG_Card_Break_Ask
    {
        /// <summary>
        /// Both lists start empty, so they are never null. Nothing here keeps them the same length,
        /// so any pairing of entries by index is up to the code that fills them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public List<int> cardsId = new List<int>();

        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> cardsAmount = new List<int>();

        /// <summary>
        /// Only the isCardCompound setter sets this flag, so assigning false still counts as
        /// specified; writing _isCardCompound directly does not.
        /// </summary>
        private bool isCardCompoundHasVal = false;
        public bool _isCardCompound;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public bool isCardCompound
        {
            get { return _isCardCompound; }
            set { _isCardCompound = value; isCardCompoundHasVal = true; }
        }
        public bool isCardCompoundSpecified
        {
            get { var r = isCardCompound; return isCardCompoundHasVal; }
        }
    }
}
