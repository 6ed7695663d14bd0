/*
 * Sends an updated friend list as message 344. It pairs a required int, type, with a repeated list
 * of SMDFriendUnit entries.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器向客户端发送的更新好友列表信息
    [global::MessageAttribute(344)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateFriendList
    {
        private bool typeHasVal;
        public int _type;
        /// <summary>
        /// Tagged 2 though declared first; as in the matching request, the list holds member 1.
        /// </summary>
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
        /// Starts empty with no presence flag. Each SMDFriendUnit added becomes one repeated entry,
        /// and an empty list writes none.
        /// </summary>
        [ProtoBuf.ProtoMember(1, Name = @"FriendUnits", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDFriendUnit")]
        public System.Collections.Generic.List<SMDFriendUnit> FriendUnits = new System.Collections.Generic.List<SMDFriendUnit>();
    }
}
