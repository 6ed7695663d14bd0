/*
 * Server-to-client message carrying one required int, SceneId, at protobuf tag 1, with a private
 * flag that its setter raises.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    // Refresh
    [MessageAttribute((UInt16)669)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WorldBossRefresh
    {
        public GC_WorldBossRefresh() {}
        
        /// <summary>
        /// False on a new instance; writing _SceneId directly does not raise it.
        /// </summary>
        private bool SceneIdHasVal = false;
        public int _SceneId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int SceneId
        {
            get { return _SceneId; }
            set {
                  _SceneId = value;
                  SceneIdHasVal = true;
            }
        }
        
        public bool SceneIdSpecified
        {
            get { var dummy = SceneId; return SceneIdHasVal; }
        }
    }
}
