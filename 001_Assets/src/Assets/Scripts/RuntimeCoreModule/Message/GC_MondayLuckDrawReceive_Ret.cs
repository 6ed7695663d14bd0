/*
 * Protobuf-net contract with no members; an instance serializes to an empty body.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4c5)]
    [ProtoContract]
    public class GC_MondayLuckDrawReceive_Ret
    {
    }
}
