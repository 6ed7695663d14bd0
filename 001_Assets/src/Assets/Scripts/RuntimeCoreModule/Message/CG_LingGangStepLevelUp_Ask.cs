/*
 * Protobuf-net contract with no fields, so an instance serializes to an empty body.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4b6)]
    [ProtoContract]
    public class CG_LingGangStepLevelUp_Ask
    {
    }
}
