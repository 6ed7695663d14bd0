/*
 * On a zero Result, replaces the guild lucky packet list with the reply's list, sorts it, shows a
 * tip and refreshes the guild red point. Any other Result is ignored and shows no message.
 */
using System.Collections.Generic;
using Shark;

public class GC_SendVipGuildLuckyPacket_RetHandler
{
    public static void Execute(object msg)
    {
        GC_SendVipGuildLuckyPacket_Ret ret = msg as GC_SendVipGuildLuckyPacket_Ret;
        if (ret == null)
        {
            return;
        }
        if (ret.Result == 0)
        {
            GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.Clear();
            GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.AddRange(ret.GuildLuckyPacketList);
            GuildLuckyPacketUI.SortGuildLuckyPacket();
            MessageTipManager.ShowTips(2003121, new object[0]);
            CEventManager.Instance.FireEvent(EEventType.Event_SendGuildLuckyPacket, null);
            GameManager.gameManager.UpAndRedPointManager.CheckGuild();
        }
    }
}
