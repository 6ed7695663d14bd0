/*
 * Protobuf contract tagged as message 1646, carrying one required 64-bit UserGuid at tag 1.
 */
using ProtoBuf;

namespace Shark
{
    //请求查看神域玩家信息1646
    [global::MessageAttribute(1646)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RequestShenYuRankUserAttr
    {

        private bool UserGuidHasVal = false;
        /// <summary>
        /// Held as long rather than int, so values above 2147483647 fit. Only the UserGuid setter
        /// marks UserGuidSpecified.
        /// </summary>
        public long _UserGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"UserGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long UserGuid
        {
            get { return _UserGuid; }
            set { UserGuidHasVal = true; _UserGuid = value; }
        }
        public bool UserGuidSpecified { get { long val = UserGuid; return UserGuidHasVal; } }
    }

}
