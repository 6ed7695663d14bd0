using ProtoBuf;

namespace Shark
{
    // 取消观战
    // 1381_取消观战
    [global::MessageAttribute(1381)]
    [ProtoContract()]
    public class CG_ChickenLittleWatchWar
    {
        #region duang
        #endregion
    }
}
