/*
 * Protobuf-net contract, marked with MessageAttribute 55, holding a required long EquipGuidId at
 * tag 2 and a repeated SMDEquipExAttr list at tag 1 that starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(55)]
    [ProtoBuf.ProtoContract()]
    public class GC_EquipSopList {
        private bool EquipGuidIdHasVal = false;
        public long _EquipGuidId = default(long);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long EquipGuidId
        {
            get { return _EquipGuidId; }
            set {
                _EquipGuidId = value;
                EquipGuidIdHasVal = true;
            }
        }
        public bool EquipGuidIdSpecified { get { { var _ = EquipGuidId; } return EquipGuidIdHasVal;} }
        /// <summary>
        /// Declared after EquipGuidId but numbered 1; the tag, not the declaration order,
        /// identifies the member on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDEquipExAttr")]
        public List<SMDEquipExAttr> EquipExAttrSopList = new List<SMDEquipExAttr>();
    }
}
