/*
 * Request message with two long fields: EquipGuid, which is member 1 and required, and GuidSwap,
 * which is member 2 and optional.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1611)]
    [ProtoContract]
    public class CG_FavEquip_Ask
    {
        private bool EquipGuidHasVal = false;
        public long _EquipGuid;
        [ProtoMember(1, IsRequired = true)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set { EquipGuidHasVal=true; _EquipGuid = value; }
        }
        public bool EquipGuidSpecified
        {
            get { long obj_EquipGuid = EquipGuid; return EquipGuidHasVal; }
        }
        private bool GuidSwapHasVal = false;
        public long _GuidSwap;
        /// <summary>
        /// Optional; when it is never assigned, GuidSwapSpecified is false and the value reads as
        /// 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false)]
        public long GuidSwap
        {
            get { return _GuidSwap; }
            set { GuidSwapHasVal=true; _GuidSwap = value; }
        }
        /// <summary>
        /// Reports only the flag, so a GuidSwap = 0 set on purpose still reads as specified.
        /// </summary>
        public bool GuidSwapSpecified
        {
            get { long obj_GuidSwap = GuidSwap; return GuidSwapHasVal; }
        }
    }
}
