/*
 * Protobuf-net contract for message 137 that carries only a starPictureId. It has the same shape
 * as messages 132 and 135 and differs only in its message id.
 */
using Common;

namespace Shark
{
    [Message(137)]
    [ProtoBuf.ProtoContract]
    public class CG_StarPicture_Redraw_Ask
    {
        /// <summary>
        /// Only the setter sets this flag, so copying _starPictureId between objects does not carry
        /// the specified state.
        /// </summary>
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
    }
}
