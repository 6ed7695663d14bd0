/*
 * Protobuf contract tagged as message 1647, carrying two required 64-bit integers, UserGuid and
 * TargetGuid at tags 1 and 2, a required integer WorldId at tag 3 and a nested SMDFullUserData
 * FullData at tag 4. Each setter raises its own private flag. FullData is the only member marked
 * IsRequired = false, and its Specified property also needs a non-null reference.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1647)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_RequestShenYuRankUserData
    {

        private bool UserGuidHasVal = false;
        /// <summary>
        /// Held as long like UserGuid, so the full 64-bit range fits. Under TwosComplement,
        /// negative values still take ten varint bytes.
        /// </summary>
        public long _UserGuid;

        private bool TargetGuidHasVal = false;
        public long _TargetGuid;

        private bool WorldIdHasVal = false;
        public int _WorldId;
        private bool FullDataHasVal = false;
        public SMDFullUserData _FullData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"UserGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long UserGuid
        {
            get { return _UserGuid; }
            set { UserGuidHasVal = true; _UserGuid = value; }
        }
        public bool UserGuidSpecified { get { long val = UserGuid; return UserGuidHasVal; } }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"TargetGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long TargetGuid
        {
            get { return _TargetGuid; }
            set { TargetGuidHasVal = true; _TargetGuid = value; }
        }
        public bool TargetGuidSpecified { get { long val = TargetGuid; return TargetGuidHasVal; } }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"WorldId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WorldId
        {
            get { return _WorldId; }
            set { WorldIdHasVal = true; _WorldId = value; }
        }
        public bool WorldIdSpecified { get { int val = WorldId; return WorldIdHasVal; } }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"FullData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDFullUserData FullData
        {
            get { return _FullData; }
            set { FullDataHasVal = true; _FullData = value; }
        }
        /// <summary>
        /// Example: a new instance with only UserGuid, TargetGuid and WorldId assigned reports
        /// FullDataSpecified false.
        /// </summary>
        public bool FullDataSpecified { get { return FullData != null && FullDataHasVal; } }
    }

}
