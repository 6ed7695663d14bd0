/*
 * A message tagged 1075 carrying ItemGuid, a list of longs that starts empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1075)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DeleteJieYuanItem
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> ItemGuid = new List<long>();
    }
}
