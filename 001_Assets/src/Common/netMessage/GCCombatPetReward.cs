/*
 * Server reply to the combat pet reward claim, carrying an SMDCombatPetSceneData in
 * CombatPetUnits. CombatPetUnitsSpecified is false while the value is null, even after null was
 * assigned through the setter.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端战斗宠物场景领取奖励
    [global::MessageAttribute((ushort)1466)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_CombatPetReward
    {
        private bool CombatPetUnitsHasVal = false;
        public SMDCombatPetSceneData _CombatPetUnits;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDCombatPetSceneData CombatPetUnits
        {
            get { return _CombatPetUnits; }
            set { _CombatPetUnits = value; CombatPetUnitsHasVal = true; }
        }
        public bool CombatPetUnitsSpecified
        {
            get { return CombatPetUnits != null && CombatPetUnitsHasVal; }
        }
    }
}
