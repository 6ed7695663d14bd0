/*
 * Turns a new-mail notice from the server into Event_SetMailPointActive, which carries no mail
 * data.
 */
using Shark;

public class GC_NewMailNotifyHandler
{
    public static void Execute(object msg)
    {
        GC_NewMailNotify TempMessage = msg as GC_NewMailNotify;

        if (TempMessage == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_SetMailPointActive);
    }
}
