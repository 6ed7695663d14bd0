/*
 * Reply message with no members; it encodes to an empty body.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1579)]
    [ProtoContract]
    public class GC_JiLingDestinyLevelUp
    {
    }
}
