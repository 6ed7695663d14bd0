/*
 * Protobuf-net contract for message 136 with result and starPictureId as members 1 and 2, the list
 * cardsId as member 3 and the byte array cardsAmount as member 4. It matches message 133 without
 * challengeCount, so the list and the array take tags 3 and 4 instead of 4 and 5.
 */
using System.Collections.Generic;
using Common;

namespace Shark
{
    [Message(136)]
    [ProtoBuf.ProtoContract]
    public class GC_StarPicture_Lighten_Ret
    {
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public List<int> cardsId = new List<int>();

        private bool resultHasVal = false;
        public int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int result
        {
            get { return _result; }
            set { _result = value; resultHasVal = true; }
        }
        public bool resultSpecified
        {
            get { var r = result; return resultHasVal; }
        }

        private bool starPictureIdHasVal = false;
        public int _starPictureId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int starPictureId
        {
            get { return _starPictureId; }
            set { _starPictureId = value; starPictureIdHasVal = true; }
        }
        public bool starPictureIdSpecified
        {
            get { var r = starPictureId; return starPictureIdHasVal; }
        }

        /// <summary>
        /// A null array makes cardsAmountSpecified false even after the setter has run, so setting
        /// null has the same effect as never setting it.
        /// </summary>
        private bool cardsAmountHasVal = false;
        public byte[] _cardsAmount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public byte[] cardsAmount
        {
            get { return _cardsAmount; }
            set { _cardsAmount = value; cardsAmountHasVal = true; }
        }
        public bool cardsAmountSpecified
        {
            get { var r = cardsAmount; return cardsAmountHasVal && r != null; }
        }
    }
}
