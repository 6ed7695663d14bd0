/*
 * Passes a valid grand-prize reply unchanged to listeners of the JuBaoPen global list event; it
 * stores nothing.
 */
using Shark;

public class GC_JuBaoPenGrandPrize_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_JuBaoPenGrandPrize_Ret vMsg = msg as GC_JuBaoPenGrandPrize_Ret;

        if (null == vMsg)
        {
            return;
        }

        CEventManager.Instance.FireEvent<GC_JuBaoPenGrandPrize_Ret>(EEventType.Event_JuBaoPen_GlobalList, vMsg);
    }
}
