/*
 * Request message without members, so its encoded body is empty.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1604)]
    [ProtoContract]
    public class CG_ResetShenShi_Ask
    {
    }
}
