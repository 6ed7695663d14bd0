/*
 * Empty protobuf-net contract tagged with MessageAttribute 13; it carries no fields.
 */
using UnityEngine;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)13)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_AskCancleBianShen
    {
    }
}
