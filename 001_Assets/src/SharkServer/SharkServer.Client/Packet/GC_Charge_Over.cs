/*
 * Protobuf-net contract for message 122 carrying two required integers, ObjId and AnimId.
 */
using Common;

namespace Shark
{
    [Message(122)]
    [ProtoBuf.ProtoContract]
    public class GC_Charge_Over
    {
        /// <summary>
        /// Both flags start false and change only through their setters, so an object with only
        /// ObjId set reports AnimId as unspecified.
        /// </summary>
        private bool ObjIdHasVal = false;
        public int _ObjId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ObjId
        {
            get { return _ObjId; }
            set { _ObjId = value; ObjIdHasVal = true; }
        }
        public bool ObjIdSpecified
        {
            get { var r = ObjId; return ObjIdHasVal; }
        }

        private bool AnimIdHasVal = false;
        public int _AnimId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int AnimId
        {
            get { return _AnimId; }
            set { _AnimId = value; AnimIdHasVal = true; }
        }
        public bool AnimIdSpecified
        {
            get { var r = AnimId; return AnimIdHasVal; }
        }
    }
}
