/*
 * Returns the server's answer to a PVP cancel as message 324, with one required int member,
 * Result.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器返回的客户端取消Pvp的响应消息
    [global::MessageAttribute(324)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_PvpMatchCancel_Ret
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
            // True only after Result has been assigned through its property, including 0.
            get { var discard = this.Result; return ResultHasVal; }
        }
    }
}
