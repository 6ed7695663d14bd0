/*
 * Carries the client's delete-friend request as message 338. It has two required members, Guid and
 * FriendType, numbered 1 and 2 as in the add request, and each is marked present by its setter.
 */
using System;
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //客户端向服务器发送的删除好友信息
    [global::MessageAttribute(338)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_DelFriend
    {
        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public long Guid
        {
            get { return this._Guid; }
            set { this._Guid = value; GuidHasVal = true; }
        }
        public bool GuidSpecified
        {
            // Returns true after any assignment through the Guid property, including 0. A write to
            // _Guid alone keeps it false.
            get { var discard = this.Guid; return GuidHasVal; }
        }

        private bool FriendTypeHasVal;
        public int _FriendType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"FriendType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int FriendType
        {
            get { return this._FriendType; }
            set { this._FriendType = value; FriendTypeHasVal = true; }
        }
        public bool FriendTypeSpecified
        {
            get { var discard = this.FriendType; return FriendTypeHasVal; }
        }
    }
}
