/*
 * Fires the switch-server event, then asks the network system to connect to the guest server with
 * the given host, port and session.
 */
using Shark;
using Games.GlobeDefine;

public class GC_SwitchServer_Handler
{
    public static void Execute(object msg)
    {
        GC_SwitchServer data = msg as GC_SwitchServer;
        if (null != data)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchServer);
            NetworkSystem.Instance.SwitchToGuestServer(data.HostIp, data.port, data.HostSession);
        }
    }
}
