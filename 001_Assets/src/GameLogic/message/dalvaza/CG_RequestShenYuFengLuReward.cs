using ProtoBuf;

namespace Shark
{
    //请求领取神域峰路称号奖励1652

    [global::MessageAttribute(1652)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RequestShenYuFengLuReward
    {

    }
}
