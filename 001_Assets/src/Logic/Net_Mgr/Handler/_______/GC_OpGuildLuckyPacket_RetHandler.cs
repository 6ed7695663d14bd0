/*
 * Applies a lucky packet operation reply. The packet list replaces the guild list for type 0 or
 * the global list for type 1, and Op then decides the tips and events. A type 1 reply for a player
 * below the client config 8004 level threshold returns before anything else happens.
 */
using System.Collections.Generic;
using Shark;

public class GC_OpGuildLuckyPacket_RetHandler
{
    public static void Execute(object msg)
    {
        GC_OpGuildLuckyPacket_Ret ret = msg as GC_OpGuildLuckyPacket_Ret;
        if (ret == null)
        {
            return;
        }
        if (ret.LuckyPacketType == 0)
        {
            GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.Clear();
            GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.AddRange(ret.LuckyPacketList);
            GameManager.gameManager.UpAndRedPointManager.CheckGuild();
        }
        else if (ret.LuckyPacketType == 1)
        {
            int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
            FB_ClientConfig luckyPacketLvlConfig = FB_ClientConfigProvider.Instance.GetDataById(8004);
            if (level < luckyPacketLvlConfig.Param)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList.Clear();
            GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList.AddRange(ret.LuckyPacketList);
        }
        // Guild packets are sorted for every reply that gets this far, including types other than
        // 0 and 1, which store nothing.
        GuildLuckyPacketUI.SortGuildLuckyPacket();
        // Op 3 shows one of three tips depending on Result. Any other result code shows no tip but
        // still fires the check and alert events.
        if (ret.Op == 3)
        {
            if (ret.Result == 63)
            {
                MessageTipManager.ShowTips(2003122, new object[0]);
            }
            else if (ret.Result == 0)
            {
                MessageTipManager.ShowTips(2003123, new object[0]);
            }
            else if (ret.Result == 62)
            {
                MessageTipManager.ShowTips(2003124, new object[0]);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_CheckGuildLuckyPacket, ret.LuckyPacket, null);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildLuckyPacket, GuildLuckyPacketUI.CheckGuildLuckyPacketAlert() || GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert(), null);
            return;
        }
        // Op 2 shows a tip only when Result is 0, while any other Op value fires no events at all.
        if (ret.Op == 2)
        {
            if (ret.Result == 0)
            {
                MessageTipManager.ShowTips(2003125, new object[0]);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildLuckyPacket, GuildLuckyPacketUI.CheckGuildLuckyPacketAlert() || GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert(), null);
            CEventManager.Instance.FireEvent(EEventType.Event_SendGuildLuckyPacket, null);
        }
    }
}
