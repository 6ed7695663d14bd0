/*
 * On a YuanBao invest reply, fires Event_YuanBanInestReq and then Event_Update_MainYuanBaoTouZi
 * without reading or storing any field of the message.
 */
using Games.GlobeDefine;
using Games.LogicObj;


namespace Shark
{
    public class GC_YuanBaoInvest_Ret_Handler
    {
        public static void Execute(object msg)
        {

            GC_YuanBaoInvest_Ret gcmsg = msg as GC_YuanBaoInvest_Ret;
            if (gcmsg == null)
            {
                return;
            }
            
            CEventManager.Instance.FireEvent(EEventType.Event_YuanBanInestReq);
            CEventManager.Instance.FireEvent(EEventType.Event_Update_MainYuanBaoTouZi);
        }

    }
}
