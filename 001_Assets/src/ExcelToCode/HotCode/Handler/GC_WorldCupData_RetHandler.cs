/*
 * Lets the player data pool fill its world cup data from the whole reply, then fires the hot game
 * refresh.
 */
using Shark;
using Games.GlobeDefine;


public class GC_WorldCupData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_WorldCupData_Ret data = msg as GC_WorldCupData_Ret;
        if (null == data)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.FillWorldCupData(data);
        CEventManager.Instance.FireEvent(EEventType.Event_WorldCupHotGameRefresh);
    }
}
