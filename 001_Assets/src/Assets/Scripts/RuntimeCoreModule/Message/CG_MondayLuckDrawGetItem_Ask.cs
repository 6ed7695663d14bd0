/*
 * Protobuf-net request made of two repeated int fields, ItemIDList (1) and ItemCountList (2), each
 * starting empty; nothing here keeps their lengths equal.
 */
namespace Shark
{
    using ProtoBuf;
    using System.Collections.Generic;

    [global::MessageAttribute((ushort) 0x4ce)]
    [ProtoContract]
    public class CG_MondayLuckDrawGetItem_Ask
    {
        [ProtoMember(1, DataFormat=DataFormat.Default, TypeName="Shark.int")]
        public List<int> ItemIDList = new List<int>();
        [ProtoMember(2, DataFormat=DataFormat.Default, TypeName="Shark.int")]
        public List<int> ItemCountList = new List<int>();
    }
}
