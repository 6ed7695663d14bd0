/*
 * Applies guild-battle score and state syncs to the shared GuildBattleData. A message that carries
 * MaxPoint is treated as a full snapshot: it initialises the scene info, opens the rank and battle
 * panels, and shows UI 129 while the battle hasn't begun. Any other message is handled by the
 * first matching branch only, checked in this order: begin and time, red HP, blue HP, player
 * counts, then points. Each of these branches fires Event_GuildBattleUpdateInfo and returns, so
 * one delta message updates at most one group.
 */
using Shark;
/// <summary>
/// 帮派战积分与状态同步
/// </summary>
public class GC_GuildBattlePointHandler{
    public static void Execute(object msg){
        GC_GuildBattlePoint data = msg as GC_GuildBattlePoint;
        if (data == null)
            return;
        GuildBattleData gb = GameManager.gameManager.GuildManager.GuildBattle;
        //init info
        if (data.MaxPointSpecified){
            // Points and counts that were not sent default to 0 here, unlike the -1 used by the
            // delta branches. IsBegin counts only when it is also flagged as sent.
            gb.InitGuildBattleSceneInfo(data.RedPointSpecified ? data.RedPoint : 0,data.BluePointSpecified ? data.BluePoint : 0,
                data.MaxPoint,data.RedGuild,data.BlueGuild,data.RedCountSpecified?data.RedCount:0,data.BlueCountSpecified ? data.BlueCount : 0,data.GroupList,
                data.RedBaseHp,data.BlueBaseHp,data.IsBeginSpecified && data.IsBegin,data.EndTime);
            CEventManager.Instance.FireEvent(EEventType.Event_OpenGBRankUI);
            CEventManager.Instance.FireEvent(EEventType.Event_OpenGuildBattlePanel);

            // Checked after the init call, which has just received the begin flag.
            if (!gb.IsGuildBattleBegin)
            {
                UIManager.ShowUI(129);
            }
        }
        else
        {
            //帮派战开始
            if (data.IsBeginSpecified) {
                // This branch takes priority: because of the return, a message that also carries
                // HP, counts or points applies only the time change.
                gb.SetGuildBattleTime(data.EndTime, data.IsBegin);
                MessageTipManager.ShowTips(14009);
                CEventManager.Instance.FireEvent(EEventType.Event_GuildBattleUpdateInfo);
                CEventManager.Instance.FireEvent(EEventType.Event_GuildBattleTimeChange);
                return;
            }
            //血量改变
            if (data.RedBaseHpSpecified) {
                gb.SetRedHp(data.RedBaseHp);
                CEventManager.Instance.FireEvent(EEventType.Event_GuildBattleUpdateInfo);
                return;
            }
            if (data.BlueBaseHpSpecified) {
                gb.SetBlueHp(data.BlueBaseHp);
                CEventManager.Instance.FireEvent(EEventType.Event_GuildBattleUpdateInfo);
                return;
            }
            //人数改变
            if (data.RedCountSpecified || data.BlueCountSpecified) {
                // -1 marks a side that was not sent. For example, if only RedCount 12 arrives, the
                // call is SetPlayerCount(12, -1). Points below follow the same rule.
                gb.SetPlayerCount(data.RedCountSpecified?data.RedCount:-1,
                    data.BlueCountSpecified?data.BlueCount:-1);
                CEventManager.Instance.FireEvent(EEventType.Event_GuildBattleUpdateInfo);
                return;
            }
            //积分改变
            if (data.RedPointSpecified || data.BluePointSpecified) {
                gb.SetPoint(data.RedPointSpecified ? data.RedPoint : -1,
                    data.BluePointSpecified ? data.BluePoint : -1);
                CEventManager.Instance.FireEvent(EEventType.Event_GuildBattleUpdateInfo);
                return;
            }
        }
    }

}
