/*
 * Reply message with one required int UsedPoint; UsedPointSpecified turns true once the UsedPoint
 * setter runs, even for a value of 0.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1606)]
    [ProtoContract]
    public class GC_ResetShenShi_Ret
    {
        private bool UsedPointHasVal = false;
        public int _UsedPoint;
        [ProtoMember(1, IsRequired = true)]
        public int UsedPoint
        {
            get { return _UsedPoint; }
            set { UsedPointHasVal=true; _UsedPoint = value; }
        }
        public bool UsedPointSpecified
        {
            get { int obj_UsedPoint = UsedPoint; return UsedPointHasVal; }
        }
    }
}
