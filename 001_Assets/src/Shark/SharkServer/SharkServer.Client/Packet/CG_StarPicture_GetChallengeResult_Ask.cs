/*
 * Protobuf-net contract for message 134 with two required members, starPictureId as member 1 and
 * isSuccess as member 2, each with its own has-value flag.
 */
using Common;

namespace Shark
{
    [Message(134)]
    [ProtoBuf.ProtoContract]
    public class CG_StarPicture_GetChallengeResult_Ask
    {
        private bool starPictureIdHasVal = false;
        public int _starPictureId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
        /// This flag is separate from starPictureIdHasVal. Setting one member never marks the other
        /// as specified, so both setters must run for both to count.
        /// </summary>
        private bool isSuccessHasVal = false;
        public bool _isSuccess;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; isSuccessHasVal = true; }
        }
        public bool isSuccessSpecified
        {
            get { var r = isSuccess; return isSuccessHasVal; }
        }
    }
}
