/*
 * Reply message with two optional ints, ActiveTime and Level, each paired with a flag that its
 * setter raises.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1591)]
    [ProtoContract]
    public class GC_ActiveShouHuangXi_Ret
    {
        private bool ActiveTimeHasVal = false;
        public int _ActiveTime;
        [ProtoMember(1, IsRequired = false)]
        public int ActiveTime
        {
            get { return _ActiveTime; }
            set { ActiveTimeHasVal=true; _ActiveTime = value; }
        }
        public bool ActiveTimeSpecified
        {
            // After deserializing, this is true only if protobuf-net assigned ActiveTime through
            // the setter, which happens when member 1 is present in the data.
            get { int obj_ActiveTime = ActiveTime; return ActiveTimeHasVal; }
        }
        private bool LevelHasVal = false;
        public int _Level;
        [ProtoMember(2, IsRequired = false)]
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
