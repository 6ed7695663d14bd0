/*
 * Reply message wrapping one SMDShenZhiJingUnit object at member 1, marked required.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1600)]
    [ProtoContract]
    public class GC_RequrestShenZhiJingLevelUp_Ret
    {
        private bool ShenZhiJingUnitHasVal = false;
        public SMDShenZhiJingUnit _ShenZhiJingUnit = null;
        [ProtoMember(1, IsRequired = true)]
        public SMDShenZhiJingUnit ShenZhiJingUnit
        {
            get { return _ShenZhiJingUnit; }
            set { ShenZhiJingUnitHasVal=true; _ShenZhiJingUnit = value; }
        }
        public bool ShenZhiJingUnitSpecified
        {
            // False while the unit is null, even after the setter has run, so assigning null
            // leaves the member unspecified.
            get { return this.ShenZhiJingUnit != null && ShenZhiJingUnitHasVal; }
        }
    }
}
