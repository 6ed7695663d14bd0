/*
 * Protobuf contract tagged as message 1660, carrying a required integer SceneId at tag 1 and a
 * repeated integer list BossId at tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1660)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WanMoMiJingRefresh
    {

        private bool SceneIdHasVal = false;
        public int _SceneId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SceneId
        {
            get { return _SceneId; }
            set { SceneIdHasVal = true; _SceneId = value; }
        }
        public bool SceneIdSpecified { get { int val = SceneId; return SceneIdHasVal; } }
        /// <summary>
        /// BossId starts empty, not null, and has no Specified flag, so an empty list is how a
        /// message with no entries shows.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"BossId", TypeName = "Shark.int", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<int> BossId = new List<int>();
    }

}
