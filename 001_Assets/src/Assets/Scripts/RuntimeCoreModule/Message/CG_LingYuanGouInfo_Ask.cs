/*
 * Empty protobuf-net contract with no members, so its serialized body has no bytes.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4bd)]
    [ProtoContract]
    public class CG_LingYuanGouInfo_Ask
    {
    }
}
