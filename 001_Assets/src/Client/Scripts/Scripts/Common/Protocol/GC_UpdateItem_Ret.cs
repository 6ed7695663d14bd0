/*
 * Reply message with one optional SMDEquipItem; EquipSpecified is true only when Equip was
 * assigned through its setter and is not null.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1594)]
    [ProtoContract]
    public class GC_UpdateItem_Ret
    {
        private bool EquipHasVal = false;
        public SMDEquipItem _Equip = null;
        [ProtoMember(1, IsRequired = false)]
        public SMDEquipItem Equip
        {
            get { return _Equip; }
            set { EquipHasVal=true; _Equip = value; }
        }
        public bool EquipSpecified
        {
            get { return this.Equip != null && EquipHasVal; }
        }
    }
}
