using Shark;

public class GC_SendSystemGuildLuckyPacket_RetHandler
{
    public static void Execute(object msg)
    {
        // as GC_SendVipGuildLuckyPacket_RetHandler: the packet sent, the window closes its send panel and refreshes
        GC_SendSystemGuildLuckyPacket_Ret ret = msg as GC_SendSystemGuildLuckyPacket_Ret;
        if (ret != null && ret.Result == 0)
        {
            MessageTipManager.ShowTips(2003121, new object[0]);
            CEventManager.Instance.FireEvent(EEventType.Event_SendGuildLuckyPacket, null);
        }
    }
}
