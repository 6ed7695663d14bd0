/*
 * Protobuf-net contract, marked with MessageAttribute 64, of six required members: four ints
 * (ctype, teleportid, sceneclassid, sceneinstid) at tags 1 to 4 and two floats (posX, posZ) at
 * tags 5 and 6. Each member keeps a public backing field plus a private flag that only its setter
 * raises, and the paired Specified property returns that flag. There is no Y coordinate member, so
 * only the X and Z values are carried.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(64)]
    [ProtoBuf.ProtoContract()]
    public class CG_REQ_CHANGE_SCENE {
        private bool ctypeHasVal = false;
        public int _ctype = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ctype
        {
            get { return _ctype; }
            set {
                _ctype = value;
                ctypeHasVal = true;
            }
        }
        /// <summary>
        /// The read of ctype is discarded and has no effect on the result, which depends only on
        /// whether the setter has run. A direct write to _ctype therefore leaves this false.
        /// </summary>
        public bool ctypeSpecified { get { { var _ = ctype; } return ctypeHasVal;} }
        private bool teleportidHasVal = false;
        public int _teleportid = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int teleportid
        {
            get { return _teleportid; }
            set {
                _teleportid = value;
                teleportidHasVal = true;
            }
        }
        public bool teleportidSpecified { get { { var _ = teleportid; } return teleportidHasVal;} }
        private bool sceneclassidHasVal = false;
        public int _sceneclassid = default(int);
        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int sceneclassid
        {
            get { return _sceneclassid; }
            set {
                _sceneclassid = value;
                sceneclassidHasVal = true;
            }
        }
        public bool sceneclassidSpecified { get { { var _ = sceneclassid; } return sceneclassidHasVal;} }
        private bool sceneinstidHasVal = false;
        public int _sceneinstid = default(int);
        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int sceneinstid
        {
            get { return _sceneinstid; }
            set {
                _sceneinstid = value;
                sceneinstidHasVal = true;
            }
        }
        public bool sceneinstidSpecified { get { { var _ = sceneinstid; } return sceneinstidHasVal;} }
        /// <summary>
        /// posX and posZ are float, so a caller holding doubles must cast them explicitly before
        /// assignment. The flag tracks assignment, not whether the position is non-zero, so a set
        /// to 0f still counts as specified.
        /// </summary>
        private bool posXHasVal = false;
        public float _posX = default(float);
        [ProtoBuf.ProtoMember(5, IsRequired = true)]
        public float posX
        {
            get { return _posX; }
            set {
                _posX = value;
                posXHasVal = true;
            }
        }
        public bool posXSpecified { get { { var _ = posX; } return posXHasVal;} }
        private bool posZHasVal = false;
        public float _posZ = default(float);
        [ProtoBuf.ProtoMember(6, IsRequired = true)]
        public float posZ
        {
            get { return _posZ; }
            set {
                _posZ = value;
                posZHasVal = true;
            }
        }
        public bool posZSpecified { get { { var _ = posZ; } return posZHasVal;} }
    }
}
