/*
 * Holds the client's add-friend request as a protobuf-net contract under message number 336. It
 * has six numbered members, and each one follows the same pattern: a public backing field, a
 * property whose setter also raises a private has-value flag, and a read-only XSpecified property
 * that reports the flag. Members 1 and 2 are required, and members 3 to 6 are optional. The flags
 * start false and nothing here clears them, so a member counts as present only after it has been
 * assigned through its property.
 */
using System;
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //客户端向服务器发送的添加好友信息
    [global::MessageAttribute(336)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_AddFriend
    {
        /// <summary>
        /// Stays false until the Guid setter runs. Assigning the public _Guid field directly leaves
        /// it false, so GuidSpecified reports false even though the field holds a value.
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
            // The value read here is discarded, and the result is the flag alone. For example,
            // setting Guid = 0 still makes this true, because presence is tracked apart from the
            // value.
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

        private bool LevelHasVal;
        public int _Level;
        /// <summary>
        /// Members 3 to 6 are optional in the contract, unlike the required Guid and FriendType.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Level
        {
            get { return this._Level; }
            set { this._Level = value; LevelHasVal = true; }
        }
        public bool LevelSpecified
        {
            get { var discard = this.Level; return LevelHasVal; }
        }

        private bool VipLvlHasVal;
        public int _VipLvl;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"VipLvl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int VipLvl
        {
            get { return this._VipLvl; }
            set { this._VipLvl = value; VipLvlHasVal = true; }
        }
        public bool VipLvlSpecified
        {
            get { var discard = this.VipLvl; return VipLvlHasVal; }
        }

        private bool PlayerNameHasVal;
        public string _PlayerName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerName
        {
            get { return this._PlayerName; }
            set { this._PlayerName = value; PlayerNameHasVal = true; }
        }
        public bool PlayerNameSpecified
        {
            // String members also need a non-null value. PlayerName = null raises the flag, yet
            // this still returns false.
            get { return PlayerName != null && PlayerNameHasVal; }
        }

        private bool ChatContentHasVal;
        public string _ChatContent;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ChatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ChatContent
        {
            get { return this._ChatContent; }
            set { this._ChatContent = value; ChatContentHasVal = true; }
        }
        public bool ChatContentSpecified
        {
            // Follows the same rule as PlayerNameSpecified: both the flag and a non-null
            // ChatContent are needed.
            get { return ChatContent != null && ChatContentHasVal; }
        }
    }
}
