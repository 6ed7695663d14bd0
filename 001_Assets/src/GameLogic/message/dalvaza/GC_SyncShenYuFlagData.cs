/*
 * Message 1648 as a protobuf contract: one repeated SMDShenYuFlagData list at tag 1, which starts
 * empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    //同步全服神域旗子数据1648

    [global::MessageAttribute(1648)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SyncShenYuFlagData
    {
        [global::ProtoBuf.ProtoMember(1, Name = @"FlagData", TypeName = "Shark.SMDShenYuFlagData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SMDShenYuFlagData> FlagData = new List<SMDShenYuFlagData>();
    }
}
