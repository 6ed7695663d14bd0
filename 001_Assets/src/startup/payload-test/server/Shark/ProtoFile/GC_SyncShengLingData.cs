/*
 * A message tagged 1087 holding a list of SMDShengLingUnit entries that starts empty rather than
 * null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1087)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SyncShengLingData
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDShengLingUnit")]
        public List<SMDShengLingUnit> ShengLingDataList = new List<SMDShengLingUnit>();
    }
}
