/*
 * Reply message with required int DiamondId, EquipPoint and SlotIndex at members 1 to 3 and a
 * required long DiamondGuid at member 4. Every setter raises a private flag. Every ...Specified
 * property returns that flag, so a member counts as set once it has been assigned through its
 * property.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1599)]
    [ProtoContract]
    public class GC_DiamondChaiJie_Ret
    {
        private bool DiamondIdHasVal = false;
        /// <summary>
        /// Public backing field; writing here instead of through DiamondId leaves
        /// DiamondIdSpecified false.
        /// </summary>
        public int _DiamondId;
        [ProtoMember(1, IsRequired = true)]
        public int DiamondId
        {
            get { return _DiamondId; }
            set { DiamondIdHasVal=true; _DiamondId = value; }
        }
        public bool DiamondIdSpecified
        {
            get { int obj_DiamondId = DiamondId; return DiamondIdHasVal; }
        }
        private bool EquipPointHasVal = false;
        public int _EquipPoint;
        [ProtoMember(2, IsRequired = true)]
        public int EquipPoint
        {
            get { return _EquipPoint; }
            set { EquipPointHasVal=true; _EquipPoint = value; }
        }
        public bool EquipPointSpecified
        {
            get { int obj_EquipPoint = EquipPoint; return EquipPointHasVal; }
        }
        private bool SlotIndexHasVal = false;
        public int _SlotIndex;
        [ProtoMember(3, IsRequired = true)]
        public int SlotIndex
        {
            get { return _SlotIndex; }
            set { SlotIndexHasVal=true; _SlotIndex = value; }
        }
        public bool SlotIndexSpecified
        {
            get { int obj_SlotIndex = SlotIndex; return SlotIndexHasVal; }
        }
        private bool DiamondGuidHasVal = false;
        public long _DiamondGuid;
        [ProtoMember(4, IsRequired = true)]
        public long DiamondGuid
        {
            get { return _DiamondGuid; }
            set { DiamondGuidHasVal=true; _DiamondGuid = value; }
        }
        /// <summary>
        /// Example: a new instance returns false, and after DiamondGuid = 0 it returns true,
        /// although the value did not change.
        /// </summary>
        public bool DiamondGuidSpecified
        {
            get { long obj_DiamondGuid = DiamondGuid; return DiamondGuidHasVal; }
        }
    }
}
