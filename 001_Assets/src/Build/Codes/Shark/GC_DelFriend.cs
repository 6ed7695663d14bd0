/*
 * Tells the client that a friend was removed, as message 339. It has a required Guid and Type,
 * plus an optional Name string. Here member 2 is named Type, where the client's delete request
 * calls it FriendType.
 */
using System;
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器向客户端发送的删除好友信息
    [global::MessageAttribute(339)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DelFriend
    {
        /// <summary>
        /// Set only by the Guid setter. Writing _Guid directly leaves GuidSpecified false.
        /// </summary>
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
            get { var discard = this.Guid; return GuidHasVal; }
        }

        private bool TypeHasVal;
        public int _Type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Type
        {
            get { return this._Type; }
            set { this._Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified
        {
            get { var discard = this.Type; return TypeHasVal; }
        }

        private bool NameHasVal;
        public string _Name;
        /// <summary>
        /// Name is the only optional member here, unlike the required Guid and Type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; NameHasVal = true; }
        }
        public bool NameSpecified
        {
            // Requires a non-null Name as well as the flag. Name = null marks the member set but
            // reports it unspecified.
            get { return Name != null && NameHasVal; }
        }
    }
}
