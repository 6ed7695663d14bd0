/*
 * Applies a tactical array level-up. The new level, experience and array list go into the war pet
 * data before the left and right tactical panels and the tab red point are refreshed.
 */
using Shark;

public class GC_WarPetArrayLevelUp_Ret_RetHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetArrayLevelUp_Ret GC_WarPetArrayLevelUp_Ret = msg as GC_WarPetArrayLevelUp_Ret;
        if (GC_WarPetArrayLevelUp_Ret == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.WarPetData.InitPetTacticalLevel(GC_WarPetArrayLevelUp_Ret.ArrayLevel);
        // Experience is assigned directly, not added, so the message carries the total.
        GameManager.gameManager.PlayerDataPool.WarPetData.CurTacticalExp = GC_WarPetArrayLevelUp_Ret.ArrayExp;
        GameManager.gameManager.PlayerDataPool.WarPetData.UpdatePetTacticalData((GC_WarPetArrayLevelUp_Ret.ArrayList));

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateTacticalLeftPanel, true);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateTacticalRightPanel, true);
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);
    }
}
