/*
 * Sets the world cup hot game red-point flag, then fires the activity menu red-point event for the
 * world cup activity with true.
 */
using Shark;
using Games.GlobeDefine;


public class GC_WorldCupMatchChange_Handler
{
    public static void Execute(object msg)
    {
        GC_WorldCupMatchChange data = msg as GC_WorldCupMatchChange;
        if (null == data)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.WorldCupHotGameRedPoint = true;
        CEventManager.Instance.FireEvent<int,bool>(EEventType.Event_CloseActivityMenuRedPoint, (int)EAcitvityType.EAT_WorldCup,true);
    }
}
