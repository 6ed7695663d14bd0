/*
 * Passes the server's full king message list to ChatManager.InitKingMessage, then fires the
 * king-message refresh and Event_GetAllDanMu.
 */
using Shark;

namespace Shark
{
    public class GC_KingMessage_Ret_Handler
    {
        public static void Execute(object msg)
        {
            GC_KingMessage_Ret vMsg = msg as GC_KingMessage_Ret;
            if (vMsg == null) return;
            GameManager.gameManager.ChatManager.InitKingMessage(vMsg.KingMsgList);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateKingMessage);
            CEventManager.Instance.FireEvent(EEventType.Event_GetAllDanMu);
        }
    }
}
