/*
 * Message pairing a long DiamondGuid with an int CuiLianLevel, both required, with flags raised by
 * the property setters.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1597)]
    [ProtoContract]
    public class GC_DiamondCuiLianLevelSync
    {
        private bool DiamondGuidHasVal = false;
        public long _DiamondGuid;
        [ProtoMember(1, IsRequired = true)]
        public long DiamondGuid
        {
            get { return _DiamondGuid; }
            set { DiamondGuidHasVal=true; _DiamondGuid = value; }
        }
        public bool DiamondGuidSpecified
        {
            get { long obj_DiamondGuid = DiamondGuid; return DiamondGuidHasVal; }
        }
        private bool CuiLianLevelHasVal = false;
        /// <summary>
        /// Backing field; direct writes bypass CuiLianLevelHasVal, so CuiLianLevelSpecified stays
        /// false.
        /// </summary>
        public int _CuiLianLevel;
        [ProtoMember(2, IsRequired = true)]
        public int CuiLianLevel
        {
            get { return _CuiLianLevel; }
            set { CuiLianLevelHasVal=true; _CuiLianLevel = value; }
        }
        public bool CuiLianLevelSpecified
        {
            // Reports the flag only, so a CuiLianLevel = 0 set through the property reads as
            // specified.
            get { int obj_CuiLianLevel = CuiLianLevel; return CuiLianLevelHasVal; }
        }
    }
}
