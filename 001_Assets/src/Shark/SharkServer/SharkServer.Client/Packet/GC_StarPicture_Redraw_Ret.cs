/*
 * Protobuf-net contract for message 138 with three required integers (result, starPictureId,
 * starPower), two byte arrays (extraPropertyGearIdArr and cardsAmount) and a repeated integer list
 * cardsId. The list is declared first but numbered 5, between the arrays at 4 and 6.
 */
using System.Collections.Generic;
using Common;

namespace Shark
{
    [Message(138)]
    [ProtoBuf.ProtoContract]
    public class GC_StarPicture_Redraw_Ret
    {
        /// <summary>
        /// Starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int")]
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

        private bool starPowerHasVal = false;
        public int _starPower;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int starPower
        {
            get { return _starPower; }
            set { _starPower = value; starPowerHasVal = true; }
        }
        public bool starPowerSpecified
        {
            get { var r = starPower; return starPowerHasVal; }
        }

        /// <summary>
        /// The array's content is opaque to this class. Its Specified property needs both a
        /// completed setter call and a non-null value, so assigning null leaves it unwritten.
        /// </summary>
        private bool extraPropertyGearIdArrHasVal = false;
        public byte[] _extraPropertyGearIdArr;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public byte[] extraPropertyGearIdArr
        {
            get { return _extraPropertyGearIdArr; }
            set { _extraPropertyGearIdArr = value; extraPropertyGearIdArrHasVal = true; }
        }
        public bool extraPropertyGearIdArrSpecified
        {
            get { var r = extraPropertyGearIdArr; return extraPropertyGearIdArrHasVal && r != null; }
        }

        /// <summary>
        /// Same null rule as extraPropertyGearIdArr. The two arrays have separate flags, so one can
        /// be present while the other is not.
        /// </summary>
        private bool cardsAmountHasVal = false;
        public byte[] _cardsAmount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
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
