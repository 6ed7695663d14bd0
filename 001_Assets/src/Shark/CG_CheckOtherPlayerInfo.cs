/*
 * A protobuf-net contract tagged with MessageAttribute 15 that carries a required long Guid and
 * two optional flags, GuildRequest and isRight. Each field follows one pattern: a private HasVal
 * flag, a public backing field, a property whose setter raises the flag, and a Specified property
 * that returns it. As a result, protobuf-net only treats a field as present once it was assigned
 * through the property.
 */
using UnityEngine;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)15)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_CheckOtherPlayerInfo
    {
        private bool GuidHasVal;
        /// <summary>
        /// Writing _Guid directly skips the setter, which leaves GuidSpecified false.
        /// </summary>
        public  long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public  long Guid
        {
            get { return _Guid; }
            set { _Guid = value; GuidHasVal = true; }
        }
        public bool GuidSpecified { get { var ___hasVal = Guid; return GuidHasVal; } }
        private bool GuildRequestHasVal;
        public  bool _GuildRequest;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public  bool GuildRequest
        {
            get { return _GuildRequest; }
            set { _GuildRequest = value; GuildRequestHasVal = true; }
        }
        public bool GuildRequestSpecified { get { bool ___hasVal = GuildRequest; return GuildRequestHasVal; } }
        private bool isRightHasVal;
        public  bool _isRight;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public  bool isRight
        {
            get { return _isRight; }
            set { _isRight = value; isRightHasVal = true; }
        }
        public bool isRightSpecified { get { bool ___hasVal = isRight; return isRightHasVal; } }
    }
}
