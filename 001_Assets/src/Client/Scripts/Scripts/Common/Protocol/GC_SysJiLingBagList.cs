/*
 * Message holding one optional SMDJiLingBagUnit at member 1.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1582)]
    [ProtoContract]
    public class GC_SysJiLingBagList
    {
        private bool JiLingBagUnitHasVal = false;
        public SMDJiLingBagUnit _JiLingBagUnit = null;
        [ProtoMember(1, IsRequired = false)]
        public SMDJiLingBagUnit JiLingBagUnit
        {
            get { return _JiLingBagUnit; }
            set { JiLingBagUnitHasVal=true; _JiLingBagUnit = value; }
        }
        public bool JiLingBagUnitSpecified
        {
            // Needs both a non-null unit and a prior setter call, so assigning null keeps this
            // false.
            get { return this.JiLingBagUnit != null && JiLingBagUnitHasVal; }
        }
    }
}
