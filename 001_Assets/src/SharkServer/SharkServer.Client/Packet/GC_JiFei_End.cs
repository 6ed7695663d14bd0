/*
 * Protobuf-net contract for message 124 carrying ObjId plus a CurPosX/CurPosZ pair, using the same
 * names as message 123.
 */
using Common;

namespace Shark
{
    [Message(124)]
    [ProtoBuf.ProtoContract]
    public class GC_JiFei_End
    {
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

        /// <summary>
        /// CurPosX and CurPosZ take tags 3 and 4 here, not 5 and 6 as in message 123, and this
        /// class does not use tag 2. The wire format follows these numbers, not the names.
        /// </summary>
        private bool CurPosXHasVal = false;
        public float _CurPosX;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public float CurPosX
        {
            get { return _CurPosX; }
            set { _CurPosX = value; CurPosXHasVal = true; }
        }
        public bool CurPosXSpecified
        {
            get { var r = CurPosX; return CurPosXHasVal; }
        }

        private bool CurPosZHasVal = false;
        public float _CurPosZ;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public float CurPosZ
        {
            get { return _CurPosZ; }
            set { _CurPosZ = value; CurPosZHasVal = true; }
        }
        public bool CurPosZSpecified
        {
            get { var r = CurPosZ; return CurPosZHasVal; }
        }
    }
}
