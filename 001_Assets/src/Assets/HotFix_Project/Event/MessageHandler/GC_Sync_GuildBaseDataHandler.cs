/*
 * Applies one part of the player's guild base data per message, chosen by DataType: 1 guild ID, 2
 * name, 3 position, 4 scene instance, 5 member and group alerts, 9 welfare alert, 10 current
 * contribution, 11 frozen contribution, 12 level and capital. The codes are tested independently,
 * and other values change nothing. Every message still ends with a guild red-point check and
 * Event_UpgradeGuild. Alert flags live in PlayerDataPool.GuildAlert, and GuildAlertType caches
 * whether any of them is on.
 */
using System.Collections.Generic;

public class GC_Sync_GuildBaseDataHandler
{
    /// <summary>
    /// 同步帮派基本数据  
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_Sync_GuildBaseData data = (msg as Shark.GC_Sync_GuildBaseData);
        if (data == null)
            return;
        // Every type 1 message fires Event_ChatJoinGuild. Only a negative GuildId also fires the
        // lucky-packet event with the global alert check.
        if (data.DataType == 1)
        {
            GameManager.gameManager.PlayerDataPool.GuildId = data.GuildId;
            CEventManager.Instance.FireEvent(EEventType.Event_ChatJoinGuild);
            if(data.GuildId < 0)
                CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildLuckyPacket,GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert());
        }
        if (data.DataType == 10)
        {
            GameManager.gameManager.PlayerDataPool.CurrentGuildContribute = data.CurContribute;
        }
        if(data.DataType == 11)
        {
            GameManager.gameManager.PlayerDataPool.FrozenContribute = data.FrozenContribute;
        }
        if (data.DataType == 5)
        {
            // GuildAlertType is first rebuilt from the stored flags. It is then compared with the
            // value formed from the incoming member and group flags plus the stored welfare flag.
            // Example: if all stored flags are false and the incoming GroupAlert is true, the
            // comparison is false versus true, so the cache becomes true and the switch-UI red
            // point event fires with true. When the two values match, no event fires.
            GameManager.gameManager.PlayerDataPool.GuildAlertType = GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert 
                || GameManager.gameManager.PlayerDataPool.GuildAlert.GroupAlert || GameManager.gameManager.PlayerDataPool.GuildAlert.WelfareAlert;
            if(GameManager.gameManager.PlayerDataPool.GuildAlertType != (data.GuildAlert.GroupAlert || data.GuildAlert.MemberAlert ||
                GameManager.gameManager.PlayerDataPool.GuildAlert.WelfareAlert))
            {
                GameManager.gameManager.PlayerDataPool.GuildAlertType = data.GuildAlert.GroupAlert || data.GuildAlert.MemberAlert ||
                    GameManager.gameManager.PlayerDataPool.GuildAlert.WelfareAlert;
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, data.GuildAlert.MemberAlert || data.GuildAlert.GroupAlert ||
                    GameManager.gameManager.PlayerDataPool.GuildAlert.WelfareAlert);
            }
            // The stored flags are overwritten only after the comparison, which needs their old
            // values.
            GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert = data.GuildAlert.MemberAlert;
            GameManager.gameManager.PlayerDataPool.GuildAlert.GroupAlert = data.GuildAlert.GroupAlert;
            // AddRange appends the incoming group list to the existing red-point list rather than
            // replacing it.
            GameManager.gameManager.PlayerDataPool.GuildGroupRedPoint.AddRange(data.GuildAlert.GroupList);
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildChooseTabRed);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnGuildBtn);

            CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildMemberApplyRed, data.GuildAlert.MemberAlert);
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildGroupRed, data.GuildAlert.GroupAlert, data.GuildAlert.GroupList);
        }
        if (data.DataType == 9)
        {
            // Same pattern as type 5, applied to the welfare flag. The incoming welfare value is
            // combined with the stored member and group flags. The switch-UI event fires only when
            // that result differs from the value rebuilt from the stored flags.
            GameManager.gameManager.PlayerDataPool.GuildAlertType = GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert 
                || GameManager.gameManager.PlayerDataPool.GuildAlert.GroupAlert || GameManager.gameManager.PlayerDataPool.GuildAlert.WelfareAlert;
            if(GameManager.gameManager.PlayerDataPool.GuildAlertType != (GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert 
                || GameManager.gameManager.PlayerDataPool.GuildAlert.GroupAlert || data.GuildAlert.WelfareAlert))
            {
                GameManager.gameManager.PlayerDataPool.GuildAlertType = GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert 
                    || GameManager.gameManager.PlayerDataPool.GuildAlert.GroupAlert || data.GuildAlert.WelfareAlert;
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert 
                    || GameManager.gameManager.PlayerDataPool.GuildAlert.GroupAlert || data.GuildAlert.WelfareAlert);
            }
            GameManager.gameManager.PlayerDataPool.GuildAlert.WelfareAlert = data.GuildAlert.WelfareAlert;
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildChooseTabRed);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnGuildBtn);

            CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildWelfareRed, data.GuildAlert.WelfareAlert);

        }
        if (data.DataType == 4)
        {
            GameManager.gameManager.PlayerDataPool.GuildSceneInstId = data.GuildSceneInstId;
        }
        if (data.DataType == 2)
        {
            GameManager.gameManager.PlayerDataPool.GuildName = data.GuildName;
        }
        if (data.DataType == 3)
        {
            GameManager.gameManager.PlayerDataPool.GuildPosition = data.GuildPosition;
            // A position change also refreshes the honor guild title, after the new position is
            // stored.
            GameManager.gameManager.PlayerDataPool.HonorData.UpdateGuildTile();
        }
        if (data.DataType == 12)
        {
            // The upgrade effect event fires before the level is stored, so listeners get the new
            // level as an argument while the pool still holds the old one.
            CEventManager.Instance.FireEvent(EEventType.Event_UpgradeGuildEffect, data.GuildLevel);
            GameManager.gameManager.PlayerDataPool.GuildLevel = data.GuildLevel;
            // The cached guild copy is updated only when the member container exists. Capital is
            // applied only in that case.
            if(GameManager.gameManager.GuildManager.GuildContainerForMem != null)
            {
                GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel = data.GuildLevel;
                GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital = data.GuildCapital;
            }
        }
        GameManager.gameManager.UpAndRedPointManager.CheckGuild();
        CEventManager.Instance.FireEvent(EEventType.Event_UpgradeGuild);
    }
}
