/*
 * Request message 1797; it has no fields, so sending it carries only its id.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1797)]
    [global::ProtoBuf.ProtoContract]
    public class CG_RequestQQGameUserInfo_Ask  {
    
    }
}
