/*
 * Field-less protobuf contract tagged as message 1668; it encodes to zero bytes.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1668)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ChengZhangLibaoAdd_Ask
    {

    }
}
