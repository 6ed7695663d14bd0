/*
 * Wraps the client's PVP rank-data request as message 326, with one required long member,
 * PlayerId.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //客户端向服务器发送的Pvp排行榜排行信息消息
    [global::MessageAttribute(326)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_GetPvpRankData
    {
        private bool PlayerIdHasVal;
        public long _PlayerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"PlayerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public long PlayerId
        {
            get { return this._PlayerId; }
            set { this._PlayerId = value; PlayerIdHasVal = true; }
        }
        public bool PlayerIdSpecified
        {
            // True only after PlayerId has been set through its property, even when the value is
            // 0.
            get { var discard = this.PlayerId; return PlayerIdHasVal; }
        }
    }
}
