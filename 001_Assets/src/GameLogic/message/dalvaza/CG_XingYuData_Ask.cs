/*
 * Field-less protobuf contract tagged as message 1672; it encodes to zero bytes.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1672)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_XingYuData_Ask
    {

    }
}
