/*
 * Tells the client its PVP match state as message 325, with one required int member, Result.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器向客户端发送通知是否匹配的消息。
    [global::MessageAttribute(325)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_Sync_PvpMatchState
    {
        private bool ResultHasVal;
        public int _Result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Result
        {
            get { return this._Result; }
            set { this._Result = value; ResultHasVal = true; }
        }
        public bool ResultSpecified
        {
            // True only after Result has been set through the property, including 0.
            get { var discard = this.Result; return ResultHasVal; }
        }
    }
}
