/*
 * Protobuf contract tagged as message 1659, carrying a required integer SceneId at tag 1, a
 * repeated integer list BossId at tag 2 and a required integer WorldServerType at tag 3. It
 * repeats message 1660's SceneId and BossId at the same tags and adds WorldServerType.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1659)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_RefreshWanMoMiJingBoss
    {

        private bool SceneIdHasVal = false;
        public int _SceneId;
        private bool WorldServerTypeHasVal = false;
        public int _WorldServerType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SceneId
        {
            get { return _SceneId; }
            set { SceneIdHasVal = true; _SceneId = value; }
        }
        public bool SceneIdSpecified { get { int val = SceneId; return SceneIdHasVal; } }
        /// <summary>
        /// WorldServerType is tag 3 although declared before BossId; the tag, not member order,
        /// fixes its place in the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"WorldServerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WorldServerType
        {
            get { return _WorldServerType; }
            set { WorldServerTypeHasVal = true; _WorldServerType = value; }
        }
        public bool WorldServerTypeSpecified { get { int val = WorldServerType; return WorldServerTypeHasVal; } }
        [global::ProtoBuf.ProtoMember(2, Name = @"BossId", TypeName = "Shark.int", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<int> BossId = new List<int>();
    }

}
