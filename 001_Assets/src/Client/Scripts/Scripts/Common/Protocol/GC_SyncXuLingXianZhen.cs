/*
 * Message with two required ints, KillLittleMonster and KillMiddleMonster, as members 1 and 2,
 * each paired with a flag that its setter raises.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1587)]
    [ProtoContract]
    public class GC_SyncXuLingXianZhen
    {
        private bool KillLittleMonsterHasVal = false;
        /// <summary>
        /// Backing field; direct writes leave KillLittleMonsterSpecified false.
        /// </summary>
        public int _KillLittleMonster;
        [ProtoMember(1, IsRequired = true)]
        public int KillLittleMonster
        {
            get { return _KillLittleMonster; }
            set { KillLittleMonsterHasVal=true; _KillLittleMonster = value; }
        }
        public bool KillLittleMonsterSpecified
        {
            get { int obj_KillLittleMonster = KillLittleMonster; return KillLittleMonsterHasVal; }
        }
        private bool KillMiddleMonsterHasVal = false;
        public int _KillMiddleMonster;
        [ProtoMember(2, IsRequired = true)]
        public int KillMiddleMonster
        {
            get { return _KillMiddleMonster; }
            set { KillMiddleMonsterHasVal=true; _KillMiddleMonster = value; }
        }
        public bool KillMiddleMonsterSpecified
        {
            // Returns only the flag, so an assigned 0 counts as specified while a field that was
            // never assigned does not.
            get { int obj_KillMiddleMonster = KillMiddleMonster; return KillMiddleMonsterHasVal; }
        }
    }
}
