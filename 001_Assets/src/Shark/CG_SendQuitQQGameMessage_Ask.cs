/*
 * Request message 1799 with no fields; only its id is sent.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1799)]
    [global::ProtoBuf.ProtoContract]
    public class CG_SendQuitQQGameMessage_Ask  {
    
    }
}
