/*
 * Fieldless message; its encoded form is empty and carries no data.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1576)]
    [ProtoContract]
    public class CG_JiLingJingJieLevelUp
    {
    }
}
