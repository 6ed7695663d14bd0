/*
 * After a BOSS invest reply, fires only the BOSS invest panel update and the ChongZho red-point
 * check. Nothing from the message is stored.
 */
using Games.GlobeDefine;
using Games.LogicObj;


namespace Shark
{
    public class GC_BOSSInvest_Ret_Handler
    {
        public static void Execute(object msg)
        {

            GC_BOSSInvest_Ret gcmsg = msg as GC_BOSSInvest_Ret;
            if (gcmsg == null)
            {
                return;
            }

            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBOSSInvestPanel);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
        }

    }
}
