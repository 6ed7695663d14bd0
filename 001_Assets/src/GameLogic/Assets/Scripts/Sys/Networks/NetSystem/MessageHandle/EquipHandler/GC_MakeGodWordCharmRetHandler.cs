/*
 * Fires Event_UpdateGodWordCharm for a GC_MakeGodWordCharmRet message; the message contents are
 * not read.
 */
using Shark;

public class GC_MakeGodWordCharmRetHandler
{
    public static void Execute(object msg)
    {
        if (!(msg is GC_MakeGodWordCharmRet))
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGodWordCharm);
    }
}
