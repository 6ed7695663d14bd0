/*
 * A message tagged 1080 with one list of longs, created empty so a new instance never holds null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1080)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_DecomposeJieYuan_Ask
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> List = new List<long>();
    }
}
