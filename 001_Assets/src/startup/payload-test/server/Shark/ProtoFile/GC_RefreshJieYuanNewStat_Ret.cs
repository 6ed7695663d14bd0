/*
 * A message tagged 1077 with no fields, so it serializes to an empty body.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1077)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_RefreshJieYuanNewStat_Ret
    {
    }
}
