/*
 * Handles guild member data, which can arrive in stages: Stage 0 carries the whole GuildData,
 * while other stages hand the whole message to GuildManager. Stages 0 and 2 run the finishing
 * work, such as red points, boss id and the Event_GetAllGuildMems event, and stages 0 and 1 may
 * open the guild main window. Result picks the branch: 105 refreshes the data without opening any
 * window, 0 is the normal path, and 1 closes the window if it is open.
 */
using Shark;
using UnityEngine;

public class GC_GetAllGuildMembersData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GetAllGuildMembersData_Ret gC_GetAllGuildMembersData_Ret = msg as GC_GetAllGuildMembersData_Ret;
        if (gC_GetAllGuildMembersData_Ret == null)
        {
            return;
        }
        if (gC_GetAllGuildMembersData_Ret.Result == 105)
        {
            // With a GuildData Guid of -1, the 105 branch stores nothing and fires no red-point
            // events.
            if (gC_GetAllGuildMembersData_Ret.GuildData.Guid != -1)
            {
                if (gC_GetAllGuildMembersData_Ret.Stage == 0)
                {
                    GameManager.gameManager.GuildManager.SetGuildMemberData(gC_GetAllGuildMembersData_Ret.GuildData);
                }
                else
                {
                    GameManager.gameManager.GuildManager.SetGuildMemberData(gC_GetAllGuildMembersData_Ret);
                }
                if (gC_GetAllGuildMembersData_Ret.Stage == 0 || 2 == gC_GetAllGuildMembersData_Ret.Stage)
                {
                    GameManager.gameManager.GuildManager.SetGuildRedPoints();
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, GameManager.gameManager.PlayerDataPool.GuildAlertType);
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnGuildBtn);
                    // The lucky packet list is cleared before it is refilled, so it holds only
                    // this message's packets, and it is sorted before the alert check runs.
                    GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.Clear();
                    GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.AddRange(gC_GetAllGuildMembersData_Ret.GuildData.GuildLuckyPackets);
                    GuildLuckyPacketUI.SortGuildLuckyPacket();
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildLuckyPacket, GuildLuckyPacketUI.CheckGuildLuckyPacketAlert() || GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert());
                }
            }
        }
        else if (gC_GetAllGuildMembersData_Ret.Result == 0)
        {
            if (gC_GetAllGuildMembersData_Ret.Stage == 0)
            {
                GameManager.gameManager.GuildManager.SetGuildMemberData(gC_GetAllGuildMembersData_Ret.GuildData);
            }
            else
            {
                GameManager.gameManager.GuildManager.SetGuildMemberData(gC_GetAllGuildMembersData_Ret);
            }
            if (gC_GetAllGuildMembersData_Ret.Stage == 0 || 2 == gC_GetAllGuildMembersData_Ret.Stage)
            {
                GameManager.gameManager.PlayerDataPool.GuildBossId = gC_GetAllGuildMembersData_Ret.GuildData.GuildBossId;
                GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
            }
            // Example: Stage 1 with OpenMark false and GuildMain not shown opens GuildMain and
            // requests new base attributes; Stage 2 never opens it.
            if ((gC_GetAllGuildMembersData_Ret.Stage == 0 || gC_GetAllGuildMembersData_Ret.Stage == 1) && !GameManager.gameManager.GuildManager.OpenMark && !(bool)UIManager.GetUIByUIInfo(UIInfo.GuildMain))
            {
                UIManager.ShowUI(UIInfo.GuildMain);
                CG_GetNewBaseAttr data = new CG_GetNewBaseAttr();
                NetworkSystem.Instance.SendMessage(data);
            }
            // OpenMark is cleared on every Result 0 message, so it holds back the window opening
            // for one reply only.
            GameManager.gameManager.GuildManager.OpenMark = false;
        }
        else if (gC_GetAllGuildMembersData_Ret.Result == 1 && (bool)UIManager.GetUIByUIInfo(UIInfo.GuildMain))
        {
            UIManager.CloseUI(UIInfo.GuildMain);
        }
        // Runs for any result, failures included, but only on stages 0 and 2.
        if (gC_GetAllGuildMembersData_Ret.Stage == 0 || 2 == gC_GetAllGuildMembersData_Ret.Stage)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_GetAllGuildMems, gC_GetAllGuildMembersData_Ret.Result);
        }
    }
}
