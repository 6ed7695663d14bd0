/*
 * Handles the global lucky packet reply only for players whose level reaches the threshold in
 * client config 8004; players below that level ignore the message entirely. A non-empty list
 * replaces the stored global list, and Result then chooses the UI path.
 */
using System.Collections.Generic;
using Shark;

public class GC_GetGlobalLuckyPacket_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GetGlobalLuckyPacket_Ret ret = msg as GC_GetGlobalLuckyPacket_Ret;
        if (ret == null)
        {
            return;
        }
        int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
        FB_ClientConfig luckyPacketLvlConfig = FB_ClientConfigProvider.Instance.GetDataById(8004);
        if (level < luckyPacketLvlConfig.Param)
        {
            return;
        }
        // An empty or missing list keeps the previous one, so a reply without packets does not
        // wipe the stored data.
        if (ret.GlobalLuckyPacketList != null && ret.GlobalLuckyPacketList.Count != 0)
        {
            GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList.Clear();
            GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList.AddRange(ret.GlobalLuckyPacketList);
        }
        if (ret.Result == 94)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildLuckyPacket, GuildLuckyPacketUI.CheckGuildLuckyPacketAlert() || GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert(), null);
            return;
        }
        if (ret.Result == 91)
        {
            GameManager.gameManager.PlayerDataPool.IsFromGlobalLuckPacket = true;
            CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildLuckyPacket, true, null);
            return;
        }
        // Result 0 sorts the list before the panel opens, while any other code not handled above
        // opens UI 308 unsorted. Results 94 and 91 return without opening it.
        if (ret.Result == 0)
        {
            GuildLuckyPacketUI.SortGlobalLuckyPacket();
        }
        UIManager.ShowUI(308);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildLuckyPacket, GuildLuckyPacketUI.CheckGuildLuckyPacketAlert() || GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert(), null);
    }
}
