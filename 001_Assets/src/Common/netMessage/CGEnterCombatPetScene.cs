/*
 * Client request to enter the combat pet scene with one optional int LevelId. LevelIdSpecified is
 * true only after LevelId has been set through its property, whatever the value.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端进入战宠场景
    [global::MessageAttribute((ushort)1467)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_EnterCombatPetScene
    {
        private bool LevelIdHasVal = false;
        public int _LevelId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int LevelId
        {
            get { return _LevelId; }
            set { _LevelId = value; LevelIdHasVal = true; }
        }
        public bool LevelIdSpecified
        {
            get { var val = LevelId; return LevelIdHasVal; }
        }
    }
}
