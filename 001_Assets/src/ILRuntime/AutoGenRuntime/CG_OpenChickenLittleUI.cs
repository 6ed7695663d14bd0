using ProtoBuf;

namespace Shark
{
    // 请求子鸡派送界面
    // 1383_请求子鸡派送界面
    [global::MessageAttribute(1383)]
    [ProtoContract()]
    public class CG_OpenChickenLittleUI
    {
        #region duang
        #endregion
    }
}
