using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 请求星际争霸信息
    /// </summary>
    [global::MessageAttribute((ushort)1802)]
    [global::ProtoBuf.ProtoContract]
    public class CG_StarCraftOccupyNotice_Ask  {
    
    }
}
