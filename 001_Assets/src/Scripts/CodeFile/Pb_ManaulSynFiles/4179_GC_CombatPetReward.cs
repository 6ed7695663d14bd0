/*
 * Applies a combat pet reward message: the returned pet units go to the combat pet data, then the
 * update event fires.
 */
using Shark;

public class GC_CombatPetRewardHandler
{
    public static void Execute(object msg)
    {
        GC_CombatPetReward GC_CombatPetReward = msg as GC_CombatPetReward;
        if (GC_CombatPetReward == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.m_combatPetData.Init(GC_CombatPetReward.CombatPetUnits);
        CEventManager.Instance.FireEvent(EEventType.Event_CombatPetCSUpdate);
    }
}
