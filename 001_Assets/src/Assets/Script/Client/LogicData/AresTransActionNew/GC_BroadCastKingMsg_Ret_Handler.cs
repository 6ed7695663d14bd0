/*
 * Stores a broadcast king message for the target king in ChatManager, then fires the king-message
 * refresh and a DanMu event carrying the target guid and message text.
 */
using Shark;

namespace Shark
{
    public class GC_BroadCastKingMsg_Ret_Handler
    {
        public static void Execute(object msg)
        {
            GC_BroadCastKingMsg_Ret vMsg = msg as GC_BroadCastKingMsg_Ret;
            if (vMsg == null) return;
            GameManager.gameManager.ChatManager.UpdateKingMessage(vMsg.TargetKingGuid, vMsg.Message);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateKingMessage);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateDanMu, vMsg.TargetKingGuid, vMsg.Message.Message);
        }
    }
}
