/*
 * A message tagged 1056 with no members, so it serializes to an empty body.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1056)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_BaiTang_Ask
    {
    }
}
