/*
 * Request message 569 that names one equipment item by its 64-bit guid and carries a required bool
 * flag. Both setters raise a private HasVal flag, and the Specified properties return those flags.
 */
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 分解装备请求
    /// </summary>
    [global::Message(569)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_EquipDecompose_Ask
    {
        public long _EquipGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EquipGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set 
            {
                _EquipGuid = value;
                EquipGuidHasVal = true;
            }
        }
        public bool EquipGuidSpecified
        {
            get { var value = EquipGuid; return EquipGuidHasVal; }
        }

        /// <summary>
        /// Private, so only the EquipGuid setter can raise it, and nothing here lowers it again.
        /// </summary>
        bool EquipGuidHasVal;
        public bool _IsHight;
        /// <summary>
        /// The Default format writes a bool as a varint of 0 or 1. IsRequired asks protobuf-net to
        /// write it even when it is false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsHight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsHight
        {
            get { return _IsHight; }
            set 
            {
                _IsHight = value;
                IsHightHasVal = true;
            }
        }
        public bool IsHightSpecified
        {
            get { var value = IsHight; return IsHightHasVal; }
        }

        bool IsHightHasVal;

    }
}
