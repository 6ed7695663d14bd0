/*
 * Server-to-client message with four required fields: BossId and SceneInstId as ints at tags 1 and
 * 2, and PosX and PosZ as floats at tags 3 and 4. Only these two coordinates are carried; the
 * message has no third position value. Each property raises a private flag from its setter, and
 * the matching Specified property returns that flag. Assigning the underscore fields directly
 * leaves the flags false.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    /// <summary>
    /// 收到回复信息，发创建场景的Ask
    /// </summary>
    [MessageAttribute((UInt16)672)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GoToWolrdBoss
    {
        public GC_GoToWolrdBoss() {}
        
        /// <summary>
        /// Raised by the BossId setter; a new instance reads BossId as 0 with the flag false.
        /// </summary>
        private bool BossIdHasVal = false;
        public int _BossId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int BossId
        {
            get { return _BossId; }
            set {
                  _BossId = value;
                  BossIdHasVal = true;
            }
        }
        
        public bool BossIdSpecified
        {
            get { var dummy = BossId; return BossIdHasVal; }
        }
        /// <summary>
        /// Follows the same setter-raised flag rule as BossId, at tag 2.
        /// </summary>
        private bool SceneInstIdHasVal = false;
        public int _SceneInstId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int SceneInstId
        {
            get { return _SceneInstId; }
            set {
                  _SceneInstId = value;
                  SceneInstIdHasVal = true;
            }
        }
        
        public bool SceneInstIdSpecified
        {
            get { var dummy = SceneInstId; return SceneInstIdHasVal; }
        }
        /// <summary>
        /// A float that defaults to 0f, so PosXSpecified is what tells a received 0 from an unset
        /// value.
        /// </summary>
        private bool PosXHasVal = false;
        public float _PosX = default(float);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public float PosX
        {
            get { return _PosX; }
            set {
                  _PosX = value;
                  PosXHasVal = true;
            }
        }
        
        public bool PosXSpecified
        {
            get { var dummy = PosX; return PosXHasVal; }
        }
        /// <summary>
        /// Paired with PosX as the second coordinate. It follows the same flag rule and also
        /// defaults to 0f.
        /// </summary>
        private bool PosZHasVal = false;
        public float _PosZ = default(float);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public float PosZ
        {
            get { return _PosZ; }
            set {
                  _PosZ = value;
                  PosZHasVal = true;
            }
        }
        
        public bool PosZSpecified
        {
            get { var dummy = PosZ; return PosZHasVal; }
        }
    }
}
