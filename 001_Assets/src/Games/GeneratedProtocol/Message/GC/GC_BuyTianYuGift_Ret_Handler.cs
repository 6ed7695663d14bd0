/// <summary>
/// Fires Event_UpdateRMBGift when a GC_BuyTianYuGift_Ret arrives; no message field is read.
/// </summary>
public class GC_BuyTianYuGift_Ret_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_BuyTianYuGift_Ret gC_BuyTianYuGift_Ret = msg as Shark.GC_BuyTianYuGift_Ret;
		if (gC_BuyTianYuGift_Ret == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRMBGift, null);
	}
}
