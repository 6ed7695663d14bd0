/*
 * Syncs a friend list from the server as message 341. It carries a required nested SMDFriend
 * member and a required long Guid.
 */
using System;
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器向客户端发送的同步好友列表的消息
    [global::MessageAttribute(341)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SyncFriends
    {
        /// <summary>
        /// Set by the Friends setter only, whatever value is assigned, including null.
        /// </summary>
        private bool FriendsHasVal;
        public SMDFriend _Friends;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDFriend Friends
        {
            get { return this._Friends; }
            set { this._Friends = value; FriendsHasVal = true; }
        }
        public bool FriendsSpecified
        {
            // Needs both the flag and a non-null Friends object; Friends = null reports it as
            // unspecified.
            get { return Friends != null && FriendsHasVal; }
        }

        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public long Guid
        {
            get { return this._Guid; }
            set { this._Guid = value; GuidHasVal = true; }
        }
        public bool GuidSpecified
        {
            // Returns the Guid flag after a discarded read, so Guid = 0 set through the property
            // counts as present.
            get { var discard = this.Guid; return GuidHasVal; }
        }
    }
}
