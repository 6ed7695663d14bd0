/*
 * Requests an updated friend list as message 343. It pairs a required int, type, with a repeated
 * list of long Guid values.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //客户端向服务器发送的获取服务器更新好友列表的请求消息
    [global::MessageAttribute(343)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_UpdateFriendList
    {
        /// <summary>
        /// Tagged as member 2 even though it appears first in the source; the ProtoMember numbers
        /// fix the wire identity, not the order of declaration.
        /// </summary>
        private bool typeHasVal;
        public int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; typeHasVal = true; }
        }
        public bool typeSpecified
        {
            get { var discard = this.type; return typeHasVal; }
        }

        /// <summary>
        /// Starts as an empty list and has no presence flag. Each long added becomes one repeated
        /// entry, and an empty list writes no entries.
        /// </summary>
        [ProtoMember(1, Name = @"Guid", DataFormat = DataFormat.Default, TypeName = "Shark.long")]
        public List<long> Guid = new List<long>();
    }
}
