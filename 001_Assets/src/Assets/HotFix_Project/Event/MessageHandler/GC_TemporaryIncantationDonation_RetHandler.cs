/*
 * Forwards a temporary-incantation donation reply to event listeners as the guild
 * temporary-attribute donate event, with its fields in a fixed argument order.
 */
using Shark;

public class GC_TemporaryIncantationDonation_RetHandler
{
    /// <summary>
    ///捐赠建设值返回
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        GC_TemporaryIncantationDonation_Ret data = (msg as Shark.GC_TemporaryIncantationDonation_Ret);
        // A null or differently typed message fires nothing.
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_GuildTemporaryAttrDonate_Ret, data.Result, data.TemporaryIncantationUnit,data.GetExpNum,data.GetVitalityNum);
    }
}
