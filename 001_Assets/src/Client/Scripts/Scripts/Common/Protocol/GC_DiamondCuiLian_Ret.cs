/*
 * Reply message with four required int fields, DiamondId, EquipPoint, SlotIndex and Level,
 * numbered 1 to 4. Each property setter raises its private HasVal flag and each ...Specified
 * getter returns that flag. A field therefore counts as set once it is assigned through its
 * property, zero included.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1596)]
    [ProtoContract]
    public class GC_DiamondCuiLian_Ret
    {
        private bool DiamondIdHasVal = false;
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
        /// <summary>
        /// Like the other flags, this one is set only by its setter and is never cleared on the
        /// same instance.
        /// </summary>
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
        /// <summary>
        /// Level is member 4; changing the number in ProtoMember would break decoding of data
        /// encoded with the old number.
        /// </summary>
        private bool LevelHasVal = false;
        public int _Level;
        [ProtoMember(4, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set { LevelHasVal=true; _Level = value; }
        }
        public bool LevelSpecified
        {
            get { int obj_Level = Level; return LevelHasVal; }
        }
    }
}
