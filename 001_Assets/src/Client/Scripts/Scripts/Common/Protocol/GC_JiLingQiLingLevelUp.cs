/*
 * Reply message with three optional ints, type, TabId and Level, as members 1 to 3, each tracked
 * by a flag that its setter raises.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1575)]
    [ProtoContract]
    public class GC_JiLingQiLingLevelUp
    {
        private bool typeHasVal = false;
        public int _type;
        [ProtoMember(1, IsRequired = false)]
        public int type
        {
            get { return _type; }
            set { typeHasVal=true; _type = value; }
        }
        public bool typeSpecified
        {
            // Returns typeHasVal only; the value of type plays no part, so a 0 assigned through
            // the setter reports true.
            get { int obj_type = type; return typeHasVal; }
        }
        private bool TabIdHasVal = false;
        public int _TabId;
        [ProtoMember(2, IsRequired = false)]
        public int TabId
        {
            get { return _TabId; }
            set { TabIdHasVal=true; _TabId = value; }
        }
        public bool TabIdSpecified
        {
            get { int obj_TabId = TabId; return TabIdHasVal; }
        }
        /// <summary>
        /// Level is member 3 and is the one field this class adds beyond the type and TabId pair
        /// that CG_JiLingQiLingLevelUp carries.
        /// </summary>
        private bool LevelHasVal = false;
        public int _Level;
        [ProtoMember(3, IsRequired = false)]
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
