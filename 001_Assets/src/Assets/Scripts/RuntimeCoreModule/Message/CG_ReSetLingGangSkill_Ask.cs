/*
 * Protobuf-net contract with no members; its serialized form contains no fields.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4bb)]
    [ProtoContract]
    public class CG_ReSetLingGangSkill_Ask
    {
    }
}
