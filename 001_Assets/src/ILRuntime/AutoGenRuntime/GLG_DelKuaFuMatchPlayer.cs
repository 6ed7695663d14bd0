/*
 * Carries three required members under MessageAttribute 1373: an int RoomId, a long Guid and a
 * string PlayerIp, as protobuf fields 1 to 3. Each is set through a property that raises a
 * presence flag.
 */
using ProtoBuf;

namespace Shark
{
    // 跨服大厅需要删除匹配人员
    // 1373_跨服大厅需要删除匹配人员
    [global::MessageAttribute(1373)]
    [ProtoContract()]
    public class GLG_DelKuaFuMatchPlayer
    {
        #region duang
        private bool RoomIdHasVal;
        public int _RoomId;
        private bool GuidHasVal;
        public long _Guid;
        private bool PlayerIpHasVal;
        /// <summary>
        /// The only string member. DataFormat Default writes it as a length-prefixed run of UTF-8
        /// bytes.
        /// </summary>
        public string _PlayerIp;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RoomId
        {
            get { return _RoomId; }
            set
            {
                _RoomId = value;
                RoomIdHasVal = true;
            }
        }
        public bool RoomIdSpecified => (RoomId != null) && RoomIdHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }
        public bool GuidSpecified => (Guid != null) && GuidHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"PlayerIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerIp
        {
            get { return _PlayerIp; }
            set
            {
                _PlayerIp = value;
                PlayerIpHasVal = true;
            }
        }
        /// <summary>
        /// For the string, the null test is real: assigning null to PlayerIp raises the flag, but
        /// this reports false. The RoomId and Guid checks, by contrast, reduce to their flags.
        /// </summary>
        public bool PlayerIpSpecified => (PlayerIp != null) && PlayerIpHasVal;
    }
}
