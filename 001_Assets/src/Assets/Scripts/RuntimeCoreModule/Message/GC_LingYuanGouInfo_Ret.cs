/*
 * Protobuf-net reply whose single repeated field 1 holds SMDLingYuanGou entries, starting as an
 * empty list.
 */
namespace Shark
{
    using ProtoBuf;
    using System.Collections.Generic;

    [global::MessageAttribute((ushort) 0x4be)]
    [ProtoContract]
    public class GC_LingYuanGouInfo_Ret
    {
        [ProtoMember(1, DataFormat=DataFormat.Default, TypeName="Shark.SMDLingYuanGou")]
        public List<SMDLingYuanGou> data = new List<SMDLingYuanGou>();
    }
}
