/*
 * Protobuf-net contract with no members, so it serializes to an empty body.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4cc)]
    [ProtoContract]
    public class CG_PersonMondayLuckDrawNotice_Ask
    {
    }
}
