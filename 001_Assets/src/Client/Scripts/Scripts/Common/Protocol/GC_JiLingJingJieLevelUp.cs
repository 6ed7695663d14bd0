/*
 * Message with no fields, so serialization yields zero bytes.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1577)]
    [ProtoContract]
    public class GC_JiLingJingJieLevelUp
    {
    }
}
