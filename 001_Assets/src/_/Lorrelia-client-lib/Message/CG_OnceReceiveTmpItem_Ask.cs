/*
 * Empty protobuf-net contract marked with MessageAttribute 51; it has no members to serialize.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(51)]
    [ProtoBuf.ProtoContract()]
    public class CG_OnceReceiveTmpItem_Ask {
    }
}
