/*
 * Message with no fields; an instance serializes to zero bytes.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1578)]
    [ProtoContract]
    public class CG_JiLingDestinyLevelUp
    {
    }
}
