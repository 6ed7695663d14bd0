/*
 * A message tagged 1081 whose only field is a list of longs, starting empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1081)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DecomposeJieYuan_Ret
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> List = new List<long>();
    }
}
