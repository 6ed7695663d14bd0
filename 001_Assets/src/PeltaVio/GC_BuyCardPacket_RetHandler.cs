/*
 * Forwards a card packet purchase reply unchanged to listeners of Event_UpdateBuyCardPacketResult.
 */
using Games.GlobeDefine;
using Shark;

public class GC_BuyCardPacket_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BuyCardPacket_Ret gC_BuyCardPacket_Ret = msg as GC_BuyCardPacket_Ret;
		if (gC_BuyCardPacket_Ret != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateBuyCardPacketResult, gC_BuyCardPacket_Ret);
		}
	}
}
