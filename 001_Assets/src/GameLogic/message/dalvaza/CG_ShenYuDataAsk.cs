using ProtoBuf;

namespace Shark
{
    //请求神域相关信息1650

    [global::MessageAttribute(1650)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ShenYuDataAsk
    {

    }
}
