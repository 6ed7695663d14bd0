/*
 * Protobuf-net contract with no members; an instance serializes to an empty body.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4ca)]
    [ProtoContract]
    public class CG_MondayLuckDrawNotice_Ask
    {
    }
}
