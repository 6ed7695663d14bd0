/*
 * A message tagged 1057 with no members, so it serializes to an empty body.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1057)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_BaiTang_Ask
    {
    }
}
