/*
 * Reply message with a required int Level and a required long Exp, as members 1 and 2.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1607)]
    [ProtoContract]
    public class GC_YuanShenLevelUp_Ret
    {
        private bool LevelHasVal = false;
        /// <summary>
        /// Backing field; assigning it directly bypasses LevelHasVal and leaves LevelSpecified
        /// false.
        /// </summary>
        public int _Level;
        [ProtoMember(1, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set { LevelHasVal=true; _Level = value; }
        }
        public bool LevelSpecified
        {
            get { int obj_Level = Level; return LevelHasVal; }
        }
        private bool ExpHasVal = false;
        public long _Exp;
        [ProtoMember(2, IsRequired = true)]
        public long Exp
        {
            get { return _Exp; }
            set { ExpHasVal=true; _Exp = value; }
        }
        public bool ExpSpecified
        {
            // True after any Exp assignment, including 0; a new instance returns false.
            get { long obj_Exp = Exp; return ExpHasVal; }
        }
    }
}
