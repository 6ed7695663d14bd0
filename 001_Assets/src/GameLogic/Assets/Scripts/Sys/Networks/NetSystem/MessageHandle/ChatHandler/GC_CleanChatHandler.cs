/*
 * On a GC_CleanChat message, clears the chat manager's chat and then fires Event_CleanChat, so
 * listeners see the emptied state.
 */
using Shark;

internal class GC_CleanChatHandler
{
    public static void Execute(object msg)
    {
        if (msg is GC_CleanChat)
        {
            GameManager.gameManager.ChatManager.CleanChat();
            CEventManager.Instance.FireEvent(EEventType.Event_CleanChat);
        }
    }
}
