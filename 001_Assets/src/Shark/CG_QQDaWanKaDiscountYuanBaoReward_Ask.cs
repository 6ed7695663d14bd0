/*
 * Request message 1796 with no fields; the message id alone forms the request.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1796)]
    [global::ProtoBuf.ProtoContract]
    public class CG_QQDaWanKaDiscountYuanBaoReward_Ask  {
    
    }
}
