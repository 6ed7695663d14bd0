/*
 * Protobuf-net contract, marked with MessageAttribute 59, carrying a repeated SMDComItem list at
 * tag 1, a repeated SMDEquipItem list at tag 2 and an optional IsNoTip flag at tag 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(59)]
    [ProtoBuf.ProtoContract()]
    public class GC_Add_ITEM {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDComItem")]
        public List<SMDComItem> m_lstComItem = new List<SMDComItem>();
        [ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDEquipItem")]
        public List<SMDEquipItem> m_lstEquip = new List<SMDEquipItem>();
        private bool IsNoTipHasVal = false;
        public bool _IsNoTip = default(bool);
        [ProtoBuf.ProtoMember(3, IsRequired = false)]
        public bool IsNoTip
        {
            get { return _IsNoTip; }
            set {
                _IsNoTip = value;
                IsNoTipHasVal = true;
            }
        }
        /// <summary>
        /// Tells an IsNoTip that was never set apart from one explicitly set to false.
        /// </summary>
        public bool IsNoTipSpecified { get { { var _ = IsNoTip; } return IsNoTipHasVal;} }
    }
}
