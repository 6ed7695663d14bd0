using ProtoBuf;

namespace Shark
{
    // 请求最新获得星愿数量和类型
    // 1396_请求最新获得星愿数量和类型
    [global::MessageAttribute(1396)]
    [ProtoContract()]
    public class CG_StarWishNotice_Ask
    {
        #region duang
        #endregion
    }
}
