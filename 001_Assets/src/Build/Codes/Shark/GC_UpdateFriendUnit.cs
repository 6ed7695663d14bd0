/*
 * Updates a single friend entry as message 342, with one required nested SMDFriendUnit member.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器向客户端发送的更新好友信息
    [global::MessageAttribute(342)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateFriendUnit
    {
        private bool FriendUnitHasVal;
        public SMDFriendUnit _FriendUnit;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"FriendUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDFriendUnit FriendUnit
        {
            get { return this._FriendUnit; }
            set { this._FriendUnit = value; FriendUnitHasVal = true; }
        }
        public bool FriendUnitSpecified
        {
            // Returns false while FriendUnit is null, even after the setter has run; both the flag
            // and a value are required.
            get { return FriendUnit != null && FriendUnitHasVal; }
        }
    }
}
