/*
 * Handles a pong reply: passes both timestamps to NetworkSystem, then derives ping from the send
 * time and broadcasts it through Event_UpdatePing.
 */
using UnityEngine;
namespace Shark
{
    public class MsgPongHandler
    {
        public static void Execute(object msg)
        {
            Msg_Pong c = msg as Msg_Pong;
            if (c == null)
                return;
            NetworkSystem.Instance.OnPong(c.send_ping_time, c.send_pong_time);
            int pingTime = ServerTimeHelper.GetPingTime(c.send_ping_time);

            CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdatePing, pingTime);
        }
    }
}
