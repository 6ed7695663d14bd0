/*
 * Sends a chat-channel message from the server as message 331. It has a required int channelId and
 * a required string msg.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器向客户端发送的聊天频道信息
    [global::MessageAttribute(331)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_PvpChatMessage
    {
        /// <summary>
        /// Raised by the channelId setter only. Writing _channelId directly leaves
        /// channelIdSpecified false.
        /// </summary>
        private bool channelIdHasVal;
        public int _channelId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"channelId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int channelId
        {
            get { return this._channelId; }
            set { this._channelId = value; channelIdHasVal = true; }
        }
        public bool channelIdSpecified
        {
            get { var discard = this.channelId; return channelIdHasVal; }
        }

        private bool msgHasVal;
        public string _msg;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return this._msg; }
            set { this._msg = value; msgHasVal = true; }
        }
        public bool msgSpecified
        {
            // Even though msg is required in the contract, this returns false while msg is null,
            // even after the setter has run.
            get { return msg != null && msgHasVal; }
        }
    }
}
