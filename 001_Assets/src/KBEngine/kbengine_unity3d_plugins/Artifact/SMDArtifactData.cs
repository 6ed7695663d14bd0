/*
 * Serializable protobuf contract carrying a list of SMDArtifactUnit entries (tag 1) and a list of
 * ints (tag 2); both start as empty lists, not null.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    /// <summary>
    /// 神器数据
    /// </summary>
    [global::MessageAttribute(1944)]
    [ProtoContract()]
    public class SMDArtifactData
    {
        [ProtoMember(1, TypeName = "Shark.SMDArtifactUnit")]
        public List<SMDArtifactUnit> ArtifactList = new List<SMDArtifactUnit>();
        [ProtoMember(2, TypeName = "Shark.int")]
        public List<int> SelectList = new List<int>();
    }
}
