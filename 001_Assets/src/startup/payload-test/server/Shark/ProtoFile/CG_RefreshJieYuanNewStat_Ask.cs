/*
 * A message tagged 1076 with no fields, so it carries no data beyond its tag.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1076)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RefreshJieYuanNewStat_Ask
    {
    }
}
