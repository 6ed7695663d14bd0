/*
 * Request message with no fields, so it encodes to nothing.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1590)]
    [ProtoContract]
    public class CG_RequestActiveShouHuangXi_Ask
    {
    }
}
