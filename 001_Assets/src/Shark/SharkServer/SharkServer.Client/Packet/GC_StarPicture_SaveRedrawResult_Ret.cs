/*
 * Protobuf-net contract for message 140 carrying result and starPictureId, both required integers
 * with has-value flags.
 */
using Common;

namespace Shark
{
    [Message(140)]
    [ProtoBuf.ProtoContract]
    public class GC_StarPicture_SaveRedrawResult_Ret
    {
        /// <summary>
        /// A result of 0 assigned through the setter still counts as specified; only a result never
        /// assigned reports false.
        /// </summary>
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

        /// <summary>
        /// Tracked separately from result, so each member needs its own assignment.
        /// </summary>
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
    }
}
