/*
 * Carries two required ints, PlayerObjId and PlayerIdentity, as protobuf fields 1 and 2 under
 * MessageAttribute 1379. Each has a presence flag raised by its setter.
 */
using ProtoBuf;

namespace Shark
{
    // 子鸡吃虫血量同步
    // 1379_子鸡吃虫血量同步
    [global::MessageAttribute(1379)]
    [ProtoContract()]
    public class GC_ChickenLittlePlayHpSame
    {
        #region duang
        private bool PlayerObjIdHasVal;
        public int _PlayerObjId;
        private bool PlayerIdentityHasVal;
        /// <summary>
        /// GC_ChickLittleStart sends these same two names as repeated int lists, whereas here each
        /// is a single int.
        /// </summary>
        public int _PlayerIdentity;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"PlayerObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PlayerObjId
        {
            get { return _PlayerObjId; }
            set
            {
                _PlayerObjId = value;
                PlayerObjIdHasVal = true;
            }
        }
        public bool PlayerObjIdSpecified => (PlayerObjId != null) && PlayerObjIdHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PlayerIdentity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PlayerIdentity
        {
            get { return _PlayerIdentity; }
            set
            {
                _PlayerIdentity = value;
                PlayerIdentityHasVal = true;
            }
        }
        /// <summary>
        /// Equal to PlayerIdentityHasVal, since the int null test never fails.
        /// </summary>
        public bool PlayerIdentitySpecified => (PlayerIdentity != null) && PlayerIdentityHasVal;
    }
}
