/*
 * Protobuf-net contract, marked with MessageAttribute 46, carrying a required long EquipGuid at
 * tag 1 and an optional long GuidSwap at tag 2.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(46)]
    [ProtoBuf.ProtoContract()]
    public class CG_EQUIP_ITEM {
        private bool EquipGuidHasVal = false;
        public long _EquipGuid = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set {
                _EquipGuid = value;
                EquipGuidHasVal = true;
            }
        }
        public bool EquipGuidSpecified { get { { var _ = EquipGuid; } return EquipGuidHasVal;} }
        private bool GuidSwapHasVal = false;
        public long _GuidSwap = default(long);
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long GuidSwap
        {
            get { return _GuidSwap; }
            set {
                _GuidSwap = value;
                GuidSwapHasVal = true;
            }
        }
        /// <summary>
        /// True only after GuidSwap has been set through its property, and that includes a set to
        /// 0. A fresh instance reports false with GuidSwap at 0.
        /// </summary>
        public bool GuidSwapSpecified { get { { var _ = GuidSwap; } return GuidSwapHasVal;} }
    }
}
