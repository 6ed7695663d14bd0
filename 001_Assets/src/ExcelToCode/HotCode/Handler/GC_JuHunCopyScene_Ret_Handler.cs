/*
 * Handles the JuHun copy scene reply. RetType 3 opens the tower UI and, when the WuhunCheck helper
 * exists, updates its tower count. RetType 1 opens the DS UI. Other values are ignored.
 */
using Shark;
using Games.GlobeDefine;
using Games;

public class GC_JuHunCopyScene_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_JuHunCopyScene_Ret data = msg as GC_JuHunCopyScene_Ret;
        if (null == data)
        {
            return;
        }
        if(data.RetType == 3) 
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenJuHunCSTowerUI);            
            if(GameManager.gameManager.WuhunCheck != null)
            GameManager.gameManager.WuhunCheck.UpdateTowerNum();

        }
        else if(data.RetType == 1)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenJuHunCSDSUI);
        }
    }
}
