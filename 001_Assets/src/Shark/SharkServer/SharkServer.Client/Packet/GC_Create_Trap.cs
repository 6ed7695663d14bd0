/*
 * Protobuf-net contract for message 141 with seven required scalars: the integers m_ServerObjId,
 * m_ModelId, m_OwnerId and m_StartEffectId, and the floats m_FaceDir, m_posX and m_posZ. Each
 * scalar has a public backing field, a property whose setter also raises a private has-value flag,
 * and a read-only Specified property that returns that flag to protobuf-net. Members 1 to 7 follow
 * declaration order.
 */
using Common;

namespace Shark
{
    [Message(141)]
    [ProtoBuf.ProtoContract]
    public class GC_Create_Trap
    {
        /// <summary>
        /// Every HasVal flag in this class starts false, so a new instance reports all seven
        /// members as unspecified until each one's setter is called.
        /// </summary>
        private bool m_ServerObjIdHasVal = false;
        public int _m_ServerObjId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int m_ServerObjId
        {
            get { return _m_ServerObjId; }
            set { _m_ServerObjId = value; m_ServerObjIdHasVal = true; }
        }
        public bool m_ServerObjIdSpecified
        {
            get { var r = m_ServerObjId; return m_ServerObjIdHasVal; }
        }

        private bool m_ModelIdHasVal = false;
        public int _m_ModelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int m_ModelId
        {
            get { return _m_ModelId; }
            set { _m_ModelId = value; m_ModelIdHasVal = true; }
        }
        public bool m_ModelIdSpecified
        {
            get { var r = m_ModelId; return m_ModelIdHasVal; }
        }

        /// <summary>
        /// m_FaceDir is a float, which protobuf-net writes as a fixed 32-bit value. A 0 assigned
        /// through the setter is still reported as specified.
        /// </summary>
        private bool m_FaceDirHasVal = false;
        public float _m_FaceDir;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public float m_FaceDir
        {
            get { return _m_FaceDir; }
            set { _m_FaceDir = value; m_FaceDirHasVal = true; }
        }
        public bool m_FaceDirSpecified
        {
            get { var r = m_FaceDir; return m_FaceDirHasVal; }
        }

        private bool m_OwnerIdHasVal = false;
        public int _m_OwnerId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int m_OwnerId
        {
            get { return _m_OwnerId; }
            set { _m_OwnerId = value; m_OwnerIdHasVal = true; }
        }
        public bool m_OwnerIdSpecified
        {
            get { var r = m_OwnerId; return m_OwnerIdHasVal; }
        }

        /// <summary>
        /// Only m_posX and m_posZ are carried, as members 5 and 6; the class has no member for a
        /// third coordinate.
        /// </summary>
        private bool m_posXHasVal = false;
        public float _m_posX;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public float m_posX
        {
            get { return _m_posX; }
            set { _m_posX = value; m_posXHasVal = true; }
        }
        public bool m_posXSpecified
        {
            get { var r = m_posX; return m_posXHasVal; }
        }

        private bool m_posZHasVal = false;
        public float _m_posZ;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public float m_posZ
        {
            get { return _m_posZ; }
            set { _m_posZ = value; m_posZHasVal = true; }
        }
        public bool m_posZSpecified
        {
            get { var r = m_posZ; return m_posZHasVal; }
        }

        /// <summary>
        /// Member 7 is the last tag. Like the others, it counts as specified only after its own
        /// setter runs.
        /// </summary>
        private bool m_StartEffectIdHasVal = false;
        public int _m_StartEffectId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int m_StartEffectId
        {
            get { return _m_StartEffectId; }
            set { _m_StartEffectId = value; m_StartEffectIdHasVal = true; }
        }
        public bool m_StartEffectIdSpecified
        {
            get { var r = m_StartEffectId; return m_StartEffectIdHasVal; }
        }
    }
}
