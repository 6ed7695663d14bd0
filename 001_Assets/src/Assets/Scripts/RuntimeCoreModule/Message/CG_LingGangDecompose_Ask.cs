/*
 * Protobuf-net request whose only content is a repeated field 1 of long values, which starts as an
 * empty list.
 */
namespace Shark
{
    using ProtoBuf;
    using System.Collections.Generic;

    [global::MessageAttribute((ushort) 0x4b4)]
    [ProtoContract]
    public class CG_LingGangDecompose_Ask
    {
        [ProtoMember(1, DataFormat=DataFormat.Default, TypeName="Shark.long")]
        public List<long> List = new List<long>();
    }
}
