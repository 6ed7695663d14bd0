/*
 * Reloads the war pet tactical array data after a go-down result, then refreshes the tactical left
 * panel and the war pet tab red point.
 */
using Shark;

public class GC_WarPetArrayGoDown_RetHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetArrayGoDown_Ret GC_WarPetArrayGoDown_Ret = msg as GC_WarPetArrayGoDown_Ret;
        if (GC_WarPetArrayGoDown_Ret == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.WarPetData.InitPetTacticalData(GC_WarPetArrayGoDown_Ret.WarPetArrayData);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateTacticalLeftPanel,true);
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);
    }
}
