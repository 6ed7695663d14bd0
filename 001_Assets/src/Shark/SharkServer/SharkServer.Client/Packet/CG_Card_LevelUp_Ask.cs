/*
 * Protobuf-net contract for message 126 holding a repeated list of card ids and a single required
 * cardId.
 */
using System.Collections.Generic;
using Common;

namespace Shark
{
    [Message(126)]
    [ProtoBuf.ProtoContract]
    public class CG_Card_LevelUp_Ask
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public List<int> cardsId = new List<int>();

        /// <summary>
        /// cardIdSpecified stays false until the cardId setter runs, even though the int itself
        /// defaults to 0.
        /// </summary>
        private bool cardIdHasVal = false;
        public int _cardId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int cardId
        {
            get { return _cardId; }
            set { _cardId = value; cardIdHasVal = true; }
        }
        public bool cardIdSpecified
        {
            get { var r = cardId; return cardIdHasVal; }
        }
    }
}
