/*
 * Stores the war pet returned by a devour, keyed by its own Guid, then shows the swallow success
 * panel and fires the swallow panel and add-pet events with true.
 */
using System;
using Shark;

public class GC_WarPetDevourRetHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetDevourRet GC_WarPetDevourRet = msg as GC_WarPetDevourRet;
        if (GC_WarPetDevourRet == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.WarPetData.SetWarPetData(GC_WarPetDevourRet.WarPetData.Guid, GC_WarPetDevourRet.WarPetData);

        CEventManager.Instance.FireEvent(EEventType.Event_ShowSwallowSuccessPanel);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateSwallowPanel, true);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_AddWarPet, true);
    }
}
