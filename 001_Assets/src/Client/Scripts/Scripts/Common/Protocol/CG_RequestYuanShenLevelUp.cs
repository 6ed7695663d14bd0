/*
 * Fieldless request message; serializing it produces an empty payload.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1602)]
    [ProtoContract]
    public class CG_RequestYuanShenLevelUp
    {
    }
}
